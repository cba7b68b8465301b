/*
 * A modal dialog for entering or editing one contact: a name, an e-mail address split at '@' into
 * two boxes, and an optional picture file that is scaled to fit its panel. Pressing OK checks the
 * three text fields and, if all are filled, builds a Contact that callers read back through
 * NewContact. The shared keyboard handlers give spoken and braille feedback and move focus with
 * keys taken from EmailSettings. They return early when no WinSpeechPipeServerService is supplied.
 * The only state shared across these handlers is the form's fields, such as enterKeyDown, which
 * txt_KeyDown sets and txt_KeyUp checks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Resources;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.Printing;
using Fenvitra.Mail;

namespace Fenvitra.Mail
{
    public class frmNewContact2 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtEmailEnd;
        private System.Windows.Forms.Label lblAt;
        private System.Windows.Forms.TextBox txtEmailBeginning;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnBrowseImage;
        private System.Windows.Forms.TextBox txtImage;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.Panel pnlPicture;
        private System.Windows.Forms.PictureBox pbPicture;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Hidden media player used only by txt_KeyPress to play a per-letter sound file when a
        /// sound typing mode is on.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer wmPlayer;
        public ResourceManager resources;
        public WinSpeechPipeServerService wsService;
        /// <summary>
        /// The sound path prefixes are joined directly to file names such as "k_" plus a letter
        /// plus ".wav", so they must already end with a directory separator to name a file inside
        /// that folder.
        /// </summary>
        public string FemaleSoundPath = "";
        public string MaleSoundPath = "";
        /// <summary>
        /// Static, so every constructor call overwrites it for all instances; the short constructor
        /// sets it to an empty string.
        /// </summary>
        public static string SamiRecordedSoundsPath;
        /// <summary>
        /// Replaced by the constructor argument; it supplies the navigation key bindings and the
        /// BrailleActivated switch that all key handlers read.
        /// </summary>
        private EmailSettings pgmSettings = new EmailSettings();
        private BrailleService braille = null;
        /// <summary>
        /// Set when Return goes down in one of the text boxes; txt_KeyUp ignores a Return release
        /// unless it is set, so a Return pressed before focus reached a box is not acted on.
        /// </summary>
        private bool enterKeyDown = false;
        private string language;
        private SpeakService2 speakService;

        /// <summary>
        /// Holds the dialog's result; it is assigned by the NewContact setter and replaced by
        /// btnOK_Click only when validation passes.
        /// </summary>
        private Contact contact;
        /// <summary>
        /// The setter needs a non-null value with a non-null Email, since both are dereferenced,
        /// and it loads the picture from disk only if the file still exists.
        /// </summary>
        public Contact NewContact
        {
            get { return contact; }
            set
            {
                contact = value;
                txtName.Text = contact.Name;
                // Only the first '@' splits the address: for "ab@c@d" the index is 2, giving "ab"
                // and "c@d"; with no '@' both e-mail boxes keep whatever they held.
                int IndexOfAt = contact.Email.IndexOf('@');
                if (IndexOfAt != -1)
                {
                    txtEmailBeginning.Text = contact.Email.Substring(0, IndexOfAt);
                    txtEmailEnd.Text = contact.Email.Substring(IndexOfAt + 1);
                }
                txtImage.Text = contact.ImageFilename;
                if (System.IO.File.Exists(txtImage.Text))
                    pbPicture.Image = Image.FromFile(txtImage.Text);
                else
                    pbPicture.Image = null;
                // Rescales the picture box to the new image's proportions.
                UpdateImage();
            }
        }

        /// <summary>
        /// Builds a form without speech, sound paths or braille; because the key and hover handlers
        /// return early when wsService is null, spoken feedback and keyboard navigation in the text
        /// boxes are inactive in this mode.
        /// </summary>
        public frmNewContact2(System.Resources.ResourceManager resources, string language,
            EmailSettings settings)
            : this(resources, language, null, "", "", "", null, settings, null)
        {
        }

        /// <summary>
        /// Fields are assigned before InitializeComponent, and SetStrings runs after it, because
        /// SetStrings writes to controls that only exist once the designer code has created them.
        /// </summary>
        public frmNewContact2(System.Resources.ResourceManager resources, string language, WinSpeechPipeServerService wsService,
            string samiRecordedSoundsPath, string femaleSoundPath, string maleSoundPath,
            SpeakService2 speakService, EmailSettings settings, BrailleService braille)
        {
            this.resources = resources;
            this.language = language;
            this.wsService = wsService;
            SamiRecordedSoundsPath = samiRecordedSoundsPath;
            FemaleSoundPath = femaleSoundPath;
            MaleSoundPath = maleSoundPath;
            this.speakService = speakService;
            pgmSettings = settings;
            this.braille = braille;
            InitializeComponent();
            // Replaces the designer's built-in captions with strings from the supplied
            // ResourceManager, so resources must not be null.
            SetStrings();
        }

        private void SetStrings()
        {
            // ResourceManager.GetString returns null for a missing key, which leaves that caption
            // empty.
            this.Text = resources.GetString("s_NewContact");
            lblName.Text = resources.GetString("s_K_Name");
            lblEmail.Text = resources.GetString("s_Email") + ":";
            lblImage.Text = resources.GetString("s_K_Pic");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");
        }

        /// <summary>
        /// Splits the form width evenly between the two e-mail boxes around the '@' label. With
        /// Width 460 and lblAt.Width 25, each box gets (460 - 16 - 25) / 2 = 209 (integer division
        /// of 419). lblAt moves to 8 + 209 = 217, and txtEmailEnd to 242. txtEmailBeginning.Left
        /// stays where the designer put it.
        /// </summary>
        private void frmContacts_Resize(object sender, EventArgs e)
        {
            int TxtWidth = (this.Width - 16 - lblAt.Width) / 2;
            txtEmailBeginning.Width = txtEmailEnd.Width = TxtWidth;
            lblAt.Left = txtEmailBeginning.Left + txtEmailBeginning.Width;
            txtEmailEnd.Left = lblAt.Left + lblAt.Width;
        }

        /// <summary>
        /// Prefills only the address before showing the dialog; a null email throws, and an address
        /// without '@' leaves both boxes as they were.
        /// </summary>
        public DialogResult ShowDialog(string email)
        {
            int IndexOfAt = email.IndexOf('@');
            if (IndexOfAt != -1)
            {
                txtEmailBeginning.Text = email.Substring(0, IndexOfAt);
                txtEmailEnd.Text = email.Substring(IndexOfAt + 1);
            }
            return base.ShowDialog();
        }

        /// <summary>
        /// A null contact opens an empty form; otherwise the contact's in-memory Image is shown
        /// directly, unlike the NewContact setter, which reloads the file.
        /// </summary>
        public DialogResult ShowDialog(Contact contact)
        {
            if (contact != null)
            {
                txtName.Text = contact.Name;
                int IndexOfAt = contact.Email.IndexOf('@');
                if (IndexOfAt != -1)
                {
                    txtEmailBeginning.Text = contact.Email.Substring(0, IndexOfAt);
                    txtEmailEnd.Text = contact.Email.Substring(IndexOfAt + 1);
                }
                txtImage.Text = contact.ImageFilename;
                pbPicture.Image = contact.Image;
                UpdateImage();
            }
            return base.ShowDialog();
        }

        #region Windows Form Designer generated code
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

        /// <summary>
        /// Each input control's Tag holds the resource key that ControlMouseHover speaks. btnCancel
        /// carries DialogResult.Cancel so a click closes the dialog, while btnOK has none and
        /// leaves closing to btnOK_Click. KeyPreview lets the form's KeyDown see Escape before any
        /// control does.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager formResources = new System.ComponentModel.ComponentResourceManager(typeof(frmNewContact));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlPicture = new System.Windows.Forms.Panel();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.btnBrowseImage = new System.Windows.Forms.Button();
            this.txtImage = new System.Windows.Forms.TextBox();
            this.lblImage = new System.Windows.Forms.Label();
            this.txtEmailEnd = new System.Windows.Forms.TextBox();
            this.lblAt = new System.Windows.Forms.Label();
            this.txtEmailBeginning = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlPicture);
            this.pnlMain.Controls.Add(this.btnBrowseImage);
            this.pnlMain.Controls.Add(this.txtImage);
            this.pnlMain.Controls.Add(this.lblImage);
            this.pnlMain.Controls.Add(this.txtEmailEnd);
            this.pnlMain.Controls.Add(this.lblAt);
            this.pnlMain.Controls.Add(this.txtEmailBeginning);
            this.pnlMain.Controls.Add(this.lblEmail);
            this.pnlMain.Controls.Add(this.txtName);
            this.pnlMain.Controls.Add(this.lblName);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(460, 366);
            this.pnlMain.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 330);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(460, 36);
            this.pnlBottom.TabIndex = 10;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(299, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(149, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Tag = "s_U_Cancel";
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Enter += new System.EventHandler(this.ControlEnter);
            this.btnCancel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BTN_KeyUp);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnCancel.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnCancel.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(144, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(149, 30);
            this.btnOK.TabIndex = 0;
            this.btnOK.Tag = "s_U_OK";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Enter += new System.EventHandler(this.ControlEnter);
            this.btnOK.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BTN_KeyUp);
            this.btnOK.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnOK.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnOK.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // pnlPicture
            // 
            this.pnlPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPicture.Controls.Add(this.pbPicture);
            this.pnlPicture.Location = new System.Drawing.Point(8, 165);
            this.pnlPicture.Name = "pnlPicture";
            this.pnlPicture.Size = new System.Drawing.Size(440, 159);
            this.pnlPicture.TabIndex = 9;
            this.pnlPicture.Resize += new System.EventHandler(this.pnlPicture_Resize);
            // 
            // pbPicture
            // 
            this.pbPicture.Location = new System.Drawing.Point(3, 3);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(100, 50);
            this.pbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPicture.TabIndex = 0;
            this.pbPicture.TabStop = false;
            // 
            // btnBrowseImage
            // 
            this.btnBrowseImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseImage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseImage.Location = new System.Drawing.Point(419, 133);
            this.btnBrowseImage.Name = "btnBrowseImage";
            this.btnBrowseImage.Size = new System.Drawing.Size(29, 26);
            this.btnBrowseImage.TabIndex = 1;
            this.btnBrowseImage.Tag = "s_Browse";
            this.btnBrowseImage.Text = "...";
            this.btnBrowseImage.UseVisualStyleBackColor = true;
            this.btnBrowseImage.Click += new System.EventHandler(this.btnBrowseImage_Click);
            this.btnBrowseImage.Enter += new System.EventHandler(this.ControlEnter);
            this.btnBrowseImage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnBrowseImage_KeyUp);
            this.btnBrowseImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.btnBrowseImage.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.btnBrowseImage.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // txtImage
            // 
            this.txtImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImage.Location = new System.Drawing.Point(8, 133);
            this.txtImage.Name = "txtImage";
            this.txtImage.Size = new System.Drawing.Size(405, 26);
            this.txtImage.TabIndex = 0;
            this.txtImage.Tag = "s_Pic";
            this.txtImage.Enter += new System.EventHandler(this.ControlEnter);
            this.txtImage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtImage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtImage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txtImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.txtImage.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.txtImage.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // lblImage
            // 
            this.lblImage.AutoSize = true;
            this.lblImage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImage.Location = new System.Drawing.Point(4, 111);
            this.lblImage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(45, 19);
            this.lblImage.TabIndex = 6;
            this.lblImage.Text = "Bild:";
            // 
            // txtEmailEnd
            // 
            this.txtEmailEnd.Location = new System.Drawing.Point(236, 82);
            this.txtEmailEnd.Name = "txtEmailEnd";
            this.txtEmailEnd.Size = new System.Drawing.Size(212, 26);
            this.txtEmailEnd.TabIndex = 4;
            this.txtEmailEnd.Tag = "s_EmailSecondPart";
            this.txtEmailEnd.Enter += new System.EventHandler(this.ControlEnter);
            this.txtEmailEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtEmailEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtEmailEnd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txtEmailEnd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.txtEmailEnd.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.txtEmailEnd.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // lblAt
            // 
            this.lblAt.AutoSize = true;
            this.lblAt.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAt.Location = new System.Drawing.Point(205, 85);
            this.lblAt.Name = "lblAt";
            this.lblAt.Size = new System.Drawing.Size(25, 19);
            this.lblAt.TabIndex = 4;
            this.lblAt.Text = "@";
            // 
            // txtEmailBeginning
            // 
            this.txtEmailBeginning.Location = new System.Drawing.Point(8, 82);
            this.txtEmailBeginning.Name = "txtEmailBeginning";
            this.txtEmailBeginning.Size = new System.Drawing.Size(191, 26);
            this.txtEmailBeginning.TabIndex = 3;
            this.txtEmailBeginning.Tag = "s_EmailFirstPart";
            this.txtEmailBeginning.Enter += new System.EventHandler(this.ControlEnter);
            this.txtEmailBeginning.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtEmailBeginning.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtEmailBeginning.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txtEmailBeginning.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.txtEmailBeginning.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.txtEmailBeginning.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmail.Location = new System.Drawing.Point(4, 60);
            this.lblEmail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(112, 19);
            this.lblEmail.TabIndex = 2;
            this.lblEmail.Text = "Epostadress:";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(8, 31);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(440, 26);
            this.txtName.TabIndex = 2;
            this.txtName.Tag = "s_Name";
            this.txtName.Enter += new System.EventHandler(this.ControlEnter);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_KeyDown);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txtName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_KeyUp);
            this.txtName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ControlMouseDown);
            this.txtName.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
            this.txtName.MouseHover += new System.EventHandler(this.ControlMouseHover);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(4, 9);
            this.lblName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(60, 19);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Namn:";
            // 
            // wmPlayer
            // 
            this.wmPlayer.Enabled = true;
            this.wmPlayer.Location = new System.Drawing.Point(193, 172);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(formResources.GetObject("wmPlayer.OcxState")));
            this.wmPlayer.Size = new System.Drawing.Size(75, 23);
            this.wmPlayer.TabIndex = 8;
            this.wmPlayer.Visible = false;
            // 
            // frmNewContact2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 366);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.wmPlayer);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(formResources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmNewContact";
            this.Text = "Kontakter";
            this.Shown += new System.EventHandler(this.frmNewContact_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNewContact_KeyDown);
            this.Resize += new System.EventHandler(this.frmContacts_Resize);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Checks the name, then the part before '@', then the part after it. The first empty one
        /// gets a message and focus, and the dialog stays open because DialogResult is left
        /// unchanged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show(resources.GetString("s_NameCanNotBeEmpty"), 
                    resources.GetString("s_CouldNotAddContact"));
                txtName.Focus();
            }
            else if (txtEmailBeginning.Text.Trim() == "")
            {
                MessageBox.Show(resources.GetString("s_InfoWrong"),
                    resources.GetString("s_CouldNotAddContact"));
                txtEmailBeginning.Focus();
            }
            else if (txtEmailEnd.Text.Trim() == "")
            {
                MessageBox.Show(resources.GetString("s_InfoWrong"), 
                    resources.GetString("s_CouldNotAddContact"));
                txtEmailEnd.Focus();
            }
            else
            {
                // The picture path is stored untrimmed and only when it names an existing file;
                // otherwise the contact is built without an image.
                if (System.IO.File.Exists(txtImage.Text))
                    contact = new Contact(txtName.Text.Trim(),
                        txtEmailBeginning.Text.Trim() + "@" + txtEmailEnd.Text.Trim(), txtImage.Text);
                else
                    contact = new Contact(txtName.Text.Trim(),
                        txtEmailBeginning.Text.Trim() + "@" + txtEmailEnd.Text.Trim());
                // Assigning DialogResult on a modal form closes it and becomes the ShowDialog
                // return value.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Fits the picture inside pnlPicture with a 10-pixel margin, keeping its proportions. With
        /// the designer panel of 440x159 the box starts as 420x139. A 1000x200 image (ratio 5) gets
        /// w=420 and h=84, so y = 10 + (139 - 84) / 2 = 37.5 and x = 10. An 800x400 image (ratio 2)
        /// first gives h=210, which exceeds 139, so h becomes 139, w becomes 278, y = 10 and x = 10
        /// + (420 - 278) / 2 = 81.
        /// </summary>
        private void SetImage()
        {
            pbPicture.Width = pnlPicture.Width - 20;
            pbPicture.Height = pnlPicture.Height - 20;
            // The box is still resized to the panel when there is no image, so a later image
            // starts from the full area.
            if (pbPicture.Image == null)
                return;
            // Despite its name, HW is width divided by height.
            double HW = Convert.ToDouble(pbPicture.Image.Width) / 
                Convert.ToDouble(pbPicture.Image.Height);
            double w = pbPicture.Width;
            double h = w / HW;
            double y = 10 + Convert.ToDouble(pbPicture.Height - h) / 2;
            double x = 10;
            if (h > pbPicture.Height)
            {
                h = pbPicture.Height;
                w = h * HW;
                y = 10;
                // pbPicture.Width here is still the full available width, because the box is only
                // shrunk after these values are computed.
                x = 10 + (pbPicture.Width - w) / 2;
            }
            // The casts truncate, so the fitted box can be up to one pixel smaller than the
            // computed size.
            pbPicture.Location = new System.Drawing.Point((int)x, (int)y);
            pbPicture.Width = (int)w;
            pbPicture.Height = (int)h;
        }

        /// <summary>
        /// Single entry point called after every image change; it only delegates to SetImage.
        /// </summary>
        private void UpdateImage()
        {
            SetImage();
        }

        /// <summary>
        /// Opens a file chooser starting in the program folder, using a filter string read from
        /// resources. On OK it shows the chosen file's path and loads that file as the picture.
        /// </summary>
        private void btnBrowseImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog Open = new OpenFileDialog();
            Open.InitialDirectory = Application.StartupPath;
            Open.Filter = resources.GetString("s_formatPic1");
            if (Open.ShowDialog() == DialogResult.OK)
            {
                txtImage.Text = Open.FileName;
                pbPicture.Image = Image.FromFile(Open.FileName);
                UpdateImage();
            }
        }

        /// <summary>
        /// Re-fits the picture whenever the anchored panel changes size with the form.
        /// </summary>
        private void pnlPicture_Resize(object sender, EventArgs e)
        {
            SetImage();
        }

        /// <summary>
        /// Converts the control's position into form client coordinates by adding the Left and Top
        /// of every ancestor except the top-level one, whose Parent is null. It then adds half the
        /// control's size and moves the mouse pointer there. For txtName at (8,31) inside pnlMain
        /// at (0,0), with size 440x26, the client point is (228,44) before PointToScreen. The
        /// control must have a parent.
        /// </summary>
        public void MoveMouseCursor(Control control)
        {
            System.Drawing.Point Loc = control.Location;

            Control parent = control.Parent;
            while (parent.Parent != null)
            {
                Loc.X += parent.Left;
                Loc.Y += parent.Top;
                parent = parent.Parent;
            }

            Loc.X += control.Width / 2;
            Loc.Y += control.Height / 2;
            Cursor.Position = this.PointToScreen(Loc);
        }

        private void txtName_Enter(object sender, EventArgs e)
        {
            this.MoveMouseCursor(this.ActiveControl);
            if (speakService == null)
                return;
            string str = resources.GetString("s_Name");
            if (txtName.Text.Trim() != "")
                str += "," + txtName.Text;
            speakService.Speak(str, WinSpeech.Enums.WinSpeechMessageTypeEnums.Content, BeepStyle.FirstInList);
        }

        private void txtImage_Enter(object sender, EventArgs e)
        {
            this.MoveMouseCursor(this.ActiveControl);
            if (speakService == null)
                return;
            speakService.Speak(resources.GetString("s_Pic"), WinSpeech.Enums.WinSpeechMessageTypeEnums.Content, BeepStyle.FirstInList);
        }

        private void BTN_Enter(object sender, EventArgs e)
        {
            this.MoveMouseCursor(this.ActiveControl);
            if (speakService == null)
                return;
            speakService.Speak(((Button)sender).Text, WinSpeech.Enums.WinSpeechMessageTypeEnums.Content, BeepStyle.FirstInList);
        }

        private void txtEmailBeginning_Enter(object sender, EventArgs e)
        {
            this.MoveMouseCursor(this.ActiveControl);
            if (speakService == null)
                return;
            string str = resources.GetString("s_EmailFirstPart");
            if (txtEmailBeginning.Text.Trim() != "")
                str += "," + txtEmailBeginning.Text;
            speakService.Speak(str, WinSpeech.Enums.WinSpeechMessageTypeEnums.Content, BeepStyle.FirstInList);
        }

        private void txtEmailEnd_Enter(object sender, EventArgs e)
        {
            this.MoveMouseCursor(this.ActiveControl);
            if (speakService == null)
                return;
            string str = resources.GetString("s_EmailSecondPart");
            if (txtEmailEnd.Text.Trim() != "")
                str += "," + txtEmailEnd.Text;
            speakService.Speak(str, WinSpeech.Enums.WinSpeechMessageTypeEnums.Content, BeepStyle.FirstInList);
        }

        private void btnBrowseImage_Enter(object sender, EventArgs e)
        {
            this.MoveMouseCursor(this.ActiveControl);
            if (speakService == null)
                return;
            speakService.Speak(resources.GetString("s_Browse"), WinSpeech.Enums.WinSpeechMessageTypeEnums.Content, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Keyboard map for the browse button. The checks run in order, so if two settings share a
        /// key, the earlier branch wins. Either the confirm key or Return opens the file chooser.
        /// </summary>
        private void btnBrowseImage_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == pgmSettings.KeyUp)
            {
                txtImage.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyDown)
            {
                btnCancel.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyRepeat)
            {
                if (speakService == null)
                    return;
                speakService.SpeakLatest();
            }
            else if (e.KeyCode == pgmSettings.KeyForward)
            {
                btnOK.Focus();
            }
             else if (e.KeyCode == pgmSettings.KeyConfirm || e.KeyCode == Keys.Return)
            {
                btnBrowseImage.PerformClick();
            }
        }

        /// <summary>
        /// Shared by OK and Cancel. The down key moves to Cancel, and pressed again on Cancel
        /// closes the dialog as cancelled. The forward key cycles within pnlBottom with wrapping,
        /// so OK leads to Cancel and Cancel back to OK.
        /// </summary>
        private void BTN_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == pgmSettings.KeyUp)
            {
                txtImage.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyDown)
            {
                if (this.ActiveControl == btnCancel)
                    DialogResult = DialogResult.Cancel;
                else
                    btnCancel.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyRepeat)
            {
                if (speakService == null)
                    return;
                speakService.SpeakLatest();
            }
            else if (e.KeyCode == pgmSettings.KeyForward)
            {
                pnlBottom.SelectNextControl(this.ActiveControl, true, true, false, true);
            }
            else if (e.KeyCode == pgmSettings.KeyConfirm || e.KeyCode == Keys.Return)
            {
                ((Button)sender).PerformClick();
            }
        }

        /// <summary>
        /// Focusing the name box also fires ControlEnter, so the pointer moves onto it when the
        /// dialog first appears.
        /// </summary>
        private void frmNewContact_Shown(object sender, EventArgs e)
        {
            txtName.Focus();
        }

        /// <summary>
        /// Any click on a wired control cuts off speech that is still playing.
        /// </summary>
        private void ControlMouseDown(object sender, MouseEventArgs e)
        {
            if (wsService == null)
                return;
            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
        }

        /// <summary>
        /// Moving the mouse onto a control likewise interrupts unfinished speech.
        /// </summary>
        private void ControlMouseEnter(object sender, EventArgs e)
        {
            if (wsService == null)
                return;
            if (!wsService.speechDone)
                wsService.StopAll();
        }

        /// <summary>
        /// Speaks the hovered control's Tag, looked up as a resource key, and adds a text box's
        /// contents after a comma. Hovering txtName holding "abc" speaks the s_Name string followed
        /// by ",abc". Every control wired to this handler has a Tag set by the designer code.
        /// </summary>
        private void ControlMouseHover(object sender, EventArgs e)
        {
            if (wsService == null)
                return;
            if (!wsService.speechDone)
            {
                wsService.StopAll();
            }
            string str = resources.GetString(((Control)sender).Tag.ToString());
            if (sender is TextBox)
            {
                if (((TextBox)sender).Text.Trim() != "")
                    str += "," + ((TextBox)sender).Text;
            }
            speakService.Speak(str, WinSpeech.Enums.WinSpeechMessageTypeEnums.Content, BeepStyle.FirstInList);
        }

        /// <summary>
        /// Keeps the mouse pointer on whichever control gains focus, whether by keyboard or code.
        /// </summary>
        private void ControlEnter(object sender, EventArgs e)
        {
            this.MoveMouseCursor(this.ActiveControl);
        }

        /// <summary>
        /// Returning false for Return stops the form treating it as a dialog key, so it reaches the
        /// focused control's KeyDown, KeyPress and KeyUp handlers, which use it to confirm or
        /// advance.
        /// </summary>
        protected override
        bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return)
                return false;
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Because KeyPreview is on, Escape from any control clicks Cancel, whose DialogResult
        /// closes the dialog.
        /// </summary>
        private void frmNewContact_KeyDown(object sender, KeyEventArgs e)
        {
            Keys CurKey = e.KeyCode;
            switch (CurKey)
            {
                case Keys.Escape:
                    btnCancel.PerformClick();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs after a key is released in any text box. When braille input is active, a completed
        /// braille character is placed into the box here. The handler then speaks the last word on
        /// Space, or moves focus with the configured keys.
        /// </summary>
        private void txt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !enterKeyDown)
                return;

            if (wsService == null)
                return;
            TextBoxBase tb = (TextBoxBase) sender;

            Text CutOffPart = null;

            //Brailleutveckling
            if (pgmSettings.BrailleActivated && braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                }
                else if (braille.IsInputChar(e.KeyCode))
                {
                    // The braille service returns 0 when the keys released so far do not yet
                    // complete a character; nothing is inserted then.
                    char c = braille.KeyUp(e.KeyCode);
                    if (c != 0)
                    {
                        // The character replaces the selection: for "abcd" with caret 1, selection
                        // length 2 and c = 'x', the text becomes "ad" and then "axd", with the
                        // caret at 2.
                        int curPos = ((TextBoxBase)sender).SelectionStart;
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Remove(curPos, ((TextBoxBase)sender).SelectionLength);
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Insert(curPos, c.ToString());
                        ((TextBoxBase)sender).SelectionStart = curPos + 1;

                        // Only letters get spoken feedback, and only while speech is active.
                        if (!Char.IsLetter(c) || !wsService.settings.ActiveSpeech)
                            return;

                        // Either the letter is spoken, or a bracketed sound file token is sent to
                        // the speak service. For nl-BE the file is named by the upper-case
                        // character code, so 'a' becomes "65.wav".
                        if (wsService.settings.inChar)
                        {
                            speakService.Speak(c.ToString(), WinSpeech.Enums.WinSpeechMessageTypeEnums.Char, BeepStyle.NoBeep);
                        }
                        else
                        {
                            string snd;
                            if (wsService.settings.inSoundF)
                            {
                                snd = "[" + FemaleSoundPath + "k_" + c + ".wav]";
                                if (language == "nl-BE")
                                {
                                    int cI = (int)char.ToUpper(c);
                                    snd = "[" + FemaleSoundPath + cI.ToString() + ".wav]";
                                }
                                speakService.Speak(snd, WinSpeech.Enums.WinSpeechMessageTypeEnums.CharF, BeepStyle.NoBeep);
                            }
                            else if (wsService.settings.inSoundM)
                            {
                                snd = "[" + MaleSoundPath + "m_" + c + ".wav]";
                                if (language == "nl-BE")
                                {
                                    int cI = (int)char.ToUpper(c);
                                    snd = "[" + MaleSoundPath + cI.ToString() + ".wav]";
                                }
                                speakService.Speak(snd, WinSpeech.Enums.WinSpeechMessageTypeEnums.CharM, BeepStyle.NoBeep);
                            }
                        }
                    }
                }
                // With braille active, every released key is marked handled, including special
                // keys.
                e.Handled = true;
            }

            // While speech is playing and interrupting is not allowed, neither word feedback nor
            // navigation happens.
            if (!wsService.speechDone && !wsService.settings.allowBreakSpeech)
                return;

            // KeyUp fires after the space is in the text, so Trim removes it. For "hello world"
            // before the caret, the tokens end with "world", which is spoken when word mode is on.
            // Text ending in '.', '?' or '!' is skipped, since txt_KeyPress speaks those.
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                string txt = tb.Text.Substring(0, tb.SelectionStart).Trim();
                if (txt.Length == 0)
                    return;

                if (System.Array.IndexOf<char>(new char[] { '.', '?', '!' }, txt[txt.Length - 1]) != -1)
                    return;

                string[] tokens = txt.Split(new char[] { '.', '?', '!', ' ' });
                string last = tokens[tokens.Length - 1];

                if (wsService.settings.inWord)
                {
                    CutOffPart = new Text(tokens[tokens.Length - 1]);

                    if (wsService.settings.ActiveSpeech)
                        speakService.Speak(last, WinSpeech.Enums.WinSpeechMessageTypeEnums.Word, BeepStyle.NoBeep);
                }
            }
            else if (e.KeyCode == pgmSettings.KeyUp)
            {
                // txtImage has the lowest tab index, so stepping backwards from it would find
                // nothing; it jumps to txtEmailEnd instead. Other boxes step back without
                // wrapping.
                if (sender == txtImage)
                    txtEmailEnd.Focus();
                else
                    pnlMain.SelectNextControl(this.ActiveControl, false, true, false, false);
            }
            else if (e.KeyCode == pgmSettings.KeyDown)
            {
                btnCancel.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyForward)
            {
                // When pnlMain has no later tab stop of its own, SelectNextControl returns false
                // and focus moves to btnOK.
                if (!pnlMain.SelectNextControl(this.ActiveControl, true, true, false, false))
                    btnOK.Focus();
            }
            else if (e.KeyCode == pgmSettings.KeyRepeat)
            {
                speakService.SpeakLatest();
            }
            else if (e.KeyCode == pgmSettings.KeyConfirm || e.KeyCode == Keys.Return)
            {
                // Confirm and Return advance like the forward key, ending on btnOK after the last
                // box.
                bool StaySelected = !pnlMain.SelectNextControl(this.ActiveControl, true, true, false, false);
                if (StaySelected)
                    btnOK.Focus();
            }
        }

        /// <summary>
        /// Runs before the character is inserted. It records Return for txt_KeyUp, passes braille
        /// input keys to the braille service and suppresses other non-special keys. It then decides
        /// whether the key may interrupt speech, and announces Delete and Backspace.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                enterKeyDown = true;
            if (wsService == null)
                return;

            //Brailleutveckling
            if (pgmSettings.BrailleActivated && braille != null)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                }
                else if (braille.IsInputChar(e.KeyCode))
                    braille.KeyDown(e.KeyCode);
                else
                    e.Handled = true;
            }


            TextBoxBase tb = (TextBoxBase)sender;

            // While speech is playing, a key gets through only if interrupting is allowed or it is
            // Ctrl; otherwise it is swallowed and nothing further happens.
            if (!wsService.speechDone)
            {
                if (wsService.settings.allowBreakSpeech || e.KeyCode == Keys.ControlKey)
                {
                    wsService.StopAll();
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                wsService.StopAll();
            }

            string snd, cur;
            int cI;

            // Announces the character right of the caret; at the end of the text there is nothing
            // to delete, so nothing is said. In "ab c" with the caret at 2, the s_Del string is
            // followed by the s_Space string.
            if (e.KeyCode == Keys.Delete)
            {
                snd = resources.GetString("s_Del") + " ";
                if (tb.SelectionStart == tb.TextLength)
                    return; // Skippa
                cur = tb.Text[tb.SelectionStart].ToString();
                // Any selection is announced with a fixed word instead of its characters.
                if (tb.SelectionLength > 0)
                    cur = "Stycke";
                if (cur == " ")
                    snd += resources.GetString("s_Space");
                else if (cur == ".")
                    snd += resources.GetString("s_Period");
                else
                    snd += cur;
                if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                    speakService.Speak(snd, WinSpeech.Enums.WinSpeechMessageTypeEnums.Edit, BeepStyle.NoBeep);
            }
            else if (e.KeyCode == Keys.Back)
            {
                // For nl-BE, a fixed sound file is queued first, followed by the file for the
                // upper-case code of the character left of the caret. The deletion is done here
                // and marked handled so the box does not delete a second character. For "ab" with
                // the caret at 2, "66.wav" is queued, the text becomes "a" and the caret moves to
                // 1.
                snd = "";
                if (language == "nl-BE")
                {
                    if (wsService.settings.inSoundF)
                    {
                        snd = "[" + FemaleSoundPath + "8.wav]";
                        if (tb.SelectionStart - 1 < 0)
                            return;
                        cI = (int)char.ToUpper(tb.Text[tb.SelectionStart - 1]);
                        snd += "[" + FemaleSoundPath + cI.ToString() + ".wav]";
                        speakService.Speak(snd, WinSpeech.Enums.WinSpeechMessageTypeEnums.CharF, BeepStyle.NoBeep);
                    }
                    else
                    {
                        // The male voice is used whenever the female sound mode is off, even if
                        // the male mode is off too.
                        snd = "[" + MaleSoundPath + "8.wav]";
                        if (tb.SelectionStart - 1 < 0)
                            return;
                        cI = (int)char.ToUpper(tb.Text[tb.SelectionStart - 1]);
                        snd += "[" + MaleSoundPath + cI.ToString() + ".wav]";
                        speakService.Speak(snd, WinSpeech.Enums.WinSpeechMessageTypeEnums.CharM, BeepStyle.NoBeep);
                    }
                    cI = tb.SelectionStart - 1;
                    tb.Text = tb.Text.Remove(cI, 1);
                    tb.SelectionStart = cI;
                    e.Handled = true;
                }
                else
                {
                    // Other languages only announce the character; the text box itself performs
                    // the deletion because the key is not marked handled.
                    snd = resources.GetString("s_BackSpace") + " ";
                    if (tb.SelectionStart - 1 < 0)
                        return; // Skippa
                    cur = tb.Text[tb.SelectionStart - 1].ToString();
                    if (cur == " ")
                        snd += resources.GetString("s_Space");
                    else if (cur == ".")
                        snd += resources.GetString("s_Period");
                    else if (cur == "!")
                        snd += resources.GetString("s_Emark");
                    else if (cur == "?")
                        snd += resources.GetString("s_QMark");
                    else
                        snd += cur;
                    if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                        speakService.Speak(snd, WinSpeech.Enums.WinSpeechMessageTypeEnums.Edit, BeepStyle.NoBeep);
                }
            }
        }

        /// <summary>
        /// Handles typed characters. Return is swallowed so it inserts nothing. In braille mode
        /// only number characters (when enabled) and space pass through, because txt_KeyUp inserts
        /// the braille characters. Otherwise, sentence-ending punctuation triggers sentence or word
        /// speech, and letters trigger character or sound-file feedback.
        /// </summary>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;

            if (wsService == null)
                return;

            if (pgmSettings.BrailleActivated && braille != null)
            {
                if (braille.UseNumberChars && braille.IsNumberChar(e.KeyChar))
                    return;
                if (e.KeyChar != ' ')
                    e.Handled = true;
            }
            else
            {
                TextBoxBase tb = (TextBoxBase)sender;

                // Without permission to interrupt, keys typed while speech plays are dropped.
                if (!wsService.speechDone)
                {
                    if (!wsService.settings.allowBreakSpeech)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                Text CutOffPart = new Text("");

                int bPos;
                switch (e.KeyChar)
                {
                    case '!':
                    case '.':
                    case '?':
                        // The punctuation mark is inserted here and marked handled, so the text
                        // read back below already ends with it.
                        bPos = tb.SelectionStart;
                        tb.Text = tb.Text.Insert(bPos, e.KeyChar.ToString());
                        tb.Modified = true;
                        tb.SelectionStart = bPos + 1;
                        bPos++;
                        e.Handled = true;

                        // The last section of the text before the caret is the sentence to speak;
                        // when GetLastSection yields null, nothing is spoken.
                        CutOffPart = new Text(tb.Text.Substring(0, tb.SelectionStart).Trim());
                        Section Sentence = CutOffPart.GetLastSection();

                        if (wsService.settings.ActiveSpeech &&
                            wsService.settings.inSentence && Sentence != null)
                            speakService.Speak(Sentence.GetSectionText(), WinSpeech.Enums.WinSpeechMessageTypeEnums.Sentence, BeepStyle.NoBeep);
                        else if (wsService.settings.ActiveSpeech &&
                            wsService.settings.inWord && Sentence != null)
                        {
                            // Word mode speaks the last non-empty token. For "go now." the split
                            // gives "go", "now" and an empty token after the period, so the loop
                            // steps back and speaks "now".
                            string[] tokens = tb.Text.Substring(0, tb.SelectionStart).Trim()
                                .Split(new char[] { '.', '?', '!', ' ', '\n' });
                            if (tokens.Length > 0)
                            {
                                int k = tokens.Length - 1;
                                string lastToken = tokens[k];
                                k--;
                                while (lastToken.Trim() == "" && k >= 0)
                                {
                                    lastToken = tokens[k];
                                    k--;
                                }
                                speakService.Speak(lastToken, WinSpeech.Enums.WinSpeechMessageTypeEnums.Word, BeepStyle.NoBeep);
                            }
                        }
                        return;
                }

                
                // Only letters get per-character feedback; digits and symbols pass through
                // silently.
                if (!Char.IsLetter(e.KeyChar) || !wsService.settings.ActiveSpeech)
                    return;
                if (wsService.settings.inChar)
                {
                    speakService.Speak(e.KeyChar.ToString(),
                        WinSpeech.Enums.WinSpeechMessageTypeEnums.Char,
                        BeepStyle.NoBeep);
                }
                else
                {
                    // In both sound modes the letter is inserted by hand, replacing any selection,
                    // and marked handled. Refresh shows the letter on screen before its sound
                    // plays.
                    if (wsService.settings.inSoundF)
                    {
                        bPos = tb.SelectionStart;
                        tb.Text = tb.Text.Remove(bPos, tb.SelectionLength);
                        tb.Text = tb.Text.Insert(bPos, e.KeyChar.ToString());
                        tb.Modified = true;
                        tb.SelectionStart = bPos + 1;

                        tb.Refresh();

                        e.Handled = true;

                        string sound = FemaleSoundPath + "k_" + e.KeyChar + ".wav";
                        if (language == "nl-BE")
                        {
                            int c = (int)char.ToUpper(e.KeyChar);
                            sound = FemaleSoundPath + c.ToString() + ".wav";
                        }
                        // A sound is played only if the file exists. The player is stopped before
                        // its URL changes, so a new letter cuts off the previous one.
                        if (File.Exists(sound))
                        {
                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = sound;
                            wmPlayer.Ctlcontrols.play();
                        }
                    }
                    else if (wsService.settings.inSoundM)
                    {
                        bPos = tb.SelectionStart;
                        tb.Text = tb.Text.Remove(bPos, tb.SelectionLength);
                        tb.Text = tb.Text.Insert(bPos, e.KeyChar.ToString());
                        tb.Modified = true;
                        tb.SelectionStart = bPos + 1;

                        tb.Refresh();

                        e.Handled = true;

                        string sound = MaleSoundPath + "m_" + e.KeyChar + ".wav";
                        if (language == "nl-BE")
                        {
                            int c = (int)char.ToUpper(e.KeyChar);
                            sound = MaleSoundPath + c.ToString() + ".wav";
                        }
                        if (File.Exists(sound))
                        {
                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = sound;
                            wmPlayer.Ctlcontrols.play();
                        }
                    }
                }
            }
        }
    }
}
