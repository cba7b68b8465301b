/*
 * Presents a series of questions with clickable answer panels, and has an external speech program
 * read the questions, answers and comments aloud as the user moves with function keys, the mouse
 * or the navigation buttons. The constructor finds or starts that speech program, loads the
 * settings and the question list, and picks which questions to ask. SetQuestion then rebuilds the
 * answer grid for each question. Focus events on answers update selectedAnswerPanel and
 * lastSelectedAnswerPanel, and the key handlers and buttons read these to decide whether to act on
 * the question or on an answer. Confirmed questions and answers build up in ReturnString, and
 * closing stops speech and saves the window layout.
 */
using System;
using System.Collections;
using Fenvitra.Questions;
using System.Drawing;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Buttons;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Resources;

namespace Fenvitra.Questions
{
	/// <summary>
	/// Shows questions with their answers and reads them aloud.
	/// </summary>
	public class frmShowQuestions : System.Windows.Forms.Form
	{
		#region Windows start

		
			private const int WM_COPYDATA = 74;
			[DllImport("user32.dll", EntryPoint="SetForegroundWindow")] 


			public static extern bool SetForegroundWindow (IntPtr hWnd); 


			[DllImport("user32.dll")]


			private static extern System.IntPtr FindWindow(string lpClassName, string lpWindowName); 

		#endregion		

		#region Variables

		/// <summary>
		/// Speech service owned by this form and built in the constructor around this form's window
		/// handle. WndProc forwards every message to it, and most speech actions first poll its
		/// speechDone flag.
		/// </summary>
		private WinSpeechService2 wsService;
		private ResourceManager resources;
		/// <summary>
		/// ShowDialog resets this to empty. Confirming the question with F5, or with F4 when
		/// ConfirmQuestionWithF4 is set, appends the question text wrapped in newlines. Confirming
		/// an answer appends the answer and its comment, each followed by a period and a newline.
		/// </summary>
		public String ReturnString = ""; // Contains the string to save to file.
		public Process wsProcess = null; // The process id for Winspeech, if started by this program
		private System.Windows.Forms.RichTextBox RTBQuestion;
		private System.Windows.Forms.Panel pnlQuestion;
		private System.Windows.Forms.Panel pnlAnswers;
		private System.Windows.Forms.Label lblQuestion;
		private System.Windows.Forms.RichTextBox RTB;
		private System.Windows.Forms.Panel pnlNavigation;

		private BasicButton btnForward;
		private BasicButton btnRepeat;
		private BasicButton btnBack;
		private BasicButton btnHome;
		private BasicButton btnSpeak;
		private System.Windows.Forms.ToolTip toolTip;
		private SpeakService speakService = null; // Buffers the speech
		private BeepStyle lastTalkedBeepstyle = BeepStyle.NoBeep; // Contains the last spoken beep style (used when repeating)
		/// <summary>
		/// answer_Enter sets this when an answer's text box gains focus, and answer_Leave clears
		/// it. The answer keys read it, so focusing a text box is what makes an answer current.
		/// </summary>
		private System.Windows.Forms.Panel selectedAnswerPanel = null; // The currently selected answer panel
		/// <summary>
		/// Keeps the panel that just lost focus, so the navigation buttons, which take focus
		/// themselves, still know which answer the user was on. RTBQuestion_Leave clears it, so a
		/// button pressed after the question had focus acts on the question.
		/// </summary>
		private System.Windows.Forms.Panel lastSelectedAnswerPanel = null; // The last selected answer panel
		/// <summary>
		/// Suppresses one cursor move: button handlers set it to false so that the next
		/// MoveMouseCursor call leaves the pointer on the button, and that call sets it back to
		/// true.
		/// </summary>
		private bool moveMouseCursor = true; // Set to false if movement of mouse cursor is not wanted
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlQuestionImage;
		private System.Windows.Forms.PictureBox pbQuestion;
		/// <summary>
		/// Holds every question read from the file. SetCurrentQuestions reorders it in place when
		/// random order is chosen.
		/// </summary>
		private System.Collections.ArrayList allQuestions = new ArrayList();
		/// <summary>
		/// The questions actually asked, in asking order. ShowDialog can replace it with a caller's
		/// list, and navigation uses the position of currentQuestion within it.
		/// </summary>
		private System.Collections.ArrayList currentQuestions = new ArrayList();
		private Question currentQuestion = null ;
		/// <summary>
		/// Only F2 on the question sets this, and it makes closing skip the prompt to start again.
		/// </summary>
		private bool programAborted = false;
		private bool randomQuestions = false;
		/// <summary>
		/// How many questions go into currentQuestions. It comes from the number at the end of the
		/// file, or is the full count when there is none.
		/// </summary>
		private int noOfQuestionsUsed = 0;
		private QuestionSettings pgmSettings = new QuestionSettings();
		private String language = "";
		private String formSettingsPath = "";		
		private BasicButton btnConfirm;
		private static String lastTalkedString = "";

		#endregion

		#region Methods

		/// <summary>
		/// Finds or starts the speech program, then builds the speech service, settings, controls
		/// and question list in that order. The wsService argument only supplies the default paths
		/// and the program filename; a new service bound to this form takes its place.
		/// </summary>
		public frmShowQuestions(ResourceManager resources, string language, WinSpeechService2 wsService, string userName,
			string questionSettingsFilename, string questionFilename, string formSettingsPath)
		{
			this.resources = resources;
			this.language = language;
			this.formSettingsPath = formSettingsPath;
			
			// First, initialize the speech service by setting up the program to use
            IntPtr wsHWND = FindWindow(null,"Winspeech");

            // Stays null unless a process is started here or found by name. A non-null value later
            // makes closing tell the speech program to shut down.
            Process p = null;
			if (wsHWND == IntPtr.Zero)
			{
				// Ws not running, lets start it from the default filename
                p = System.Diagnostics.Process.Start(wsService.DefaultWinspeechFilename);
				if (p == null)
					MessageBox.Show(resources.GetString("s_CouldNotStartWinspeech"), resources.GetString("s_CouldNotStartProgram"));
				else
				{
                    // Polls until the started program has created its window, because the service
                    // built below needs that window handle to send it messages.
                    while (wsHWND == IntPtr.Zero)
                    {
                        wsHWND = FindWindow(null, "Winspeech");
					}
				}
				// Runs whenever the window was not found at first, even when starting the program
				// failed, and pauses for two seconds before the speech service is set up.
				SplashScreen sp = new SplashScreen();
				sp.ShowDialog(resources.GetString("s_Wait1"), 2000); // Wait two seconds
			}
			else
			{
                // When the window already exists, the process is looked up only under this name.
                // If no process has that name, wsProcess stays null and closing does not ask the
                // program to close.
                Process[] wsArray = Process.GetProcessesByName("Winspeech.vshost");
                if (wsArray.Length > 0)
                    p = wsArray[0]; 
			}
			wsProcess = p;
            // Reading this.Handle creates the form's window handle now, so replies from the speech
            // program arrive through WndProc. The talk settings are then loaded from the passed
            // service's DefaultTalkSettingsPath plus the user name plus ".tlk".
            this.wsService = new WinSpeechService2(this, this.Handle, wsHWND, userName, resources);
			// Set up the speech part
			this.wsService.LoadSettings(wsService.DefaultTalkSettingsPath + userName + ".tlk");
			this.wsService.DefaultWavPath = wsService.DefaultWavPath;
			this.wsService.DefaultMP3Path = wsService.DefaultMP3Path;
			this.wsService.DefaultWinspeechFilename = wsService.DefaultWinspeechFilename;
			this.wsService.DefaultTalkSettingsPath = wsService.DefaultTalkSettingsPath;
			// Speech requests in this form go through this buffer. Stopping speech also calls
			// wsService directly.
			speakService = new SpeakService(this.wsService, resources, this.language);

			// Load settings file
			pgmSettings.LoadSettings(questionSettingsFilename);

			// Initialize form
			InitializeComponent();
			// Load questions
			LoadQuestions(questionFilename);
			// Runs after InitializeComponent because it writes to controls created there. The
			// questions are already loaded, but nothing is displayed until Shown or ShowDialog
			// calls SetQuestion.
			SetFormFromSettings();
			SetStrings();

			RTBQuestion.Focus();
		}

