using System;
using System.Windows.Forms;

namespace Fenvitra.TrueFalse
{
    public class frmShowTrueFalse : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowTrueFalse));
            this.lvStatements = new System.Windows.Forms.ListView();
            this.clmStatement = new System.Windows.Forms.ColumnHeader();
            this.clmAnswer = new System.Windows.Forms.ColumnHeader();
            this.lblPoints = new System.Windows.Forms.Label();
            this.lblMaxPoints = new System.Windows.Forms.Label();
            this.RTBBuffer = new System.Windows.Forms.RichTextBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnTrue = new System.Windows.Forms.Button();
            this.btnFalse = new System.Windows.Forms.Button();
            this.txtStatement = new System.Windows.Forms.TextBox();
            this.navigationWindow1 = new Fenvitra.NavigationWindow();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvStatements
            // 
            this.lvStatements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvStatements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmStatement,
            this.clmAnswer});
            this.lvStatements.Enabled = false;
            this.lvStatements.FullRowSelect = true;
            this.lvStatements.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvStatements.HideSelection = false;
            this.lvStatements.Location = new System.Drawing.Point(16, 72);
            this.lvStatements.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.lvStatements.MultiSelect = false;
            this.lvStatements.Name = "lvStatements";
            this.lvStatements.Size = new System.Drawing.Size(805, 348);
            this.lvStatements.TabIndex = 0;
            this.lvStatements.UseCompatibleStateImageBehavior = false;
            this.lvStatements.View = System.Windows.Forms.View.Details;
            this.lvStatements.SelectedIndexChanged += new System.EventHandler(this.lvStatements_SelectedIndexChanged);
            this.lvStatements.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvStatements_MouseDown);
            this.lvStatements.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvStatements_MouseUp);
            // 
            // clmStatement
            // 
            this.clmStatement.Text = "Påstående";
            this.clmStatement.Width = 510;
            // 
            // clmAnswer
            // 
            this.clmAnswer.Text = "Svar";
            this.clmAnswer.Width = 288;
            // 
            // lblPoints
            // 
            this.lblPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPoints.AutoSize = true;
            this.lblPoints.Location = new System.Drawing.Point(12, 425);
            this.lblPoints.Name = "lblPoints";
            this.lblPoints.Size = new System.Drawing.Size(86, 22);
            this.lblPoints.TabIndex = 1;
            this.lblPoints.Text = "Poäng: 0";
            // 
            // lblMaxPoints
            // 
            this.lblMaxPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxPoints.AutoSize = true;
            this.lblMaxPoints.Location = new System.Drawing.Point(703, 425);
            this.lblMaxPoints.Name = "lblMaxPoints";
            this.lblMaxPoints.Size = new System.Drawing.Size(118, 22);
            this.lblMaxPoints.TabIndex = 2;
            this.lblMaxPoints.Text = "Maxpoäng: 0";
            this.lblMaxPoints.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // RTBBuffer
            // 
            this.RTBBuffer.Location = new System.Drawing.Point(348, 140);
            this.RTBBuffer.Name = "RTBBuffer";
            this.RTBBuffer.Size = new System.Drawing.Size(100, 96);
            this.RTBBuffer.TabIndex = 3;
            this.RTBBuffer.Text = "";
            this.RTBBuffer.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTop.Controls.Add(this.btnTrue);
            this.pnlTop.Controls.Add(this.btnFalse);
            this.pnlTop.Controls.Add(this.txtStatement);
            this.pnlTop.Location = new System.Drawing.Point(16, 12);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(802, 52);
            this.pnlTop.TabIndex = 4;
            // 
            // btnTrue
            // 
            this.btnTrue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTrue.Location = new System.Drawing.Point(666, 3);
            this.btnTrue.Name = "btnTrue";
            this.btnTrue.Size = new System.Drawing.Size(133, 43);
            this.btnTrue.TabIndex = 2;
            this.btnTrue.Text = "Sant";
            this.btnTrue.UseVisualStyleBackColor = true;
            this.btnTrue.Click += new System.EventHandler(this.btnTrue_Click);
            this.btnTrue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            // 
            // btnFalse
            // 
            this.btnFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFalse.Location = new System.Drawing.Point(527, 3);
            this.btnFalse.Name = "btnFalse";
            this.btnFalse.Size = new System.Drawing.Size(133, 43);
            this.btnFalse.TabIndex = 1;
            this.btnFalse.Text = "Falskt";
            this.btnFalse.UseVisualStyleBackColor = true;
            this.btnFalse.Click += new System.EventHandler(this.btnFalse_Click);
            this.btnFalse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMouseDown);
            // 
            // txtStatement
            // 
            this.txtStatement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStatement.BackColor = System.Drawing.Color.White;
            this.txtStatement.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatement.Location = new System.Drawing.Point(3, 3);
            this.txtStatement.Multiline = true;
            this.txtStatement.Name = "txtStatement";
            this.txtStatement.ReadOnly = true;
            this.txtStatement.Size = new System.Drawing.Size(518, 43);
            this.txtStatement.TabIndex = 0;
            this.txtStatement.Enter += new System.EventHandler(this.txtStatement_Enter);
            this.txtStatement.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtStatement_KeyUp);
            // 
            // navigationWindow1
            // 
            this.navigationWindow1.ConfirmButtonTooltip = "OK";
            this.navigationWindow1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navigationWindow1.ExitButtonTooltip = "Stopp";
            this.navigationWindow1.HomeButtonTooltip = "Till början";
            this.navigationWindow1.Location = new System.Drawing.Point(0, 499);
            this.navigationWindow1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.navigationWindow1.Name = "navigationWindow1";
            this.navigationWindow1.NextButtonTooltip = "Nästa";
            this.navigationWindow1.PreviousButtonTooltip = "Bakåt";
            this.navigationWindow1.RepeatButtonTooltip = "Repetera";
            this.navigationWindow1.ShowConfirmButton = false;
            this.navigationWindow1.ShowExitButton = true;
            this.navigationWindow1.ShowHomeButton = false;
            this.navigationWindow1.ShowNextButton = true;
            this.navigationWindow1.ShowPreviousButton = true;
            this.navigationWindow1.ShowRepeatButton = true;
            this.navigationWindow1.ShowSpeakButton = false;
            this.navigationWindow1.Size = new System.Drawing.Size(833, 68);
            this.navigationWindow1.SpeakButtonTooltip = "Uppläsning";
            this.navigationWindow1.TabIndex = 6;
            this.navigationWindow1.PreviousButtonClicked += new Fenvitra.NavigationWindow.PreviousButtonClickedHandler(this.navigationWindow1_PreviousButtonClicked);
            this.navigationWindow1.RepeatButtonClicked += new Fenvitra.NavigationWindow.RepeatButtonClickedHandler(this.navigationWindow1_RepeatButtonClicked);
            this.navigationWindow1.ExitButtonClicked += new Fenvitra.NavigationWindow.ExitButtonClickedHandler(this.navigationWindow1_ExitButtonClicked);
            this.navigationWindow1.NextButtonClicked += new Fenvitra.NavigationWindow.NextButtonClickedHandler(this.navigationWindow1_NextButtonClicked);
            this.navigationWindow1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.navigationWindow1_MouseDown);
            // 
            // frmShowTrueFalse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(833, 567);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.lblMaxPoints);
            this.Controls.Add(this.lblPoints);
            this.Controls.Add(this.lvStatements);
            this.Controls.Add(this.RTBBuffer);
            this.Controls.Add(this.navigationWindow1);
            this.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.Name = "frmShowTrueFalse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmShow";
            this.Activated += new System.EventHandler(this.frmShow_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmShow_FormClosing);
            this.Shown += new System.EventHandler(this.frmShow_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmShowTrueFalse_KeyUp);
            this.Resize += new System.EventHandler(this.frmShow_Resize);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lvStatements;
        private System.Windows.Forms.Label lblPoints;
        private System.Windows.Forms.Label lblMaxPoints;
        private System.Windows.Forms.ColumnHeader clmStatement;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnTrue;
        private System.Windows.Forms.Button btnFalse;
        private System.Windows.Forms.TextBox txtStatement;
        private System.Windows.Forms.ColumnHeader clmAnswer;
        public System.Windows.Forms.RichTextBox RTBBuffer;
        private NavigationWindow navigationWindow1;

        public bool speechAborted = false;
        private SpeakService2 speakService = null;

        private System.Windows.Forms.ListViewItem selectedItem = null;
        private TrueFalseStatement selectedStatement = null;

        private string correctSoundFile = "";
        private string incorrectSoundFile = "";
        
        private int totalPoints = 0;

        private bool firstTimeActivated = true;

        public frmShowTrueFalse(string statementsFilename, Fenvitra.WinSpeech.Communication.WinSpeechPipeServerService wsService, System.Resources.ResourceManager resources, 
                    string language, string trueFalseSettingsFilename, string samiRecordedSoundsPath, string trueFalseFilePath, string formSettingsPath)
        {
            currentStatementsFilename = statementsFilename;
            this.wsService = wsService;
            this.resources = resources;
            this.language = language;

            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            TrueFalseFilePath = trueFalseFilePath;
            FormSettingsPath = formSettingsPath;

            InitializeComponent();

            LoadSettings(trueFalseSettingsFilename);

            navigationWindow1.Visible = pgmSettings.ShowNavigationWindow;

            speakService = new SpeakService2(wsService, resources, language);

            SetStrings();
        }

        private void SetStrings()
        {
            Text = resources.GetString("s_TF");
            btnTrue.Text = resources.GetString("s_True2");
            btnFalse.Text = resources.GetString("s_False2");
            clmStatement.Text = resources.GetString("s_Statement");
            clmAnswer.Text = resources.GetString("s_Answer2");
            lblPoints.Text = resources.GetString("s_K_Points") + " 0";
            lblMaxPoints.Text = resources.GetString("s_K_Max") + " 0";
            lblMaxPoints.Left = lvStatements.Left + lvStatements.Width - lblMaxPoints.Width;

            navigationWindow1.PreviousButtonTooltip = resources.GetString("s_Back");
            navigationWindow1.SpeakButtonTooltip = resources.GetString("s_Speak");
            navigationWindow1.RepeatButtonTooltip = resources.GetString("s_Repeat2");
            navigationWindow1.HomeButtonTooltip = resources.GetString("s_ToTheBeginning");
            navigationWindow1.ExitButtonTooltip = resources.GetString("s_Stop");
            string nextTooltip = resources.GetString("s_Next");
            if (nextTooltip.Length > 1)
                nextTooltip = char.ToUpper(nextTooltip[0]) + nextTooltip.Substring(1);
            navigationWindow1.NextButtonTooltip = nextTooltip;
        }

        private void LoadSettings(string filename)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            try
            {
                Utilities.LoadList(filename, ref list);
                if (list.Count > 0)
                {
                    try
                    {
                        pgmSettings = (TrueFalseSettings)list[0];
                    }
                    catch
                    {
                        TrueFalseSettings pgmSettings_1 = (TrueFalseSettings)list[0];
                        pgmSettings = new TrueFalseSettings(
                            pgmSettings_1.CorrectSound, pgmSettings_1.IncorrectSound);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, resources.GetString("s_CouldNotLoadFile"));
            }
        }

        private void LoadStatements(string filename)
        {
            lvStatements.Items.Clear();
            System.Collections.ArrayList list = LoadStatementsArrayList(filename);

            for (int i = 0; i < list.Count; i++)
            {
                TrueFalseStatement tfs = (TrueFalseStatement)list[i];

                ListViewItem item = new ListViewItem(tfs.StatementText);
                if (tfs.StatementTrue)
                    item.SubItems.Add("");
                else
                    item.SubItems.Add("");
                item.Tag = tfs;

                item.Font = new System.Drawing.Font(item.Font.FontFamily, 12);

                lvStatements.Items.Add(item);
            }

            totalPoints = 0;
            lblMaxPoints.Text = resources.GetString("s_K_Max") + " " +
                lvStatements.Items.Count.ToString();

            Text = filename;
        }

        public System.Collections.ArrayList LoadStatementsArrayList(string filename)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            if (!System.IO.File.Exists(filename))
                return list;

            try
            {
                Utilities.LoadList(filename, ref list);

                if (list.Count >= 2)
                {
                    correctSoundFile = (string)list[list.Count - 2];
                    incorrectSoundFile = (string)list[list.Count - 1];
                    list.RemoveAt(list.Count - 1);
                    list.RemoveAt(list.Count - 1);
                }

                currentStatementsFilename = filename;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, resources.GetString("s_CouldNotLoadFile"));
                currentStatementsFilename = "";
            }

            return list;
        }

        private void lvStatements_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvStatements.SelectedItems.Count == 0)
            {
                selectedItem = null;
                return;
            }

            selectedItem = lvStatements.SelectedItems[0];
            selectedStatement = (TrueFalseStatement)selectedItem.Tag;
            txtStatement.Text = selectedStatement.StatementText;
        }

        private TrueFalseStatement SelectedStatement
        {
            get
            {
                return selectedStatement;
            }
            set
            {
                selectedStatement = value;
                if (selectedStatement == null)
                    return;
                txtStatement.Text = selectedStatement.StatementText;
            }
        }

        private void frmShow_Activated(object sender, EventArgs e)
        {
        }

        private void btnTrue_Click(object sender, EventArgs e)
        {
            if (!wsService.speechDone)
                return;

            if (selectedItem == null)
                return;

            if (selectedItem.SubItems[1].Text == resources.GetString("s_True2"))
                return;

            bool wasAnsweredBefore = (selectedItem.SubItems[1].Text.Trim() != (""));

            selectedItem.SubItems[1].Text = resources.GetString("s_True2");

            TrueFalseStatement tfs = (TrueFalseStatement)selectedItem.Tag;
            string speakText = "";

            if (pgmSettings.SpeakAnswer)
            {
                if (language == "nl-BE")
                    speakText = "[" + SamiRecordedSoundsPath +
                        "s_YouAnswered.wav]  [" + SamiRecordedSoundsPath +
                        "s_True2.wav], ";
                else
                    speakText = resources.GetString("s_YouAnswered") + "  " + resources.GetString("s_True2") + ", ";
            }

            if (tfs.StatementTrue)
            {
                if (language == "nl-BE")
                {
                    if (pgmSettings.SpeakStatementIs)
                        speakText += "[" + SamiRecordedSoundsPath +
                            "s_TheStatementIs.wav] [" + SamiRecordedSoundsPath +
                            "s_True2.wav], ";
                    if (pgmSettings.SpeakYouWere)
                        speakText += "[" + SamiRecordedSoundsPath +
                            "s_YouWere.wav] [" + SamiRecordedSoundsPath +
                            "s_Right.wav]";
                }
                else
                {
                    if (pgmSettings.SpeakStatementIs)
                        speakText += resources.GetString("s_TheStatementIs") +
                            " " + resources.GetString("s_True2") + ", ";
                    if (pgmSettings.SpeakYouWere)
                        speakText += resources.GetString("s_YouWere") +
                            " " + resources.GetString("s_Right");
                }
                if (pgmSettings.PlayFeedbackSound)
                {
                    if (System.IO.File.Exists(correctSoundFile))
                        speakText += "[" + correctSoundFile + "]";
                    else if (System.IO.File.Exists(pgmSettings.CorrectSound))
                        speakText += "[" + pgmSettings.CorrectSound + "]";
                }

                totalPoints++;
            }
            else if (wasAnsweredBefore)
            {
                totalPoints--;
            }

            if (!tfs.StatementTrue)
            {
                if (language == "nl-BE")
                {
                    if (pgmSettings.SpeakStatementIs)
                        speakText += "[" + SamiRecordedSoundsPath +
                            "s_TheStatementIs.wav] [" + SamiRecordedSoundsPath +
                            "s_False2.wav], ";
                    if (pgmSettings.SpeakYouWere)
                        speakText += "[" + SamiRecordedSoundsPath +
                            "s_YouWere.wav] [" + SamiRecordedSoundsPath +
                            "s_Wrong.wav]";
                }
                else
                {
                    if (pgmSettings.SpeakStatementIs)
                        speakText += resources.GetString("s_TheStatementIs") +
                            " " + resources.GetString("s_False2") + ", ";
                    if (pgmSettings.SpeakYouWere)
                        speakText += resources.GetString("s_YouWere") +
                            " " + resources.GetString("s_Wrong");
                }
                if (pgmSettings.PlayFeedbackSound)
                {
                    if (System.IO.File.Exists(incorrectSoundFile))
                        speakText += "[" + incorrectSoundFile + "]";
                    else if (System.IO.File.Exists(pgmSettings.IncorrectSound))
                        speakText += "[" + pgmSettings.IncorrectSound + "]";
                }
            }

            lblPoints.Text = resources.GetString("s_K_Points") + " " + totalPoints.ToString();

            RTBBuffer.Text = speakText;

            speakService.Speak(RTBBuffer.Text,
                Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                BeepStyle.NoBeep);

            while (!wsService.speechDone)
            {
                Application.DoEvents();
            }
            
            if (lvStatements.Items.Count == 0)
                return;

            if (lvStatements.Items[lvStatements.Items.Count - 1] == selectedItem)
            {
                if (language == "nl-BE")
                    RTBBuffer.Text = "[" + SamiRecordedSoundsPath +
                        "s_GameOver.wav], [" + SamiRecordedSoundsPath +
                        "s_YouGot.wav] [" + SamiRecordedSoundsPath +
                        "s_" + totalPoints + ".wav] [" + SamiRecordedSoundsPath +
                        "s_PointsOf.wav] [" + SamiRecordedSoundsPath +
                        "s_" + lvStatements.Items.Count + ".wav] [" + SamiRecordedSoundsPath +
                        "s_Poss.wav]";
                else
                    RTBBuffer.Text = resources.GetString("s_GameOver") + ", " +
                        resources.GetString("s_YouGot") + " " + totalPoints + " " +
                        resources.GetString("s_PointsOf") + " " +
                        lvStatements.Items.Count + " " +
                        resources.GetString("s_Poss");

                speechAborted = false;
                speakService.Speak(RTBBuffer.Text, 
                    Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                    BeepStyle.NoBeep);

                while (!wsService.speechDone)
                {
                    Application.DoEvents();
                }

                if (speechAborted)
                {
                    speechAborted = false;
                    return;
                }
                else
                {
                    frmGameOver frmGO = new frmGameOver(resources, wsService, SamiRecordedSoundsPath, language);

                    if (language == "nl-BE")
                        frmGO.SamiTextFilename = "[" + SamiRecordedSoundsPath + "s_PlayAgain.wav]";

                    if (frmGO.ShowDialog(resources.GetString("s_PlayAgain") + "?") == DialogResult.Yes)
                    {
                        LoadStatements(currentStatementsFilename);
                        if (lvStatements.Items.Count > 0)
                            lvStatements.Items[0].Selected = true;
                        RTBBuffer.Text = txtStatement.Text;
                        speakService.Speak(RTBBuffer.Text, 
                            Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                            BeepStyle.FirstInList, true);
                    }
                    else
                    {
                        Close();
                    }
                }
            }
            else
            {
                lvStatements.Items[selectedItem.Index + 1].Selected = true;

                RTBBuffer.Text = txtStatement.Text;
                speakService.Speak(RTBBuffer.Text, 
                    Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                    BeepStyle.FirstInList, true);
            }
        }

        private void btnFalse_Click(object sender, EventArgs e)
        {
            if (selectedItem == null)
                return;

            if (selectedItem.SubItems[1].Text == resources.GetString("s_False2"))
                return;

            bool wasAnsweredBefore = (selectedItem.SubItems[1].Text.Trim() != (""));

            selectedItem.SubItems[1].Text = resources.GetString("s_False2"); ;

            TrueFalseStatement tfs = (TrueFalseStatement)selectedItem.Tag;
            string speakText = "";

            if (pgmSettings.SpeakAnswer)
            {
                if (language == "nl-BE")
                    speakText = "[" + SamiRecordedSoundsPath +
                        "s_YouAnswered.wav]  [" + SamiRecordedSoundsPath +
                        "s_False2.wav], ";
                else
                    speakText = resources.GetString("s_YouAnswered") + "  " + resources.GetString("s_False2") + ", ";
            }

            if (!tfs.StatementTrue)
            {
                if (language == "nl-BE")
                {
                    if (pgmSettings.SpeakStatementIs)
                        speakText += "[" + SamiRecordedSoundsPath +
                            "s_TheStatementIs.wav] [" + SamiRecordedSoundsPath +
                            "s_False2.wav], ";
                    if (pgmSettings.SpeakYouWere)
                        speakText += "[" + SamiRecordedSoundsPath +
                            "s_YouWere.wav] [" + SamiRecordedSoundsPath +
                            "s_Right.wav]";
                }
                else
                {
                    if (pgmSettings.SpeakStatementIs)
                        speakText += resources.GetString("s_TheStatementIs") +
                            " " + resources.GetString("s_False2") + ", ";
                    if (pgmSettings.SpeakYouWere)
                        speakText += resources.GetString("s_YouWere") +
                            " " + resources.GetString("s_Right");
                }
                if (pgmSettings.PlayFeedbackSound)
                {
                    if (System.IO.File.Exists(correctSoundFile))
                        speakText += "[" + correctSoundFile + "]";
                    else if (System.IO.File.Exists(pgmSettings.CorrectSound))
                        speakText += "[" + pgmSettings.CorrectSound + "]";
                }

                totalPoints++;
            }
            else if (wasAnsweredBefore)
            {   
                totalPoints--;
            }

            if (tfs.StatementTrue)
            {
                if (language == "nl-BE")
                {
                    if (pgmSettings.SpeakStatementIs)
                        speakText += "[" + SamiRecordedSoundsPath +
                            "s_TheStatementIs.wav] [" + SamiRecordedSoundsPath +
                            "s_True2.wav], ";
                    if (pgmSettings.SpeakYouWere)
                        speakText += "[" + SamiRecordedSoundsPath +
                            "s_YouWere.wav] [" + SamiRecordedSoundsPath +
                            "s_Wrong.wav]";
                }
                else
                {
                    if (pgmSettings.SpeakStatementIs)
                        speakText += resources.GetString("s_TheStatementIs") +
                            " " + resources.GetString("s_True2") + ", ";
                    if (pgmSettings.SpeakYouWere)
                        speakText += resources.GetString("s_YouWere") +
                            " " + resources.GetString("s_Wrong");
                }
                if (pgmSettings.PlayFeedbackSound)
                {
                    if (System.IO.File.Exists(incorrectSoundFile))
                        speakText += "[" + incorrectSoundFile + "]";
                    else if (System.IO.File.Exists(pgmSettings.IncorrectSound))
                        speakText += "[" + pgmSettings.IncorrectSound + "]";
                }
            }

            lblPoints.Text = resources.GetString("s_K_Points") + " " + totalPoints.ToString();

            RTBBuffer.Text = speakText;
            speechAborted = false;
            speakService.Speak(RTBBuffer.Text, 
                Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                BeepStyle.NoBeep);

            while (!wsService.speechDone)
            {
                Application.DoEvents();
            }

            if (speechAborted)
            {
                speechAborted = false;
                return;
            }
            else
            {
                if (lvStatements.Items.Count == 0)
                    return;

                if (lvStatements.Items[lvStatements.Items.Count - 1] == selectedItem)
                {
                    if (language == "nl-BE")
                        RTBBuffer.Text = "[" + SamiRecordedSoundsPath +
                            "s_GameOver.wav], [" + SamiRecordedSoundsPath +
                            "s_YouGot.wav] [" + SamiRecordedSoundsPath +
                            "s_" + totalPoints + ".wav] [" + SamiRecordedSoundsPath +
                            "s_PointsOf.wav] [" + SamiRecordedSoundsPath +
                            "s_" + lvStatements.Items.Count + ".wav] [" + SamiRecordedSoundsPath +
                            "s_Poss.wav]";
                    else
                    {
                        RTBBuffer.Text = resources.GetString("s_GameOver") + ", " +
                            resources.GetString("s_YouGot") + " " + totalPoints + " " +
                            resources.GetString("s_PointsOf") + " " +
                            lvStatements.Items.Count;
                        if (language != "no")
                            RTBBuffer.Text += " " + resources.GetString("s_Poss");
                    }

                    speechAborted = false;
                    speakService.Speak(RTBBuffer.Text,
                        Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm,
                        BeepStyle.NoBeep);

                    while (!wsService.speechDone)
                    {
                        Application.DoEvents();
                    }

                    if (speechAborted)
                    {
                        speechAborted = false;
                        return;
                    }
                    else
                    {
                        frmGameOver frmGO = new frmGameOver(resources, wsService, SamiRecordedSoundsPath, language);

                        if (language == "nl-BE")
                            frmGO.SamiTextFilename = "[" + SamiRecordedSoundsPath + "s_PlayAgain.wav]";

                        if (frmGO.ShowDialog(resources.GetString("s_PlayAgain") + "?") == DialogResult.Yes)
                        {
                            LoadStatements(currentStatementsFilename);
                            if (lvStatements.Items.Count > 0)
                                lvStatements.Items[0].Selected = true;
                            RTBBuffer.Text = txtStatement.Text;
                            speakService.Speak(RTBBuffer.Text, 
                                Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                                BeepStyle.FirstInList, true);
                        }
                        else
                        {
                            Close();
                        }
                    }
                }
                else
                {
                    lvStatements.Items[selectedItem.Index + 1].Selected = true;

                    RTBBuffer.Text = txtStatement.Text;
                    speakService.Speak(RTBBuffer.Text, 
                        Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                        BeepStyle.FirstInList, true);
                }
            }
        }

        private void frmShow_FormClosing(object sender, FormClosingEventArgs e)
        {
            wsService.StopAll();
            Utilities.SaveFormSettings(FormSettingsPath + "TrueFalse" + Name + ".dat", this);
        }

        private void lvStatements_MouseDown(object sender, MouseEventArgs e)
        {
            speechAborted = true;
            wsService.StopAll();

            while (!wsService.speechDone)
            { }
        }

        private void lvStatements_MouseUp(object sender, MouseEventArgs e)
        {
            if (txtStatement.Text == "")
            {
            }
        }

        public Fenvitra.WinSpeech.Communication.WinSpeechPipeServerService wsService;
        private System.Resources.ResourceManager resources;

        public string currentStatementsFilename;
        public string TrueFalseSettingsFilename;
        public string SamiRecordedSoundsPath;
        public string language;
        public string FormSettingsPath;
        public string TrueFalseFilePath;

        // Without a settings file the defaults are used.
        private TrueFalseSettings pgmSettings = new TrueFalseSettings("", "");

        private void txtStatement_Enter(object sender, EventArgs e)
        {
            
        }

        private void txtStatement_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        private void frmShow_Resize(object sender, EventArgs e)
        {
            clmStatement.Width = Convert.ToInt32(lvStatements.Width * 0.67);
            clmAnswer.Width = lvStatements.Width - clmStatement.Width - 4;
        }

        private void btnMouseDown(object sender, MouseEventArgs e)
        {
            speechAborted = true;
            wsService.StopAll();

            while (!wsService.speechDone)
            { }
        }

        private void frmShow_Shown(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists(currentStatementsFilename))
            {
                frmEasyBrowser2 frmEB = new frmEasyBrowser2(resources, language, wsService, TrueFalseFilePath);
                frmEB.Extension = "*.taf";

                if (frmEB.ShowDialog() == DialogResult.OK)
                {
                    LoadStatements(frmEB.Filename);
                    if (lvStatements.Items.Count == 0)
                        Close();
                    else
                        lvStatements.Items[0].Selected = true;
                }
                else
                    Close();
            }
            else
            {
                LoadStatements(currentStatementsFilename);
                if (lvStatements.Items.Count > 0)
                    lvStatements.Items[0].Selected = true;
            }

            RTBBuffer.Text = txtStatement.Text;

            Utilities.LoadFormSettings(FormSettingsPath + "TrueFalse" + Name + ".dat", this);

            Refresh();

            speakService.Speak(RTBBuffer.Text, 
                Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                BeepStyle.FirstInList, true);
            if (speechAborted)
            {
                Close();
                return;
            }
        }

        private void navigationWindow1_MouseDown(object sender, MouseEventArgs e)
        {
            speechAborted = true;
            wsService.StopAll();

            while (!wsService.speechDone)
            { }
        }

        private void navigationWindow1_ExitButtonClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void navigationWindow1_RepeatButtonClicked(object sender, EventArgs e)
        {
            speakService.SpeakLatest();
        }

        private void navigationWindow1_PreviousButtonClicked(object sender, EventArgs e)
        {
            if (lvStatements.SelectedItems.Count == 0)
                return;

            int selectedIndex = lvStatements.SelectedItems[0].Index;
            if (selectedIndex == 0)
                return;

            --selectedIndex;
            lvStatements.Items[selectedIndex].Selected = true;

            speakService.Speak(txtStatement.Text,                
                Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, 
                BeepStyle.FirstInList);
        }

        private void frmShowTrueFalse_KeyUp(object sender, KeyEventArgs e)
        {
            if (!wsService.speechDone)
                return;

            switch (e.KeyCode)
            {
                case Keys.F1:
                    break;
                case Keys.F2:
                    Close();
                    break;
                case Keys.F3:
                    speakService.SpeakLatest();
                    break;
                case Keys.F4:
                    btnFalse.PerformClick();
                    break;
                case Keys.F5:
                    btnTrue.PerformClick();
                    break;
            }
        }

        private void navigationWindow1_NextButtonClicked(object sender, EventArgs e)
        {
            if (lvStatements.SelectedItems.Count == 0)
                return;

            int selectedIndex = lvStatements.SelectedItems[0].Index;
            if (selectedIndex == lvStatements.Items.Count - 1)
                return;

            ++selectedIndex;
            lvStatements.Items[selectedIndex].Selected = true;

            speakService.Speak(txtStatement.Text,
                Fenvitra.WinSpeech.Enums.WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm,
                BeepStyle.FirstInList);
        }
    }
}
