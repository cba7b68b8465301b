/*
 * Runs a three-step dialog for creating or editing a multiple-choice question: a question panel,
 * an answer panel and an overview list of answers. The three panels overlap, and
 * SetProgramPosition decides which one and which bottom buttons are visible, while Next and
 * Previous move between the steps. Each answer is a QuestionAnswer held both in the working
 * question and in the Tag of its overview row, so edits through the row reach the question.
 * Comments come from one frmAddComment instance and fill a combo box whose indexes match the
 * comments array. Sound markers are typed into the text, and image paths are previewed in picture
 * boxes fitted to their panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using Fenvitra.Communication;
using Fenvitra.Properties;

namespace Fenvitra.Questions {
	/// <summary>
	/// Callers build the form with the resource manager and paths, then show it. After an OK
	/// result, the Question property returns the answers in the order shown in the overview list.
	/// </summary>
	public class frmAddQuestion : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel pnlBottom;
		/// <summary>
		/// pnlAddQuestion, pnlAddAnswer and pnlOverview all dock Fill in the same client area, so
		/// only the one made visible by SetProgramPosition can be seen.
		/// </summary>
		private System.Windows.Forms.Panel pnlAddQuestion;
		private System.Windows.Forms.Button btnWAV;
		private System.Windows.Forms.Button btnMP3;
		private System.Windows.Forms.Label lblQuestion;
		/// <summary>
		/// Its Leave handler records the caret and text, which the WAV and MP3 buttons later use to
		/// insert a marker at that spot.
		/// </summary>
		private System.Windows.Forms.RichTextBox RTBQuestion;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.Button btnAddAnswer;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Panel pnlAddAnswer;
		private System.Windows.Forms.ComboBox cbComment;
		private System.Windows.Forms.Button btnEditComment;
		private System.Windows.Forms.RadioButton rbIncorrectAnswer;
		private System.Windows.Forms.RadioButton rbCorrect;
		private System.Windows.Forms.Label lblComment;
		private System.Windows.Forms.TextBox txtAnswer;
		private System.Windows.Forms.Panel pnlOverview;
		private System.Windows.Forms.ListView lvAnswers;
		private System.Windows.Forms.ColumnHeader colText;
		private System.Windows.Forms.ColumnHeader colCorrectAnswer;
		private System.Windows.Forms.ColumnHeader colComment;
		private System.Windows.Forms.Label lblOverviewQuestion;
		private System.Windows.Forms.Button btnAudioRecorder;
		private System.Windows.Forms.Button btnExplorer;
		private System.Windows.Forms.OpenFileDialog ofd;
		private System.Windows.Forms.ContextMenuStrip ctxMenu;
		private System.Windows.Forms.ToolStripMenuItem mnuEdit;
		private System.Windows.Forms.ToolStripMenuItem mnuDelete;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlAddAnswerMiddle;
		private System.Windows.Forms.Panel pnlAddAnswerTop;
		private System.Windows.Forms.Button btnWavAnswer;
		private System.Windows.Forms.Button btnMP3Answer;
		private System.Windows.Forms.Label lblAnswer;
		private Panel pnlRight;
		private Button btnDown;
		private Button btnUp;
		private Panel pnlQuestionImage;
		private PictureBox pbQuestionImage;
		private Button btnBrowseQuestionImage;
		private TextBox txtQuestionImage;
		private Label lblQuestionImage;
		private OpenFileDialog ofdPicture;
		private Button btnBrowseAnswerImage;
		private TextBox txtAnswerImage;
		private Label lblAnswerImage;
		private Panel pnlAnswerImage;
		private PictureBox pbAnswerImage;
		private ToolTip toolTip;
		private Label lblRightWrong;

		/// <summary>
		/// Supplies every caption and message through GetString. Inside InitializeComponent, a
		/// local ComponentResourceManager with the same name hides this field, and it is used only
		/// for the form icon.
		/// </summary>
		private ResourceManager resources;
		/// <summary>
		/// Replaced from frmAddCom.GetComments() after every change to the comments, and then
		/// pushed into cbComment by FillCommentList. An index is valid in both only while the two
		/// are in step.
		/// </summary>
		private QuestionComment[] comments;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components is the container that owns the context menu and the tool tip, so
			// disposing it releases them as well.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddQuestion));
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnAudioRecorder = new System.Windows.Forms.Button();
			this.btnExplorer = new System.Windows.Forms.Button();
			this.btnAddAnswer = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.pnlAddQuestion = new System.Windows.Forms.Panel();
			this.btnBrowseQuestionImage = new System.Windows.Forms.Button();
			this.txtQuestionImage = new System.Windows.Forms.TextBox();
			this.lblQuestionImage = new System.Windows.Forms.Label();
			this.pnlQuestionImage = new System.Windows.Forms.Panel();
			this.pbQuestionImage = new System.Windows.Forms.PictureBox();
			this.btnWAV = new System.Windows.Forms.Button();
			this.btnMP3 = new System.Windows.Forms.Button();
			this.lblQuestion = new System.Windows.Forms.Label();
			this.RTBQuestion = new System.Windows.Forms.RichTextBox();
			this.pnlAddAnswer = new System.Windows.Forms.Panel();
			this.btnBrowseAnswerImage = new System.Windows.Forms.Button();
			this.txtAnswerImage = new System.Windows.Forms.TextBox();
			this.lblAnswerImage = new System.Windows.Forms.Label();
			this.pnlAnswerImage = new System.Windows.Forms.Panel();
			this.pbAnswerImage = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblComment = new System.Windows.Forms.Label();
			this.btnEditComment = new System.Windows.Forms.Button();
			this.cbComment = new System.Windows.Forms.ComboBox();
			this.pnlAddAnswerMiddle = new System.Windows.Forms.Panel();
			this.lblRightWrong = new System.Windows.Forms.Label();
			this.txtAnswer = new System.Windows.Forms.TextBox();
			this.rbCorrect = new System.Windows.Forms.RadioButton();
			this.rbIncorrectAnswer = new System.Windows.Forms.RadioButton();
			this.pnlAddAnswerTop = new System.Windows.Forms.Panel();
			this.btnWavAnswer = new System.Windows.Forms.Button();
			this.btnMP3Answer = new System.Windows.Forms.Button();
			this.lblAnswer = new System.Windows.Forms.Label();
			this.pnlOverview = new System.Windows.Forms.Panel();
			this.lvAnswers = new System.Windows.Forms.ListView();
			this.colText = new System.Windows.Forms.ColumnHeader();
			this.colCorrectAnswer = new System.Windows.Forms.ColumnHeader();
			this.colComment = new System.Windows.Forms.ColumnHeader();
			this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.lblOverviewQuestion = new System.Windows.Forms.Label();
			this.ofd = new System.Windows.Forms.OpenFileDialog();
			this.ofdPicture = new System.Windows.Forms.OpenFileDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlBottom.SuspendLayout();
			this.pnlAddQuestion.SuspendLayout();
			this.pnlQuestionImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbQuestionImage)).BeginInit();
			this.pnlAddAnswer.SuspendLayout();
			this.pnlAnswerImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbAnswerImage)).BeginInit();
			this.panel1.SuspendLayout();
			this.pnlAddAnswerMiddle.SuspendLayout();
			this.pnlAddAnswerTop.SuspendLayout();
			this.pnlOverview.SuspendLayout();
			this.ctxMenu.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnPrevious);
			this.pnlBottom.Controls.Add(this.btnAudioRecorder);
			this.pnlBottom.Controls.Add(this.btnExplorer);
			this.pnlBottom.Controls.Add(this.btnAddAnswer);
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnNext);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 360);
			this.pnlBottom.Margin = new System.Windows.Forms.Padding(4);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(931, 39);
			this.pnlBottom.TabIndex = 1;
			// 
			// btnPrevious
			// 
			this.btnPrevious.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnPrevious.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPrevious.Location = new System.Drawing.Point(131, 0);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(200, 39);
			this.btnPrevious.TabIndex = 2;
			this.btnPrevious.Text = "<< Föregående";
			this.btnPrevious.Visible = false;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnAudioRecorder
			// 
			this.btnAudioRecorder.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnAudioRecorder.Image = Resources.Record2_32;
			this.btnAudioRecorder.Location = new System.Drawing.Point(40, 0);
			this.btnAudioRecorder.Name = "btnAudioRecorder";
			this.btnAudioRecorder.Size = new System.Drawing.Size(40, 39);
			this.btnAudioRecorder.TabIndex = 10;
			this.btnAudioRecorder.Click += new System.EventHandler(this.btnSpecialClick);
			// 
			// btnExplorer
			// 
			this.btnExplorer.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnExplorer.Image = Resources.Explorer32;
			this.btnExplorer.Location = new System.Drawing.Point(0, 0);
			this.btnExplorer.Name = "btnExplorer";
			this.btnExplorer.Size = new System.Drawing.Size(40, 39);
			this.btnExplorer.TabIndex = 9;
			this.btnExplorer.Click += new System.EventHandler(this.btnSpecialClick);
			// 
			// btnAddAnswer
			// 
			this.btnAddAnswer.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnAddAnswer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAddAnswer.Location = new System.Drawing.Point(331, 0);
			this.btnAddAnswer.Name = "btnAddAnswer";
			this.btnAddAnswer.Size = new System.Drawing.Size(200, 39);
			this.btnAddAnswer.TabIndex = 0;
			this.btnAddAnswer.Text = "Nytt svar";
			this.btnAddAnswer.Visible = false;
			this.btnAddAnswer.Click += new System.EventHandler(this.btnMiddle_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(531, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(200, 39);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Avbryt";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
			// 
			// btnNext
			// 
			this.btnNext.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnNext.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNext.Location = new System.Drawing.Point(731, 0);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(200, 39);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "Nästa >>";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// pnlAddQuestion
			// 
			this.pnlAddQuestion.Controls.Add(this.btnBrowseQuestionImage);
			this.pnlAddQuestion.Controls.Add(this.txtQuestionImage);
			this.pnlAddQuestion.Controls.Add(this.lblQuestionImage);
			this.pnlAddQuestion.Controls.Add(this.pnlQuestionImage);
			this.pnlAddQuestion.Controls.Add(this.btnWAV);
			this.pnlAddQuestion.Controls.Add(this.btnMP3);
			this.pnlAddQuestion.Controls.Add(this.lblQuestion);
			this.pnlAddQuestion.Controls.Add(this.RTBQuestion);
			this.pnlAddQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAddQuestion.Location = new System.Drawing.Point(0, 0);
			this.pnlAddQuestion.Margin = new System.Windows.Forms.Padding(4);
			this.pnlAddQuestion.Name = "pnlAddQuestion";
			this.pnlAddQuestion.Size = new System.Drawing.Size(931, 399);
			this.pnlAddQuestion.TabIndex = 0;
			// 
			// btnBrowseQuestionImage
			// 
			this.btnBrowseQuestionImage.Location = new System.Drawing.Point(412, 95);
			this.btnBrowseQuestionImage.Name = "btnBrowseQuestionImage";
			this.btnBrowseQuestionImage.Size = new System.Drawing.Size(39, 26);
			this.btnBrowseQuestionImage.TabIndex = 16;
			this.btnBrowseQuestionImage.Text = "...";
			this.btnBrowseQuestionImage.UseVisualStyleBackColor = true;
			this.btnBrowseQuestionImage.Click += new System.EventHandler(this.btnBrowseQuestionImage_Click);
			// 
			// txtQuestionImage
			// 
			this.txtQuestionImage.Location = new System.Drawing.Point(68, 95);
			this.txtQuestionImage.Margin = new System.Windows.Forms.Padding(4);
			this.txtQuestionImage.Name = "txtQuestionImage";
			this.txtQuestionImage.Size = new System.Drawing.Size(337, 26);
			this.txtQuestionImage.TabIndex = 15;
			this.txtQuestionImage.TextChanged += new System.EventHandler(this.txtQuestionImage_TextChanged);
			// 
			// lblQuestionImage
			// 
			this.lblQuestionImage.AutoSize = true;
			this.lblQuestionImage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblQuestionImage.Location = new System.Drawing.Point(12, 99);
			this.lblQuestionImage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblQuestionImage.Name = "lblQuestionImage";
			this.lblQuestionImage.Size = new System.Drawing.Size(45, 19);
			this.lblQuestionImage.TabIndex = 14;
			this.lblQuestionImage.Text = "Bild:";
			// 
			// pnlQuestionImage
			// 
			this.pnlQuestionImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlQuestionImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlQuestionImage.Controls.Add(this.pbQuestionImage);
			this.pnlQuestionImage.Location = new System.Drawing.Point(12, 129);
			this.pnlQuestionImage.Name = "pnlQuestionImage";
			this.pnlQuestionImage.Size = new System.Drawing.Size(907, 211);
			this.pnlQuestionImage.TabIndex = 11;
			this.pnlQuestionImage.Resize += new System.EventHandler(this.pnlQuestionImage_Resize);
			// 
			// pbQuestionImage
			// 
			this.pbQuestionImage.Location = new System.Drawing.Point(4, 3);
			this.pbQuestionImage.Name = "pbQuestionImage";
			this.pbQuestionImage.Size = new System.Drawing.Size(100, 50);
			this.pbQuestionImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbQuestionImage.TabIndex = 0;
			this.pbQuestionImage.TabStop = false;
			// 
			// btnWAV
			// 
			this.btnWAV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWAV.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnWAV.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnWAV.Image = Resources.Sound_16x16;
			this.btnWAV.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnWAV.Location = new System.Drawing.Point(855, 33);
			this.btnWAV.Name = "btnWAV";
			this.btnWAV.Size = new System.Drawing.Size(64, 23);
			this.btnWAV.TabIndex = 10;
			this.btnWAV.TabStop = false;
			this.btnWAV.Text = "WAV";
			this.btnWAV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnWAV.Click += new System.EventHandler(this.btnWAV_Click);
			// 
			// btnMP3
			// 
			this.btnMP3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMP3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMP3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnMP3.Image = Resources.Sound_16x16;
			this.btnMP3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnMP3.Location = new System.Drawing.Point(855, 65);
			this.btnMP3.Name = "btnMP3";
			this.btnMP3.Size = new System.Drawing.Size(64, 23);
			this.btnMP3.TabIndex = 9;
			this.btnMP3.TabStop = false;
			this.btnMP3.Text = "MP3";
			this.btnMP3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnMP3.Click += new System.EventHandler(this.btnMP3_Click);
			// 
			// lblQuestion
			// 
			this.lblQuestion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblQuestion.Location = new System.Drawing.Point(12, 9);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(104, 23);
			this.lblQuestion.TabIndex = 8;
			this.lblQuestion.Text = "Fråga:";
			// 
			// RTBQuestion
			// 
			this.RTBQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.RTBQuestion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RTBQuestion.Location = new System.Drawing.Point(12, 33);
			this.RTBQuestion.Name = "RTBQuestion";
			this.RTBQuestion.Size = new System.Drawing.Size(837, 55);
			this.RTBQuestion.TabIndex = 0;
			this.RTBQuestion.Text = "";
			this.RTBQuestion.TextChanged += new System.EventHandler(this.RTBQuestion_TextChanged);
			this.RTBQuestion.Leave += new System.EventHandler(this.RTBQuestion_Leave);
			// 
			// pnlAddAnswer
			// 
			this.pnlAddAnswer.Controls.Add(this.btnBrowseAnswerImage);
			this.pnlAddAnswer.Controls.Add(this.txtAnswerImage);
			this.pnlAddAnswer.Controls.Add(this.lblAnswerImage);
			this.pnlAddAnswer.Controls.Add(this.pnlAnswerImage);
			this.pnlAddAnswer.Controls.Add(this.panel1);
			this.pnlAddAnswer.Controls.Add(this.pnlAddAnswerMiddle);
			this.pnlAddAnswer.Controls.Add(this.pnlAddAnswerTop);
			this.pnlAddAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAddAnswer.Location = new System.Drawing.Point(0, 0);
			this.pnlAddAnswer.Name = "pnlAddAnswer";
			this.pnlAddAnswer.Size = new System.Drawing.Size(931, 360);
			this.pnlAddAnswer.TabIndex = 2;
			// 
			// btnBrowseAnswerImage
			// 
			this.btnBrowseAnswerImage.Location = new System.Drawing.Point(408, 192);
			this.btnBrowseAnswerImage.Name = "btnBrowseAnswerImage";
			this.btnBrowseAnswerImage.Size = new System.Drawing.Size(39, 26);
			this.btnBrowseAnswerImage.TabIndex = 23;
			this.btnBrowseAnswerImage.Text = "...";
			this.btnBrowseAnswerImage.UseVisualStyleBackColor = true;
			this.btnBrowseAnswerImage.Click += new System.EventHandler(this.btnBrowseAnswerImage_Click);
			// 
			// txtAnswerImage
			// 
			this.txtAnswerImage.Location = new System.Drawing.Point(64, 192);
			this.txtAnswerImage.Margin = new System.Windows.Forms.Padding(4);
			this.txtAnswerImage.Name = "txtAnswerImage";
			this.txtAnswerImage.Size = new System.Drawing.Size(337, 26);
			this.txtAnswerImage.TabIndex = 22;
			this.txtAnswerImage.TextChanged += new System.EventHandler(this.txtAnswerImage_TextChanged);
			// 
			// lblAnswerImage
			// 
			this.lblAnswerImage.AutoSize = true;
			this.lblAnswerImage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAnswerImage.Location = new System.Drawing.Point(8, 196);
			this.lblAnswerImage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblAnswerImage.Name = "lblAnswerImage";
			this.lblAnswerImage.Size = new System.Drawing.Size(45, 19);
			this.lblAnswerImage.TabIndex = 21;
			this.lblAnswerImage.Text = "Bild:";
			// 
			// pnlAnswerImage
			// 
			this.pnlAnswerImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlAnswerImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlAnswerImage.Controls.Add(this.pbAnswerImage);
			this.pnlAnswerImage.Location = new System.Drawing.Point(8, 226);
			this.pnlAnswerImage.Name = "pnlAnswerImage";
			this.pnlAnswerImage.Size = new System.Drawing.Size(907, 127);
			this.pnlAnswerImage.TabIndex = 20;
			// 
			// pbAnswerImage
			// 
			this.pbAnswerImage.Location = new System.Drawing.Point(4, 3);
			this.pbAnswerImage.Name = "pbAnswerImage";
			this.pbAnswerImage.Size = new System.Drawing.Size(100, 50);
			this.pbAnswerImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbAnswerImage.TabIndex = 0;
			this.pbAnswerImage.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblComment);
			this.panel1.Controls.Add(this.btnEditComment);
			this.panel1.Controls.Add(this.cbComment);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 120);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(931, 64);
			this.panel1.TabIndex = 17;
			// 
			// lblComment
			// 
			this.lblComment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblComment.Location = new System.Drawing.Point(13, 22);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(120, 23);
			this.lblComment.TabIndex = 10;
			this.lblComment.Text = "Kommentar:";
			// 
			// btnEditComment
			// 
			this.btnEditComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEditComment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEditComment.Location = new System.Drawing.Point(696, 4);
			this.btnEditComment.Name = "btnEditComment";
			this.btnEditComment.Size = new System.Drawing.Size(223, 54);
			this.btnEditComment.TabIndex = 4;
			this.btnEditComment.Text = "Redigera och skapa kommentar";
			this.btnEditComment.Click += new System.EventHandler(this.btnEditComment_Click);
			// 
			// cbComment
			// 
			this.cbComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbComment.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbComment.Location = new System.Drawing.Point(139, 19);
			this.cbComment.Name = "cbComment";
			this.cbComment.Size = new System.Drawing.Size(551, 26);
			this.cbComment.TabIndex = 3;
			// 
			// pnlAddAnswerMiddle
			// 
			this.pnlAddAnswerMiddle.Controls.Add(this.lblRightWrong);
			this.pnlAddAnswerMiddle.Controls.Add(this.txtAnswer);
			this.pnlAddAnswerMiddle.Controls.Add(this.rbCorrect);
			this.pnlAddAnswerMiddle.Controls.Add(this.rbIncorrectAnswer);
			this.pnlAddAnswerMiddle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAddAnswerMiddle.Location = new System.Drawing.Point(0, 35);
			this.pnlAddAnswerMiddle.Name = "pnlAddAnswerMiddle";
			this.pnlAddAnswerMiddle.Size = new System.Drawing.Size(931, 85);
			this.pnlAddAnswerMiddle.TabIndex = 19;
			// 
			// lblRightWrong
			// 
			this.lblRightWrong.AutoSize = true;
			this.lblRightWrong.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRightWrong.Location = new System.Drawing.Point(12, 32);
			this.lblRightWrong.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblRightWrong.Name = "lblRightWrong";
			this.lblRightWrong.Size = new System.Drawing.Size(73, 19);
			this.lblRightWrong.TabIndex = 22;
			this.lblRightWrong.Text = "Rätt/Fel:";
			// 
			// txtAnswer
			// 
			this.txtAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAnswer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAnswer.Location = new System.Drawing.Point(16, 3);
			this.txtAnswer.Name = "txtAnswer";
			this.txtAnswer.Size = new System.Drawing.Size(903, 26);
			this.txtAnswer.TabIndex = 0;
			// 
			// rbCorrect
			// 
			this.rbCorrect.Location = new System.Drawing.Point(16, 54);
			this.rbCorrect.Name = "rbCorrect";
			this.rbCorrect.Size = new System.Drawing.Size(344, 24);
			this.rbCorrect.TabIndex = 1;
			this.rbCorrect.TabStop = true;
			this.rbCorrect.Text = "Rätt svar";
			this.rbCorrect.CheckedChanged += new System.EventHandler(this.rbCorrect_CheckedChanged);
			// 
			// rbIncorrectAnswer
			// 
			this.rbIncorrectAnswer.Checked = true;
			this.rbIncorrectAnswer.Location = new System.Drawing.Point(366, 54);
			this.rbIncorrectAnswer.Name = "rbIncorrectAnswer";
			this.rbIncorrectAnswer.Size = new System.Drawing.Size(344, 24);
			this.rbIncorrectAnswer.TabIndex = 2;
			this.rbIncorrectAnswer.TabStop = true;
			this.rbIncorrectAnswer.Text = "Fel svar";
			this.rbIncorrectAnswer.CheckedChanged += new System.EventHandler(this.rbIncorrectAnswer_CheckedChanged);
			// 
			// pnlAddAnswerTop
			// 
			this.pnlAddAnswerTop.Controls.Add(this.btnWavAnswer);
			this.pnlAddAnswerTop.Controls.Add(this.btnMP3Answer);
			this.pnlAddAnswerTop.Controls.Add(this.lblAnswer);
			this.pnlAddAnswerTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAddAnswerTop.Location = new System.Drawing.Point(0, 0);
			this.pnlAddAnswerTop.Name = "pnlAddAnswerTop";
			this.pnlAddAnswerTop.Size = new System.Drawing.Size(931, 35);
			this.pnlAddAnswerTop.TabIndex = 18;
			// 
			// btnWavAnswer
			// 
			this.btnWavAnswer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWavAnswer.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnWavAnswer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnWavAnswer.Image = Resources.Sound_16x16;
			this.btnWavAnswer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnWavAnswer.Location = new System.Drawing.Point(787, 3);
			this.btnWavAnswer.Name = "btnWavAnswer";
			this.btnWavAnswer.Size = new System.Drawing.Size(64, 23);
			this.btnWavAnswer.TabIndex = 20;
			this.btnWavAnswer.TabStop = false;
			this.btnWavAnswer.Text = "WAV";
			this.btnWavAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnWavAnswer.Click += new System.EventHandler(this.btnSoundAnswer_Click);
			// 
			// btnMP3Answer
			// 
			this.btnMP3Answer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMP3Answer.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMP3Answer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnMP3Answer.Image = Resources.Sound_16x16;
			this.btnMP3Answer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnMP3Answer.Location = new System.Drawing.Point(859, 3);
			this.btnMP3Answer.Name = "btnMP3Answer";
			this.btnMP3Answer.Size = new System.Drawing.Size(64, 23);
			this.btnMP3Answer.TabIndex = 19;
			this.btnMP3Answer.TabStop = false;
			this.btnMP3Answer.Text = "MP3";
			this.btnMP3Answer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnMP3Answer.Click += new System.EventHandler(this.btnSoundAnswer_Click);
			// 
			// lblAnswer
			// 
			this.lblAnswer.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAnswer.Location = new System.Drawing.Point(12, 6);
			this.lblAnswer.Name = "lblAnswer";
			this.lblAnswer.Size = new System.Drawing.Size(104, 23);
			this.lblAnswer.TabIndex = 18;
			this.lblAnswer.Text = "Svar:";
			// 
			// pnlOverview
			// 
			this.pnlOverview.Controls.Add(this.lvAnswers);
			this.pnlOverview.Controls.Add(this.pnlRight);
			this.pnlOverview.Controls.Add(this.lblOverviewQuestion);
			this.pnlOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOverview.Location = new System.Drawing.Point(0, 0);
			this.pnlOverview.Name = "pnlOverview";
			this.pnlOverview.Size = new System.Drawing.Size(931, 360);
			this.pnlOverview.TabIndex = 1;
			// 
			// lvAnswers
			// 
			this.lvAnswers.AllowDrop = true;
			this.lvAnswers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colText,
            this.colCorrectAnswer,
            this.colComment});
			this.lvAnswers.ContextMenuStrip = this.ctxMenu;
			this.lvAnswers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvAnswers.FullRowSelect = true;
			this.lvAnswers.Location = new System.Drawing.Point(0, 88);
			this.lvAnswers.Name = "lvAnswers";
			this.lvAnswers.Size = new System.Drawing.Size(891, 272);
			this.lvAnswers.TabIndex = 0;
			this.lvAnswers.UseCompatibleStateImageBehavior = false;
			this.lvAnswers.View = System.Windows.Forms.View.Details;
			this.lvAnswers.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvAnswers_ItemDrag);
			this.lvAnswers.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvAnswers_DragDrop);
			this.lvAnswers.DragOver += new System.Windows.Forms.DragEventHandler(this.lvAnswers_DragOver);
			this.lvAnswers.DoubleClick += new System.EventHandler(this.lvAnswers_DoubleClick);
			this.lvAnswers.Resize += new System.EventHandler(this.lvAnswers_Resize);
			// 
			// colText
			// 
			this.colText.Text = "Alternativ";
			this.colText.Width = 465;
			// 
			// colCorrectAnswer
			// 
			this.colCorrectAnswer.Text = "Rätt svar";
			this.colCorrectAnswer.Width = 94;
			// 
			// colComment
			// 
			this.colComment.Text = "Kommentar";
			this.colComment.Width = 150;
			// 
			// ctxMenu
			// 
			this.ctxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEdit,
            this.mnuDelete});
			this.ctxMenu.Name = "ctxMenu";
			this.ctxMenu.ShowImageMargin = false;
			this.ctxMenu.Size = new System.Drawing.Size(112, 48);
			this.ctxMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenu_Opening);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Name = "mnuEdit";
			this.mnuEdit.Size = new System.Drawing.Size(111, 22);
			this.mnuEdit.Text = "Redigera";
			this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.mnuDelete.Size = new System.Drawing.Size(111, 22);
			this.mnuDelete.Text = "Ta bort";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.btnDown);
			this.pnlRight.Controls.Add(this.btnUp);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(891, 88);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(40, 272);
			this.pnlRight.TabIndex = 5;
			// 
			// btnDown
			// 
			this.btnDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.btnDown.Location = new System.Drawing.Point(6, 96);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(27, 90);
			this.btnDown.TabIndex = 7;
			this.btnDown.Text = "\uF0EA";
			this.btnDown.Click += new System.EventHandler(this.btnUpDown_Click);
			// 
			// btnUp
			// 
			this.btnUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.btnUp.Location = new System.Drawing.Point(6, 0);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(27, 90);
			this.btnUp.TabIndex = 6;
			this.btnUp.Text = "\uF0E9";
			this.btnUp.Click += new System.EventHandler(this.btnUpDown_Click);
			// 
			// lblOverviewQuestion
			// 
			this.lblOverviewQuestion.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblOverviewQuestion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOverviewQuestion.Location = new System.Drawing.Point(0, 0);
			this.lblOverviewQuestion.Name = "lblOverviewQuestion";
			this.lblOverviewQuestion.Size = new System.Drawing.Size(931, 88);
			this.lblOverviewQuestion.TabIndex = 4;
			this.lblOverviewQuestion.Text = "Fråga:";
			// 
			// ofd
			// 
			this.ofd.FileName = "openFileDialog1";
			// 
			// frmAddQuestion
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(931, 399);
			this.Controls.Add(this.pnlAddAnswer);
			this.Controls.Add(this.pnlOverview);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlAddQuestion);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "frmAddQuestion";
			this.Text = "frmAddQ";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAddQ_FormClosing);
			this.pnlBottom.ResumeLayout(false);
			this.pnlAddQuestion.ResumeLayout(false);
			this.pnlAddQuestion.PerformLayout();
			this.pnlQuestionImage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbQuestionImage)).EndInit();
			this.pnlAddAnswer.ResumeLayout(false);
			this.pnlAddAnswer.PerformLayout();
			this.pnlAnswerImage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbAnswerImage)).EndInit();
			this.panel1.ResumeLayout(false);
			this.pnlAddAnswerMiddle.ResumeLayout(false);
			this.pnlAddAnswerMiddle.PerformLayout();
			this.pnlAddAnswerTop.ResumeLayout(false);
			this.pnlOverview.ResumeLayout(false);
			this.ctxMenu.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the working question. Before OK it may still hold answers in their insertion
		/// order, and after OK it is the copy rebuilt from the list rows.
		/// </summary>
		public Question Question {
			get { return this.question; }
		}
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The usual route is ppAddQuestion, then ppOverview, then ppAddAnswer and back to
		/// ppOverview for each answer.
		/// </summary>
		public enum ProgramPosition {ppAddQuestion, ppAddAnswer, ppOverview};

		#region Properties

		#endregion

		#region Private Members

		private string language = "";
		/// <summary>
		/// Read by the Next and Previous handlers to decide what a click means. SetProgramPosition
		/// writes it together with the panel visibility.
		/// </summary>
		private ProgramPosition programPosition = ProgramPosition.ppAddQuestion;
		/// <summary>
		/// One comment form is used for the whole life of this dialog, so comments added or edited
		/// through it stay available to every answer.
		/// </summary>
		private frmAddComment frmAddCom = null;
		/// <summary>
		/// The overview row whose answer is loaded into the answer panel. When it is null, the next
		/// commit appends a new answer instead of updating one.
		/// </summary>
		private ListViewItem oldAnswerItem = null;
		/// <summary>
		/// Starts empty for a new question. The ShowDialog overloads replace it with a copy of the
		/// question being edited.
		/// </summary>
		private Question question = new Question();
		private string audioRecorderPath = "";
		private string formSettingsPath = "";
		private string wavFilePath = "";
		private string mP3FilePath = "";
		private string commentsFilename = "";
		private string picturePath = "";

		/// <summary>
		/// Caret index in RTBQuestion saved on Leave. It is the insertion point for the next sound
		/// marker.
		/// </summary>
		private int textPosition = 0;
		/// <summary>
		/// Question text saved on Leave. The sound buttons rebuild RTBQuestion from this text
		/// rather than from the box itself.
		/// </summary>
		private string descriptionText = "";

		/// <summary>
		/// Set when a row drag starts and read by DragOver to know which row to move.
		/// </summary>
		private ListViewItem draggedItem = null;
		#endregion

		/// <summary>
		/// Stores the paths, builds the controls, loads the comment list, makes the button icons
		/// transparent, restores saved size and position, applies the strings and opens on the
		/// question panel.
		/// </summary>
		public frmAddQuestion(ResourceManager resources, string language, string wavFilePath, string mP3FilePath, string formSettingsPath, string audioRecorderPath, string commentsFilename, string picturePath)
		{
			this.resources = resources;
			this.language = language;
			this.wavFilePath = wavFilePath;
			this.mP3FilePath = mP3FilePath;
			this.formSettingsPath = formSettingsPath;
			this.audioRecorderPath = audioRecorderPath;
			this.picturePath = picturePath;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must come after InitializeComponent, because FillCommentList and the image copies
			// use controls that are created there.
			this.frmAddCom = new frmAddComment(resources, language, wavFilePath, mP3FilePath, formSettingsPath, audioRecorderPath, commentsFilename);
			this.comments = frmAddCom.GetComments();

			// Copies each button image so that it can be changed. The colour of pixel (1,1),
			// assumed to be background, is made transparent. The recorder icon samples its
			// bottom-right pixel instead.
			System.Drawing.Bitmap picture = null;
			picture = new Bitmap(this.btnWAV.Image);
			picture.MakeTransparent(picture.GetPixel(1,1));
			this.btnWAV.Image = picture;
			picture = new Bitmap(this.btnWavAnswer.Image);
			picture.MakeTransparent(picture.GetPixel(1,1));
			this.btnWavAnswer.Image = picture;
			picture = new Bitmap(this.btnMP3.Image);
			picture.MakeTransparent(picture.GetPixel(1,1));
			this.btnMP3.Image = picture;
			picture = new Bitmap(this.btnMP3Answer.Image);
			picture.MakeTransparent(picture.GetPixel(1,1));
			this.btnMP3Answer.Image = picture;
			picture = new Bitmap(this.btnAudioRecorder.Image);
			picture.MakeTransparent(picture.GetPixel(picture.Width - 1, picture.Height - 1));
			this.btnAudioRecorder.Image = picture;
			picture = new Bitmap(this.btnExplorer.Image);
			picture.MakeTransparent(picture.GetPixel(1,1));
			this.btnExplorer.Image = picture;
			// The recorder button is shown only if the configured recorder executable exists when
			// the form is built.
			this.btnAudioRecorder.Visible = File.Exists(this.audioRecorderPath);

			// The question and answer image browse buttons share this one dialog and its picture
			// filter.
			this.ofdPicture.InitialDirectory = picturePath;
			this.ofdPicture.Filter = resources.GetString("s_formatPic1");

			// Form settings are loaded before SetSize, so the column and button widths are
			// computed from the restored size.
			Fenvitra.Utilities.LoadFormSettings(this.formSettingsPath + "Question" + this.Name + ".dat", this);

			FillCommentList();
			SetStrings();
			SetSize();
			// Every new instance starts on the question panel. The single-answer ShowDialog
			// overload switches away from it before the form is shown.
			SetProgramPosition(ProgramPosition.ppAddQuestion);
		}

		/// <summary>
		/// Replaces the designer captions with localized strings and then repositions the controls
		/// that follow labels, since the label widths change with the text.
		/// </summary>
		private void SetStrings() {
			this.Text = resources.GetString("s_CreateEditQuestion");
			this.lblQuestion.Text = resources.GetString("s_K_Que");
			this.lblAnswer.Text = resources.GetString("s_AnswerText") + ":";
			this.rbCorrect.Text = resources.GetString("s_CorrectAnswer");
			this.rbIncorrectAnswer.Text = resources.GetString("s_WrongAnswer");
			this.lblComment.Text = resources.GetString("s_Cmt") + ":";
			this.btnEditComment.Text = resources.GetString("s_U_NewComment");
			this.btnAddAnswer.Text = resources.GetString("s_AddAnswer");
			this.btnCancel.Text = resources.GetString("s_Cancel");
			this.mnuEdit.Text = resources.GetString("s_Edit");
			this.mnuDelete.Text = resources.GetString("s_Del2");
			this.lblAnswerImage.Text = resources.GetString("s_K_Pic");
			// A non-empty string is guaranteed because " >>" is appended first. The
			// previous-button string, in contrast, is checked for zero length before strPrev[0] is
			// read.
			string strNext = resources.GetString("s_Next") + " >>";
			// For a hypothetical resource value "next", strNext is "next >>", and the result is
			// "Next >>".
			strNext = Char.ToUpper(strNext[0]) + strNext.Substring(1);
			this.btnNext.Text = strNext;

			string strPrev = resources.GetString("s_Prev");
            // A hypothetical value "prev" becomes "<< Prev". An empty value is left empty, so the
            // button shows no text.
            if (strPrev.Length > 0) strPrev = "<< " + Char.ToUpper(strPrev[0]) + strPrev.Substring(1);
			this.btnPrevious.Text = strPrev;

			this.lblQuestionImage.Text = resources.GetString("s_K_Pic");

			this.colText.Text = resources.GetString("s_QuestionText");
			// The list column header and the answer panel label share the s_RightWrong string.
			// Only the label gets a trailing colon.
			this.colCorrectAnswer.Text = resources.GetString("s_RightWrong");
			this.colComment.Text = resources.GetString("s_Cmt");
			this.lblRightWrong.Text = resources.GetString("s_RightWrong") + ":";

			this.toolTip.SetToolTip(this.btnAudioRecorder, resources.GetString("s_Record1"));
			this.toolTip.SetToolTip(this.btnExplorer, resources.GetString("s_Explorer"));

			SetComponentSizes();
		}

		/// <summary>
		/// Places each text box right after its label, and each button right after its text box.
		/// This keeps the layout correct when the translated labels change width.
		/// </summary>
		private void SetComponentSizes() {
			// Flyttar och ändrar storlek på bildkomponenter
			this.txtQuestionImage.Left = this.lblQuestionImage.Left + this.lblQuestionImage.Width;
			this.btnBrowseQuestionImage.Left = this.txtQuestionImage.Left + this.txtQuestionImage.Width;
			// lblComment is not AutoSize, so its designer width of 120 is kept: cbComment starts
			// at 13 + 120 = 133.
			this.cbComment.Left = this.lblComment.Left + this.lblComment.Width;
			this.btnEditComment.Left = this.cbComment.Left + this.cbComment.Width;
			this.txtAnswerImage.Left = this.lblAnswerImage.Left + this.lblAnswerImage.Width;
			this.btnBrowseAnswerImage.Left = this.txtAnswerImage.Left + this.txtAnswerImage.Width;
		}

		/// <summary>
		/// Splits the list width 40/20/rest among the columns. Four pixels are taken off for the
		/// border. For example, a width of 404 gives 160, 80 and 160. The four navigation buttons
		/// share the bottom panel after the two 40-pixel icon buttons: (931 - 80) / 4 = 212.
		/// </summary>
		private void SetSize() {
			int width = this.lvAnswers.Width - 4;
			this.colText.Width = Convert.ToInt32(width * 0.4);
			this.colCorrectAnswer.Width = Convert.ToInt32(width * 0.2);
			this.colComment.Width = this.lvAnswers.Width - this.colText.Width - this.colCorrectAnswer.Width - 4;

			// All four buttons get the same width, even those SetProgramPosition has hidden. They
			// dock Right and so line up from the right edge.
			int widthNav = (this.pnlBottom.Width - this.btnExplorer.Width - this.btnAudioRecorder.Width) / 4;
			this.btnPrevious.Width = this.btnNext.Width = this.btnCancel.Width = this.btnAddAnswer.Width = widthNav;
		}

		/// <summary>
		/// What Next does depends on the current step: it validates the question, commits an
		/// answer, or finishes the dialog.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e) {
			switch(programPosition) {
				case ProgramPosition.ppAddQuestion:
					// Trim makes a question of only spaces count as empty. The form then stays on
					// the question panel.
					if(this.RTBQuestion.Text.Trim() == "") {
						MessageBox.Show(resources.GetString("s_QuestionCanNotBeEmpty"), resources.GetString("s_CouldNotAddQuestion"));
					} else {
						// The overview caption is taken from the question box only here, so going
						// back, editing the question and pressing Next again refreshes it.
						this.lblOverviewQuestion.Text = resources.GetString("s_K_Que") + "\n" + this.RTBQuestion.Text;
						this.SetProgramPosition(ProgramPosition.ppOverview);
					}
					break;

				case ProgramPosition.ppAddAnswer:
					// An empty or whitespace-only answer is refused, and the answer panel stays
					// open with its contents.
					if(this.txtAnswer.Text.Trim() == "") {
						MessageBox.Show(resources.GetString("s_AnswerCanNotBeEmpty"), resources.GetString("s_CouldNotAddAnswer"));
						
					} else {
						// AddAnswer uses oldAnswerItem to decide between updating a row and
						// appending one. It runs before the switch so the overview already shows
						// the result.
						this.AddAnswer();
						this.SetProgramPosition(ProgramPosition.ppOverview);
					}
					break;

				// Reordering and deleting touch only the list view. The question is therefore
				// rebuilt from the list items in their shown order, so the saved answer order
				// matches what the user sees. OK is only possible when at least one answer is
				// marked correct.
				case ProgramPosition.ppOverview:
					// Scans this.question rather than the rows. Both hold the same QuestionAnswer
					// objects, because adds and deletes always touch both. For answers wrong,
					// wrong, correct the loop stops at index 2.
					bool correct = false;
					for(int i = 0; i < this.question.AnswersCount; i++) {
						if(this.question.GetAnswer(i).CorrectAnswer) {
							correct = true;
							break;
						}
					}
					if(!correct) {
						// With no correct answer the dialog stays on the overview so the user can
						// mark one.
						MessageBox.Show(resources.GetString("s_AtLeastOneCorrectAnswer"), resources.GetString("s_CouldNotAddQuestion"));
					} else {
						this.question.Text = this.RTBQuestion.Text;
						this.question = new Question();
						this.question.Text = this.RTBQuestion.Text;
						this.question.ImageFilename = this.txtQuestionImage.Text;
						for(int i = 0; i < this.lvAnswers.Items.Count; i++) {
							this.question.AddAnswer((QuestionAnswer)this.lvAnswers.Items[i].Tag);
						}
						// Setting DialogResult ends the modal loop and closes the form, which also
						// raises FormClosing and saves the form settings.
						this.DialogResult = DialogResult.OK;
					}
					break;
			}
		}

		/// <summary>
		/// Refills the combo box from the comments array in array order. Indexes into comments rely
		/// on this order.
		/// </summary>
		public void FillCommentList() {
			// BeginUpdate and EndUpdate stop the combo box from redrawing for each added item.
			this.cbComment.BeginUpdate();
			// Clearing the items also drops the current selection. Callers that need one reselect
			// it by name afterwards.
			this.cbComment.Items.Clear();
			foreach(QuestionComment comment in comments) {
				cbComment.Items.Add(comment);
			}
			this.cbComment.EndUpdate();
		}

		/// <summary>
		/// Opens the dialog on a copy of an existing question. Each answer is cloned into a new
		/// QuestionAnswer, so edits change only this form's copy until Next on the overview
		/// rebuilds it. A null question returns Cancel without showing the form.
		/// </summary>
		public DialogResult ShowDialog(Question oldQuestion) {
			// Add an new question
			if(oldQuestion == null) {
				return DialogResult.Cancel;
			}
			// Kopiera in gamla frågan
			this.RTBQuestion.Text = oldQuestion.Text;
			this.txtQuestionImage.Text = oldQuestion.ImageFilename;
			this.question = new Question();
			this.question.Text = oldQuestion.Text;
			this.question.ImageFilename = oldQuestion.ImageFilename;
			// The list item's Tag holds the same QuestionAnswer that goes into this.question.
			// Later edits through the Tag therefore reach both.
			for(int i = 0; i < oldQuestion.AnswersCount; i++) {
				QuestionAnswer qaNew = oldQuestion.GetAnswer(i);
				QuestionAnswer qa = new QuestionAnswer(qaNew.Text, qaNew.Comment, qaNew.CorrectAnswer);
				qa.ImageFilename = qaNew.ImageFilename;
				this.question.AddAnswer(qa);
				ListViewItem li = new ListViewItem(qa.Text);
				li.Tag = qa;
				if(qa.CorrectAnswer) li.SubItems.Add(resources.GetString("s_CorrectAnswer"));
				else				li.SubItems.Add(resources.GetString("s_WrongAnswer"));
				if(qa.Comment != null)	li.SubItems.Add(qa.Comment.Name);
				else li.SubItems.Add("");
				this.lvAnswers.Items.Add(li);
			}
			// The form opens on the question panel, which the constructor selected, with the old
			// answers already in the overview list.
			this.RTBQuestion.Focus();
			return base.ShowDialog();
		}

		/// <summary>
		/// Opens the dialog straight on the answer panel for one answer of the question. Answers
		/// are cloned as in the other overload. The answer is found by reference, so theAnswer must
		/// be an instance from oldQuestion.
		/// </summary>
		public DialogResult ShowDialog(Question oldQuestion, QuestionAnswer theAnswer) {
			// Edit Question
			if(oldQuestion == null || theAnswer == null) {
				return DialogResult.Cancel;
			}
			// Kopiera in gamla frågan
			this.RTBQuestion.Text = oldQuestion.Text;
			this.txtQuestionImage.Text = oldQuestion.ImageFilename;
			this.question = new Question();
			this.question.Text = oldQuestion.Text;
			this.question.ImageFilename = oldQuestion.ImageFilename;
			for(int i = 0; i < oldQuestion.AnswersCount; i++) {
				QuestionAnswer qaNew = oldQuestion.GetAnswer(i);
				QuestionAnswer qa = new QuestionAnswer(qaNew.Text, qaNew.Comment, qaNew.CorrectAnswer);
				qa.ImageFilename = qaNew.ImageFilename;
				this.question.AddAnswer(qa);
				ListViewItem li = new ListViewItem(qa.Text);
				li.Tag = qa;
				if(qa.CorrectAnswer) li.SubItems.Add(resources.GetString("s_CorrectAnswer"));
				else				li.SubItems.Add(resources.GetString("s_WrongAnswer"));
				if(qa.Comment != null)	li.SubItems.Add(qa.Comment.Name);
				else li.SubItems.Add("");
				this.lvAnswers.Items.Add(li);
				// Compares by reference against the original, not the clone. Setting oldAnswerItem
				// makes the Next click update this item instead of appending a new answer.
				if(qaNew == theAnswer) this.oldAnswerItem = li;
			}
			// Filled here because the user may go from the answer panel straight to the overview
			// without passing the question panel's Next.
			this.lblOverviewQuestion.Text = resources.GetString("s_K_Que") + "\n" + this.RTBQuestion.Text;
			// If no original answer matched theAnswer, oldAnswerItem stays null, so committing the
			// panel appends the loaded values as a new answer.
			this.SetAddQuestionPanel(theAnswer);
			// programPosition is set here as well as inside SetProgramPosition, so both hold
			// ppAddAnswer before the form shows.
			this.programPosition = ProgramPosition.ppAddAnswer;
			this.SetProgramPosition(this.programPosition);
			return base.ShowDialog();
		}

		/// <summary>
		/// Loads one answer into the answer panel. If the answer's comment name is not in the
		/// comment list, the user chooses: Yes adds it, No keeps the answer without a selected
		/// comment, and Cancel clears the panel and stops.
		/// </summary>
		private void SetAddQuestionPanel(QuestionAnswer answer) {
			// Sätt textfältet till texten i svaret
			this.txtAnswer.Text = answer.Text;
			this.txtAnswerImage.Text = answer.ImageFilename;
			// Sätt radiobuttons i enlighet med svaret
			if(answer.CorrectAnswer) this.rbCorrect.Checked = true;
			else rbIncorrectAnswer.Checked = true;

			// Sätt kommentaren
			if(answer.Comment != null) {
				if(CommentNameIndex(answer.Comment.Name) == -1) {
					DialogResult result = MessageBox.Show(resources.GetString("s_CommentIsMissing") +  "?", resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);
					if(result == DialogResult.Cancel) {
						this.txtAnswer.Clear();
						// Checking "wrong" may raise CheckedChanged and preselect the default
						// wrong comment. The next line then clears that selection, so the panel
						// ends up with no comment.
						this.rbIncorrectAnswer.Checked = true;
						this.cbComment.SelectedItem = null;
						return;
					}
					if(result == DialogResult.Yes) {
						// After AddComment, the array and the combo box are reloaded so that their
						// indexes match again before the name lookup below.
						this.frmAddCom.AddComment(answer.Comment);
						this.comments = frmAddCom.GetComments();
						this.FillCommentList();
					}
				}
				// Looked up again because the list may have been refilled after AddComment. The
				// result is -1 when the user chose No.
				this.cbComment.SelectedIndex = CommentNameIndex(answer.Comment.Name);
				if(this.cbComment.SelectedIndex != -1) {
					// Comments are matched by name. If the stored text differs from the list's
					// current text, the user is asked whether to go on with the current list
					// version.
					if(answer.Comment.Text != this.comments[this.cbComment.SelectedIndex].Text) {
						DialogResult result = MessageBox.Show(resources.GetString("s_TextInCommentChanged"), resources.GetString("s_ChangesFound"), MessageBoxButtons.OKCancel);
						if(result == DialogResult.Cancel) {
							this.txtAnswer.Clear();
							this.rbIncorrectAnswer.Checked = true;
							this.cbComment.SelectedItem = null;
						}
					}
				}
			} else this.cbComment.SelectedIndex = -1;
		}

		/// <summary>
		/// Commits the answer panel. A non-null oldAnswerItem means an existing row is being
		/// edited; otherwise a new answer is appended. oldAnswerItem is reset to null afterwards in
		/// both cases, so the next commit adds a new answer unless editing is started again.
		/// </summary>
		private void AddAnswer() {
            if(oldAnswerItem != null) {
				// Update the answer here
				QuestionAnswer answer = (QuestionAnswer)this.oldAnswerItem.Tag;
				// These writes change the shared object in place. The question and the row Tag
				// both see the new values without being replaced.
				answer.Text = this.txtAnswer.Text;
				answer.ImageFilename = this.txtAnswerImage.Text;
				answer.CorrectAnswer = this.rbCorrect.Checked;
				// In edit mode the comment is only replaced when a comment is selected. An empty
				// selection leaves the earlier comment on the answer.
				if(this.cbComment.SelectedIndex != -1) answer.Comment = this.comments[this.cbComment.SelectedIndex];
				this.oldAnswerItem.Text = this.txtAnswer.Text;
				// SubItems[1] and SubItems[2] exist because every row is built with exactly two
				// sub-items: right/wrong, then the comment name.
				if(answer.CorrectAnswer) this.oldAnswerItem.SubItems[1].Text = resources.GetString("s_CorrectAnswer");
				else this.oldAnswerItem.SubItems[1].Text = resources.GetString("s_WrongAnswer");
				if(answer.Comment != null) this.oldAnswerItem.SubItems[2].Text = answer.Comment.Name;
				else this.oldAnswerItem.SubItems[2].Text = "";
				// Redraws the list so that the changed row text and sub-items show at once.
				this.lvAnswers.Refresh();
			} else {
				// Add the answer here
				QuestionComment comment = (QuestionComment)this.cbComment.SelectedItem;
				QuestionAnswer answer = new QuestionAnswer(txtAnswer.Text, comment, rbCorrect.Checked);
				answer.ImageFilename = this.txtAnswerImage.Text;
				// The answer goes into the question and into a new row together, which keeps the
				// two collections in step for the check in btnNext_Click.
				this.question.AddAnswer(answer);
				ListViewItem li = new ListViewItem(answer.Text);
				li.Tag = answer;
				if(answer.CorrectAnswer) li.SubItems.Add(resources.GetString("s_CorrectAnswer"));
				else li.SubItems.Add(resources.GetString("s_WrongAnswer"));
				if(answer.Comment != null) li.SubItems.Add(answer.Comment.Name);
				else li.SubItems.Add("");
				this.lvAnswers.Items.Add(li);
			}
			this.oldAnswerItem = null;
		}

		/// <summary>
		/// Choosing "wrong" preselects the comment whose name equals the localized incorrect
		/// caption, if one exists. Otherwise the selection is left as it was.
		/// </summary>
		private void rbIncorrectAnswer_CheckedChanged(object sender, System.EventArgs e) {
			// The name is compared with == and is therefore case-sensitive, unlike
			// CommentNameIndex, which ignores case.
			if(this.rbIncorrectAnswer.Checked) {
				foreach(QuestionComment c in this.cbComment.Items) {
					if(c.Name == resources.GetString("s_IncorrectCommentCaption")) {
						this.cbComment.SelectedItem = c;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Mirrors the wrong-answer handler. Checking "correct" preselects the comment named after
		/// the localized correct caption, if there is one.
		/// </summary>
		private void rbCorrect_CheckedChanged(object sender, System.EventArgs e) {
			if(this.rbCorrect.Checked) {
				foreach(QuestionComment c in this.cbComment.Items) {
					if(c.Name == resources.GetString("s_CorrectCommentCaption")) {
						this.cbComment.SelectedItem = c;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Resizing the list recomputes both the column widths and the bottom button widths through
		/// SetSize.
		/// </summary>
		private void lvAnswers_Resize(object sender, System.EventArgs e) {
			this.SetSize();
		}

		/// <summary>
		/// Inserts a sound marker at the caret in the answer text. The WAV and MP3 forms are the
		/// same as for questions. Files with any other extension are ignored.
		/// </summary>
		private void btnSoundAnswer_Click(object sender, System.EventArgs e) {
			// Both answer sound buttons share this handler and open the same dialog with the WAV
			// filter. The chosen file's extension, not the clicked button, decides the kind of
			// marker.
			frmAddSound frmAddSnd = new frmAddSound(resources, language, null, wavFilePath, resources.GetString("s_FormatWav"), wavFilePath, mP3FilePath);
			if(frmAddSnd.ShowDialog() == DialogResult.OK) {
				FileInfo fi = new FileInfo(frmAddSnd.Filename);
				if(String.Compare(fi.Extension, ".wav", true) == 0) {
					// Fixa relativ sökväg till ljudfilen
					string path = fi.DirectoryName + "\\";
					// The directory is shortened against wavFilePath by
					// Utilities.GetShortDirectory before it goes into the marker.
					path = Fenvitra.Utilities.GetShortDirectory(path, this.wavFilePath);
					// LastIndexOf('.') drops the extension. A name with no dot gives -1, which
					// makes Substring throw.
					string s = "[" + path + fi.Name.Substring(0, fi.Name.LastIndexOf('.')) + "]";
					// SelectedText replaces any selected text in the answer box, or inserts at the
					// caret when nothing is selected. For example, dog.wav gives "[" + path +
					// "dog]".
					this.txtAnswer.SelectedText = s;
					this.txtAnswer.Focus();
				} else if(String.Compare(fi.Extension, ".mp3", true) == 0) {
					// Fixa relativ sökväg till ljudfilen
					string path = fi.DirectoryName + "\\";
					path = Fenvitra.Utilities.GetShortDirectory(path, this.mP3FilePath);
					// Same as the WAV branch, but the directory is shortened against mP3FilePath
					// and the marker opens with "[³".
					string s = "[³" + path + fi.Name.Substring(0, fi.Name.LastIndexOf('.')) + "]";
					this.txtAnswer.SelectedText = s;
					this.txtAnswer.Focus();
				}
			}
		}

		/// <summary>
		/// Shared by the recorder and Explorer buttons. The sender decides which program to start.
		/// </summary>
		private void btnSpecialClick(object sender, System.EventArgs e) {
			string filename = "";
			if(sender == this.btnAudioRecorder) filename = this.audioRecorderPath;
			else filename = Environment.GetEnvironmentVariable("WinDir") + "\\explorer.exe";
			// If the executable is missing, the click does nothing and shows no message.
			if(!File.Exists(filename)) return;
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = filename;
			psi.Arguments = "";
			psi.WindowStyle = ProcessWindowStyle.Maximized;
			FileInfo fi = new FileInfo(filename);
			// The started program runs in its own folder, with no arguments and a maximized
			// window. Process.Start returns without waiting for it.
			psi.WorkingDirectory = fi.DirectoryName;
			Process.Start(psi);
		}

		/// <summary>
		/// Runs on every close, including Cancel and OK, so the form's size and position are always
		/// saved.
		/// </summary>
		private void frmAddQ_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			// The file name is "Question" + Name + ".dat", which is QuestionfrmAddQuestion.dat
			// under formSettingsPath, the same file the constructor loads.
			Fenvitra.Utilities.SaveFormSettings(this.formSettingsPath + "Question" + this.Name + ".dat", this);
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
        }

		/// <summary>
		/// There is no case for the question panel because Previous is hidden there.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e) {
			switch(this.programPosition) {
				case ProgramPosition.ppAddAnswer:
					// Leaving the answer panel this way commits nothing. Its fields keep their
					// values until New answer or Edit fills them again.
					this.SetProgramPosition(ProgramPosition.ppOverview);
					break;
				
				case ProgramPosition.ppOverview:
					this.SetProgramPosition(ProgramPosition.ppAddQuestion);
					break;
			}
		}

		private void btnEditComment_Click(object sender, System.EventArgs e) {
			// The comment list is reloaded whatever the result, so it matches frmAddCom
			// afterwards. Only OK changes the selection.
			DialogResult result = this.frmAddCom.ShowDialog();
			this.comments = frmAddCom.GetComments();
			this.FillCommentList();
			if(result == DialogResult.OK) {
				// The comment chosen in the comment form is found again by name. If it is not in
				// the reloaded list, the index is -1 and nothing is selected.
				if(this.frmAddCom.SelectedComment != null) this.cbComment.SelectedIndex = CommentNameIndex(this.frmAddCom.SelectedComment.Name);
				else this.cbComment.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Edit and Delete are only enabled when a row is selected. This also applies to the Delete
		/// shortcut key.
		/// </summary>
		private void ctxMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			this.mnuDelete.Enabled = this.mnuEdit.Enabled = (this.lvAnswers.SelectedItems.Count > 0);
		}

		/// <summary>
		/// Returns the index of the first comment whose name matches, ignoring case, or -1 when
		/// none matches. The index is valid both for cbComment and for comments, since
		/// FillCommentList adds comments in array order.
		/// </summary>
		private int CommentNameIndex(string name) {
			for(int i = 0; i < this.cbComment.Items.Count; i++) {
				QuestionComment c = (QuestionComment)this.cbComment.Items[i];
				if(String.Compare(c.Name, name, true) == 0) return i;
			}
			return -1;
		}

		/// <summary>
		/// Same comment reconciliation as SetAddQuestionPanel. Here, however, Cancel also returns
		/// before switching panels, so the overview stays shown.
		/// </summary>
		private void mnuEdit_Click(object sender, System.EventArgs e) {
			if(this.lvAnswers.SelectedItems.Count > 0) {
				QuestionAnswer answer = (QuestionAnswer)this.lvAnswers.SelectedItems[0].Tag;
				// Remembered before the panel is filled, so a later Next on the answer panel
				// updates this row instead of adding one.
				this.oldAnswerItem = this.lvAnswers.SelectedItems[0];
				this.txtAnswer.Text = answer.Text;
				this.txtAnswerImage.Text = answer.ImageFilename;
				if(answer.CorrectAnswer) this.rbCorrect.Checked = true;
				else rbIncorrectAnswer.Checked = true;
				// Sätt kommentaren
				if(answer.Comment != null) {
					if(CommentNameIndex(answer.Comment.Name) == -1) {
						DialogResult result = MessageBox.Show(resources.GetString("s_CommentIsMissing") +  "?", resources.GetString("s_ChangesFound"), MessageBoxButtons.YesNoCancel);
						if(result == DialogResult.Cancel) {
							this.txtAnswer.Clear();
							this.rbIncorrectAnswer.Checked = true;
							this.cbComment.SelectedItem = null;
							return;
						}
						if(result == DialogResult.Yes) {
							this.frmAddCom.AddComment(answer.Comment);
							this.comments = frmAddCom.GetComments();
							this.FillCommentList();
						}
					}
					this.cbComment.SelectedIndex = CommentNameIndex(answer.Comment.Name);
					if(this.cbComment.SelectedIndex != -1) {
						if(answer.Comment.Text != this.comments[this.cbComment.SelectedIndex].Text) {
							DialogResult result = MessageBox.Show(resources.GetString("s_TextInCommentChanged"), resources.GetString("s_ChangesFound"), MessageBoxButtons.OKCancel);
							if(result == DialogResult.Cancel) {
								this.txtAnswer.Clear();
								this.rbIncorrectAnswer.Checked = true;
								this.cbComment.SelectedItem = null;
								return;
							}
						}
					}
				} else this.cbComment.SelectedIndex = -1;
				// These buttons are hidden before the switch. SetProgramPosition then shows
				// Previous again for the answer panel.
				this.btnAddAnswer.Visible = this.btnPrevious.Visible = false;
				this.programPosition = ProgramPosition.ppAddAnswer;
				this.SetProgramPosition(this.programPosition);
			}
		}

		private void mnuDelete_Click(object sender, System.EventArgs e) {
			if(this.lvAnswers.SelectedItems.Count > 0) {
				QuestionAnswer answer = (QuestionAnswer)this.lvAnswers.SelectedItems[0].Tag;
				// The answer is removed from both the question and the list, so the correct-answer
				// check in btnNext_Click sees the same set as the rows.
				this.question.RemoveAnswer(answer);
				this.lvAnswers.SelectedItems[0].Remove();
			}
		}

		/// <summary>
		/// Prepares an empty answer panel. The handler is called directly because Checked = true
		/// raises no CheckedChanged event when the wrong option is already checked. Without this
		/// call the default comment would not be preselected.
		/// </summary>
		private void btnMiddle_Click(object sender, System.EventArgs e) {
			this.oldAnswerItem = null;
			this.txtAnswer.Clear();
			this.txtAnswerImage.Clear();
			this.rbIncorrectAnswer.Checked = true;
			// The selection is cleared before the handler runs, so afterwards only the handler's
			// default remains, or nothing if no comment has the wrong-answer caption.
			this.cbComment.SelectedItem = null;
			rbIncorrectAnswer_CheckedChanged(this.rbIncorrectAnswer, new EventArgs());
			this.SetProgramPosition(ProgramPosition.ppAddAnswer);
		}

		private void lvAnswers_DoubleClick(object sender, System.EventArgs e) {
			// A double-click runs the same path as the Edit menu item, which loads the first
			// selected row into the answer panel.
			this.mnuEdit.PerformClick();
		}

		/// <summary>
		/// Next stays visible in every step. Cancel is hidden only on the answer panel, Previous
		/// only on the question panel, and New answer shows only on the overview.
		/// </summary>
		private void SetProgramPosition(ProgramPosition pos) {
			this.programPosition = pos;
			switch(pos) {
				case ProgramPosition.ppAddQuestion:
					this.btnAddAnswer.Visible = false;
					this.btnCancel.Visible = true;
					this.btnPrevious.Visible = false;
					this.pnlAddQuestion.Visible = true;
					this.pnlAddAnswer.Visible = false;
					this.pnlOverview.Visible = false;
					this.RTBQuestion.Focus();
					break;

				case ProgramPosition.ppAddAnswer:
					this.btnAddAnswer.Visible = false;
					this.btnCancel.Visible = false;
					this.btnPrevious.Visible = true;
					this.pnlAddAnswer.Visible = true;
					this.pnlAddQuestion.Visible = false;
					this.pnlOverview.Visible = false;
					this.txtAnswer.Focus();
					break;

				case ProgramPosition.ppOverview:
					this.btnAddAnswer.Visible = true;
					this.btnCancel.Visible = true;
					this.btnPrevious.Visible = true;
					this.pnlOverview.Visible = true;
					this.pnlAddAnswer.Visible = false;
					this.pnlAddQuestion.Visible = false;
					// Focus goes to New answer, so pressing Enter on the overview starts another
					// answer.
					this.btnAddAnswer.Focus();
					break;
			}
		}

		private void btnCancel_Click_1(object sender, System.EventArgs e) {
			// Close on a modal form returns Cancel to the caller. FormClosing still runs and saves
			// the settings.
			if(MessageBox.Show(resources.GetString("s_DoYouWantToCancelEditQuestion"), resources.GetString("s_MessageQuestion"), MessageBoxButtons.YesNo) == DialogResult.Yes) this.Close();		
		}

		/// <summary>
		/// Inserts a marker "[relative path + file name without its extension]" into the question
		/// text at the position saved on Leave. If the file dialog is cancelled, the saved text and
		/// caret are restored. For example, sound\dog.bark.wav would become "[&lt;path&gt;dog.bark]".
		/// </summary>
		private void btnWAV_Click(object sender, System.EventArgs e) {
			string strText = this.descriptionText;
			// Clearing FileName makes the dialog open with an empty name field instead of the last
			// chosen file.
			this.ofd.FileName = "";
			// The dialog starts in the WAV folder, which is also the base that shortens the
			// inserted path.
			this.ofd.InitialDirectory = this.wavFilePath;
			ofd.Filter = resources.GetString("s_FormatWav");
			if(this.ofd.ShowDialog() == DialogResult.OK) {
				int position = this.txtAnswer.SelectionStart;
				FileInfo filename = new FileInfo(this.ofd.FileName);
				// Fixa relativ sökväg till ljudfilen
				string path = filename.DirectoryName + "\\";
				path = Fenvitra.Utilities.GetShortDirectory(path, this.wavFilePath);
				string str = "[" + path + filename.Name.Substring(0, filename.Name.LastIndexOf('.')) + "]";
				// The text is rebuilt from descriptionText, not from the current box contents. Any
				// edit made after the last Leave is therefore replaced.
				this.RTBQuestion.Text = strText.Insert(this.textPosition, str);
				// The caret is placed just after the marker. For example, textPosition 5 and a
				// 10-character marker put it at 15.
				this.RTBQuestion.SelectionStart = this.textPosition + str.Length;
				this.RTBQuestion.Focus();
			} else {
				this.RTBQuestion.Text = strText;
				this.RTBQuestion.SelectionStart = this.textPosition;
				this.RTBQuestion.Focus();
			}
		}

		/// <summary>
		/// Works like btnWAV_Click, but uses the MP3 folder, the MP3 filter and a marker that opens
		/// with "[³".
		/// </summary>
		private void btnMP3_Click(object sender, System.EventArgs e) {
			string strText = this.descriptionText;
			this.ofd.FileName = "";
			this.ofd.InitialDirectory = this.mP3FilePath;
			ofd.Filter = resources.GetString("s_FormatMP3");
			if(this.ofd.ShowDialog() == DialogResult.OK) {
				int position = this.txtAnswer.SelectionStart;
				FileInfo filename = new FileInfo(this.ofd.FileName);
				// Fixa relativ sökväg till ljudfilen
				string path = filename.DirectoryName + "\\";
				path = Fenvitra.Utilities.GetShortDirectory(path, this.mP3FilePath);
				// MP3 markers start with "[³" rather than "[", which tells them apart from WAV
				// markers of the same form.
				string str = "[³" + path + filename.Name.Substring(0, filename.Name.LastIndexOf('.')) + "]";
				this.RTBQuestion.Text = strText.Insert(this.textPosition, str);
				this.RTBQuestion.SelectionStart = this.textPosition + str.Length;
				this.RTBQuestion.Focus();
			} else {
				this.RTBQuestion.Text = strText;
				this.RTBQuestion.SelectionStart = this.textPosition;
				this.RTBQuestion.Focus();
			}
		}

		/// <summary>
		/// Clicking the WAV or MP3 button moves focus away from RTBQuestion. The caret position and
		/// text are captured here, before the click handler runs, so the sound marker can be
		/// inserted where the user was typing.
		/// </summary>
		private void RTBQuestion_Leave(object sender, System.EventArgs e) {
			this.textPosition = RTBQuestion.SelectionStart;
			this.descriptionText = RTBQuestion.Text;
		}

		/// <summary>
		/// Reordering has already been done in DragOver, so the drop itself performs nothing.
		/// </summary>
		private void lvAnswers_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Moves the dragged row live while the pointer passes over other rows, so the order is
		/// already final when the drop happens. Screen coordinates are converted to list
		/// coordinates first.
		/// </summary>
		private void lvAnswers_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			if(this.draggedItem != null) {
				e.Effect = DragDropEffects.Move;
				Point point = new Point(e.X, e.Y);
				point = this.lvAnswers.PointToClient(point);
				ListViewItem li = this.lvAnswers.GetItemAt(point.X, point.Y);
				// A pointer over empty space in the list leaves the order unchanged.
				if(li == null) return;
				if(li == this.draggedItem) return;
				int newIndex = -1;
				newIndex = this.lvAnswers.Items.IndexOf(li);
				// Stops when the target index equals the dragged item's own index. This avoids
				// removing and reinserting the item on every DragOver event.
				if(newIndex == this.lvAnswers.Items.IndexOf(this.draggedItem)) return;
				// Example with rows A, B, C where A is dragged over C: newIndex is 2, removing A
				// leaves B, C, and inserting at 2 gives B, C, A.
				this.draggedItem.Remove();
				this.lvAnswers.Items.Insert(newIndex, this.draggedItem);
				// Keeps the moved row highlighted at its new position.
				this.draggedItem.Selected = true;
			}
		}

		private void lvAnswers_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) {
			ListViewItem li = (ListViewItem)e.Item;
			// Only the dragged row stays selected. DoDragDrop does not return until the drop or
			// the cancel, and DragOver reorders during that time.
			this.lvAnswers.SelectedItems.Clear();
			li.Selected = true;
			this.draggedItem = li;
			this.lvAnswers.DoDragDrop(this.draggedItem, DragDropEffects.All);
		}

		/// <summary>
		/// Moves the first selected row by one position. Moves beyond the first or last row are
		/// ignored.
		/// </summary>
		private void btnUpDown_Click(object sender, System.EventArgs e) {
			// Example with three rows and row 0 selected: Up gives -1 and is ignored, while Down
			// moves the row to index 1.
			if(lvAnswers.SelectedItems.Count > 0) {
				int oldIndex = lvAnswers.SelectedItems[0].Index;
				int newIndex = oldIndex;
				if(sender == this.btnUp) newIndex--;
				else newIndex++;
				if((newIndex >= 0) && (newIndex < lvAnswers.Items.Count)) {
					ListViewItem item = lvAnswers.Items[oldIndex];
					this.lvAnswers.Items.Remove(item);
					this.lvAnswers.Items.Insert(newIndex, item);
					this.lvAnswers.Refresh();
				}
			}
			// Focus goes back to the list so that the selection stays visible and the keys act on
			// the list.
			this.lvAnswers.Focus();
		}

		private void btnUp_Click(object sender, System.EventArgs e) {
		
		}

		private void RTBQuestion_TextChanged(object sender, System.EventArgs e) {
		
		}

		private void btnBrowseQuestionImage_Click(object sender, System.EventArgs e) {
			if(this.ofdPicture.ShowDialog() == DialogResult.OK) {
				// Setting the text raises TextChanged, which loads and fits the preview.
				this.txtQuestionImage.Text = this.ofdPicture.FileName;
			}
		}

		/// <summary>
		/// Any failure in loading, such as an empty path, a missing file or a non-image file, only
		/// clears the preview. The path text itself is kept as typed.
		/// </summary>
		private void txtQuestionImage_TextChanged(object sender, System.EventArgs e) {
			try {
				this.pbQuestionImage.Image = System.Drawing.Image.FromFile(this.txtQuestionImage.Text);
				Rectangle r = new Rectangle(0, 0, this.pnlQuestionImage.Width, this.pnlQuestionImage.Height);
				// Utilities.FitImage computes bounds inside the panel's client rectangle. The
				// picture box stretches the image to those bounds.
				this.pbQuestionImage.Bounds = Fenvitra.Utilities.FitImage(r, this.pbQuestionImage.Image, true, 4);
			} catch {
				this.pbQuestionImage.Image = null;
			}
		}

		private void pnlQuestionImage_Resize(object sender, System.EventArgs e) {
			// With no image loaded there is nothing to refit, so only a loaded preview follows the
			// panel size.
			if(this.pbQuestionImage.Image != null) {
				Rectangle r = new Rectangle(0, 0, this.pnlQuestionImage.Width, this.pnlQuestionImage.Height);
				this.pbQuestionImage.Bounds = Fenvitra.Utilities.FitImage(r, this.pbQuestionImage.Image, true, 4);
			}
		}

		/// <summary>
		/// Uses the same picture dialog as the question image. Setting the text triggers the answer
		/// preview.
		/// </summary>
		private void btnBrowseAnswerImage_Click(object sender, System.EventArgs e) {
			if(this.ofdPicture.ShowDialog() == DialogResult.OK) {
				this.txtAnswerImage.Text = this.ofdPicture.FileName;
			}
		}

		private void txtAnswerImage_TextChanged(object sender, System.EventArgs e) {
			try {
				// Loads and fits the answer preview like the question image. Any failure only
				// clears the picture, and the typed path is kept.
				this.pbAnswerImage.Image = System.Drawing.Image.FromFile(this.txtAnswerImage.Text);
				Rectangle r = new Rectangle(0, 0, this.pnlAnswerImage.Width, this.pnlAnswerImage.Height);
				this.pbAnswerImage.Bounds = Fenvitra.Utilities.FitImage(r, this.pbAnswerImage.Image, true, 4);
			} catch {
				this.pbAnswerImage.Image = null;
			}
		}

	}
}