		/// <summary>
		/// Replaces the designer texts with localized resource strings for the title, the question
		/// label and the button tool tips.
		/// </summary>
		private void SetStrings()
		{
			// Set all strings in form
			Text  = resources.GetString("s_Que1");
			this.lblQuestion.Text = resources.GetString("s_K_Que"); 

			toolTip.SetToolTip(this.btnSpeak, resources.GetString("s_Speak"));
			toolTip.SetToolTip(this.btnHome, resources.GetString("s_ToTheBeginning"));
			toolTip.SetToolTip(this.btnBack, resources.GetString("s_Back"));
			toolTip.SetToolTip(this.btnRepeat, resources.GetString("s_Repeat2"));
			// next is a bit hard to read!
			String temp = resources.GetString("s_Next");
			// Capitalizes the first letter of the text for the forward button. For example, "next"
			// becomes "Next"; a string of one character is left unchanged.
			if (temp.Length > 1)
				temp = Char.ToUpper(temp[0]) + temp.Substring(1);
			toolTip.SetToolTip(this.btnForward, temp);
		}
	
		/// <summary>
		/// Applies the loaded font and colors to the form and to the question box. SetQuestion
		/// later gives the answer text boxes the same values. The navigation panel is hidden when
		/// ShowNavigationWindow is false.
		/// </summary>
		private void SetFormFromSettings()
		{
			// Set colors and fonts for all form parts from settings
			this.Font = pgmSettings.Font;
			this.BackColor = pgmSettings.BackColor;
			this.ForeColor = pgmSettings.ForeColor;
			
			// Transfer to questions and answers
			this.RTBQuestion.Font = pgmSettings.Font;
			this.RTBQuestion.BackColor = pgmSettings.BackColor;
			this.RTBQuestion.ForeColor = pgmSettings.ForeColor;

			this.pnlNavigation.Visible = pgmSettings.ShowNavigationWindow;
			this.pnlNavigation.BackColor = this.BackColor;
		}
		
		/// <summary>
		/// Returns the question after currentQuestion, or null at the end. If currentQuestion is
		/// not in the list, IndexOf gives -1, i becomes 0 and null is returned. Example: with three
		/// questions and the current one at index 2, i is 3, which fails the bound, so null signals
		/// the last question.
		/// </summary>
		public Question GetNextQuestion()
		{
			// Get index of current question
			int i = currentQuestions.IndexOf(currentQuestion) + 1;
			if (i > 0 && i < currentQuestions.Count)
			{
				return (Question)currentQuestions[i];
			}
			else
				return null;
		}
	
