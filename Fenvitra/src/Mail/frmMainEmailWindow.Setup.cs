/*
 * Builds and drives the main email window: the constructor copies the paths and services, loads
 * the email settings, creates each attachment folder (falling back to folders under the
 * attachments path) and saves the settings back. It then restores the stored form layout, sets
 * localized texts, shows the start panels, applies list view and printer-button options, and fills
 * the subject and contact lists. Navigation swaps panels through the CurrentTopPanel and
 * CurrentBottomPanel setters, which hide the old panel and append it to a history list. Inbox and
 * outbox rows come from lists that hold each mail followed by a string. Sending builds a
 * System.Net.Mail message from the settings and sends it over SMTP.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Chilkat;
using Fenvitra;
using Fenvitra.Buttons;
using Fenvitra.Communication;
using Fenvitra.Printing;

namespace Fenvitra.Mail
{
    public partial class frmMainEmailWindow : Form
    {
        /// <summary>
        /// One-shot gate: MoveMouseCursor moves the cursor only while this is true and then clears
        /// it, and the top panel setter focuses a control on the new panel only while it is true.
        /// </summary>
        private bool moveMouseCursor = true;
        /// <summary>
        /// Its PrintPage event is wired to printDocument_PrintPage in the constructor, after the
        /// settings are loaded.
        /// </summary>
        private PrintDocument printDocument = new PrintDocument();
        private int printPageNumber = 1;
        private StringBuilder textLeftToPrint = new StringBuilder();
        /// <summary>
        /// Loaded from the settings file in the constructor, and saved straight back once any
        /// attachment folder paths have been replaced by fallbacks.
        /// </summary>
        public EmailSettings pgmSettings = new EmailSettings();
        /// <summary>
        /// Flat list of pairs: an Email at each even index and a string at the following odd index,
        /// so two mails give Count 4; the fill loops step by 2 and expect an even Count.
        /// </summary>
        private ArrayList inboxMails = new ArrayList();
        /// <summary>
        /// Same pair layout as inboxMails; FillOutboxList reads it two entries at a time.
        /// </summary>
        private ArrayList outboxMails = new ArrayList();
        /// <summary>
        /// History of replaced top panels: each assignment to CurrentTopPanel appends the panel it
        /// hides, and the same panel can appear more than once.
        /// </summary>
        private ArrayList previousTopPanel = new ArrayList();
        /// <summary>
        /// History of replaced bottom panels, appended to by the CurrentBottomPanel setter the same
        /// way.
        /// </summary>
        private ArrayList previousBottomPanel = new ArrayList();
        /// <summary>
        /// The contact list now shown in lvSendToList; null means the top-level contacts held in
        /// pgmSettings.
        /// </summary>
        private ContactList currentContactList = null;
        private bool mailSent = false;
        private string previousRow = "";
        private char charDeleted = '\0';
        private Control lastActiveControl = null;
        private char[] punctuationChars = new char[] { '.', '!', '?' };

        public BrailleService BrailleService
        {
            get
            {
                return this.braille;
            }
            set
            {
                this.braille = value;
            }
        }

        public WinSpeechService2 WsService
        {
            get
            {
                return this.wsService;
            }
            set
            {
                this.wsService = value;
                // The speak service holds the speech service it was built with, so it is rebuilt
                // whenever the speech service changes.
                this.speakService = new SpeakService(this.wsService, this.resources, this.language);
            }
        }


        /// <summary>
        /// Mirrors pgmSettings.BrailleActivated. When it is off, the label is hidden by giving its
        /// text the background colour, so it stays Visible and keeps its place in the layout.
        /// </summary>
        public bool BrailleActivated
        {
            get
            {
                return this.pgmSettings.BrailleActivated;
            }
            set
            {
                this.pgmSettings.BrailleActivated = value;
                if (this.pgmSettings.BrailleActivated)
                {
                    this.lblBrailleActivated.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.lblBrailleActivated.ForeColor = this.lblBrailleActivated.BackColor;
                }
            }
        }

        public string Version
        {
            get
            {
                return this.lblVersion.Text;
            }
            set
            {
                this.lblVersion.Text = value;
                // Centers the label after the text change, using integer division: a form 800 wide
                // and a label 100 wide give Left = 400 - 50 = 350.
                this.lblVersion.Left = this.Width / 2 - this.lblVersion.Width / 2;
            }
        }

        public Panel CurrentTopPanel
        {
            get
            {
                return this.currentTopPanel;
            }
            set
            {
                // Every panel switch resets the status line to the localized status word followed
                // by a colon.
                this.lblStatus.Text = this.resources.GetString("s_Status") + ": ";
                // Keeps the caller's cursor setting so it can be put back after the switch.
                bool flag = this.moveMouseCursor;
                // On the first assignment there is no old panel, so nothing is added to the
                // history.
                if (currentTopPanel != null)
                {
                    this.previousTopPanel.Add(this.currentTopPanel);
                    currentTopPanel.Visible = false;
                    this.moveMouseCursor = flag;
                }
                // value must not be null: the next line would throw after the old panel was
                // already hidden and added to the history.
                currentTopPanel = value;
                currentTopPanel.Visible = true;
                // Focus goes to the last control in the panel's Controls collection; a panel with
                // no controls leaves focus where it was.
                if (this.moveMouseCursor)
                {
                    if (currentTopPanel.Controls.Count > 0)
                    {
                        currentTopPanel.Controls[currentTopPanel.Controls.Count - 1].Focus();
                    }
                }
                // Puts the cursor gate back to its value from before the switch.
                this.moveMouseCursor = flag;
                // Overwrites the window title that SetStrings set, using the title for the panel
                // now shown.
                this.Text = GetWindowTitleFromPanel(currentTopPanel);
            }
        }

        /// <summary>
        /// Gets or sets the current bottom panel.
        /// </summary>
        public Panel CurrentBottomPanel
        {
            get
            {
                return this.currentBottomPanel;
            }
            set
            {
                // Same switching steps as CurrentTopPanel: reset the status line, hide the old
                // panel and add it to the history, then show the new one.
                this.lblStatus.Text = this.resources.GetString("s_Status") + ": ";
                if (currentBottomPanel != null)
                {
                    this.previousBottomPanel.Add(this.currentBottomPanel);
                    currentBottomPanel.Visible = false;
                }
                currentBottomPanel = value;
                currentBottomPanel.Visible = true;
                // The main panel hides pnlBottom, but no other panel shows it again here, so
                // callers such as btnInbox_Click set pnlBottom.Visible themselves.
                if (this.currentBottomPanel == this.pnlMain)
                {
                    this.pnlBottom.Visible = false;
                }
            }
        }

        /// <summary>
        /// Passes an empty user name, so the talk settings file becomes talkSettings.tlk in the
        /// talk settings folder.
        /// </summary>
        public frmMainEmailWindow(System.Resources.ResourceManager resources, string language, WinSpeechService2 wsService, string samiRecordedSoundsPath, string femaleSoundPath, string maleSoundPath, string wavFilePath, string mP3FilePath, string textFilePath, string systemPath, string attachedFilesPath, string formSettingsPath, string tempFilesPath, string settingsFilename, BrailleService braille)
            : this(resources, language, wsService, samiRecordedSoundsPath, femaleSoundPath, maleSoundPath, wavFilePath, mP3FilePath, textFilePath, systemPath, attachedFilesPath, formSettingsPath, tempFilesPath, settingsFilename, braille, "")
        {
        }

        /// <summary>
        /// Passes an empty talk settings folder, so the talk settings file name is just
        /// talkSettings.tlk or the user name plus .tlk, with no folder in front.
        /// </summary>
        public frmMainEmailWindow(System.Resources.ResourceManager resources, string language, WinSpeechService2 wsService, string samiRecordedSoundsPath, string femaleSoundPath, string maleSoundPath, string wavFilePath, string mP3FilePath, string textFilePath, string systemPath, string attachedFilesPath, string formSettingsPath, string tempFilesPath, string settingsFilename, BrailleService braille, string UserName)
            : this(resources, language, wsService, samiRecordedSoundsPath, femaleSoundPath, maleSoundPath, wavFilePath, mP3FilePath, textFilePath, systemPath, attachedFilesPath, formSettingsPath, tempFilesPath, settingsFilename, "", braille, UserName)
        {
        }

        /// <summary>
        /// The paths are joined to file names by plain string concatenation, so every folder
        /// argument has to end with a path separator.
        /// </summary>
        public frmMainEmailWindow(System.Resources.ResourceManager resources, string language, WinSpeechService2 wsService, string samiRecordedSoundsPath, string femaleSoundPath, string maleSoundPath, string wavFilePath, string mP3FilePath, string textFilePath, string systemPath, string attachedFilesPath, string formSettingsPath, string tempFilesPath, string settingsFilename, string talkSettingsFilePath, BrailleService braille, string UserName)
        {
            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            FemaleSoundPath = femaleSoundPath;
            MaleSoundPath = maleSoundPath;
            FormSettingsPath = formSettingsPath;
            WavFilePath = wavFilePath;
            MP3FilePath = mP3FilePath;
            SystemPath = systemPath;
            TextFilePath = textFilePath;
            TempFilesPath = tempFilesPath;
            SettingsFilename = settingsFilename;
            this.wsService = wsService;
            this.resources = resources;
            this.language = language;
            this.braille = braille;
            // Creates the controls, so it must run before anything that touches them, such as
            // UpdateFormFromSettings and the property setters.
            this.InitializeComponent();
            this.speakService = new SpeakService(wsService, resources, language);
            // Settings are loaded before the form is updated from them; UpdateFormFromSettings
            // depends on this order.
            this.pgmSettings.LoadSettings(settingsFilename);
            this.UpdateFormFromSettings();
            TalkSettingsFilePath = talkSettingsFilePath;
            if (string.IsNullOrEmpty(UserName))
            {
                TalkSettingsFilename = TalkSettingsFilePath + "talkSettings.tlk";
            }
            else
            {
                TalkSettingsFilename = TalkSettingsFilePath + UserName + ".tlk";
            }
            PhraseListFilename = SystemPath + "PhraseList.txt";
            phraseList.LoadPhraseList(PhraseListFilename);
            // If the configured attachments folder is missing and cannot be created, the folder
            // passed to the constructor is used instead. A failure to create that fallback is not
            // caught and leaves the constructor with the exception.
            if (!Directory.Exists(this.pgmSettings.AttachedFilesPath))
            {
                try
                {
                    Directory.CreateDirectory(this.pgmSettings.AttachedFilesPath);
                }
                catch
                {
                    this.pgmSettings.AttachedFilesPath = attachedFilesPath;
                    if (!Directory.Exists(this.pgmSettings.AttachedFilesPath))
                    {
                        Directory.CreateDirectory(this.pgmSettings.AttachedFilesPath);
                    }
                }
            }

            // This must come after the attachments folder is settled, because the fallback is
            // built from it: D:\Att\ gives D:\Att\Texts\.
            if (!Directory.Exists(this.pgmSettings.AttachedTextFilesPath))
            {
                try
                {
                    Directory.CreateDirectory(this.pgmSettings.AttachedTextFilesPath);
                }
                catch
                {
                    this.pgmSettings.AttachedTextFilesPath = this.pgmSettings.AttachedFilesPath + "Texts\\";
                    if (!Directory.Exists(this.pgmSettings.AttachedTextFilesPath))
                    {
                        Directory.CreateDirectory(this.pgmSettings.AttachedTextFilesPath);
                    }
                }
            }
            // Same pattern for sounds: the configured folder, or else a Sounds folder under the
            // attachments folder.
            if (!Directory.Exists(this.pgmSettings.AttachedSoundFilesPath))
            {
                try
                {
                    Directory.CreateDirectory(this.pgmSettings.AttachedSoundFilesPath);
                }
                catch
                {
                    this.pgmSettings.AttachedSoundFilesPath = this.pgmSettings.AttachedFilesPath + "Sounds\\";
                    if (!Directory.Exists(this.pgmSettings.AttachedSoundFilesPath))
                    {
                        Directory.CreateDirectory(this.pgmSettings.AttachedSoundFilesPath);
                    }
                }
            }
            // Same pattern for pictures, falling back to a Pictures folder under the attachments
            // folder.
            if (!Directory.Exists(this.pgmSettings.AttachedImageFilesPath))
            {
                try
                {
                    Directory.CreateDirectory(this.pgmSettings.AttachedImageFilesPath);
                }
                catch
                {
                    this.pgmSettings.AttachedImageFilesPath = this.pgmSettings.AttachedFilesPath + "Pictures\\";
                    if (!Directory.Exists(this.pgmSettings.AttachedImageFilesPath))
                    {
                        Directory.CreateDirectory(this.pgmSettings.AttachedImageFilesPath);
                    }
                }
            }
            // Same pattern for other files, falling back to an Other folder under the attachments
            // folder.
            if (!Directory.Exists(this.pgmSettings.AttachedOtherFilesPath))
            {
                try
                {
                    Directory.CreateDirectory(this.pgmSettings.AttachedOtherFilesPath);
                }
                catch
                {
                    this.pgmSettings.AttachedOtherFilesPath = this.pgmSettings.AttachedFilesPath + "Other\\";
                    if (!Directory.Exists(this.pgmSettings.AttachedOtherFilesPath))
                    {
                        Directory.CreateDirectory(this.pgmSettings.AttachedOtherFilesPath);
                    }
                }
            }
            // Writes the settings back so any fallback folder chosen above is kept in the settings
            // file.
            this.pgmSettings.SaveSettings(settingsFilename);
            this.printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
            // The form layout file name is built from the form's Name: with Name
            // frmMainEmailWindow it is EmailfrmMainEmailWindow.dat in FormSettingsPath.
            Utilities.LoadFormSettings(FormSettingsPath + "Email" + this.Name + ".dat", this);
            // Runs after the layout is loaded, because SetComponentSizes at its end sizes buttons
            // from the form's current Width.
            this.SetStrings();
            // Start panels are shown after SetStrings, so the title set by the panel setter
            // replaces the one SetStrings wrote.
            this.CurrentTopPanel = this.pnlTopMain;
            // Setting pnlMain as the bottom panel also hides pnlBottom.
            this.CurrentBottomPanel = this.pnlMain;
            // When settings are hidden, the context menu is disabled rather than removed.
            this.ctxMenu.Enabled = !this.pgmSettings.HideSettings;
            if (this.pgmSettings.UseAdvancedSettings)
            {
                // In advanced mode the insert-text button is taken off the write-mail panel
                // altogether, not just hidden.
                this.pnlTopWriteMail.Controls.Remove(btnWriteAddText);
            }
            // One view style from the settings is applied to all four list views.
            ListView[] viewArray1 = new ListView[] { this.lvSendToList, this.lvGetMails, this.lvInbox, this.lvOutbox };
            View viewStyle = this.lvOutbox.View = this.pgmSettings.ViewStyle;
            for (int num1 = 0; num1 < viewArray1.Length; num1++)
            {
                ListView view1 = viewArray1[num1];
                view1.View = viewStyle;
            }
            // Goes through the BrailleActivated setter, so pgmSettings.BrailleActivated and the
            // label colour both follow UseBraille.
            this.BrailleActivated = this.pgmSettings.UseBraille;
            this.braille.UseNumberChars = this.pgmSettings.UseNumbers;
            bool flag = false;
            // The print buttons are shown only when a printer name other than blanks is set; if
            // ShowPrinterButton is off, their visibility is left as the form defines it.
            if (this.pgmSettings.ShowPrinterButton)
            {
                flag = this.pgmSettings.PrinterName.Trim() != "";
                BasicButton[] buttonArray2 = new BasicButton[] { this.btnReadSentPrint, this.btnReadMailPrint, this.btnWritePrint };
                this.btnWritePrint.Visible = flag;
                for (int num2 = 0; num2 < buttonArray2.Length; num2++)
                {
                    BasicButton button1 = buttonArray2[num2];
                    button1.Visible = flag;
                }
            }
            // Same rule for the braille print buttons, based on the braille printer name; flag is
            // reused from the block above.
            if (this.pgmSettings.ShowBraillePrinterButton)
            {
                flag = this.pgmSettings.BraillePrinterName.Trim() != "";
                BasicButton[] buttonArray3 = new BasicButton[] { this.btnReadSentBraille, this.btnReadMailPrintBraille, this.btnWritePrintBraille };
                this.btnReadMailPrintBraille.Visible = flag;
                for (int num3 = 0; num3 < buttonArray3.Length; num3++)
                {
                    BasicButton button2 = buttonArray3[num3];
                    button2.Visible = flag;
                }
            }
            // Fills the subject combo and then loads the contacts, as the last steps of setup.
            this.FillSubjectList();
            this.LoadContactList();
        }

        /// <summary>
        /// Loads every visible text from the resource manager for the current language: each button
        /// gets its caption and a tooltip, and list columns and labels get their headers. The top
        /// panels get their localized names in Tag.
        /// </summary>
        private void SetStrings()
        {
            this.Text = this.resources.GetString("s_C_EPInfo");
            this.mnuSettings.Text = this.resources.GetString("s_Inst");
            this.btnHome.Text = this.resources.GetString("s_StartPage");
            this.toolTip.SetToolTip(this.btnHome, this.resources.GetString("s_StartPage"));
            this.btnBack.Text = this.resources.GetString("s_Back");
            this.toolTip.SetToolTip(this.btnBack, this.resources.GetString("s_Back"));
            // The version label starts empty; the Version property fills and centers it later.
            this.lblVersion.Text = "";
            this.btnGetMails.Text = this.resources.GetString("s_Get");
            this.toolTip.SetToolTip(this.btnGetMails, this.resources.GetString("s_GetMail"));
            this.btnWriteMail.Text = this.resources.GetString("s_WriteEmail");
            this.toolTip.SetToolTip(this.btnWriteMail, this.resources.GetString("s_SendMail"));
            this.btnInbox.Text = this.resources.GetString("s_Inbox");
            this.toolTip.SetToolTip(this.btnInbox, this.resources.GetString("s_Inbox"));
            this.btnOutbox.Text = this.resources.GetString("s_Outbox");
            this.toolTip.SetToolTip(this.btnOutbox, this.resources.GetString("s_Outbox"));
            this.btnAttachments.Text = this.resources.GetString("s_SavedAttachments");
            this.toolTip.SetToolTip(this.btnAttachments, this.resources.GetString("s_SavedAttachments"));
            this.btnExit.Text = this.resources.GetString("s_Stop3");
            this.toolTip.SetToolTip(this.btnExit, this.resources.GetString("s_ExitEmailProgram"));
            this.btnWriteAttachFile.Text = this.resources.GetString("s_Attach");
            this.toolTip.SetToolTip(this.btnWriteAttachFile, this.resources.GetString("s_Attach"));
            this.btnWriteSend.Text = this.resources.GetString("s_Send");
            this.toolTip.SetToolTip(this.btnWriteSend, this.resources.GetString("s_Send"));
            this.btnWriteAddText.Text = this.resources.GetString("s_Ins");
            this.toolTip.SetToolTip(this.btnWriteAddText, this.resources.GetString("s_TxtIns"));
            this.btnWritePrint.Text = this.resources.GetString("s_Print");
            this.toolTip.SetToolTip(this.btnWritePrint, this.resources.GetString("s_Print"));
            this.btnWritePrintBraille.Text = this.resources.GetString("s_PrintB");
            this.toolTip.SetToolTip(this.btnWritePrintBraille, this.resources.GetString("s_PrintB"));
            this.btnSendToDelete.Text = this.resources.GetString("s_DeleteContact");
            this.toolTip.SetToolTip(this.btnSendToDelete, this.resources.GetString("s_DeleteContact"));
            this.btnSendToNewAddress.Text = this.resources.GetString("s_NewContact");
            this.toolTip.SetToolTip(this.btnSendToNewAddress, this.resources.GetString("s_NewContact"));
            this.btnSendToEditContact.Text = this.resources.GetString("s_EditContact");
            this.toolTip.SetToolTip(this.btnSendToEditContact, this.resources.GetString("s_EditContact"));
            this.btnReadSaveAttached.Text = this.resources.GetString("s_SaveAttached");
            this.toolTip.SetToolTip(this.btnReadSaveAttached, this.resources.GetString("s_SaveAttached"));
            this.btnReadReply.Text = this.resources.GetString("s_Answer");
            this.toolTip.SetToolTip(this.btnReadReply, this.resources.GetString("s_Answer"));
            this.btnReadMailDelete.Text = this.resources.GetString("s_Del2");
            this.toolTip.SetToolTip(this.btnReadMailDelete, this.resources.GetString("s_Del2"));
            this.btnReadMailSaveText.Text = this.resources.GetString("s_TxtSave");
            this.toolTip.SetToolTip(this.btnReadMailSaveText, this.resources.GetString("s_TxtSave"));
            this.btnReadMailPrint.Text = this.resources.GetString("s_Print");
            this.toolTip.SetToolTip(this.btnReadMailPrint, this.resources.GetString("s_Print"));
            this.btnReadMailPrintBraille.Text = this.resources.GetString("s_PrintB");
            this.toolTip.SetToolTip(this.btnReadMailPrintBraille, this.resources.GetString("s_PrintB"));
            this.btnReadSentDelete.Text = this.resources.GetString("s_Del2");
            this.toolTip.SetToolTip(this.btnReadSentDelete, this.resources.GetString("s_Del2"));
            this.btnReadSentPrint.Text = this.resources.GetString("s_Print");
            this.toolTip.SetToolTip(this.btnReadSentPrint, this.resources.GetString("s_Print"));
            this.btnReadSentBraille.Text = this.resources.GetString("s_PrintB");
            this.toolTip.SetToolTip(this.btnReadSentBraille, this.resources.GetString("s_PrintB"));
            this.btnSelectAttachmentsTexts.Text = this.resources.GetString("s_Texts");
            this.toolTip.SetToolTip(this.btnSelectAttachmentsTexts, this.resources.GetString("s_Texts"));
            this.btnSelectAttachmentsPictures.Text = this.resources.GetString("s_Pics");
            this.toolTip.SetToolTip(this.btnSelectAttachmentsPictures, this.resources.GetString("s_Pics"));
            this.btnSelectAttachmentSounds.Text = this.resources.GetString("s_Sound");
            this.toolTip.SetToolTip(this.btnSelectAttachmentSounds, this.resources.GetString("s_Sound"));
            this.btnSelectAttachmentsOther.Text = this.resources.GetString("s_Other");
            this.toolTip.SetToolTip(this.btnSelectAttachmentsOther, this.resources.GetString("s_Other"));
            this.btnSelectAttachedDelete.Text = this.resources.GetString("s_Del2");
            this.toolTip.SetToolTip(this.btnSelectAttachedDelete, this.resources.GetString("s_Del2"));
            this.btnInboxAddress.Text = this.resources.GetString("s_SaveEmailAddress");
            this.toolTip.SetToolTip(this.btnInboxAddress, this.resources.GetString("s_SaveMailAdr"));
            this.btnInboxDelete.Text = this.resources.GetString("s_DeleteEmail");
            this.toolTip.SetToolTip(this.btnInboxDelete, this.resources.GetString("s_DeleteEmail"));
            this.btnOutboxAdress.Text = this.resources.GetString("s_Adress");
            this.toolTip.SetToolTip(this.btnOutboxAdress, this.resources.GetString("s_SaveMailAdr"));
            this.btnOutboxDelete.Text = this.resources.GetString("s_Del2");
            this.toolTip.SetToolTip(this.btnOutboxDelete, this.resources.GetString("s_Del2"));
            this.btnGetAllMails.Text = this.resources.GetString("s_All");
            this.toolTip.SetToolTip(this.btnGetAllMails, this.resources.GetString("s_GetAllMails"));
            this.btnGetMailDelete.Text = this.resources.GetString("s_Del2");
            this.toolTip.SetToolTip(this.btnGetMailDelete, this.resources.GetString("s_Del2"));
            this.btnGetMailAddress.Text = this.resources.GetString("s_Adress");
            this.toolTip.SetToolTip(this.btnGetMailAddress, this.resources.GetString("s_SaveMailAdr"));
            this.clGetMailFrom.Text = this.resources.GetString("s_From");
            this.clGetMailSubject.Text = this.resources.GetString("s_Subject");
            this.clGetMailDate.Text = this.resources.GetString("s_Date");
            this.clGetMailAttachments.Text = this.resources.GetString("s_Attached1");
            this.lblInboxFrom.Text = this.resources.GetString("s_K_From");
            this.lblInboxSubject.Text = this.resources.GetString("s_K_Subject");
            this.lblInboxSent.Text = this.resources.GetString("s_K_Sent");
            this.lblInboxAttachedFiles.Text = this.resources.GetString("s_K_Attached");
            this.clInboxFrom.Text = this.resources.GetString("s_From");
            this.clInboxSubject.Text = this.resources.GetString("s_Subject");
            this.clInboxDate.Text = this.resources.GetString("s_Date");
            this.clInboxAttachment.Text = this.resources.GetString("s_Attached1");
            this.lblOutboxTo.Text = this.resources.GetString("s_K_To");
            this.lblOutboxSubject.Text = this.resources.GetString("s_K_Subject");
            this.toolTip.SetToolTip(this.cbOutboxSubject, this.resources.GetString("s_Subject"));
            this.toolTip.SetToolTip(this.rtbOutbox, this.resources.GetString("s_TxtWin"));
            this.toolTip.SetToolTip(this.rtbInbox, this.resources.GetString("s_TxtWin"));
            this.lblOutboxAttachedFiles.Text = this.resources.GetString("s_K_Attached");
            this.clOutboxTo.Text = this.resources.GetString("s_CopyNow02");
            this.clOutboxSubject.Text = this.resources.GetString("s_Subject");
            this.clOutboxDate.Text = this.resources.GetString("s_Date");
            this.clOutboxAttachment.Text = this.resources.GetString("s_Attached1");
            this.clSelectAttachmentName.Text = this.resources.GetString("s_Name");
            this.clSendToName.Text = this.resources.GetString("s_Name");
            this.clSendToEmail.Text = this.resources.GetString("s_Email");
            // Each top panel's Tag holds its localized name; two read-mail panels share the same
            // text.
            this.pnlTopGetMails.Tag = this.resources.GetString("s_Get");
            this.pnlTopInbox.Tag = this.resources.GetString("s_Inbox");
            this.pnlTopMain.Tag = this.resources.GetString("s_StartPage");
            this.pnlTopOutbox.Tag = this.resources.GetString("s_Outbox");
            this.pnlTopReadMail.Tag = this.resources.GetString("s_ReadMail");
            this.pnlTopReadSentMail.Tag = this.resources.GetString("s_ReadMail");
            this.pnlTopSelectAttachments.Tag = this.resources.GetString("s_Attached1");
            this.pnlTopSendToList.Tag = this.resources.GetString("s_Contacts");
            this.pnlTopWriteMail.Tag = this.resources.GetString("s_MailWrite");
            // Runs last so layout is computed after all captions are set.
            this.SetComponentSizes();
        }

        /// <summary>
        /// Computes the sizes of the form components.
        /// </summary>
        private void SetComponentSizes()
        {
            // Shrinks the buttons only when eight of them at the current width would not fit: with
            // a form 800 wide and buttons 120 wide, 960 > 800, so each becomes 100 wide and
            // pnlHome 200.
            if ((this.btnGetMails.Width * 8) > this.Width)
            {
                BasicButton[] buttonArray1 = new BasicButton[] { 
                    this.btnBack, this.btnHome, this.btnGetMails, this.btnWriteMail, this.btnInbox, this.btnOutbox, this.btnAttachments, this.btnExit, this.btnGetAllMails, this.btnGetMailDelete, this.btnGetMailAddress, this.btnInboxAddress, this.btnInboxDelete, this.btnReadSaveAttached, this.btnReadReply, this.btnReadMailDelete, 
                    this.btnReadMailSaveText, this.btnReadMailPrint, this.btnReadMailPrintBraille, this.btnReadSentDelete, this.btnReadSentPrint, this.btnReadSentBraille, this.btnSelectAttachmentsTexts, this.btnSelectAttachmentSounds, this.btnSelectAttachmentsPictures, this.btnSelectAttachmentsOther, this.btnSelectAttachedDelete, this.btnSendToDelete, this.btnSendToNewAddress, this.btnSendToEditContact, this.btnWriteAttachFile, this.btnWriteSend, 
                    this.btnWriteAddText, this.btnWritePrint, this.btnWritePrintBraille
                 };
                // btnWritePrintBraille is sized first and its width is then copied to every listed
                // button, itself included.
                this.btnWritePrintBraille.Width = this.Width / 8;
                for (int num = 0; num < buttonArray1.Length; num++)
                {
                    BasicButton button1 = buttonArray1[num];
                    button1.Width = this.btnWritePrintBraille.Width;
                }
                this.pnlHome.Width = (this.Width / 8) * 2;
            }
            // Both boxes start at the right edge of the subject label, and the comparison that
            // follows moves whichever lies further left to match the other, so the two stay
            // aligned.
            this.txtOutboxTo.Left = this.lblOutboxSubject.Left + this.lblOutboxSubject.Width;
            this.cbOutboxSubject.Left = this.lblOutboxSubject.Left + this.lblOutboxSubject.Width;
            if (this.txtOutboxTo.Left < this.cbOutboxSubject.Left)
            {
                this.txtOutboxTo.Left = this.cbOutboxSubject.Left;
            }
            else
            {
                this.cbOutboxSubject.Left = this.txtOutboxTo.Left;
            }
            // The subject box stretches to 4 pixels before the attachments list: with the list at
            // Left 600 and the box at Left 150, Width = 596 - 150 = 446.
            this.cbOutboxSubject.Width = (this.lvOutboxAttachedFiles.Left - 4) - this.cbOutboxSubject.Left;
            this.txtOutboxTo.Width = this.cbOutboxSubject.Width;
            // Centers the version label again after any size change.
            this.lblVersion.Left = (this.Width / 2) - (this.lblVersion.Width / 2);
        }

        private void FillSubjectList()
        {
            // A missing subject list is replaced by an empty one stored in the settings, so later
            // code can add to it.
            if (this.pgmSettings.Subjects == null)
            {
                this.pgmSettings.Subjects = new ArrayList();
            }
            this.cbOutboxSubject.Items.Clear();
            // Each entry is cast to string by the foreach, so a non-string entry throws
            // InvalidCastException.
            foreach (string str in this.pgmSettings.Subjects)
            {
                this.cbOutboxSubject.Items.Add(str);
            }
        }

        /// <summary>
        /// Shows one level of the contact tree. A null argument means the top level, taken from the
        /// settings. Items Tag the Contact or ContactList they show, and a nested level ends with a
        /// Back row.
        /// </summary>
        private void FillContactList(ContactList contactList)
        {
            this.currentContactList = contactList;
            // BeginUpdate and EndUpdate wrap the rebuild so the list redraws once, not once per
            // row.
            this.lvSendToList.BeginUpdate();
            this.lvSendToList.Items.Clear();
            ArrayList contacts = new ArrayList();
            if (contactList == null)
            {
                if (this.pgmSettings.Contacts == null)
                {
                    this.pgmSettings.Contacts = new ArrayList();
                }
                contacts = this.pgmSettings.Contacts;
            }
            else
            {
                contacts = contactList.Contacts;
            }
            ListViewItem item1;
            for (int i = 0; i < contacts.Count; i++)
            {
                // Entries are either Contact or ContactList; anything that is not a Contact is
                // cast to ContactList and throws InvalidCastException if it is neither.
                if (contacts[i] is Contact)
                {
                    Contact contact1 = (Contact)contacts[i];
                    item1 = new ListViewItem(contact1.Name);
                    item1.SubItems.Add(contact1.Email);
                    item1.Tag = contact1;
                    // An ImageIndex of -1 means the contact has no picture, so the first image is
                    // shown.
                    if (contact1.ImageIndex != -1)
                    {
                        item1.ImageIndex = contact1.ImageIndex;
                    }
                    else
                    {
                        item1.ImageIndex = 0;
                    }
                    this.lvSendToList.Items.Add(item1);
                    continue;
                }
                ContactList list1 = (ContactList)contacts[i];
                // Each sub-list is pointed at the list being shown, so its own Back row can return
                // here.
                list1.ParentList = contactList;
                item1 = new ListViewItem(list1.Name);
                item1.Tag = list1;
                item1.ImageIndex = 1;
                this.lvSendToList.Items.Add(item1);
            }
            // The Back row's Tag is the parent list; at the second level that parent is null,
            // which means the top level again.
            if (contactList != null)
            {
                item1 = new ListViewItem(this.resources.GetString("s_Back"));
                item1.Tag = contactList.ParentList;
                this.lvSendToList.Items.Add(item1);
            }
            this.lvSendToList.EndUpdate();
        }

        private void FillInboxList()
        {
            this.lvInbox.Items.Clear();
            // Reads the list two entries at a time; with an odd Count the last read of i + 1
            // throws ArgumentOutOfRangeException.
            for (int i = 0; i < this.inboxMails.Count; i += 2)
            {
                Email email1 = (Email)this.inboxMails[i];
                string str1 = (string)this.inboxMails[i + 1];
                // Senders found among the contacts are shown by contact name and image; others are
                // shown by the From text with the list's default image.
                Contact contact1 = this.GetContactFromEmail(email1.FromAddress);
                ListViewItem item2;
                if (contact1 != null)
                {
                    item2 = new ListViewItem(contact1.Name);
                    if (contact1.ImageIndex != -1)
                    {
                        item2.ImageIndex = contact1.ImageIndex;
                    }
                    else
                    {
                        item2.ImageIndex = 0;
                    }
                }
                else
                {
                    item2 = new ListViewItem(email1.From);
                }
                // Column order is subject, short local date, attachment count, then the full From
                // text; the Email itself is kept in Tag.
                item2.SubItems.Add(email1.Subject);
                item2.SubItems.Add(email1.LocalDate.ToShortDateString());
                item2.SubItems.Add(email1.NumAttachments.ToString());
                item2.SubItems.Add(email1.From);
                item2.Tag = email1;
                this.lvInbox.Items.Add(item2);
            }
        }

        private void FillOutboxList()
        {
            this.lvOutbox.Items.Clear();
            for (int i = 0; i < this.outboxMails.Count; i += 2)
            {
                Email email1 = (Email)this.outboxMails[i];
                string str1 = (string)this.outboxMails[i + 1];
                // The contact is looked up by the first recipient only, so a mail to several
                // people is listed under the first one.
                Contact contact1 = this.GetContactFromEmail(email1.GetToAddr(0));
                ListViewItem item2;
                if (contact1 != null)
                {
                    item2 = new ListViewItem(contact1.Name);
                    if (contact1.ImageIndex != -1)
                    {
                        item2.ImageIndex = contact1.ImageIndex;
                    }
                    else
                    {
                        item2.ImageIndex = 0;
                    }
                }
                else
                {
                    // An unknown recipient is shown by the first To address itself.
                    item2 = new ListViewItem(email1.GetToAddr(0));
                }
                item2.SubItems.Add(email1.Subject);
                item2.SubItems.Add(email1.LocalDate.ToShortDateString());
                item2.SubItems.Add(email1.NumAttachments.ToString());
                item2.SubItems.Add(email1.From);
                item2.Tag = email1;
                this.lvOutbox.Items.Add(item2);
            }
        }

        /// <summary>
        /// Builds a plain-text message from the write panel and sends it with System.Net.Mail. Only
        /// the Send call is inside the try, so errors from building the addresses escape the
        /// handler, while send failures are shown in a message box.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            MailMessage message1 = new MailMessage();
            // The sender address comes from the settings; an address that MailAddress cannot parse
            // throws before any sending is tried.
            message1.From = new MailAddress(this.pgmSettings.EmailAddress);
            // The address of the picked contact is in the To box's Tag; its text is the name.
            message1.To.Add((string)this.txtOutboxTo.Tag);
            message1.Subject = this.cbOutboxSubject.Text;
            message1.Body = this.rtbOutbox.Text;
            SmtpClient client1 = new SmtpClient(this.pgmSettings.ServerSMTP, this.pgmSettings.PortSMTP);
            // Login credentials are set only when the settings ask for SMTP login; otherwise the
            // client keeps its default credentials.
            if (this.pgmSettings.AuthenticateLoginSMTP)
            {
                NetworkCredential credential1 = new NetworkCredential(this.pgmSettings.UserNameSMTP, this.pgmSettings.PasswordSMTP);
                client1.UseDefaultCredentials = false;
                client1.Credentials = credential1;
            }
            client1.EnableSsl = this.pgmSettings.UseSSLSMTP;
            // Timeout is in milliseconds, so the send waits up to 60 seconds.
            client1.Timeout = 60000;
            try
            {
                client1.Send(message1);
            }
            catch (Exception exception1)
            {
                // The exception's message is the box text, and the localized could-not-send string
                // is its caption.
                MessageBox.Show(exception1.Message, this.resources.GetString("s_CouldNotSendEmail"));
            }
        }

        /// <summary>
        /// Moves the cursor to the control at most once per setting of the gate: the gate is
        /// cleared after every call, whether or not the cursor moved.
        /// </summary>
        public void MoveMouseCursor(Control control)
        {
            if (this.moveMouseCursor)
            {
                Utilities.MoveMouseCursor(control);
            }
            moveMouseCursor = false;
        }

        private void tcMain_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            // The bottom panel is set first, so pnlBottom is hidden before the top panel switch
            // changes the title and focus. Both old panels go into the history lists.
            CurrentBottomPanel = pnlMain;
            CurrentTopPanel = pnlTopMain;
            // Moves the cursor to whatever control the top panel switch just focused.
            MoveMouseCursor(this.ActiveControl);
            speakService.Speak(this.resources.GetString("s_StartPage"), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
        }

        private void btnInbox_Click(object sender, EventArgs e)
        {
            // The mail list is reloaded from the inbox folder on each visit, before the rows are
            // rebuilt from it.
            this.LoadMailsCK(this.inboxMails, this.pgmSettings.InboxPath);
            this.FillInboxList();
            CurrentTopPanel = pnlTopInbox;
            CurrentBottomPanel = pnlInbox;
            // Shown explicitly because the bottom panel setter only ever hides pnlBottom.
            pnlBottom.Visible = true;
            // The first row is selected only when there are mails, so an empty inbox leaves focus
            // where the panel switch put it.
            if (this.lvInbox.Items.Count > 0)
            {
                this.lvInbox.Focus();
                this.lvInbox.Items[0].Selected = true;
            }
        }
    }
}
