/*
 * Plays a picture book in a window. Each page shows an image in the picture box, or any non-image
 * file in the embedded media player. The message box shows text sections from one of the page's
 * descriptions, the mouse cursor is moved to that description's percentage location, and the text
 * is sent to the speech service. Key releases in the message box drive navigation through
 * rtbMessage_KeyUp, and the navigation buttons reuse it by passing KeyEventArgs built from the
 * configured keys. Forward tries the next section, then the next description, then the next page;
 * after the last page it restarts, offers another book, or closes. Construction finds or starts
 * the external speech program's window and connects WinSpeechService2 to this form's handle, and
 * WndProc forwards WM_COPYDATA messages to that service.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;

using Fenvitra.Communication;
using Fenvitra.Buttons;
using System.Globalization;

namespace Fenvitra.Picturebook
{
	/// <summary>
	/// Summary description for frmShow.
	/// </summary>
	public class frmShowPicturebook : System.Windows.Forms.Form
	{
		/// <summary>
		/// With a null class name, FindWindow looks up a top-level window by its title alone and
		/// returns IntPtr.Zero when no such window exists.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

		/// <summary>
		/// Folder that every file browser in this form opens in when the user picks a .pbo book.
		/// </summary>
		public string PictureBookPath = "";
		public string SamiRecordedSoundsPath = "";
		public string FemaleSoundPath = "";
		public string MaleSoundPath = "";
		/// <summary>
		/// Read by Utilities.LoadFormSettings at the end of construction and written back by
		/// Utilities.SaveFormSettings when the form closes.
		/// </summary>
		public string FormSettingsFile = "";

		/// <summary>
		/// Win32 WM_COPYDATA (0x4A); WndProc passes these messages to wsService instead of the base
		/// window procedure.
		/// </summary>
		public const int WM_COPYDATA = 74;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlPicture;
		private System.Windows.Forms.Panel pnlMessage;
		private System.Windows.Forms.PictureBox pbPicture;
		private System.Windows.Forms.RichTextBox rtbMessage;
		private System.Windows.Forms.ContextMenu ctxMenu;
		private System.Windows.Forms.MenuItem mnuCreate;
		private System.Windows.Forms.Timer tmrShow;
		private AxWMPLib.AxWindowsMediaPlayer wmPlayer;
		private System.Windows.Forms.Panel pnlNavigation;
		private Fenvitra.Buttons.BasicButton btnForward;
		private Fenvitra.Buttons.BasicButton btnRepeat;
		private Fenvitra.Buttons.BasicButton btnBack;
		private Fenvitra.Buttons.BasicButton btnHome;
		private Fenvitra.Buttons.BasicButton btnSpeak;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Set when this form starts the speech program, or when a "Winspeech.vshost" process is
		/// found; a non-null value makes frmShow_Closing shut the speech program down.
		/// </summary>
		public Process wsProcess = null;		// For holding the Windows speech process

		/// <summary>
		/// Set only by the first constructor. When non-null, the Down/Escape keys and the end of
		/// the book lead to choosing another book instead of closing.
		/// </summary>
		private PictureBookList pbList = null;	// Holds the messages to show...

		// How the form speaks...
		private bool speakEndMessage = true;

		/// <summary>
		/// Supplies the key bindings, colors, font, navigation panel visibility and the HardClose
		/// behaviour used throughout the form.
		/// </summary>
		private PicturebookSettings pgmSettings = new PicturebookSettings();

		/// <summary>
		/// Chooses SetImage's mode: true fits the image to the panel while keeping its aspect
		/// ratio, false shows it at natural size, centred.
		/// </summary>
		private bool strecthImage = true;

		/// <summary>
		/// Starts as an empty book so the PageCount checks work before any file is loaded;
		/// LoadPictureBook fills this same object.
		/// </summary>
		private PictureBook currentBook = new PictureBook(); // A picturebook
		private PictureBookPage currentPage = null;			 // One page
		/// <summary>
		/// A null value makes ShowPage start at the page's first description; otherwise ShowPage
		/// moves to the description after this one.
		/// </summary>
		private PictureBookDescription currentDescription = null;
		/// <summary>
		/// The last section placed in the message box; ShowNextSection continues from it.
		/// </summary>
		private Section currentSection = null;	// A section on the Image
		/// <summary>
		/// Static, so it is shared by every instance and the most recent constructor call decides
		/// which file the Shown handler tries to load.
		/// </summary>
		private static string currentFilename = "";

		/// <summary>
		/// One-shot flag. The buttons clear it so the next page or description display leaves the
		/// cursor where it is, and that display sets it back to true.
		/// </summary>
		private bool moveMouseCursor = true;

		private BrailleService braille;
		public BrailleService BrailleService
		{
			get
			{
				return braille;
			}
			set
			{
				braille = value;
			}
		}

		public bool SpeakEndMessage
		{
			get
			{
				return speakEndMessage;
			}
			set
			{
				speakEndMessage = value;
			}
		}

		/// <summary>
		/// Source of localized titles, tooltips and messages. It is supplied by the caller, or
		/// loaded from disk by the constructor that takes no ResourceManager.
		/// </summary>
		public ResourceManager resources;
		public Fenvitra.Communication.WinSpeechService2 wsService;
		private string language;
		/// <summary>
		/// Wraps wsService; this form uses it to speak message text, to repeat the latest speech
		/// and to stop speaking.
		/// </summary>
		private SpeakService speakService;

		// Constructor
		public frmShowPicturebook(ResourceManager resources,
			string language,
			string winspeechFilename, 
			string userName, 
			string mp3FilePath, 
			string wavFilePath, 
			string talkSettingsPath, 
			PicturebookSettings settings, 
			string samiRecordedSoundsPath,
			string picturebookPath,
			PictureBookList pbList,
			string femaleSoundPath,
			string maleSoundPath,
			string formSettingsFile)
			: this(resources,
				language,
				winspeechFilename, 
				userName, 
				mp3FilePath, 
				wavFilePath, 
				talkSettingsPath, 
				settings,
				samiRecordedSoundsPath,
				picturebookPath,
				"",
				null,
				femaleSoundPath,
				maleSoundPath,
				formSettingsFile)
		{
			// Runs after the chained constructor has finished the speech setup, so the list is
			// first used once the form is shown.
			this.pbList = pbList;
		}

		public frmShowPicturebook(ResourceManager resources,
			string language,
			string winspeechFilename, 
			string userName, 
			string mp3FilePath, 
			string wavFilePath, 
			string talkSettingsPath, 
			PicturebookSettings settings, 
			string samiRecordedSoundsPath,
			string picturebookPath,
			PictureBook pictureBook,
			PictureBookPage page,
			string femaleSoundPath,
			string maleSoundPath,
			string formSettingsFile)
			: this(resources,
				language,
				winspeechFilename, 
				userName, 
				mp3FilePath, 
				wavFilePath, 
				talkSettingsPath, 
				settings,
				samiRecordedSoundsPath,
				picturebookPath,
				"",
				page,
				femaleSoundPath,
				maleSoundPath,
				formSettingsFile)
		{
			// Replaces the empty book from the field initializer. The chained constructor received
			// "" as the file name, so Shown works from this book unless it has no pages.
			currentBook = pictureBook;
		}

        /// <summary>
        /// Unlike the other full constructor, this one builds its own ResourceManager and sets the
        /// thread's UI culture from settings before starting speech.
        /// </summary>
        public frmShowPicturebook(string winspeechFilename,
            string userName,
            string mp3FilePath,
            string wavFilePath,
            string talkSettingsPath,
            PicturebookSettings settings,
            string samiRecordedSoundsPath,
            string picturebookPath,
            string pictureBookFile,
            PictureBookPage page,
            string femaleSoundPath,
            string maleSoundPath,
            string formSettingsFile)
        {
            InitializeComponent();

            PictureBookPath = picturebookPath;
            currentFilename = pictureBookFile;
            currentPage = page;
            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            FemaleSoundPath = femaleSoundPath;
            MaleSoundPath = maleSoundPath;
            FormSettingsFile = formSettingsFile;

            // Reads the "Languages" .resources files from the Resources folder next to the
            // executable; a null ResourceSet type selects the default.
            resources = ResourceManager.CreateFileBasedResourceManager("Languages", System.Windows.Forms.Application.StartupPath + @"\Resources\", null);

            // If LanguageTerm is not a valid culture name, CultureInfo throws an
            // ArgumentException; the message is shown and the thread keeps its current UI culture.
            if (settings.Language != null)
            {
                try
                {
                    Thread.CurrentThread.CurrentUICulture =
                    new CultureInfo(settings.Language.LanguageTerm);
                }
                catch (ArgumentException e)
                {
                    MessageBox.Show(e.Message + "\n Standardinställningarna kommer att användas!", "Språkfel");
                }
            }

            pgmSettings = settings;
            pnlNavigation.Visible = pgmSettings.ShowNavigationWindow;

            // An already open speech window is reused; otherwise the program is started from
            // winspeechFilename.
            IntPtr windowHandle = FindWindow(null, "Winspeech");
            if (windowHandle == System.IntPtr.Zero)
            {
                // Process.Start returns null when no new process was started, and that case only
                // produces a message box.
                wsProcess = System.Diagnostics.Process.Start(winspeechFilename);
                // When the start succeeds, the loop polls FindWindow without pausing until the
                // window appears, so windowHandle is non-zero before the service is built.
                if (wsProcess == null)
                    MessageBox.Show(resources.GetString("s_CouldNotStartWinspeech"), resources.GetString("s_CouldNotStartProgram"));
                else
                    while ((windowHandle = FindWindow(null, "Winspeech")) == IntPtr.Zero) { }

                // The splash dialog runs after either outcome of the start attempt.
                SplashScreen splash = new SplashScreen();
                splash.ShowDialog(resources.GetString("s_Wait1"), 2000);
            }
            else
            {
                // When the window already existed, a process named "Winspeech.vshost" is adopted
                // so that closing this form shuts it down; otherwise wsProcess stays null and the
                // running program is left open.
                Process[] pList = Process.GetProcessesByName("Winspeech.vshost");
                if (pList.Length > 0)
                    wsProcess = pList[0];
            }

            // The service gets this form, its Handle and the speech window handle. Reading Handle
            // here creates the form's window handle before the form is shown.
            wsService = new WinSpeechService2(this, Handle, windowHandle, userName, resources);
            if (string.IsNullOrEmpty(userName))
                wsService.LoadSettings(talkSettingsPath + @"TalkSettings.tlk");
            else
                wsService.LoadSettings(talkSettingsPath + userName + ".tlk");

            wsService.DefaultWavPath = wavFilePath;
            wsService.DefaultMP3Path = mp3FilePath;

            // Only this constructor fills these two service defaults.
            wsService.DefaultWinspeechFilename = winspeechFilename;
            wsService.DefaultTalkSettingsPath = talkSettingsPath;

            speakService = new SpeakService(wsService, resources, language);

            InitializeWMPlayer();

            SetStrings();
            UpdateFormFromSettings();

            // Saved form settings are applied last, after the controls, strings and colors are in
            // place.
            Utilities.LoadFormSettings(FormSettingsFile, this);
        }

		// Constructor
		public frmShowPicturebook(ResourceManager resources,
            string language,
            string winspeechFilename,
            string userName,
            string mp3FilePath,
            string wavFilePath,
            string talkSettingsPath,
            PicturebookSettings settings,
            string samiRecordedSoundsPath,
            string picturebookPath,
            string pictureBookFile,
            PictureBookPage page,
            string femaleSoundPath,
            string maleSoundPath,
            string formSettingsFile)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Stores the caller's paths and starting page; the Shown handler uses currentFilename
            // and currentPage to decide what to display first.
            PictureBookPath = picturebookPath;
            currentFilename = pictureBookFile;
            currentPage = page;
            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            FemaleSoundPath = femaleSoundPath;
            MaleSoundPath = maleSoundPath;
            FormSettingsFile = formSettingsFile;

			this.resources = resources;
            this.language = language;

            pgmSettings = settings;
			pnlNavigation.Visible = pgmSettings.ShowNavigationWindow;

			// Same launch-or-reuse sequence as the constructor above, using the caller's
			// ResourceManager for the error and wait texts.
			IntPtr windowHandle = FindWindow(null, "Winspeech");
			if (windowHandle == System.IntPtr.Zero)
			{
				wsProcess = System.Diagnostics.Process.Start(winspeechFilename);
				if (wsProcess == null)
					MessageBox.Show(resources.GetString("s_CouldNotStartWinspeech"), resources.GetString("s_CouldNotStartProgram"));
				else
					while ((windowHandle = FindWindow(null, "Winspeech")) == IntPtr.Zero) { }
					
				SplashScreen splash = new SplashScreen();
				splash.ShowDialog(resources.GetString("s_Wait1"), 2000);
			}
            else
            {
                Process[] pList = Process.GetProcessesByName("Winspeech.vshost");
                if (pList.Length > 0)
                    wsProcess = pList[0];
            }
            
            // Replies from the speech program arrive as WM_COPYDATA on this form's handle and
            // reach wsService through WndProc.
            wsService = new WinSpeechService2(this, Handle, windowHandle, userName, resources);
			if (string.IsNullOrEmpty(userName))
				wsService.LoadSettings(talkSettingsPath + @"TalkSettings.tlk");
			else
				wsService.LoadSettings(talkSettingsPath + userName + ".tlk");
			wsService.DefaultWavPath = wavFilePath;
			wsService.DefaultMP3Path = mp3FilePath;

            speakService = new SpeakService(wsService, resources, language);

			InitializeWMPlayer();

			SetStrings();
			UpdateFormFromSettings();

			Utilities.LoadFormSettings(FormSettingsFile, this);
		}

		/// <summary>
		/// Called from the constructors so the player shows only its video area; ShowPage later
		/// resizes it and sets its URL for non-image pages.
		/// </summary>
		public void InitializeWMPlayer()
		{
			wmPlayer.uiMode = "none";			// hide controls
			wmPlayer.stretchToFit = true;		// allows to stretch video picture size
		}

		private void SetStrings()
		{
			this.Text = resources.GetString("s_Picturebook");
			mnuCreate.Text = resources.GetString("s_CreatePicturebook");

			toolTip.SetToolTip(this.btnSpeak, resources.GetString("s_Speak"));
			toolTip.SetToolTip(this.btnHome, resources.GetString("s_ToTheBeginning"));
			toolTip.SetToolTip(this.btnBack, resources.GetString("s_Back"));
			toolTip.SetToolTip(this.btnRepeat, resources.GetString("s_Repeat2"));

			string s = resources.GetString("s_Next");
			// Capitalizes the first letter of the forward tooltip, so "next" becomes "Next"; a
			// single-character string is left unchanged.
			if (s.Length > 1) s = char.ToUpper(s[0]) + s.Substring(1);
			toolTip.SetToolTip(this.btnForward, s);
		}

		/// <summary>
		/// Applies the program-wide colors and font. ShowBook and LoadPictureBook later overwrite
		/// them with the book's own values.
		/// </summary>
		private void UpdateFormFromSettings()
		{
			rtbMessage.ForeColor = pgmSettings.FontColor;
			rtbMessage.BackColor = pgmSettings.BackColor;
			pnlMessage.BackColor = pgmSettings.ProgramBackColor;
			pnlPicture.BackColor = pgmSettings.ProgramBackColor;
			rtbMessage.Font = pgmSettings.Font;

			pnlNavigation.BackColor = pnlMessage.BackColor;
		}

		/// <summary>
		/// s_formatPic is a ';'-separated list, and the text after the last '.' of each entry is
		/// compared case-insensitively with the file's extension. For example, "photo.JPG" matches
		/// the entry "*.jpg" because both give ".JPG". The file name must contain a '.', since
		/// LastIndexOf returns -1 otherwise and Substring throws.
		/// </summary>
		public bool IsImage(string filename)
		{
			string s = resources.GetString("s_formatPic");
			string[] formats = s.Split(';');
			foreach (string f in formats)
			{
				if (filename.Substring(filename.LastIndexOf('.')).ToUpper() == f.Substring(f.LastIndexOf('.')).ToUpper())
					return true;
			}
			return false;
		}

		private void ShowPage(PictureBookPage page)
		{			
			// Bytt til stemme 1
			ChangeVoice(true);
                        
			// Every page display starts in voice 1. Image files go to the picture box; anything
			// else goes to the media player.
			currentPage = page;
			Section section;
			
			// Kan det være en bildefil ?
			if (IsImage(page.Image))			
			{
				// Let's show the picture...

				wmPlayer.Visible = false;

				try
				{
					// If loading fails, the image is set to null, SetImage then returns at once,
					// and the text is still shown and spoken.
					pbPicture.Image = Image.FromFile(page.Image);
				}
				catch
				{
					pbPicture.Image = null;
				}

				// Let's show the first description...
				if (currentDescription == null)
					currentDescription = page.GetDescription(0);
				else
					currentDescription = page.GetNextDescription(currentDescription);

				if (currentDescription != null)
				{
					// Get the first section...
					currentSection = currentDescription.Text.GetFirstSection();

					// Show the section if there is any...
					if (currentSection != null)
					{
						// Starting from the first section, each following section of normal, MP3
						// or voice-change type is appended while the current one ends in a space.
						// Other types stop the loop before they are appended. With sections A('
						// '), B(' '), C('.'), D, the box shows A+B+C and currentSection becomes C,
						// so ShowNextSection resumes at D.
						rtbMessage.Text = currentDescription.GetSectionString(currentSection);

						// Selection has an endchar? If so, get the next section...
						if (currentSection.EndChar == ' ')
						{
							section = currentDescription.Text.GetNextSection(currentSection);
							if (section != null)
							{
								// Loop while the section is a normal, MP3 or
								// voice change section...
								while (section.SectionType == Section.SpecialSectionType.stNormal ||
									section.SectionType == Section.SpecialSectionType.stMP3File ||
									section.SectionType == Section.SpecialSectionType.stChangeToVoice1 ||
									section.SectionType == Section.SpecialSectionType.stChangeToVoice2)
								{
									// Show the section...
									currentSection = section;
									rtbMessage.Text += currentDescription.GetSectionString(currentSection);

									// Gets the next section...
									section = currentDescription.Text.GetNextSection(currentSection);

									// Must this section be read with the
									// previous one (if it has one)?
									if (currentSection.EndChar != ' ' || section == null)
									{
										break;
									}
								}
							}
						}
					}
					else
						rtbMessage.Text = "";
				}
				else
				{
					rtbMessage.Text = "";
				}

				// Refits the picture box to the newly loaded image before the cursor position is
				// computed from its size.
				SetImage();
                // The cursor is skipped only for one display after a button click; the else branch
                // restores the flag for later displays.
                if (moveMouseCursor)
                {
                    Point point = pbPicture.Location;
                    if (currentDescription != null)
                    {
                        // Description locations are percentages of the picture box. X = 50 on an
                        // 800-pixel-wide box gives 400, relative to the box, which PointToScreen
                        // turns into screen coordinates.
                        point.X = (currentDescription.Location.X * pbPicture.Width) / 100;
                        point.Y = (currentDescription.Location.Y * pbPicture.Height) / 100;
                    }
                    System.Windows.Forms.Cursor.Position = pbPicture.PointToScreen(point);
                }
                else
                    moveMouseCursor = true;

                // The speech mode comes from the service settings: block-sentence wins over
                // sentence, and position-sentence is the default.
                wsMessages.mMessages message = wsMessages.mMessages.wsIn_MovePositionSentence;
                if (wsService.settings.inMoveBlockSentence)
                    message = wsMessages.mMessages.wsIn_MoveBlockSentence;
                else if (wsService.settings.inMoveSentence)
                    message = wsMessages.mMessages.wsIn_MoveSentence;
                // Speaking starts at the message box's current caret position.
                speakService.SpeakText(rtbMessage, rtbMessage.SelectionStart, message, BeepStyle.FirstInList, false);

            }
			else
			{
				// The player is sized to the panel and given the file as its URL. pbPicture is not
				// resized here, so the cursor position below uses the picture box's last size.
				wmPlayer.Visible = true;
				wmPlayer.Height = pnlPicture.Height;
				wmPlayer.Width = pnlPicture.Width;
				wmPlayer.URL = page.Image;

				// Let's show the first description...
				if (currentDescription == null)
					currentDescription = page.GetDescription(0);
				else
					currentDescription = page.GetNextDescription(currentDescription);

				if (currentDescription != null)
				{
					// Get the first section...
					currentSection = currentDescription.Text.GetFirstSection();

					// Show the section if there is any...
					if (currentSection != null)
					{
						// Same section-gathering rule as the image branch.
						rtbMessage.Text = currentDescription.GetSectionString(currentSection);

						// Selection has an endchar? If so, get the next section...
						if (currentSection.EndChar == ' ')
						{
							section = currentDescription.Text.GetNextSection(currentSection);
							if (section != null)
							{
								// Loop while the section is a normal, MP3 or
								// voice change section...
								while (section.SectionType == Section.SpecialSectionType.stNormal ||
									section.SectionType == Section.SpecialSectionType.stMP3File ||
									section.SectionType == Section.SpecialSectionType.stChangeToVoice1 ||
									section.SectionType == Section.SpecialSectionType.stChangeToVoice2)
								{
									// Show the section...
									currentSection = section;
									rtbMessage.Text += currentDescription.GetSectionString(currentSection);

									// Gets the next section...
									section = currentDescription.Text.GetNextSection(currentSection);

									// Must this section be read with the
									// previous one (if it has one)?
									if (currentSection.EndChar != ' ' || section == null)
									{
										break;
									}
								}
							}
						}
					}
					else
						rtbMessage.Text = "";
				}
				else
				{
					rtbMessage.Text = "";
				}

                if (moveMouseCursor)
                {
                    Point point = pbPicture.Location;
                    if (currentDescription != null)
                    {
                        point.X = (currentDescription.Location.X * pbPicture.Width) / 100;
                        point.Y = (currentDescription.Location.Y * pbPicture.Height) / 100;
                    }
                    System.Windows.Forms.Cursor.Position = pbPicture.PointToScreen(point);
                }
                else
                    moveMouseCursor = true;

                wsMessages.mMessages message = wsMessages.mMessages.wsIn_MovePositionSentence;
                if (wsService.settings.inMoveBlockSentence)
                    message = wsMessages.mMessages.wsIn_MoveBlockSentence;
                else if (wsService.settings.inMoveSentence)
                    message = wsMessages.mMessages.wsIn_MoveSentence;
                speakService.SpeakText(rtbMessage, rtbMessage.SelectionStart, message, BeepStyle.FirstInList, false);
            }
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowPicturebook));
            this.pnlPicture = new System.Windows.Forms.Panel();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.pnlMessage = new System.Windows.Forms.Panel();
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.ctxMenu = new System.Windows.Forms.ContextMenu();
            this.mnuCreate = new System.Windows.Forms.MenuItem();
            this.tmrShow = new System.Windows.Forms.Timer(this.components);
            this.pnlNavigation = new System.Windows.Forms.Panel();
            this.btnForward = new Fenvitra.Buttons.BasicButton();
            this.btnRepeat = new Fenvitra.Buttons.BasicButton();
            this.btnBack = new Fenvitra.Buttons.BasicButton();
            this.btnHome = new Fenvitra.Buttons.BasicButton();
            this.btnSpeak = new Fenvitra.Buttons.BasicButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.pnlMessage.SuspendLayout();
            this.pnlNavigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPicture
            // 
            this.pnlPicture.Controls.Add(this.wmPlayer);
            this.pnlPicture.Controls.Add(this.pbPicture);
            this.pnlPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPicture.Location = new System.Drawing.Point(0, 0);
            this.pnlPicture.Name = "pnlPicture";
            this.pnlPicture.Size = new System.Drawing.Size(1020, 574);
            this.pnlPicture.TabIndex = 0;
            this.pnlPicture.Resize += new System.EventHandler(this.pnlPicture_Resize);
            // 
            // wmPlayer
            // 
            this.wmPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wmPlayer.Enabled = true;
            this.wmPlayer.Location = new System.Drawing.Point(0, 0);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wmPlayer.OcxState")));
            this.wmPlayer.Size = new System.Drawing.Size(1020, 574);
            this.wmPlayer.TabIndex = 1;
            this.wmPlayer.Visible = false;
            // 
            // pbPicture
            // 
            this.pbPicture.Location = new System.Drawing.Point(176, 320);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(64, 56);
            this.pbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPicture.TabIndex = 0;
            this.pbPicture.TabStop = false;
            // 
            // pnlMessage
            // 
            this.pnlMessage.Controls.Add(this.rtbMessage);
            this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMessage.Location = new System.Drawing.Point(0, 574);
            this.pnlMessage.Name = "pnlMessage";
            this.pnlMessage.Padding = new System.Windows.Forms.Padding(5);
            this.pnlMessage.Size = new System.Drawing.Size(1020, 100);
            this.pnlMessage.TabIndex = 1;
            // 
            // rtbMessage
            // 
            this.rtbMessage.ContextMenu = this.ctxMenu;
            this.rtbMessage.DetectUrls = false;
            this.rtbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbMessage.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbMessage.Location = new System.Drawing.Point(5, 5);
            this.rtbMessage.Name = "rtbMessage";
            this.rtbMessage.ReadOnly = true;
            this.rtbMessage.Size = new System.Drawing.Size(1010, 90);
            this.rtbMessage.TabIndex = 0;
            this.rtbMessage.Text = "";
            this.rtbMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbMessage_KeyDown);
            this.rtbMessage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtbMessage_KeyPress);
            this.rtbMessage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtbMessage_KeyUp);
            // 
            // ctxMenu
            // 
            this.ctxMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuCreate});
            // 
            // mnuCreate
            // 
            this.mnuCreate.Index = 0;
            this.mnuCreate.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            this.mnuCreate.Text = "Skapa bildbok";
            this.mnuCreate.Click += new System.EventHandler(this.mnuCreate_Click);
            // 
            // tmrShow
            // 
            this.tmrShow.Tick += new System.EventHandler(this.tmrShow_Tick);
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.BackColor = System.Drawing.Color.White;
            this.pnlNavigation.Controls.Add(this.btnForward);
            this.pnlNavigation.Controls.Add(this.btnRepeat);
            this.pnlNavigation.Controls.Add(this.btnBack);
            this.pnlNavigation.Controls.Add(this.btnHome);
            this.pnlNavigation.Controls.Add(this.btnSpeak);
            this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNavigation.Location = new System.Drawing.Point(0, 674);
            this.pnlNavigation.Name = "pnlNavigation";
            this.pnlNavigation.Size = new System.Drawing.Size(1020, 68);
            this.pnlNavigation.TabIndex = 8;
            // 
            // btnForward
            // 
            this.btnForward.BorderColor = System.Drawing.Color.Black;
            this.btnForward.BorderEnabled = new bool[] {
        false,
        false,
        false,
        false};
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
            this.btnRepeat.BorderEnabled = new bool[] {
        false,
        false,
        false,
        false};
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
            this.btnBack.BorderEnabled = new bool[] {
        false,
        false,
        false,
        false};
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
            this.btnHome.BorderEnabled = new bool[] {
        false,
        false,
        false,
        false};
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
            this.btnSpeak.BorderEnabled = new bool[] {
        false,
        false,
        false,
        false};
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
            // frmShowPicturebook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1020, 742);
            this.ContextMenu = this.ctxMenu;
            this.Controls.Add(this.pnlPicture);
            this.Controls.Add(this.pnlMessage);
            this.Controls.Add(this.pnlNavigation);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmShowPicturebook";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Bildbok";
            this.Activated += new System.EventHandler(this.frmShow_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmShow_Closing);
            this.Load += new System.EventHandler(this.frmShow_Load);
            this.Shown += new System.EventHandler(this.frmShowPicturebook_Shown);
            this.VisibleChanged += new System.EventHandler(this.frmShow_VisibleChanged);
            this.pnlPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.pnlMessage.ResumeLayout(false);
            this.pnlNavigation.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// In fit mode the box starts at the panel size minus a 10-pixel margin per side, takes the
		/// full width and derives the height from the aspect ratio; if that is too tall, the height
		/// is clamped and the width is derived. For a 1020x574 panel and an 800x600 image, the box
		/// is 1000x554, h=750 is clamped to 554, w≈738.7, and the result is location (140,10), size
		/// 738x554.
		/// </summary>
		private void SetImage()
		{
			if (pbPicture.Image == null) return;
			pbPicture.SuspendLayout();
			if (strecthImage)
			{				
				pbPicture.Width = pnlPicture.Width-20;
				pbPicture.Height = pnlPicture.Height-20;
				if (pbPicture.Image == null) return;	

				double ratio = Convert.ToDouble(pbPicture.Image.Width) / Convert.ToDouble(pbPicture.Image.Height);
				double w = pbPicture.Width;
				double h = w/ratio;
				double top = (10 + (Convert.ToDouble(pbPicture.Height-h))/2);
				double left = (10);

				if (h > pbPicture.Height)
				{
					h = pbPicture.Height;
					w = h*ratio;
					top = (10);
					left = (10 + (Convert.ToDouble(pbPicture.Width-w))/2);
				}

				pbPicture.Location = new System.Drawing.Point((int)left, (int)top);
				pbPicture.Width = (int)w;
				pbPicture.Height = (int)h;
				
			}
			else
			{
				// At natural size the image is centred, but never closer than 10 pixels to the
				// panel's top-left. A 1200x400 image in a 1020x574 panel gives left -90 → 10 and
				// top 87.
				pbPicture.Width = pbPicture.Image.Width;
				pbPicture.Height = pbPicture.Image.Height;

				int left = (pnlPicture.Width - pbPicture.Image.Width) / 2;
				if (left < 10) left = 10;
				int top = (pnlPicture.Height - pbPicture.Image.Height) / 2;
				if (top < 10) top = 10;
				pbPicture.Location = new System.Drawing.Point(left, top);
			}
			pbPicture.ResumeLayout();
			// Replaced Image objects are not disposed here, so this forced collection and
			// finalizer wait releases them after each layout.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();

		}

		/// <summary>
		/// Re-fits the picture whenever the panel changes size, including when the window is
		/// resized.
		/// </summary>
		private void pnlPicture_Resize(object sender, System.EventArgs e)
		{
			SetImage();
		}

		/// <summary>
		/// Central key dispatcher, also called by the buttons with their configured keys. With
		/// ActiveSpeech on, a key released while speech or media is playing stops it if it is
		/// Control or allowBreakSpeech is set; otherwise the key is ignored. Stopping moves the
		/// caret to the end, which the Forward branch treats as "fully read".
		/// </summary>
		private void rtbMessage_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Speak for all pages is active?
			if (wsService.settings.ActiveSpeech)
			{
				// Speak not done?
				if (wsService.speechDone == false || wmPlayer.playState == WMPLib.WMPPlayState.wmppsPlaying)
				{					
					if (e.KeyCode == Keys.ControlKey)
					{
						// Stop Speaking immidiatly...
						wsService.StopAll();
						wmPlayer.Ctlcontrols.stop();
						rtbMessage.SelectionStart = rtbMessage.TextLength;
					}
					else if (wsService.settings.allowBreakSpeech)
					{
						// Stop Speaking immidiatly...
						wsService.StopAll();
						wmPlayer.Ctlcontrols.stop();
						rtbMessage.SelectionStart = rtbMessage.TextLength;
					
					}
					else
						return;
				}
			}

			// Check what key was pressed...
			if (e.KeyCode == pgmSettings.KeyUp)
			{
				// Show Picture from the beginning?
				if (currentBook.PageCount > 0)
				{
					// Home/Up restarts the book at page 0 with the description cleared, so
					// ShowPage begins at its first description.
					if (currentDescription != null)
						currentSection = currentDescription.Text.GetFirstSection();
					else
						currentSection = null;
					currentDescription = null;
					currentPage = null;
					ShowPage(currentBook.GetPage(0));
				}
			}
			else if (e.KeyCode == pgmSettings.KeyDown || e.KeyCode == Keys.Escape)
			{
				// Close -> Show list with other pictures...
				if (pbList != null)
				{
					// Owner is PicturebookList...
					if (pbList.Count > 0)
					{
						// Down or Escape with a book list: a non-empty list goes through the list
						// dialog, an empty one through the file browser. Any cancel or failed load
						// closes the form; without a list, the key just closes the form.
						if (!ShowPictureBookListDialog(pbList))
						{
							Close();
							return;
						}
					}
					else
					{
						// Use the Filebrowser...
						frmEasyBrowser dlgFileBrowser = new frmEasyBrowser(resources, language, wsService, PictureBookPath);
                        dlgFileBrowser.Extension = "*.pbo";
                        if (dlgFileBrowser.ShowDialog() == DialogResult.OK)
						{
							if (!LoadPictureBook(dlgFileBrowser.Filename))
							{
								Close();
								return;
							}
						}
						else
						{
							Close();
							return;
						}
					}

					// Show the book from the beginning
					ShowBook(currentBook);					
				}
				else
					Close();				
			}
			else if (e.KeyCode == pgmSettings.KeyRepeat)
			{
				// Speak from the beginning...
				speakService.SpeakLatest();
			}
			else if (e.KeyCode == pgmSettings.KeyForward || e.KeyCode == Keys.Space)
			{
				// Next...
				wmPlayer.Ctlcontrols.stop();
				// With ActiveSpeech off, the caret is forced to the end so Forward always
				// advances. With it on, Forward advances only once speech has reached the end;
				// otherwise it resumes speaking from the caret.
				if (!wsService.settings.ActiveSpeech)
					rtbMessage.SelectionStart = rtbMessage.TextLength;

				// Advancing tries the next section, then the next description, then the next page;
				// only when all three fail does the end-of-book handling run.
				if (rtbMessage.SelectionStart == rtbMessage.TextLength)
				{
					// Next section...
					if (!ShowNextSection())
					{
						// Next description...
						if (!ShowNextDescription())
						{
							// Next page...
							if (!ShowNextPage() )
							{							
								// Speak "end message"?
								if (speakEndMessage)
								{
									// After the end message is queued, DoEvents keeps the message
									// loop and WndProc running while this loop waits on
									// speechDone.
									speakService.Speak(resources.GetString("s_Stop5"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
									// Wait until Speech is done...
									while (wsService.speechDone == false)
									{
										Application.DoEvents();
									}
								}

								// Set picture to nothing...
								pbPicture.Image = null;

								// Clears the position so that no page is current before the
								// restart or book choice below.
								currentPage = null;
								currentDescription = null;
								currentSection = null;

								wmPlayer.Visible = false;

								// At the end of the book, HardClose restarts the same book.
								// Otherwise, a list with more than one book opens the list dialog,
								// a list with one or no books restarts the current book, and no
								// list closes the form.
								if (pgmSettings.HardClose)
								{
									// Set the book to the beginning...
									// Show Picture from the beginning?
									if (currentBook.PageCount > 0)
									{
										if (currentDescription != null)
											currentSection = currentDescription.Text.GetFirstSection();
										else
											currentSection = null;
										currentDescription = null;
										currentPage = null;
										ShowPage(currentBook.GetPage(0));
									}
								}
								// Owner is PicturebookList?
								else if (pbList != null)
								{
									// Book count more then one?
									if (pbList.Count > 1)
									{
										// Owner is PicturebookList...
										if (pbList.Count > 0)
										{
											if (!ShowPictureBookListDialog(pbList))
											{
												Close();
												return;
											}
										}
										else
										{
											// Use the Filebrowser...
											frmEasyBrowser dlgFileBrowser = new frmEasyBrowser(resources, language, wsService, PictureBookPath);
                                            dlgFileBrowser.Extension = "*.pbo";
                                            if (dlgFileBrowser.ShowDialog() == DialogResult.OK)
											{
												if (!LoadPictureBook(dlgFileBrowser.Filename))
												{
													Close();
													return;
												}
											}
											else
											{
												Close();
												return;
											}
										}

										// Show the book from the beginning
										ShowBook(currentBook);					
									}
									else
									{
										// Show Picture from the beginning?
										if (currentBook.PageCount > 0)
										{
											if (currentDescription != null)
												currentSection = currentDescription.Text.GetFirstSection();
											else
												currentSection = null;
											currentDescription = null;
											currentPage = null;
											ShowPage(currentBook.GetPage(0));
										}
										

									}
								}
								else
                                    Close();
							}
						}
					}
				}
				else
				{
                    // The caret is not yet at the end, so Forward continues speaking the current
                    // text from the caret instead of advancing.
                    wsMessages.mMessages message = wsMessages.mMessages.wsIn_MovePositionSentence;
                    if (wsService.settings.inMoveBlockSentence)
                        message = wsMessages.mMessages.wsIn_MoveBlockSentence;
                    else if (wsService.settings.inMoveSentence)
                        message = wsMessages.mMessages.wsIn_MoveSentence;
					speakService.SpeakText(rtbMessage, rtbMessage.SelectionStart, message, BeepStyle.FirstInList, false);
				}
			}
			else if (e.KeyCode == pgmSettings.KeyConfirm)
			{
				// Nothing...
			}
		}

		/// <summary>
		/// Switches only when needed: to voice 1 if the second voice is active, to voice 2 if it is
		/// not. Navigation calls it with true so each display starts in voice 1.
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
		/// Returns false when there is no description, no current section, or when the next section
		/// is missing or blank after GetSectionTextNoDot and Trim; the caller then tries the next
		/// description. Unlike ShowPage, it does not move the mouse cursor.
		/// </summary>
		private bool ShowNextSection()
		{
			// Bytt til stemme 1
			ChangeVoice(true);

			// Don't do anything if picture has no descriptions yet...
			if (currentDescription == null)
				return false;

			if (currentSection != null)
			{
				// On failure currentSection is left null or blank, and a new description or page
				// sets it again.
				currentSection = currentDescription.Text.GetNextSection(currentSection);
				
				// No next section?
				if (currentSection == null || currentSection.GetSectionTextNoDot().Trim() == "")
				{
					// Return false because you can't get to a next section
					return false;
				}
				else
				{
					// Update text in textbox
					rtbMessage.Text = currentDescription.GetSectionString(currentSection);
					// Replaces the message text and then appends space-joined following sections
					// by the same rule as ShowPage.
					Section section;

					// Selection has an endchar? If so, get the next section...
					if (currentSection.EndChar == ' ')
					{
						section = currentDescription.Text.GetNextSection(currentSection);
						if (section != null)
						{
							// Loop while the section is a normal, MP3 or
							// voice change section...
							while (section.SectionType == Section.SpecialSectionType.stNormal ||
								section.SectionType == Section.SpecialSectionType.stMP3File ||
								section.SectionType == Section.SpecialSectionType.stChangeToVoice1 ||
								section.SectionType == Section.SpecialSectionType.stChangeToVoice2)
							{
								// Show the section...
								currentSection = section;
								rtbMessage.Text += currentDescription.GetSectionString(currentSection);

								// Gets the next section...
								section = currentDescription.Text.GetNextSection(currentSection);

								// Must this section be read with the
								// previous one (if it has one)?
								if (currentSection.EndChar != ' ' || section == null)
								{
									break;
								}
							}
						}
					}

                    // Speak...                    
                    wsMessages.mMessages message = wsMessages.mMessages.wsIn_MovePositionSentence;
                    if (wsService.settings.inMoveBlockSentence)
                        message = wsMessages.mMessages.wsIn_MoveBlockSentence;
                    else if (wsService.settings.inMoveSentence)
                        message = wsMessages.mMessages.wsIn_MoveSentence;
                    speakService.SpeakText(rtbMessage, rtbMessage.SelectionStart, message, BeepStyle.FirstInList, false);
					
					return true;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// Moves to the next description on the same page and shows it like ShowPage, without
		/// reloading the image. It returns false when there is no page, no current description, or
		/// no further description.
		/// </summary>
		private bool ShowNextDescription()
		{
			// Bytt til stemme 1
			ChangeVoice(true);

			// Could there be another description... ?
			if (currentPage == null)
				return false;

			if (currentDescription != null)
			{
				// When the page has no more descriptions, currentDescription becomes null, which
				// makes the ShowPage call from ShowNextPage begin at the new page's first
				// description.
				currentDescription = currentPage.GetNextDescription(currentDescription);
				if (currentDescription == null)
				{
					return false;
				}
				else
				{
					// Get the first section...
					Section section;
					currentSection = currentDescription.Text.GetFirstSection();

					// Show the section if there is any...
					if (currentSection != null)
					{
						rtbMessage.Text = currentDescription.GetSectionString(currentSection);

						// Selection has an endchar? If so, get the next section...
						if (currentSection.EndChar == ' ')
						{
							section = currentDescription.Text.GetNextSection(currentSection);
							if (section != null)
							{
								// Loop while the section is a normal, MP3 or
								// voice change section...
								while (section.SectionType == Section.SpecialSectionType.stNormal ||
									section.SectionType == Section.SpecialSectionType.stMP3File ||
									section.SectionType == Section.SpecialSectionType.stChangeToVoice1 ||
									section.SectionType == Section.SpecialSectionType.stChangeToVoice2)
								{
									// Show the section...
									currentSection = section;
									rtbMessage.Text += currentDescription.GetSectionString(currentSection);

									// Gets the next section...
									section = currentDescription.Text.GetNextSection(currentSection);

									// Must this section be read with the
									// previous one (if it has one)?
									if (currentSection.EndChar != ' ' || section == null)
									{
										break;
									}
								}
							}
						}
					}
					else
						rtbMessage.Text = "";




                    // Show next mouse position...
                    if (moveMouseCursor)
                    {
                        Point point = pbPicture.Location;
                        if (currentDescription != null)
                        {
                            point.X = (currentDescription.Location.X * pbPicture.Width) / 100;
                            point.Y = (currentDescription.Location.Y * pbPicture.Height) / 100;
                        }
                        System.Windows.Forms.Cursor.Position = pbPicture.PointToScreen(point);
                    }
                    else
                        moveMouseCursor = true;

                    // Speak...
                    wsMessages.mMessages message = wsMessages.mMessages.wsIn_MovePositionSentence;
                    if (wsService.settings.inMoveBlockSentence)
                        message = wsMessages.mMessages.wsIn_MoveBlockSentence;
                    else if (wsService.settings.inMoveSentence)
                        message = wsMessages.mMessages.wsIn_MoveSentence;
                    speakService.SpeakText(rtbMessage, rtbMessage.SelectionStart, message, BeepStyle.FirstInList, false);

					return true;
				}
			}
			else
				return false;

		}

		/// <summary>
		/// Returns false when there is no book or page, or after the last page, in which case
		/// currentPage is left null.
		/// </summary>
		private bool ShowNextPage()
		{
			// Bytt til stemme 1
			ChangeVoice(true);


			// Could there be another page... ?
			if (currentBook == null)
			{
				return false;
			}

			if (currentPage != null)
			{
				currentPage = currentBook.GetNextPage(currentPage);
				if (currentPage == null)
				{
					return false;
				}
				else
				{
					ShowPage(currentPage);
					return true;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Leaves currentPage null when already on the first page; btnBack then falls back to the
		/// Home action.
		/// </summary>
		private bool ShowPreviousPage()
		{
			// Bytt til stemme 1
			ChangeVoice(true);

			// Could there be a previous page... ?
			if (currentBook == null)
			{
				return false;
			}

			if (currentPage != null)
			{
				currentPage = currentBook.GetPreviousPage(currentPage);
				if (currentPage == null)
				{
					return false;
				}
				else
				{
					// The previous page starts at its first description.
					currentDescription = null;
					ShowPage(currentPage);
					return true;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// Equivalent to Show(book, null): the book is shown from its first page.
		/// </summary>
		public void Show(PictureBook book)
		{
			Show(book, null);
		}

		/// <summary>
		/// A book is chosen before the form becomes visible. A non-empty list uses the list dialog,
		/// an empty one the file browser, and any cancel or failed load closes the form instead of
		/// showing it.
		/// </summary>
		public void Show(PictureBookList pictureBookList)
		{
			wmPlayer.Hide();
			if (pictureBookList.Count > 0)
			{
				if (!ShowPictureBookListDialog(pictureBookList))
				{
					Close();
					return;
				}
			}
			else
			{
                // Use the Filebrowser...
                frmEasyBrowser dlgFileBrowser = new frmEasyBrowser(resources, language, wsService, PictureBookPath);
                dlgFileBrowser.Extension = "*.pbo";
                if (dlgFileBrowser.ShowDialog() == DialogResult.OK)
                {
                    if (!LoadPictureBook(dlgFileBrowser.Filename))
                    {
                        Close();
                        return;
                    }
                }
                else
                {
                    Close();
                    return;
                }
			}

			// Show form
			base.Show();
			this.BringToFront();

			// Set title
			if (currentBook.Name.Trim() != "")
				this.Text = resources.GetString("s_Picturebook") + " - " + currentBook.Name;
			else
				this.Text = resources.GetString("s_Picturebook");

			// Show picture...
			currentPage = null;
			currentDescription = null;
			currentSection = null;
			if (currentBook.PageCount > 0)
				ShowPage(currentBook.GetPage(0));			

			// Set focus...
			this.Focus();
			rtbMessage.Focus();

			// The timer's first tick refocuses the message box once more and then disables itself.
			tmrShow.Enabled = true;
		}

		/// <summary>
		/// book.Name is treated as a file path. If it is not an existing file, a book is picked
		/// with the file browser; otherwise the given book is adopted. A non-null page is shown
		/// instead of page 0.
		/// </summary>
		public void Show(PictureBook book, PictureBookPage page)
		{
			wmPlayer.Hide();

			// Show form
			base.Show();
			this.BringToFront();
			
			// Check if book has a file, otherwise use the FileBrowser...
			if (!System.IO.File.Exists(book.Name))
			{
                // Use the Filebrowser...
                frmEasyBrowser dlgFileBrowser = new frmEasyBrowser(resources, language, wsService, PictureBookPath);
                dlgFileBrowser.Extension = "*.pbo";
                if (dlgFileBrowser.ShowDialog() == DialogResult.OK)
                {
                    if (!LoadPictureBook(dlgFileBrowser.Filename))
                    {
                        Close();
                        return;
                    }
                }
                else
                {
                    Close();
                    return;
                }
			}
			else
				currentBook = book;

			// Set title
			if (currentBook.Name.Trim() != "")
				this.Text = resources.GetString("s_Picturebook") + " - " + currentBook.Name;
			else
				this.Text = resources.GetString("s_Picturebook");

			// Show picture..
			currentPage = null;
			currentDescription = null;
			currentSection = null;
			if (page != null)
				ShowPage(page);
			else if (currentBook.PageCount > 0)
				ShowPage(currentBook.GetPage(0));			

			// Set focus...
			this.Focus();
			rtbMessage.Focus();

			tmrShow.Enabled = true;
		}

		private void mnuCreate_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Stops both speech paths, closes the speech program only when wsProcess is set, and saves
		/// the form settings. Process.Close releases the Process object's resources.
		/// </summary>
		private void frmShow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			speakService.StopAll();
			wsService.StopAll();

			if (wsProcess != null)
			{
				wsService.CloseWinspeech();
				wsProcess.Close();
			}
			
			Utilities.SaveFormSettings(FormSettingsFile, this);

			wmPlayer.Ctlcontrols.stop();
		}

		/// <summary>
		/// Key handling lives on rtbMessage, so activation and becoming visible both return focus
		/// to it.
		/// </summary>
		private void frmShow_Activated(object sender, System.EventArgs e)
		{
			rtbMessage.Focus();
		}

		private void frmShow_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
				rtbMessage.Focus();
		}

		private void frmShow_Load(object sender, System.EventArgs e)
		{
		}

		private void tmrShow_Tick(object sender, System.EventArgs e)
		{
			// Set focus...
			this.Focus();
			rtbMessage.Focus();
			tmrShow.Enabled = false;
		}

		/// <summary>
		/// Stops speech as soon as a key goes down, under the same Control/allowBreakSpeech rule as
		/// KeyUp; the key's action still runs in KeyUp.
		/// </summary>
		private void rtbMessage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Speak not done?
			if (wsService.speechDone == false)
			{
				if (e.KeyCode == Keys.ControlKey)
				{
					// Stop Speaking immidiatly...
					wsService.StopAll();
					wmPlayer.Ctlcontrols.stop();
					rtbMessage.SelectionStart = rtbMessage.TextLength;
				}
				else if (wsService.settings.allowBreakSpeech)
				{
					// Stop Speaking immidiatly...
					wsService.StopAll();
					wmPlayer.Ctlcontrols.stop();
					rtbMessage.SelectionStart = rtbMessage.TextLength;
					
				}
				else
					return;
			}
		}

		/// <summary>
		/// Marks the space character as handled here; Space still acts as Forward in KeyUp.
		/// </summary>
		private void rtbMessage_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == ' ')
				e.Handled = true;
		}

		/// <summary>
		/// Clears the position, applies the current book's colors and font (falling back to the
		/// existing font when the book has none), and shows its first page.
		/// </summary>
		private void ShowBook(PictureBook book)
		{
			currentPage = null;
			currentDescription = null;
			currentSection = null;
			if (currentBook != null)
			{
				// Set fonts, colors etc...
				Color temp = currentBook.FontColor;
				rtbMessage.ForeColor = currentBook.FontColor;
				temp = currentBook.MessageBackColor;
				rtbMessage.BackColor = currentBook.MessageBackColor;
				temp = currentBook.BookBackColor;
				pnlMessage.BackColor = currentBook.BookBackColor;
				pnlPicture.BackColor = currentBook.BookBackColor;
				if (currentBook.Font != null)
                    rtbMessage.Font = currentBook.Font;
			}

			if (currentBook.PageCount > 0)
				ShowPage(currentBook.GetPage(0));
			rtbMessage.Focus();
		}


		/// <summary>
		/// Loads into the existing currentBook object. The book's colors, font and title are
		/// applied even when the load reports failure, and the return value tells the caller
		/// whether to close.
		/// </summary>
		private bool LoadPictureBook(string filename)
		{
			// Get the book
			bool retVal = currentBook.LoadPictureBook(filename);

			// Multiple tasks...
			if (currentBook != null)
			{
				// Fonts, colors...
				Color temp = currentBook.FontColor;
				rtbMessage.ForeColor = currentBook.FontColor;
				temp = currentBook.MessageBackColor;
				rtbMessage.BackColor = currentBook.MessageBackColor;
				temp = currentBook.BookBackColor;
				pnlMessage.BackColor = currentBook.BookBackColor;
				pnlPicture.BackColor = currentBook.BookBackColor;
				if (currentBook.Font != null)
                    rtbMessage.Font = currentBook.Font;

				// Set title
				this.Text = resources.GetString("s_Picturebook") + " - " + currentBook.Name;
			}
			else
			{
				// Set title		
				this.Text = resources.GetString("s_Picturebook");
			}

			return retVal;
		}

		/// <summary>
		/// With several books, the list dialog uses this program's keys: Down cancels, Confirm
		/// chooses, Forward moves to the next choice and Repeat repeats. A single book is loaded
		/// without a dialog, and an empty list returns false. Callers close the form on false.
		/// </summary>
		private bool ShowPictureBookListDialog(PictureBookList pbList)
		{
			// Was owner list?
			if (pbList.Count > 1)
			{
				// Owner is PicturebookList...
				EasyListBrowser dlgEasyListBrowser = new EasyListBrowser(resources, language, wsService, pbList.PictureBooks);
				dlgEasyListBrowser.CancelKey = pgmSettings.KeyDown;
				dlgEasyListBrowser.ChooseKey = pgmSettings.KeyConfirm;
				dlgEasyListBrowser.NextChoiceKey = pgmSettings.KeyForward;
				dlgEasyListBrowser.RepeatKey = pgmSettings.KeyRepeat;
				if (dlgEasyListBrowser.ShowDialog() == DialogResult.OK)
				{
					PictureBookListItem listItem = (PictureBookListItem)dlgEasyListBrowser.SelectedItem;
					if (!LoadPictureBook(listItem.BookFilename))
					{
						return false;
					}
				}
				else
				{
					return false;
				}
				
				return true;								
			}
			else if (pbList.Count == 1)
			{
				// Only one picture in list?
				// Then load thiss picture and show it...				
				PictureBookListItem listItem = (PictureBookListItem)pbList.PictureBooks[0];
				if (!LoadPictureBook(listItem.BookFilename))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// Only when the book has no pages does it try, in order, the constructor's file name, the
		/// book list, and finally the file browser if currentBook.Name still is not an existing
		/// file. The constructor's page is then shown, or else the whole book.
		/// </summary>
		private void frmShowPicturebook_Shown(object sender, EventArgs e)
		{
			//if no pagetextfile is loaded, let librarian load one
			if (currentBook.PageCount == 0)
			{
				//Preselect pagetextfile
				if (System.IO.File.Exists(currentFilename))
				{
					LoadPictureBook(currentFilename);
				}
				else if (pbList != null)
				{
					if (pbList.Count > 0)
					{
						// Show list of picturefiles...
						if (!ShowPictureBookListDialog(pbList))
						{
							Close();
							return;
						}
					}
				}

				if (!System.IO.File.Exists(currentBook.Name))
				{
                    // Use the Filebrowser...
                    frmEasyBrowser dlgFileBrowser = new frmEasyBrowser(resources, language, wsService, PictureBookPath);
                    dlgFileBrowser.Extension = "*.pbo";
                    if (dlgFileBrowser.ShowDialog() == DialogResult.OK)
					{
						if (!LoadPictureBook(dlgFileBrowser.Filename))
						{
							Close();
							return;
						}
					}
					else
					{
						Close();
						return;
					}
				}
			}

			// Show
			if (currentPage != null)
				ShowPage(currentPage);
			else
				ShowBook(currentBook);
		}

		
		/// <summary>
		/// WM_COPYDATA goes only to wsService and never to the base procedure; every other message
		/// goes to the base. Exceptions from either are caught and dropped here.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			try
			{
				if (m.Msg == WM_COPYDATA)
				{
					if (wsService != null)
					{
						wsService.ProcessMessage(m);
					}
				}
				else
                    base.WndProc(ref m);
			}
			catch
			{ }
		}

        /// <summary>
        /// Acts as the Up key; the flag keeps the mouse cursor where it is for the restart.
        /// </summary>
        private void btnHome_Click(object sender, EventArgs e)
        {
            moveMouseCursor = false;
            rtbMessage_KeyUp(rtbMessage, new KeyEventArgs(pgmSettings.KeyUp));
            rtbMessage.Focus();
        }

        private void btnSpeak_Click(object sender, EventArgs e)
        {
            // Bytt til stemme 1
            ChangeVoice(true);

            // Nothing has been shown yet, so there is no text to speak.
            if (currentSection == null) return;

            // Speak...
            wsMessages.mMessages message = wsMessages.mMessages.wsIn_MovePositionSentence;
            if (wsService.settings.inMoveBlockSentence)
                message = wsMessages.mMessages.wsIn_MoveBlockSentence;
            else if (wsService.settings.inMoveSentence)
                message = wsMessages.mMessages.wsIn_MoveSentence;
            speakService.SpeakText(rtbMessage, rtbMessage.SelectionStart, message, BeepStyle.FirstInList, false);

            rtbMessage.Focus();
        }

        /// <summary>
        /// With the caret at the start, or ActiveSpeech off, Back goes to the previous page, and
        /// from the first page it falls back to Home. Otherwise it rewinds the caret and speaks the
        /// current text again.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            moveMouseCursor = false;
            wmPlayer.Ctlcontrols.stop();
            if (!wsService.settings.ActiveSpeech)
                rtbMessage.SelectionStart = 0;

            if (rtbMessage.SelectionStart == 0)
            {
                if (!ShowPreviousPage())
                {
                    btnHome.PerformClick();
                }
            }
            else
            {
                rtbMessage.SelectionStart = 0;
                btnSpeak.PerformClick();
            }
            rtbMessage.Focus();
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            // Acts as the configured Forward key without moving the mouse cursor.
            moveMouseCursor = false;
            rtbMessage_KeyUp(rtbMessage, new KeyEventArgs(pgmSettings.KeyForward));
            rtbMessage.Focus();
        }

        /// <summary>
        /// MouseDown fires before Click, so any ongoing speech is stopped before the button's
        /// action runs.
        /// </summary>
        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            if (!wsService.speechDone)
                wsService.StopAll();
        }

        private void btnRepeat_Click(object sender, EventArgs e)
        {
            rtbMessage_KeyUp(rtbMessage, new KeyEventArgs(pgmSettings.KeyRepeat));
            rtbMessage.Focus();
        }

    }
}