		/// <summary>
		/// Shows a question. It sizes the label and the text to their measured heights, lays out an
		/// optional question image, then rebuilds pnlAnswers as a grid with one panel per answer,
		/// in answer order. A null question does nothing, and a column count below 1 is written
		/// back to the settings as 1.
		/// </summary>
		public void SetQuestion(Question question)
		{
			if (question == null)
				return;
			if (!(pgmSettings.NoOfAnswerColumns > 0))
				pgmSettings.NoOfAnswerColumns = 1;
			currentQuestion = question;
			RTBQuestion.Text = question.Text;
			// Draw question and answers in window
			pnlAnswers.Controls.Clear();
			// Auto adjust label size
			Graphics g = pnlQuestion.CreateGraphics();
			// Both heights come from measuring the text wrapped at RTBQuestion's width, so longer
			// questions get taller boxes.
			SizeF sf = g.MeasureString(this.lblQuestion.Text, this.lblQuestion.Font, RTBQuestion.Width, StringFormat.GenericTypographic);
			// Add some space to avoid scrollbar
			lblQuestion.Height = Convert.ToInt32(sf.Height) + 10;
			sf = g.MeasureString(RTBQuestion.Text, this.RTBQuestion.Font, RTBQuestion.Width, StringFormat.GenericTypographic);
			RTBQuestion.Height = Convert.ToInt32(sf.Height) + 10;

			Rectangle r;
			// With an image, the question panel takes half the form's height. The label and the
			// text dock to its bottom, and Utilities.FitImage fits the picture into the space that
			// is left.
			if(File.Exists(question.ImageFilename))
			{
				// Load the image
				pbQuestion.Image = Image.FromFile(question.ImageFilename);
				pnlQuestionImage.Visible = true;
				// Expand questions panel
				pnlQuestion.Height = this.Height / 2;
				lblQuestion.Dock = DockStyle.Bottom;
				RTBQuestion.Dock = DockStyle.Bottom;
				RTBQuestion.SendToBack();
				// Adjust image size
				pnlQuestionImage.Height = pnlQuestion.Height - lblQuestion.Height - RTBQuestion.Height;
				r =  new System.Drawing.Rectangle(0, 0, pnlQuestionImage.Width, pnlQuestionImage.Height);
				pbQuestion.Bounds = Utilities.FitImage(r, pbQuestion.Image, true, 4);
				lblQuestion.TextAlign = ContentAlignment.MiddleCenter;
				this.RTBQuestion.SelectAll();
				this.RTBQuestion.SelectionAlignment = HorizontalAlignment.Center;
				this.RTBQuestion.SelectionLength = 0;
			}
			else
			{
				// Without an image, the panel shrinks to the label plus the text, with the label
				// on top and the text filling the rest.
				pbQuestion.Image = null;
				pnlQuestionImage.Visible = false;
				RTBQuestion.BringToFront();
				pnlQuestion.Height = lblQuestion.Height + RTBQuestion.Height;
				lblQuestion.Dock = DockStyle.Top;
				RTBQuestion.Dock = DockStyle.Fill;
				lblQuestion.TextAlign = ContentAlignment.MiddleLeft;
				this.RTBQuestion.SelectAll();
				this.RTBQuestion.SelectionAlignment = HorizontalAlignment.Left;
				this.RTBQuestion.SelectionLength = 0;
			}
			int borderSize = 20;
			// The column width leaves a 20-pixel border at both edges and between columns.
			// Example: a panel 632 wide with 2 columns gives (632 - 20 * 3) / 2 = 286.
			int w = (pnlAnswers.Width - borderSize * (pgmSettings.NoOfAnswerColumns + 1)) / pgmSettings.NoOfAnswerColumns;
			int h = 24;
			HorizontalAlignment ha = HorizontalAlignment.Center;
			// With several columns, answers that fit in one row get the full panel height minus
			// two borders; otherwise two rows share the height. A single column uses rows twice
			// the height of a letter, left aligned. Example: a panel 199 high with 4 answers in 2
			// columns gives (199 - 60) / 2 = 69. Any further rows fall below the panel, which
			// scrolls.
			if (pgmSettings.NoOfAnswerColumns > 1)
			{
				if (question.AnswersCount <= pgmSettings.NoOfAnswerColumns)
				{
					h = pnlAnswers.Height - 2 * borderSize;
				}
				else
				{
					h = (pnlAnswers.Height - 3 * borderSize) / 2;
				}
			}
			else
			{
				h = Convert.ToInt32(g.MeasureString("A", this.pgmSettings.Font).Height) * 2;
				ha = HorizontalAlignment.Left;
			}
			
			// x and y mark the top-left corner of the next cell. row holds the 1-based column
			// position within the current grid row.
			int x = borderSize;
			int y = borderSize;
			int row = 1; // Rows on panel
			QuestionAnswer answer;
			for (int i = 0; i < question.AnswersCount; i++)
			{
				answer = question.GetAnswer(i);
				// The box is read-only, so keys only navigate. Focus and mouse events drive the
				// highlight and the selection, and key events drive speech and confirmation.
				TextBox tb = new TextBox();
				tb.ReadOnly = true;	
				tb.Text = answer.Text;
				tb.Font = this.pgmSettings.Font;
				tb.ForeColor = this.pgmSettings.ForeColor;
				tb.BackColor = this.pgmSettings.BackColor;
				tb.BorderStyle = BorderStyle.None;
				tb.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
				tb.Enter += new System.EventHandler(this.answer_Enter);
				tb.Leave += new System.EventHandler(this.answer_Leave);
				tb.MouseEnter += new System.EventHandler(this.answer_MouseEnter);
				tb.MouseLeave += new System.EventHandler(this.answer_MouseLeave);
				tb.Click += new System.EventHandler(this.answer_Click);
				tb.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
				tb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
										
				Panel p = new Panel();
				p.Tag = answer; // We're going to need the answer object when a user is clicking on the panel
				tb.Tag = p; // Keep track of panel when we are clicking on the textbox
				p.Location = new Point(x, y);
				p.Size = new Size(w, h);
				p.MouseEnter += new System.EventHandler(this.answer_MouseEnter);
				p.MouseLeave += new System.EventHandler(this.answer_MouseLeave);
				p.Click += new System.EventHandler(this.answer_Click);
				p.Controls.Add(tb);
				// An answer image goes into a bordered inner panel. The inner panel's Tag and the
				// picture box's Tag both point at the answer panel, so clicks and hovers on any
				// layer lead to the same answer. In one column the image is a square at the left
				// with the text beside it. In several columns the text docks to the bottom and the
				// image fills the rest.
				if(File.Exists(answer.ImageFilename))
				{
					// Make room for the image
					Panel p2 = new Panel();
					p2.Tag = p; // Keep track of answerpanel
					p2.BorderStyle = BorderStyle.FixedSingle;
					p2.MouseEnter += new System.EventHandler(this.answer_MouseEnter);
					p2.MouseLeave += new System.EventHandler(this.answer_MouseLeave);
					p2.Click += new System.EventHandler(this.answer_Click);
					if (this.pgmSettings.NoOfAnswerColumns == 1)
					{
						tb.Size = new Size(w, h);
						tb.Location = new Point(p.Height + borderSize, p.Height / 4);
						tb.TextAlign = HorizontalAlignment.Left;
						p2.Size = new Size(h, h);
						p2.Dock = DockStyle.Left;
					}
					else
					{
						tb.Location = new Point(p.Height + x, p.Height / 2 - tb.Height / 2);
						tb.Size = new Size(w, Convert.ToInt32(g.MeasureString("A", this.pgmSettings.Font).Height) + borderSize * 2);
						tb.TextAlign = HorizontalAlignment.Center;
						tb.Dock = DockStyle.Bottom;
						p2.Dock = DockStyle.Fill;
					}
					PictureBox pb = new PictureBox();
					pb.Tag = p; // Keep track of answerpanel
					pb.SizeMode = PictureBoxSizeMode.StretchImage;
					pb.Image = Image.FromFile(answer.ImageFilename);
					pb.MouseEnter += new System.EventHandler(this.answer_MouseEnter);
					pb.MouseLeave += new System.EventHandler(this.answer_MouseLeave);
					pb.Click += new System.EventHandler(this.answer_Click);
					p2.Controls.Add(pb);
					p.Controls.Add(p2);
					// Putting the image panel at the front of the z-order makes it lay out after
					// the docked text box, so it fills only the space the text leaves.
					p2.BringToFront();
					r =  new System.Drawing.Rectangle(0, 0, p2.Width, p2.Height);
					pb.Bounds = Utilities.FitImage(r, pb.Image, true, 0);
				}
				else
				{ // No image
					// Without an image, the text box spans the column width. In several columns it
					// is centered vertically on the height of one letter.
					if (this.pgmSettings.NoOfAnswerColumns == 1)
					{
						tb.Size = new Size(w, h);
						tb.Location = new Point(0, p.Height / 4);
						tb.TextAlign = HorizontalAlignment.Left;
					}
					else
					{
						tb.Location = new Point(0, p.Height / 2 - Convert.ToInt32(g.MeasureString("A", this.pgmSettings.Font).Height) / 2);
						tb.Size = new Size(w, Convert.ToInt32(g.MeasureString("A", this.pgmSettings.Font).Height) + borderSize * 2);
						tb.TextAlign = HorizontalAlignment.Center;
					}							
				}
				pnlAnswers.Controls.Add(p);
				// Moves one cell to the right; after NoOfAnswerColumns cells the position returns
				// to the left border one row lower. Example: with 2 columns, answers 0 and 1 fill
				// the first row and answer 2 starts at x = 20, y = 40 + h.
				x += borderSize + w;
				row++;
				if (row > this.pgmSettings.NoOfAnswerColumns)
				{
					x = borderSize;
					row = 1;
					y += borderSize + h;
				}
			} // Next 
			g.Dispose();
		}

		/// <summary>
		/// Resolves any answer layer to its answer panel. Text boxes, image panels and picture
		/// boxes carry that panel in Tag, while the answer panel's own Tag is the QuestionAnswer. A
		/// sender whose Tag is not a Panel is therefore taken to be the answer panel itself.
		/// </summary>
		private Panel GetAnswerPanel(Object sender)
		{
			Panel answerPanel = null;
			if (((Control)sender).Tag is Panel)
				answerPanel = (Panel)((Control)sender).Tag;
			else
				answerPanel = (Panel)sender;			
			return answerPanel;
		}

		/// <summary>
		/// Focus on an answer inverts the colors of its panel and every child control, and records
		/// the panel as the selected answer. Key handlers and buttons rely on this side effect of
		/// FocusTextBoxInPanel to update selectedAnswerPanel.
		/// </summary>
		private void answer_Enter(object sender, System.EventArgs e)
		{
			Panel answerPanel = GetAnswerPanel(sender);
			answerPanel.BackColor = this.pgmSettings.ForeColor;
			answerPanel.ForeColor = this.pgmSettings.BackColor;
			selectedAnswerPanel = answerPanel;
			foreach(Control c in answerPanel.Controls)
			{
				c.BackColor = this.pgmSettings.ForeColor;
				c.ForeColor = this.pgmSettings.BackColor;
			}

		}
        /// <summary>
        /// Applies the same highlight as answer_Enter while hovering, but leaves the selection
        /// unchanged.
        /// </summary>
        private void answer_MouseEnter(object sender, System.EventArgs e)
        {
            Panel answerPanel = GetAnswerPanel(sender);
            answerPanel.BackColor = this.pgmSettings.ForeColor;
            answerPanel.ForeColor = this.pgmSettings.BackColor;
            foreach (Control c in answerPanel.Controls)
            {
                c.BackColor = this.pgmSettings.ForeColor;
                c.ForeColor = this.pgmSettings.BackColor;
            }
    
        }

