namespace Fenvitra.Mail
{
    using Fenvitra.Buttons;

    public partial class frmMainEmailWindow : System.Windows.Forms.Form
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the 117 controls: the top row (back/home and one button panel per view), the
        /// start panel, the list and mail panels under pnlBottom, the navigation buttons and the
        /// status line. Only the handlers that the form has are wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ctxMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.LargeContactImages = new System.Windows.Forms.ImageList(this.components);
            this.SmallContactImages = new System.Windows.Forms.ImageList(this.components);
            this.SmallAttachedIcons = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.SuspendLayout();

            // context menu, image lists (blank placeholder pictures: 0 = person, 1 = list;
            // attachments 0 = picture, 1 = sound, 2 = text, 3 = other)
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
            this.ctxMenu.Items.Add(this.mnuSettings);
            this.ctxMenu.Name = "ctxMenu";
            this.LargeContactImages.ImageSize = new System.Drawing.Size(64, 64);
            this.SmallContactImages.ImageSize = new System.Drawing.Size(32, 32);
            this.SmallAttachedIcons.ImageSize = new System.Drawing.Size(32, 32);
            for (int i = 0; i < 2; i++)
            {
                this.LargeContactImages.Images.Add(new System.Drawing.Bitmap(64, 64));
                this.SmallContactImages.Images.Add(new System.Drawing.Bitmap(32, 32));
            }
            for (int i = 0; i < 4; i++)
                this.SmallAttachedIcons.Images.Add(new System.Drawing.Bitmap(32, 32));

