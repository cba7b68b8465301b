namespace Fenvitra.Mail
{
    using Fenvitra.Buttons;

    public partial class frmMainEmailWindow2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel pnlTopMain;
        private BasicButton btnGetMails;
        private System.Windows.Forms.Panel pnlGetMails;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar pbProgress;
        private BasicButton btnOutbox;
        private BasicButton btnInbox;
        private BasicButton btnWriteMail;
        private BasicButton btnExit;
        private BasicButton btnAttachments;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTopGetMails;
        private System.Windows.Forms.Panel pnlVersionInfo;
        private BasicButton btnGetAllMails;
        private BasicButton btnGetMailAddress;
        private BasicButton btnGetMailDelete;
        private System.Windows.Forms.Panel pnlHome;
        private BasicButton btnHome;
        private System.Windows.Forms.ListView lvGetMails;
        private System.Windows.Forms.ColumnHeader clGetMailFrom;
        private System.Windows.Forms.ColumnHeader clGetMailSubject;
        private System.Windows.Forms.ColumnHeader clGetMailDate;
        private System.Windows.Forms.ImageList LargeContactImages;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlInbox;
        private System.Windows.Forms.ListView lvInbox;
        private System.Windows.Forms.ColumnHeader clInboxFrom;
        private System.Windows.Forms.ColumnHeader clInboxSubject;
        private System.Windows.Forms.ColumnHeader clInboxDate;
        private System.Windows.Forms.Panel pnlSendToList;
        private System.Windows.Forms.ListView lvSendToList;
        private System.Windows.Forms.ColumnHeader clSendToName;
        private System.Windows.Forms.ColumnHeader clSendToEmail;
        private System.Windows.Forms.Panel pnlInboxMail;
        private System.Windows.Forms.Label lblInboxAttachedFiles;
        private System.Windows.Forms.ListView lvInboxAttachedFiles;
        private System.Windows.Forms.RichTextBox rtbInbox;
        private System.Windows.Forms.Label lblInboxSent;
        private System.Windows.Forms.TextBox txtInboxFrom;
        private System.Windows.Forms.Label lblInboxSubject;
        private System.Windows.Forms.Label lblInboxFrom;
        private System.Windows.Forms.Panel pnlTopWriteMail;
        private BasicButton btnWriteSend;
        private BasicButton btnWriteAttachFile;
        private BasicButton btnWritePrintBraille;
        private BasicButton btnWritePrint;
        private BasicButton btnWriteAddText;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.Panel pnlTopInbox;
        private System.Windows.Forms.Panel pnlTopReadMail;
        private BasicButton btnReadMailPrintBraille;
        private BasicButton btnReadMailPrint;
        private BasicButton btnReadMailDelete;
        private BasicButton btnReadReply;
        private BasicButton btnReadSaveAttached;
        private BasicButton btnInboxDelete;
        private BasicButton btnInboxAddress;
        private BasicButton btnReadMailSaveText;
        private BasicButton btnBack;
        private System.Windows.Forms.Panel pnlOutboxMail;
        private System.Windows.Forms.ComboBox cbOutboxSubject;
        private System.Windows.Forms.Label lblOutboxAttachedFiles;
        private System.Windows.Forms.ListView lvOutboxAttachedFiles;
        private System.Windows.Forms.RichTextBox rtbOutbox;
        private System.Windows.Forms.TextBox txtOutboxTo;
        private System.Windows.Forms.Label lblOutboxSubject;
        private System.Windows.Forms.Label lblOutboxTo;
        private System.Windows.Forms.Panel pnlOutbox;
        private System.Windows.Forms.ListView lvOutbox;
        private System.Windows.Forms.ColumnHeader clOutboxTo;
        private System.Windows.Forms.ColumnHeader clOutboxSubject;
        private System.Windows.Forms.ColumnHeader clOutboxDate;
        private System.Windows.Forms.Panel pnlTopSendToList;
        private BasicButton btnSendToNewAddress;
        private BasicButton btnSendToDelete;
        private System.Windows.Forms.ImageList SmallContactImages;
        private System.Windows.Forms.ImageList SmallAttachedIcons;
        private System.Windows.Forms.ColumnHeader clname;
        private System.Windows.Forms.Panel pnlTopSelectAttachments;
        private BasicButton btnSelectAttachmentsOther;
        private BasicButton btnSelectAttachmentsPictures;
        private BasicButton btnSelectAttachmentSounds;
        private BasicButton btnSelectAttachmentsTexts;
        private System.Windows.Forms.Panel pnlSelectAttachment;
        private System.Windows.Forms.ListView lvSelectAttachment;
        private BasicButton btnSelectAttachedDelete;
        private System.Windows.Forms.Label lblBrailleActivated;
        private System.Windows.Forms.TextBox txtInboxDate;
        private System.Windows.Forms.TextBox txtInboxSubject;
        private System.Windows.Forms.Panel pnlTopReadSentMail;
        private BasicButton btnReadSentBraille;
        private BasicButton btnReadSentPrint;
        private BasicButton btnReadSentDelete;
        private System.Windows.Forms.ColumnHeader clSelectAttachmentName;
        private BasicButton btnSendToEditContact;

        public AxWMPLib.AxWindowsMediaPlayer wmPlayer;
        private System.Windows.Forms.ColumnHeader clGetMailAttachments;
        private System.Windows.Forms.ColumnHeader clInboxAttachment;
        private System.Windows.Forms.ColumnHeader clOutboxAttachment;
        private System.Windows.Forms.Panel pnlSendToRight;
        private System.Windows.Forms.Button btnSendToDown;
        private System.Windows.Forms.Button btnSendToUp;
        private System.Windows.Forms.Panel pnlTopOutbox;
        private BasicButton btnOutboxDelete;
        private BasicButton btnOutboxAdress;
        private System.Windows.Forms.Panel pnlNavigation;
        private BasicButton btnConfirm;
        private BasicButton btnForward;
        private BasicButton btnRepeat;
        private BasicButton btnNavigationBack;
        private BasicButton btnNavigationHome;
        private BasicButton btnSpeak;
        private BrailleService braille;

        public System.Resources.ResourceManager resources;
        private Fenvitra.WinSpeech.Communication.WinSpeechPipeServerService wsService;
        private string language;
        private SpeakService2 speakService;
        
        #region common Variables
        private Chilkat.Email mailToPrint;
        #endregion

        #region Instance Variables
        // classes vars

        public static string SystemPath;
        public static string TextFilePath;
        public static string WavFilePath;
        public static string MP3FilePath;
        public static string TalkSettingsFilePath;
        public static string TalkSettingsFilename;
        public static string SamiRecordedSoundsPath;
        public static string FormSettingsPath;
        public static string TempFilesPath;
        public static string FemaleSoundPath;
        public static string MaleSoundPath;
        
        public static string SettingsFilename;
        public static string PhraseListFilename;

        private System.Windows.Forms.Panel currentTopPanel;
        private System.Windows.Forms.Panel currentBottomPanel;

        #endregion
     

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

       
    }
}