		/// <summary>
		/// Restores the normal colors and moves the selection into lastSelectedAnswerPanel, so a
		/// button clicked next still knows which answer had focus.
		/// </summary>
		private void answer_Leave(object sender, System.EventArgs e)
		{
			Panel answerPanel = GetAnswerPanel(sender);
			lastSelectedAnswerPanel = selectedAnswerPanel;
			selectedAnswerPanel = null;
			answerPanel.BackColor = this.pgmSettings.BackColor;
			answerPanel.ForeColor = this.pgmSettings.ForeColor;
			foreach(Control c in answerPanel.Controls)
			{
				c.BackColor = this.pgmSettings.BackColor;
				c.ForeColor = this.pgmSettings.ForeColor;
			}
		}
		/// <summary>
		/// Removes the hover highlight unless the panel reports Focused. Losing focus is handled by
		/// answer_Leave.
		/// </summary>
		private void answer_MouseLeave(object sender, System.EventArgs e)
		{
			Panel answerPanel = GetAnswerPanel(sender);
			if (!answerPanel.Focused)
			{
				answerPanel.BackColor = this.pgmSettings.BackColor;
				answerPanel.ForeColor = this.pgmSettings.ForeColor;
				foreach(Control c in answerPanel.Controls)
				{
					c.BackColor = this.pgmSettings.BackColor;
					c.ForeColor = this.pgmSettings.ForeColor;
				}
			}
		}

		/// <summary>
		/// Reads the question file with Utilities.LoadList. A missing file leaves both lists empty,
		/// so no question is shown. Any load error is shown in a message box.
		/// </summary>
		private void LoadQuestions(String filename)
		{
			if (!File.Exists(filename))
			{
				return;
			}
			
			try
			{
				Utilities.LoadList(filename, ref allQuestions);
				if (allQuestions.Count > 0)
				{
					// A list that ends in a Decimal carries two trailing settings: that number is
					// how many questions to ask, and the item before it is a bool for random
					// order. Both are removed so that only questions remain. Without them, every
					// question is asked in file order.
					int i = allQuestions.Count - 1;
					if (allQuestions[i] is System.Decimal)
					{
						noOfQuestionsUsed = Convert.ToInt32(allQuestions[i]);
						allQuestions.RemoveAt(i);
						i--;
						randomQuestions = (bool)allQuestions[i];
						allQuestions.RemoveAt(i);
					}
					else
						noOfQuestionsUsed = allQuestions.Count;
				}
				SetCurrentQuestions(randomQuestions);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, resources.GetString("s_CouldNotLoadFile"));
			}
		}
		
		
		/// <summary>
		/// Fills currentQuestions with noOfQuestionsUsed questions: either the first ones in order,
		/// or a random selection without repeats.
		/// </summary>
		private void SetCurrentQuestions(bool useRandomOrder)
		{
			currentQuestions.Clear();
			if (useRandomOrder)
			{
				// A partial Fisher-Yates shuffle. Each pick comes from the first Count - i items
				// and is swapped to position Count - 1 - i, outside the range of later picks.
				// Example: with 5 questions, the first pick comes from 0..4 and moves to 4, the
				// second from 0..3 and moves to 3.
				Random r = new Random();
				for (int i = 0; i < noOfQuestionsUsed; i++)
				{
					int j = r.Next(allQuestions.Count - i);
					currentQuestions.Add(allQuestions[j]);
					// Move this one to end so it won't be used again
					Question q = (Question)allQuestions[j];
					allQuestions[j] = allQuestions[allQuestions.Count - 1 - i];
					allQuestions[allQuestions.Count - 1 - i] = q;
				}
			}
			else
			{
				for (int i = 0; i < noOfQuestionsUsed; i++)
					currentQuestions.Add(allQuestions[i]);
			}
		}