            // status line
            this.lblStatus.Name = "lblStatus";
            this.pbProgress.Name = "pbProgress";
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.lblStatus, this.pbProgress });
            this.statusStrip.Name = "statusStrip";

            // top row: back and home on the left, the view's buttons beside them
            this.pnlTop = NewPanel("pnlTop", System.Windows.Forms.DockStyle.Top);
            this.pnlTop.Height = 100;
            this.pnlHome = NewPanel("pnlHome", System.Windows.Forms.DockStyle.Left);
            this.pnlHome.Width = 240;
            this.btnHome = NewButton("btnHome", this.pnlHome, this.btnHome_Click);
            this.btnBack = NewButton("btnBack", this.pnlHome, this.btnBack_Click);
            this.pnlTopMain = NewPanel("pnlTopMain", System.Windows.Forms.DockStyle.Fill);
            this.btnExit = NewButton("btnExit", this.pnlTopMain, this.btnExit_Click);
            this.btnAttachments = NewButton("btnAttachments", this.pnlTopMain, this.btnAttachments_Click);
            this.btnOutbox = NewButton("btnOutbox", this.pnlTopMain, this.btnOutbox_Click);
            this.btnInbox = NewButton("btnInbox", this.pnlTopMain, this.btnInbox_Click);
            this.btnWriteMail = NewButton("btnWriteMail", this.pnlTopMain, this.btnWriteMail_Click);
            this.btnGetMails = NewButton("btnGetMails", this.pnlTopMain, this.btnGetMails_Click);
            this.pnlTopGetMails = NewPanel("pnlTopGetMails", System.Windows.Forms.DockStyle.Fill);
            this.btnGetMailAddress = NewButton("btnGetMailAddress", this.pnlTopGetMails, this.btnAddress_Click);
            this.btnGetMailDelete = NewButton("btnGetMailDelete", this.pnlTopGetMails, this.btnGetMailDelete_Click);
            this.btnGetAllMails = NewButton("btnGetAllMails", this.pnlTopGetMails, this.btnGetAllMails_Click);
            this.pnlTopInbox = NewPanel("pnlTopInbox", System.Windows.Forms.DockStyle.Fill);
            this.btnInboxAddress = NewButton("btnInboxAddress", this.pnlTopInbox, this.btnAddress_Click);
            this.btnInboxDelete = NewButton("btnInboxDelete", this.pnlTopInbox, this.btnInboxDelete_Click);
            this.pnlTopOutbox = NewPanel("pnlTopOutbox", System.Windows.Forms.DockStyle.Fill);
            this.btnOutboxAdress = NewButton("btnOutboxAdress", this.pnlTopOutbox, this.btnAddress_Click);
            this.btnOutboxDelete = NewButton("btnOutboxDelete", this.pnlTopOutbox, this.btnOutboxDelete_Click);
            this.pnlTopReadMail = NewPanel("pnlTopReadMail", System.Windows.Forms.DockStyle.Fill);
            this.btnReadMailPrintBraille = NewButton("btnReadMailPrintBraille", this.pnlTopReadMail, null);
            this.btnReadMailPrint = NewButton("btnReadMailPrint", this.pnlTopReadMail, this.btnReadMailPrint_Click);
            this.btnReadMailSaveText = NewButton("btnReadMailSaveText", this.pnlTopReadMail, this.btnReadMailSaveText_Click);
            this.btnReadMailDelete = NewButton("btnReadMailDelete", this.pnlTopReadMail, this.btnReadMailDelete_Click);
            this.btnReadReply = NewButton("btnReadReply", this.pnlTopReadMail, this.btnReply_Click);
            this.btnReadSaveAttached = NewButton("btnReadSaveAttached", this.pnlTopReadMail, this.btnReadSaveAttached_Click);
            this.pnlTopReadSentMail = NewPanel("pnlTopReadSentMail", System.Windows.Forms.DockStyle.Fill);
            this.btnReadSentBraille = NewButton("btnReadSentBraille", this.pnlTopReadSentMail, null);
            this.btnReadSentPrint = NewButton("btnReadSentPrint", this.pnlTopReadSentMail, this.btnReadMailPrint_Click);
            this.btnReadSentDelete = NewButton("btnReadSentDelete", this.pnlTopReadSentMail, this.btnReadSentDelete_Click);
            this.pnlTopWriteMail = NewPanel("pnlTopWriteMail", System.Windows.Forms.DockStyle.Fill);
            this.btnWritePrintBraille = NewButton("btnWritePrintBraille", this.pnlTopWriteMail, null);
            this.btnWritePrint = NewButton("btnWritePrint", this.pnlTopWriteMail, this.btnWritePrint_Click);
            this.btnWriteAddText = NewButton("btnWriteAddText", this.pnlTopWriteMail, this.btnWriteAddText_Click);
            this.btnWriteAttachFile = NewButton("btnWriteAttachFile", this.pnlTopWriteMail, this.btnWriteAttachFile_Click);
            this.btnWriteSend = NewButton("btnWriteSend", this.pnlTopWriteMail, this.btnWriteSend_Click);
            this.pnlTopSendToList = NewPanel("pnlTopSendToList", System.Windows.Forms.DockStyle.Fill);
            this.btnSendToDelete = NewButton("btnSendToDelete", this.pnlTopSendToList, this.btnSendToDelete_Click);
            this.btnSendToEditContact = NewButton("btnSendToEditContact", this.pnlTopSendToList, this.btnSendToEditContact_Click);
            this.btnSendToNewAddress = NewButton("btnSendToNewAddress", this.pnlTopSendToList, this.btnSendToNewAddress_Click);
            this.pnlTopSelectAttachments = NewPanel("pnlTopSelectAttachments", System.Windows.Forms.DockStyle.Fill);
            this.btnSelectAttachedDelete = NewButton("btnSelectAttachedDelete", this.pnlTopSelectAttachments, null);
            this.btnSelectAttachmentsOther = NewButton("btnSelectAttachmentsOther", this.pnlTopSelectAttachments, this.btnSelectAttachments_Click);
            this.btnSelectAttachmentsPictures = NewButton("btnSelectAttachmentsPictures", this.pnlTopSelectAttachments, this.btnSelectAttachments_Click);
            this.btnSelectAttachmentSounds = NewButton("btnSelectAttachmentSounds", this.pnlTopSelectAttachments, this.btnSelectAttachmentSounds_Click);
            this.btnSelectAttachmentsTexts = NewButton("btnSelectAttachmentsTexts", this.pnlTopSelectAttachments, this.btnSelectAttachments_Click);
            foreach (System.Windows.Forms.Panel panel in new System.Windows.Forms.Panel[] { this.pnlTopMain, this.pnlTopGetMails, this.pnlTopInbox,
                this.pnlTopOutbox, this.pnlTopReadMail, this.pnlTopReadSentMail, this.pnlTopWriteMail, this.pnlTopSendToList, this.pnlTopSelectAttachments })
            {
                panel.Visible = false;
                this.pnlTop.Controls.Add(panel);
            }
            this.pnlTop.Controls.Add(this.pnlHome);

            // navigation buttons on the right
            this.pnlNavigation = NewPanel("pnlNavigation", System.Windows.Forms.DockStyle.Right);
            this.pnlNavigation.Width = 110;
            this.btnSpeak = NewButton("btnSpeak", this.pnlNavigation, null);
            this.btnNavigationHome = NewButton("btnNavigationHome", this.pnlNavigation, null);
            this.btnNavigationBack = NewButton("btnNavigationBack", this.pnlNavigation, null);
            this.btnRepeat = NewButton("btnRepeat", this.pnlNavigation, null);
            this.btnForward = NewButton("btnForward", this.pnlNavigation, null);
            this.btnConfirm = NewButton("btnConfirm", this.pnlNavigation, null);
            foreach (System.Windows.Forms.Control c in this.pnlNavigation.Controls)
                c.Dock = System.Windows.Forms.DockStyle.Top;

            // start panel: version and braille state
            this.pnlMain = NewPanel("pnlMain", System.Windows.Forms.DockStyle.Fill);
            this.pnlVersionInfo = NewPanel("pnlVersionInfo", System.Windows.Forms.DockStyle.Bottom);
            this.pnlVersionInfo.Height = 40;
            this.lblVersion = NewLabel("lblVersion", this.pnlVersionInfo, 10, 10);
            this.lblBrailleActivated = NewLabel("lblBrailleActivated", this.pnlMain, 10, 10);
            this.lblBrailleActivated.Text = "Braille";
            this.pnlMain.Controls.Add(this.pnlVersionInfo);

            // the list views of pnlBottom, each filling its own panel
            this.pnlBottom = NewPanel("pnlBottom", System.Windows.Forms.DockStyle.Fill);
            this.pnlGetMails = NewPanel("pnlGetMails", System.Windows.Forms.DockStyle.Fill);
            this.lvGetMails = NewListView("lvGetMails", this.pnlGetMails, this.SmallContactImages);
            this.clGetMailFrom = NewColumn(this.lvGetMails, 250);
            this.clGetMailSubject = NewColumn(this.lvGetMails, 350);
            this.clGetMailDate = NewColumn(this.lvGetMails, 150);
            this.clGetMailAttachments = NewColumn(this.lvGetMails, 80);
            this.pnlInbox = NewPanel("pnlInbox", System.Windows.Forms.DockStyle.Fill);
            this.lvInbox = NewListView("lvInbox", this.pnlInbox, this.SmallContactImages);
            this.clInboxFrom = NewColumn(this.lvInbox, 250);
            this.clInboxSubject = NewColumn(this.lvInbox, 350);
            this.clInboxDate = NewColumn(this.lvInbox, 150);
            this.clInboxAttachment = NewColumn(this.lvInbox, 80);
            this.pnlOutbox = NewPanel("pnlOutbox", System.Windows.Forms.DockStyle.Fill);
            this.lvOutbox = NewListView("lvOutbox", this.pnlOutbox, this.SmallContactImages);
            this.clOutboxTo = NewColumn(this.lvOutbox, 250);
            this.clOutboxSubject = NewColumn(this.lvOutbox, 350);
            this.clOutboxDate = NewColumn(this.lvOutbox, 150);
            this.clOutboxAttachment = NewColumn(this.lvOutbox, 80);
            this.pnlSendToList = NewPanel("pnlSendToList", System.Windows.Forms.DockStyle.Fill);
            this.lvSendToList = NewListView("lvSendToList", this.pnlSendToList, this.SmallContactImages);
            this.clSendToName = NewColumn(this.lvSendToList, 300);
            this.clSendToEmail = NewColumn(this.lvSendToList, 350);
            this.pnlSendToRight = NewPanel("pnlSendToRight", System.Windows.Forms.DockStyle.Right);
            this.pnlSendToRight.Width = 60;
            this.btnSendToDown = new System.Windows.Forms.Button();
            this.btnSendToDown.Name = "btnSendToDown";
            this.btnSendToDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSendToUp = new System.Windows.Forms.Button();
            this.btnSendToUp.Name = "btnSendToUp";
            this.btnSendToUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSendToRight.Controls.Add(this.btnSendToDown);
            this.pnlSendToRight.Controls.Add(this.btnSendToUp);
            this.pnlSendToList.Controls.Add(this.pnlSendToRight);
            this.pnlSelectAttachment = NewPanel("pnlSelectAttachment", System.Windows.Forms.DockStyle.Fill);
            this.lvSelectAttachment = NewListView("lvSelectAttachment", this.pnlSelectAttachment, this.SmallAttachedIcons);
            this.clSelectAttachmentName = NewColumn(this.lvSelectAttachment, 600);

            // reading a mail: from, subject, date and attachments above the text
            this.pnlInboxMail = NewPanel("pnlInboxMail", System.Windows.Forms.DockStyle.Fill);
            // sized before its text box is anchored in it, so the box keeps inside as the panel grows
            this.pnlInboxMail.Size = new System.Drawing.Size(880, 560);
            this.rtbInbox = NewRichTextBox("rtbInbox", this.pnlInboxMail, 130);
            this.lblInboxFrom = NewLabel("lblInboxFrom", this.pnlInboxMail, 10, 10);
            this.txtInboxFrom = NewTextBox("txtInboxFrom", this.pnlInboxMail, 120, 7, 400);
            this.lblInboxSubject = NewLabel("lblInboxSubject", this.pnlInboxMail, 10, 45);
            this.txtInboxSubject = NewTextBox("txtInboxSubject", this.pnlInboxMail, 120, 42, 400);
            this.lblInboxSent = NewLabel("lblInboxSent", this.pnlInboxMail, 10, 80);
            this.txtInboxDate = NewTextBox("txtInboxDate", this.pnlInboxMail, 120, 77, 400);
            this.lblInboxAttachedFiles = NewLabel("lblInboxAttachedFiles", this.pnlInboxMail, 540, 10);
            this.lvInboxAttachedFiles = NewListView("lvInboxAttachedFiles", this.pnlInboxMail, this.SmallAttachedIcons);
            this.lvInboxAttachedFiles.Dock = System.Windows.Forms.DockStyle.None;
            this.lvInboxAttachedFiles.Bounds = new System.Drawing.Rectangle(540, 30, 300, 95);
            this.lvInboxAttachedFiles.View = System.Windows.Forms.View.List;
            this.lvInboxAttachedFiles.SendToBack();

            // writing a mail: to, subject and attachments above the text
            this.pnlOutboxMail = NewPanel("pnlOutboxMail", System.Windows.Forms.DockStyle.Fill);
            this.pnlOutboxMail.Size = new System.Drawing.Size(880, 560);
            this.rtbOutbox = NewRichTextBox("rtbOutbox", this.pnlOutboxMail, 130);
            this.lblOutboxTo = NewLabel("lblOutboxTo", this.pnlOutboxMail, 10, 10);
            this.txtOutboxTo = NewTextBox("txtOutboxTo", this.pnlOutboxMail, 120, 7, 400);
            this.txtOutboxTo.ReadOnly = true;
            this.lblOutboxSubject = NewLabel("lblOutboxSubject", this.pnlOutboxMail, 10, 45);
            this.cbOutboxSubject = new System.Windows.Forms.ComboBox();
            this.cbOutboxSubject.Name = "cbOutboxSubject";
            this.cbOutboxSubject.Bounds = new System.Drawing.Rectangle(120, 42, 400, 24);
            this.cbOutboxSubject.MouseHover += new System.EventHandler(this.cbOutboxSubject_MouseHover);
            this.pnlOutboxMail.Controls.Add(this.cbOutboxSubject);
            this.lblOutboxAttachedFiles = NewLabel("lblOutboxAttachedFiles", this.pnlOutboxMail, 540, 10);
            this.lvOutboxAttachedFiles = NewListView("lvOutboxAttachedFiles", this.pnlOutboxMail, this.SmallAttachedIcons);
            this.lvOutboxAttachedFiles.Dock = System.Windows.Forms.DockStyle.None;
            this.lvOutboxAttachedFiles.Bounds = new System.Drawing.Rectangle(540, 30, 300, 95);
            this.lvOutboxAttachedFiles.View = System.Windows.Forms.View.List;
            this.clname = NewColumn(this.lvOutboxAttachedFiles, 280);
            this.lvOutboxAttachedFiles.SendToBack();

            foreach (System.Windows.Forms.Panel panel in new System.Windows.Forms.Panel[] { this.pnlGetMails, this.pnlInbox, this.pnlOutbox,
                this.pnlSendToList, this.pnlSelectAttachment, this.pnlInboxMail, this.pnlOutboxMail })
            {
                panel.Visible = false;
                this.pnlBottom.Controls.Add(panel);
            }

            // the media player plays letter sounds and sound attachments; it is not shown
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.Visible = false;
            this.wmPlayer.Size = new System.Drawing.Size(75, 23);

            // frmMainEmailWindow
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlNavigation);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.wmPlayer);
            this.ContextMenuStrip = this.ctxMenu;
            this.KeyPreview = true;
            this.Name = "frmMainEmailWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel NewPanel(string name, System.Windows.Forms.DockStyle dock)
        {
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel();
            panel.Name = name;
            panel.Dock = dock;
            return panel;
        }

        // Buttons of a row are docked left and added from the last to the first, so the first
        // button of a row is the last control of its panel (the one a panel switch focuses).
        private BasicButton NewButton(string name, System.Windows.Forms.Panel parent, System.EventHandler click)
        {
            BasicButton button = new BasicButton();
            button.Name = name;
            button.Dock = System.Windows.Forms.DockStyle.Left;
            button.Width = 120;
            button.Height = 100;
            button.Tag = name;
            if (click != null)
                button.Click += click;
            button.MouseHover += new System.EventHandler(this.ControlMouseHover);
            button.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            button.Enter += new System.EventHandler(this.ControlEnter);
            parent.Controls.Add(button);
            return button;
        }

        private System.Windows.Forms.Label NewLabel(string name, System.Windows.Forms.Control parent, int left, int top)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Name = name;
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(left, top);
            parent.Controls.Add(label);
            return label;
        }

        private System.Windows.Forms.TextBox NewTextBox(string name, System.Windows.Forms.Control parent, int left, int top, int width)
        {
            System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
            textBox.Name = name;
            textBox.Bounds = new System.Drawing.Rectangle(left, top, width, 24);
            parent.Controls.Add(textBox);
            return textBox;
        }

        private System.Windows.Forms.RichTextBox NewRichTextBox(string name, System.Windows.Forms.Control parent, int top)
        {
            System.Windows.Forms.RichTextBox rtb = new System.Windows.Forms.RichTextBox();
            rtb.Name = name;
            rtb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            rtb.Bounds = new System.Drawing.Rectangle(10, top, 860, 420);
            rtb.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RTB_KeyUp);
            rtb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RTB_KeyDown);
            rtb.MouseHover += new System.EventHandler(this.ControlMouseHover);
            parent.Controls.Add(rtb);
            return rtb;
        }

        // List views fill their panel; every list reacts to keys through LV_KeyUp.
        private System.Windows.Forms.ListView NewListView(string name, System.Windows.Forms.Control parent, System.Windows.Forms.ImageList smallImages)
        {
            System.Windows.Forms.ListView lv = new System.Windows.Forms.ListView();
            lv.Name = name;
            lv.Dock = System.Windows.Forms.DockStyle.Fill;
            lv.View = System.Windows.Forms.View.Details;
            lv.FullRowSelect = true;
            lv.HideSelection = false;
            lv.MultiSelect = false;
            lv.LargeImageList = this.LargeContactImages;
            lv.SmallImageList = smallImages;
            lv.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LV_KeyUp);
            lv.SelectedIndexChanged += new System.EventHandler(this.LV_SelectedIndexChanged);
            parent.Controls.Add(lv);
            return lv;
        }

        private System.Windows.Forms.ColumnHeader NewColumn(System.Windows.Forms.ListView lv, int width)
        {
            System.Windows.Forms.ColumnHeader column = new System.Windows.Forms.ColumnHeader();
            column.Width = width;
            lv.Columns.Add(column);
            return column;
        }

        #endregion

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
        private Fenvitra.Communication.WinSpeechService2 wsService;
        private string language;
        private SpeakService speakService;
        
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