		/// <summary>
		/// While speech is playing, a click is ignored unless breaking speech is allowed, in which
		/// case the speech is stopped first. A click on any answer layer then acts like F5 on that
		/// answer, so one click confirms it.
		/// </summary>
		private void answer_Click(object sender, System.EventArgs e)
		{
			if (!wsService.speechDone)
			{
				if (!wsService.settings.allowBreakSpeech)
					return;
				wsService.StopAll();
			}
			// Image panels are Panels too. Focusing the text box lets answer_Enter record the
			// selection before the simulated key press reads it.
			if (sender is Panel || sender is PictureBox)
			{
				Panel answerPanel = GetAnswerPanel(sender);
				FocusTextBoxInPanel(answerPanel);
				selectedAnswerPanel = answerPanel;
				// When clicking on a panel - use F5 as default - means can confirm directly
				txt_KeyUp(GetTextBoxInPanel(answerPanel), new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F5));
			}
			else
				txt_KeyUp(sender, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F5));

		}
		
		/// <summary>
		/// Shows every window message to the speech service first, so it can react to messages from
		/// the speech program. The finally block keeps default processing running even if that call
		/// throws.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			try
			{
				// Check message
				if (wsService != null)
					wsService.ProcessMessage(m);
			}
			finally
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Centers the pointer on the control: the center is computed in the control's own
		/// coordinates and converted to screen coordinates. A false flag skips one move and sets
		/// the flag back to true.
		/// </summary>
		private void MoveMouseCursor(Control ctrl)
		{
			if (moveMouseCursor)
			{
				Point p = ctrl.Location;
				p.X = ctrl.Width / 2;
				p.Y = ctrl.Height / 2;
				Cursor.Position = ctrl.PointToScreen(p);
			}
			else
				moveMouseCursor = true;
		}

		/// <summary>
		/// Handles keys while the question text has focus. Each key first switches back to voice 1
		/// and pumps messages until the current speech ends, so speech replies keep arriving
		/// through WndProc during the wait. F1 restarts, F2 aborts, F3 repeats the last speech, and
		/// F4 and F5 confirm or move on.
		/// </summary>
		private void RTBQuestion_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The beep tells the listener the position in the list: first by default, middle for
			// inner items, last for the final one. Example: with four questions, index 0 gives
			// FirstInList, 1 and 2 give InTheMiddleOfList, and 3 gives LastInList.
			BeepStyle beep = BeepStyle.FirstInList;
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.F1: // Repeat
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					// Move to first question			
					if (currentQuestions.Count > 0)
					{
						SetQuestion((Question)currentQuestions[0]);
						RTB.Text = RTBQuestion.Text;
						speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
					}
					break;
				case System.Windows.Forms.Keys.F2: // AbortProgram
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					// Marks the close as an abort, so frmShow_Closing skips the restart prompt.
					programAborted = true;
					Close();	
					break;
				case System.Windows.Forms.Keys.F3: // Speak Again
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					speakService.SpeakLatest();		
					break;
				case System.Windows.Forms.Keys.F4: // Confirm but don't move to first answer and speak
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					// With ConfirmQuestionWithF4 set, F4 acts like F5 but keeps the FirstInList
					// beep. Otherwise it skips to the next question, and at the last question it
					// closes the form, which may prompt to start again.
					if (this.pgmSettings.ConfirmQuestionWithF4)
					{
						// Move to answer
						ReturnString += "\n" + currentQuestion.Text + "\n";
						// Needs at least one answer panel. Focusing its text box fires
						// answer_Enter, which sets selectedAnswerPanel as well.
						selectedAnswerPanel = (Panel)pnlAnswers.Controls[0]; // Select first answer
						FocusTextBoxInPanel(selectedAnswerPanel);
						MoveMouseCursor(selectedAnswerPanel.Controls[0]);							
						speakService.Speak(GetTextBoxInPanel(selectedAnswerPanel).Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
					}
					else 
					{
						// Move to next question
						if (GetNextQuestion() == null)
						{
							Close();
							break;
						}
						SetQuestion(GetNextQuestion());
						MoveMouseCursor(pnlQuestion);
						RTB.Text = RTBQuestion.Text;
						if ((currentQuestions.IndexOf(currentQuestion)) > 0)
							if ((currentQuestions.IndexOf(currentQuestion)) == currentQuestions.Count - 1)
								beep = BeepStyle.LastInList; 
							else
								beep = BeepStyle.InTheMiddleOfList;
						
						speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
					}					
					break;
				case System.Windows.Forms.Keys.F5: // Confirm and move to answer and speak
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					// Confirming the question records its text, then moves to the first answer and
					// speaks it with a beep chosen from the question's position.
					ReturnString += "\n" + currentQuestion.Text + "\n";
					selectedAnswerPanel = (Panel)pnlAnswers.Controls[0]; // Select first answer
					FocusTextBoxInPanel(selectedAnswerPanel);
					MoveMouseCursor(selectedAnswerPanel.Controls[0]);

					if ((currentQuestions.IndexOf(currentQuestion)) > 0)
						if ((currentQuestions.IndexOf(currentQuestion)) == currentQuestions.Count - 1)
							beep = BeepStyle.LastInList; 
						else
							beep = BeepStyle.InTheMiddleOfList;
						
					speakService.Speak(GetTextBoxInPanel(selectedAnswerPanel).Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
					break;
			}
			
		}


		/// <summary>
		/// Lets a caller supply the question list before the form is shown modally. The first
		/// question is displayed and spoken before the dialog opens, and ReturnString is emptied so
		/// it holds only this session. The Shown handler then displays and speaks the first
		/// question once more.
		/// </summary>
		public DialogResult ShowDialog(System.Collections.ArrayList questions)
		{
			// Before the question is asked - a new list could be specified
			this.currentQuestions = questions;
			if (questions.Count > 0)
			{
				SetQuestion((Question)questions[0]);
				RTB.Text = RTBQuestion.Text;
				speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList, true);
			}			
			ReturnString = "";
			return (base.ShowDialog());
		}
		

		/// <summary>
		/// While speech plays, the Control key always stops it, and other keys stop it only if
		/// breaking is allowed. When breaking is not allowed, arrow keys are marked handled so
		/// focus cannot move until the speech ends.
		/// </summary>
		private void txt_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (!wsService.speechDone)
			{
				// Check that we have not received a command key to stop!!!
				if (!(e.KeyCode == Keys.ControlKey))
				{
					// in this program they are not!!
					if (!wsService.settings.allowBreakSpeech)
					{
						// Wait until speech is done before we move on
						if (e.KeyCode == System.Windows.Forms.Keys.Up 
							|| e.KeyCode == System.Windows.Forms.Keys.Left
							|| e.KeyCode == System.Windows.Forms.Keys.Down
							|| e.KeyCode == System.Windows.Forms.Keys.Right)
							e.Handled = true;
						
						return;
					}
					else
						wsService.StopAll();
				}
				else
				{
					// We have a command key pressed - stop the speech
					wsService.StopAll();
				}				
			}
		}

		/// <summary>
		/// Finds the text box by type rather than by position, because an image panel may come
		/// before it in Controls. Returns null if the panel has none.
		/// </summary>
		private TextBox GetTextBoxInPanel(Panel pnl)
		{
			foreach (Control c in pnl.Controls)
				if (c is TextBox)
				{
					return (TextBox)c;
				}				
			return null;
		}
		
		/// <summary>
		/// Focusing the box fires answer_Enter, which is how callers update selectedAnswerPanel
		/// before they read it.
		/// </summary>
		private void FocusTextBoxInPanel(Panel pnl)
		{
			TextBox tb = GetTextBoxInPanel(pnl);
			if (tb != null)
				tb.Focus();
		}

		/// <summary>
		/// Handles keys for the answer text boxes: F1 goes to the first answer, F2 back to the
		/// question, F3 repeats, F4 steps to the next answer and F5 confirms the selected one. Each
		/// key first waits in voice 1 for running speech to finish.
		/// </summary>
		private void txt_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			BeepStyle beep = BeepStyle.FirstInList;
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.F1: 
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					// First question is above the answers -
					FocusTextBoxInPanel((Panel)pnlAnswers.Controls[0]); // Select first answer
					// selectedAnswerPanel already holds the first panel here, because answer_Enter
					// set it during the focus call above.
					MoveMouseCursor(selectedAnswerPanel.Controls[0]);	

					speakService.Speak(GetTextBoxInPanel(selectedAnswerPanel).Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);	
					break;
				case System.Windows.Forms.Keys.F2:
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					RTBQuestion.Focus();	
					MoveMouseCursor(pnlQuestion);
					RTB.Text = RTBQuestion.Text;
					if ((currentQuestions.IndexOf(currentQuestion)) > 0)
						if ((currentQuestions.IndexOf(currentQuestion)) == currentQuestions.Count - 1)
							beep = BeepStyle.LastInList; 
						else
							beep = BeepStyle.InTheMiddleOfList;
						
					speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
					break;
				case System.Windows.Forms.Keys.F3: // Speak Again
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					speakService.SpeakLatest();		
					break;
				case System.Windows.Forms.Keys.F4: // Next answer
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					// Steps to the next answer and wraps to the first after the last. Example:
					// with three answers and the third selected, j is 3, which is out of range, so
					// j becomes 0. With no selection, IndexOf gives -1 and j is 0.
					int j = pnlAnswers.Controls.IndexOf(selectedAnswerPanel) + 1;
					if (j < pnlAnswers.Controls.Count)
					{
					}
					else
					{
						j = 0;
					}
					FocusTextBoxInPanel((Panel)pnlAnswers.Controls[j]);
					MoveMouseCursor(selectedAnswerPanel.Controls[0]);	
					// This beep follows the answer's position among the answer panels, not the
					// question's position.
					if ((pnlAnswers.Controls.IndexOf(selectedAnswerPanel)) > 0)
						if ((pnlAnswers.Controls.IndexOf(selectedAnswerPanel)) == pnlAnswers.Controls.Count - 1)
							beep = BeepStyle.LastInList; 
						else
							beep = BeepStyle.InTheMiddleOfList;
						
					speakService.Speak(GetTextBoxInPanel(selectedAnswerPanel).Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);	
					break;
				case System.Windows.Forms.Keys.F5: // Confirm answer
					ChangeVoice(true); // Change to Voice 1
					while (!wsService.speechDone) // Wait for other voice to finish
					{
						Application.DoEvents();
					}
					// Check for comment, speak it if exists			
					QuestionAnswer answer = (QuestionAnswer)selectedAnswerPanel.Tag;
					// Any comment is shown and spoken first, and the wait after it lets the
					// comment finish before the next question is spoken.
					if (answer.Comment != null)
					{
						String tempString = answer.Comment.Text;
						RTB.Text = tempString;
						speakService.Speak(tempString, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);				
						while (!wsService.speechDone) // Wait for other voice to finish
						{
							Application.DoEvents();
						}
					}
					// Now check if we are done with question - if answer is correct go ahead and save to string
					if (answer.CorrectAnswer || !pgmSettings.ContinueOnCorrect)
					{
						// Confirm answer
						ReturnString += answer.Text + ".\n";
						// Reached for a correct answer, or for any answer when ContinueOnCorrect
						// is off. The answer and its comment are recorded, then the next question
						// is shown, or the form closes after the last one.
						if (answer.Comment != null)
							ReturnString += answer.Comment.Text + ".\n";
						
						RTBQuestion.Focus();
						if (GetNextQuestion() == null)
						{
							Close();
							break;
						}
						SetQuestion(GetNextQuestion());
						MoveMouseCursor(pnlQuestion);
						RTB.Text = RTBQuestion.Text;
						// The next question always has index 1 or more, so FirstInList is not used
						// here; LastInList applies only at the end of the list.
						beep = BeepStyle.InTheMiddleOfList;
						if (currentQuestions.IndexOf(currentQuestion) == currentQuestions.Count - 1)
							beep = BeepStyle.LastInList;
						speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);					
					}
					else // answer is false - check if we should record unsuccessful answers
						if (pgmSettings.IncludeIncorrectAnswerComments)
					{
						// Save anyway
						ReturnString += answer.Text + ".\n";
						// A wrong answer under ContinueOnCorrect leaves the same question showing
						// so the user can try again. IncludeIncorrectAnswerComments only decides
						// whether that attempt is recorded.
						if (answer.Comment != null)
							ReturnString += answer.Comment.Text + ".\n";
					}
					break;
			}
		}

		/// <summary>
		/// Switches the speech program to voice 1 or 2 only when it is not already using that
		/// voice. Every call in this form asks for voice 1.
		/// </summary>
		private void ChangeVoice(bool changeToVoiceOne)
		{
			if (changeToVoiceOne)
			{
				if (wsService.SecondVoiceActive)
					wsService.ChangeVoice(1);
			}
			else
			{
				if (!wsService.SecondVoiceActive)
					wsService.ChangeVoice(2);
			}
		}

		/// <summary>
		/// Unless the user aborted with F2, MessageAfterLastQuestion makes closing ask whether to
		/// go through the questions again; Yes cancels the close and restarts at the first
		/// question. Otherwise speech is stopped, the speech program is told to close if wsProcess
		/// was set, and the window layout is saved to the file that frmShow_Shown reads.
		/// </summary>
		private void frmShow_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!programAborted)
			{
				// Confirm shutting of application
				if (this.pgmSettings.MessageAfterLastQuestion)
				{
					// We should verify program shutdown
					CustomMessageBox cmb = new CustomMessageBox(resources, language, wsService);
					if (cmb.ShowDialog(resources.GetString("s_Q_AnswerLoop"), CustomMessageBox.CustomMessageBoxButtons.YESNO) == DialogResult.Yes)
					{
						e.Cancel = true;
						// Restart from beginning
						if (currentQuestions.Count > 0)
						{
							SetQuestion((Question)currentQuestions[0]);
							RTB.Text = this.RTBQuestion.Text;
							this.speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList, true);
						}
						return;
					}
				}
			}
			// Abort all speech
			speakService.StopAll();
			// Stop speakingt
			wsService.StopAll();
			if (wsProcess != null)
			{
                wsService.CloseWinspeech();
				// Process.Close only releases this object's handle on the process; ending the
				// program itself is left to CloseWinspeech.
				wsProcess.Close();
			}
			// Save form settings
			Utilities.SaveFormSettings(this.formSettingsPath + "\\Question" + this.Name + ".dat", this);
		}
		
		/// <summary>
		/// Applies the same speech-interruption rules as txt_KeyDown while the question text has
		/// focus.
		/// </summary>
		private void RTBQuestion_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (!wsService.speechDone)
			{
				// Check that we have not received a command key to stop!!!
				if (!(e.KeyCode == Keys.ControlKey))
				{
					// in this program they are not!!
					if (!wsService.settings.allowBreakSpeech)
					{
						// Wait until speech is done before we move on
						if (e.KeyCode == System.Windows.Forms.Keys.Up 
							|| e.KeyCode == System.Windows.Forms.Keys.Left
							|| e.KeyCode == System.Windows.Forms.Keys.Down
							|| e.KeyCode == System.Windows.Forms.Keys.Right)
							e.Handled = true;
						
						return;
					}
					else
						wsService.StopAll();
				}
				else
				{
					// We have a command key pressed - stop the speech
					wsService.StopAll();
				}				
			}
		}
		#endregion

		/// <summary>
		/// Restores the saved window layout from formSettingsPath + "\Question" + Name + ".dat",
		/// then shows and speaks the first question.
		/// </summary>
		private void frmShow_Shown(object sender, System.EventArgs e)
		{
			// Move settings to last used values
			Utilities.LoadFormSettings(this.formSettingsPath + "\\Question" + this.Name + ".dat", this);

			// Move to first question			
			if (currentQuestions.Count > 0)
			{
				SetQuestion((Question)currentQuestions[0]);
				RTB.Text = this.RTBQuestion.Text;
				this.RTBQuestion.Focus();
				this.speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList, true);
			}
		}

		private void lblQuestion_FontChanged(object sender, System.EventArgs e)
		{
			// Trick to autoadjust size and position after font change
			this.lblQuestion.AutoSize = true;
			// Turning AutoSize on and then off makes the label resize once to the new font and
			// then keep that size.
			this.lblQuestion.AutoSize = false;
		}
		/// <summary>
		/// Returns keyboard focus to the question whenever the form is activated, so function keys
		/// go to RTBQuestion_KeyUp.
		/// </summary>
		private void frmShow_Activated(object sender, System.EventArgs e)
		{
			// Focus on question text
			RTBQuestion.Focus();
		}

		/// <summary>
		/// Stops running speech when the mouse is pressed, before Click fires, so the click
		/// handlers' waits for speechDone end quickly.
		/// </summary>
		private void btn_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!wsService.speechDone)
				wsService.StopAll();
		}

		/// <summary>
		/// Speaks the question followed directly by the last focused answer's text, appended with
		/// no separator, then puts focus back where it was.
		/// </summary>
		private void btnSpeak_Click(object sender, System.EventArgs e)
		{
			moveMouseCursor = false;
			// Speak question/repeat
			RTB.Text = RTBQuestion.Text;
			BeepStyle beep = BeepStyle.FirstInList;
			if ((currentQuestions.IndexOf(currentQuestion)) > 0)
				if ((currentQuestions.IndexOf(currentQuestion)) == currentQuestions.Count - 1)
					beep = BeepStyle.LastInList; 
				else
					beep = BeepStyle.InTheMiddleOfList;
			String tempString = RTBQuestion.Text;
			if (lastSelectedAnswerPanel != null)
			{
				tempString += GetTextBoxInPanel(lastSelectedAnswerPanel).Text;
				speakService.Speak(tempString, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
				FocusTextBoxInPanel(lastSelectedAnswerPanel);
			}
			else
			{
				speakService.Speak(tempString, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
				RTBQuestion.Focus();
			}
		}

		/// <summary>
		/// Reuses the question's F1 handling to restart at the first question.
		/// </summary>
		private void btnHome_Click(object sender, System.EventArgs e)
		{
			moveMouseCursor = false;
			RTBQuestion_KeyUp(RTBQuestion, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F1));
			RTBQuestion.Focus();
		}

		/// <summary>
		/// Goes back one step: from an answer to the previous answer, from the first answer to the
		/// question, and from a question to the previous question. On the first question it stays
		/// where it is.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			ChangeVoice(true); // Change to Voice 1
			while (!wsService.speechDone) // Wait for other voice to finish
			{
				Application.DoEvents();
			}
			// Any answers selected? Go back one step
			// Two options - move back to question or back to last answer
			int i;
			BeepStyle beep;
			if (lastSelectedAnswerPanel != null)
			{
				// Example: if the third answer had focus, i is 1 and the second answer is spoken.
				// If the first answer had focus, i is -1 and the question is spoken instead.
				i = pnlAnswers.Controls.IndexOf(lastSelectedAnswerPanel) - 1;
				if (i < 0)
				{
					RTBQuestion.Focus();
					beep = BeepStyle.FirstInList;
					if ((currentQuestions.IndexOf(currentQuestion)) > 0)
						if ((currentQuestions.IndexOf(currentQuestion)) == currentQuestions.Count - 1)
							beep = BeepStyle.LastInList; 
						else
							beep = BeepStyle.InTheMiddleOfList;
						
					speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
				}
				else
				{
					FocusTextBoxInPanel((Panel)pnlAnswers.Controls[i]);
					beep = BeepStyle.FirstInList;
					if (i > 0)
						if (i == pnlAnswers.Controls.Count - 1)
							beep = BeepStyle.LastInList; 
						else
							beep = BeepStyle.InTheMiddleOfList;
					// FocusTextBoxInPanel has just made panel i the selected one through
					// answer_Enter, so selectedAnswerPanel holds the answer to speak.
					speakService.Speak(GetTextBoxInPanel(selectedAnswerPanel).Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
				}
			}
			else
			{
				i = currentQuestions.IndexOf(currentQuestion);
				if (i > 0)
				{
					SetQuestion((Question)currentQuestions[i - 1]);
				}
				RTBQuestion.Focus();
				beep = BeepStyle.FirstInList;
				if ((currentQuestions.IndexOf(currentQuestion)) > 0)
					if ((currentQuestions.IndexOf(currentQuestion)) == currentQuestions.Count - 1)
						beep = BeepStyle.LastInList; 
					else
						beep = BeepStyle.InTheMiddleOfList;
				speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
			}
		}

		/// <summary>
		/// Forward means F4. On the question it confirms or skips, depending on
		/// ConfirmQuestionWithF4. After an answer it restores that answer as selected and steps to
		/// the next one. txt_KeyUp does not use its sender, so passing the panel's first child is
		/// enough.
		/// </summary>
		private void btnForward_Click(object sender, System.EventArgs e)
		{
			moveMouseCursor = false;
			// Confirm question/answer
			// Any answers selected
			if (lastSelectedAnswerPanel == null)
			{
				RTBQuestion_KeyUp(RTBQuestion, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F4));
			}
			else
			{
				selectedAnswerPanel = lastSelectedAnswerPanel;
				txt_KeyUp(lastSelectedAnswerPanel.Controls[0], new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F4));
			}
		}

		/// <summary>
		/// Speaks the last focused answer, or else the question, again. The beep comes from the
		/// question's position even when an answer is repeated.
		/// </summary>
		private void btnRepeat_Click(object sender, System.EventArgs e)
		{
			moveMouseCursor = false;
			BeepStyle beep = BeepStyle.FirstInList;
			if ((currentQuestions.IndexOf(currentQuestion)) > 0)
				if ((currentQuestions.IndexOf(currentQuestion)) == currentQuestions.Count - 1)
					beep = BeepStyle.LastInList; 
				else
					beep = BeepStyle.InTheMiddleOfList;
		
			if (lastSelectedAnswerPanel != null)
			{
				speakService.Speak(GetTextBoxInPanel(lastSelectedAnswerPanel).Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
				FocusTextBoxInPanel(lastSelectedAnswerPanel);
			}
			else
			{
				speakService.Speak(RTBQuestion.Text, wsMessages.mMessages.wsInPgm_SpeakMessage, beep, true);
				RTBQuestion.Focus();
			}
		}

		/// <summary>
		/// Leaving the question clears the remembered answer, so a button pressed right after this
		/// works on the question.
		/// </summary>
		private void RTBQuestion_Leave(object sender, System.EventArgs e)
		{
			lastSelectedAnswerPanel = null;
		}

		/// <summary>
		/// Confirm means F5: on the question it records the question and moves to the first answer;
		/// after an answer it confirms that answer.
		/// </summary>
		private void btnConfirm_Click(object sender, System.EventArgs e)
		{
			moveMouseCursor = false;
			if (lastSelectedAnswerPanel == null)
			{
				RTBQuestion_KeyUp(RTBQuestion, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F5));
			}
			else
			{
				selectedAnswerPanel = lastSelectedAnswerPanel;
				txt_KeyUp(GetTextBoxInPanel(lastSelectedAnswerPanel), new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F5));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout: the question panel docks to the top, the navigation panel to the
		/// bottom, and the answers fill the space between. The buttons dock left in a row. RTB is
		/// hidden and receives the text most recently chosen for speaking. SetStrings replaces the
		/// title set here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.RTBQuestion = new System.Windows.Forms.RichTextBox();
			this.pnlQuestion = new System.Windows.Forms.Panel();
			this.pnlQuestionImage = new System.Windows.Forms.Panel();
			this.lblQuestion = new System.Windows.Forms.Label();
			this.pnlAnswers = new System.Windows.Forms.Panel();
			this.RTB = new System.Windows.Forms.RichTextBox();
			this.pnlNavigation = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pbQuestion = new System.Windows.Forms.PictureBox();
			this.btnConfirm = new Fenvitra.Buttons.BasicButton();
			this.btnForward = new Fenvitra.Buttons.BasicButton();
			this.btnRepeat = new Fenvitra.Buttons.BasicButton();
			this.btnBack = new Fenvitra.Buttons.BasicButton();
			this.btnHome = new Fenvitra.Buttons.BasicButton();
			this.btnSpeak = new Fenvitra.Buttons.BasicButton();
			this.pnlQuestion.SuspendLayout();
			this.pnlQuestionImage.SuspendLayout();
			this.pnlNavigation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbQuestion)).BeginInit();
			this.SuspendLayout();
			// 
			// RTBQuestion
			// 
			this.RTBQuestion.BackColor = System.Drawing.SystemColors.Control;
			this.RTBQuestion.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.RTBQuestion.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.RTBQuestion.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RTBQuestion.Location = new System.Drawing.Point(0, 183);
			this.RTBQuestion.Name = "RTBQuestion";
			this.RTBQuestion.Size = new System.Drawing.Size(630, 97);
			this.RTBQuestion.TabIndex = 0;
			this.RTBQuestion.Text = "";
			this.RTBQuestion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RTBQuestion_KeyDown);
			this.RTBQuestion.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RTBQuestion_KeyUp);
			this.RTBQuestion.Leave += new System.EventHandler(this.RTBQuestion_Leave);
			// 
			// pnlQuestion
			// 
			this.pnlQuestion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlQuestion.Controls.Add(this.pnlQuestionImage);
			this.pnlQuestion.Controls.Add(this.lblQuestion);
			this.pnlQuestion.Controls.Add(this.RTBQuestion);
			this.pnlQuestion.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlQuestion.Location = new System.Drawing.Point(0, 0);
			this.pnlQuestion.Name = "pnlQuestion";
			this.pnlQuestion.Size = new System.Drawing.Size(632, 282);
			this.pnlQuestion.TabIndex = 1;
			// 
			// pnlQuestionImage
			// 
			this.pnlQuestionImage.Controls.Add(this.pbQuestion);
			this.pnlQuestionImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlQuestionImage.Location = new System.Drawing.Point(0, 0);
			this.pnlQuestionImage.Name = "pnlQuestionImage";
			this.pnlQuestionImage.Size = new System.Drawing.Size(630, 151);
			this.pnlQuestionImage.TabIndex = 2;
			// 
			// lblQuestion
			// 
			this.lblQuestion.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblQuestion.Location = new System.Drawing.Point(0, 151);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(630, 32);
			this.lblQuestion.TabIndex = 1;
			this.lblQuestion.Text = " ";
			this.lblQuestion.FontChanged += new System.EventHandler(this.lblQuestion_FontChanged);
			// 
			// pnlAnswers
			// 
			this.pnlAnswers.AutoScroll = true;
			this.pnlAnswers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlAnswers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAnswers.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlAnswers.Location = new System.Drawing.Point(0, 282);
			this.pnlAnswers.Name = "pnlAnswers";
			this.pnlAnswers.Size = new System.Drawing.Size(632, 199);
			this.pnlAnswers.TabIndex = 2;
			// 
			// RTB
			// 
			this.RTB.Location = new System.Drawing.Point(-24, 144);
			this.RTB.Name = "RTB";
			this.RTB.Size = new System.Drawing.Size(376, 344);
			this.RTB.TabIndex = 3;
			this.RTB.Text = "";
			this.RTB.Visible = false;
			// 
			// pnlNavigation
			// 
			this.pnlNavigation.BackColor = System.Drawing.SystemColors.Control;
			this.pnlNavigation.Controls.Add(this.btnConfirm);
			this.pnlNavigation.Controls.Add(this.btnForward);
			this.pnlNavigation.Controls.Add(this.btnRepeat);
			this.pnlNavigation.Controls.Add(this.btnBack);
			this.pnlNavigation.Controls.Add(this.btnHome);
			this.pnlNavigation.Controls.Add(this.btnSpeak);
			this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNavigation.Location = new System.Drawing.Point(0, 481);
			this.pnlNavigation.Name = "pnlNavigation";
			this.pnlNavigation.Size = new System.Drawing.Size(632, 68);
			this.pnlNavigation.TabIndex = 9;
			// 
			// pbQuestion
			// 
			this.pbQuestion.Location = new System.Drawing.Point(3, 3);
			this.pbQuestion.Name = "pbQuestion";
			this.pbQuestion.Size = new System.Drawing.Size(100, 50);
			this.pbQuestion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbQuestion.TabIndex = 0;
			this.pbQuestion.TabStop = false;
			// 
			// btnConfirm
			// 
			this.btnConfirm.BorderColor = System.Drawing.Color.Black;
			this.btnConfirm.BorderEnabled = new bool[4];
			this.btnConfirm.CrossedOver = false;
			this.btnConfirm.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnConfirm.Image = Fenvitra.Properties.Resources.Check_100x100;
			this.btnConfirm.Location = new System.Drawing.Point(380, 0);
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new System.Drawing.Size(76, 68);
			this.btnConfirm.StretchImage = true;
			this.btnConfirm.TabIndex = 10;
			this.btnConfirm.TextShadow = true;
			this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
			this.btnConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			// 
			// btnForward
			// 
			this.btnForward.BorderColor = System.Drawing.Color.Black;
			this.btnForward.BorderEnabled = new bool[4];
			this.btnForward.CrossedOver = false;
			this.btnForward.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnForward.Image = Fenvitra.Properties.Resources.Forward_100x100;
			this.btnForward.Location = new System.Drawing.Point(304, 0);
			this.btnForward.Name = "btnForward";
			this.btnForward.Size = new System.Drawing.Size(76, 68);
			this.btnForward.StretchImage = true;
			this.btnForward.TabIndex = 6;
			this.btnForward.TextShadow = true;
			this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
			this.btnForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			// 
			// btnRepeat
			// 
			this.btnRepeat.BorderColor = System.Drawing.Color.Black;
			this.btnRepeat.BorderEnabled = new bool[4];
			this.btnRepeat.CrossedOver = false;
			this.btnRepeat.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnRepeat.Image = Fenvitra.Properties.Resources.Undo_100x100;
			this.btnRepeat.Location = new System.Drawing.Point(228, 0);
			this.btnRepeat.Name = "btnRepeat";
			this.btnRepeat.Size = new System.Drawing.Size(76, 68);
			this.btnRepeat.StretchImage = true;
			this.btnRepeat.TabIndex = 9;
			this.btnRepeat.TextShadow = true;
			this.btnRepeat.Click += new System.EventHandler(this.btnRepeat_Click);
			this.btnRepeat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			// 
			// btnBack
			// 
			this.btnBack.BorderColor = System.Drawing.Color.Black;
			this.btnBack.BorderEnabled = new bool[4];
			this.btnBack.CrossedOver = false;
			this.btnBack.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnBack.Image = Fenvitra.Properties.Resources.Back_100x100;
			this.btnBack.Location = new System.Drawing.Point(152, 0);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(76, 68);
			this.btnBack.StretchImage = true;
			this.btnBack.TabIndex = 5;
			this.btnBack.TextShadow = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			// 
			// btnHome
			// 
			this.btnHome.BorderColor = System.Drawing.Color.Black;
			this.btnHome.BorderEnabled = new bool[4];
			this.btnHome.CrossedOver = false;
			this.btnHome.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnHome.Image = Fenvitra.Properties.Resources.Home_100x100;
			this.btnHome.Location = new System.Drawing.Point(76, 0);
			this.btnHome.Name = "btnHome";
			this.btnHome.Size = new System.Drawing.Size(76, 68);
			this.btnHome.StretchImage = true;
			this.btnHome.TabIndex = 7;
			this.btnHome.TextShadow = true;
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			this.btnHome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			// 
			// btnSpeak
			// 
			this.btnSpeak.BorderColor = System.Drawing.Color.Black;
			this.btnSpeak.BorderEnabled = new bool[4];
			this.btnSpeak.CrossedOver = false;
			this.btnSpeak.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSpeak.Image = Fenvitra.Properties.Resources.Winspeech_100x100;
			this.btnSpeak.Location = new System.Drawing.Point(0, 0);
			this.btnSpeak.Name = "btnSpeak";
			this.btnSpeak.Size = new System.Drawing.Size(76, 68);
			this.btnSpeak.StretchImage = true;
			this.btnSpeak.TabIndex = 8;
			this.btnSpeak.TextShadow = true;
			this.btnSpeak.Click += new System.EventHandler(this.btnSpeak_Click);
			this.btnSpeak.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			// 
			// frmShowQuestions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(10, 25);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(632, 549);
			this.Controls.Add(this.pnlAnswers);
			this.Controls.Add(this.pnlQuestion);
			this.Controls.Add(this.RTB);
			this.Controls.Add(this.pnlNavigation);
			this.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmShowQuestions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Frågor";
			this.Activated += new System.EventHandler(this.frmShow_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmShow_Closing);
			this.Shown += new System.EventHandler(this.frmShow_Shown);
			this.pnlQuestion.ResumeLayout(false);
			this.pnlQuestionImage.ResumeLayout(false);
			this.pnlNavigation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbQuestion)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
