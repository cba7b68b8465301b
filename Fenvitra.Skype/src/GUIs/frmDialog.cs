/*
 * A borderless, topmost call window that shows one contact tile and two picture-box buttons for
 * answering or ending a call. The constructor takes a contact and a call event, then sets the
 * caption, button layout, size and screen position for that event. Clicks on the picture boxes, or
 * keys routed through the form's KeyUp, set SkypeDialogResult and close the form, leaving the
 * choice in that property. A timer keeps calling Focus while the form is open.
 */
using Fenvitra.Skype.Enums;
using Fenvitra.Skype.General;
using Fenvitra.Skype.Interfaces.General;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvitra.Skype.GUIs {
    public class frmDialog : System.Windows.Forms.Form {
        private Panel pnlBottom;
        private Fenvitra.Skype.UserControls.ContactsMenu contactsMenu1;
        private Panel pnlOuterBorder;
        private Panel pnlControls;
        private PictureBox pbCancel;
        private PictureBox pbAnswer;
        private Timer timer1;
        /// <summary>
        /// The constructor applies the layout once, so changing SkypeEvent later only changes which
        /// result the click handlers pick.
        /// </summary>
        private SkypeEventEnum skypeEvent = SkypeEventEnum.NotDefined;
        public SkypeEventEnum SkypeEvent {
            get { return skypeEvent; }
            set { skypeEvent = value; }
        }

        /// <summary>
        /// Stays NotDefined if the form closes with no matching case, such as Return during an
        /// outgoing or in-progress call.
        /// </summary>
        private SkypeDialogResultEnum skypeDialogResult = SkypeDialogResultEnum.NotDefined;
        public SkypeDialogResultEnum SkypeDialogResult {
            get { return skypeDialogResult; }
            set { skypeDialogResult = value; }
        }

        private ISkypeContact contact = null;
        public ISkypeContact Contact {
            get { return contact; }
            set { contact = value; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The contact must not be null, because its Name and other members are read without a
        /// check.
        /// </summary>
        public frmDialog(ISkypeContact contact, SkypeEventEnum skypeEvent) {
            this.contact = contact;
            this.skypeEvent = skypeEvent;
            
            InitializeComponent();
            string name = "";
            // Centres the form, e.g. a working area 1920 wide and a form 522 wide give left = 699.
            int left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            int top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;

            switch (skypeEvent) {
                case SkypeEventEnum.IncommingCall:
                    name = contact.Name + " ringer...";
                    pbAnswer.Visible = true;
                    // Mirrors the answer button's gap on the right: 522 - 9 - 170 = 343, the
                    // designer position.
                    pbCancel.Left = pnlBottom.Width - pbAnswer.Left - pbCancel.Width;
                    break;
                case SkypeEventEnum.OutgoingCall:
                    name = "Ringer till " + contact.Name;
                    pbAnswer.Visible = false;
                    pbCancel.Left = (pnlBottom.Width - pbCancel.Width) / 2;
                    break;
                case SkypeEventEnum.CallInProgress:
                    contactsMenu1.Visible = false;
                    // Shrinks the form to a strip just tall enough for the buttons: padding 0 +
                    // 170 + 9 * 2 = 188.
                    this.Height = pnlOuterBorder.Padding.Top + pnlOuterBorder.Padding.Bottom + pbAnswer.Height + pbAnswer.Top * 2;
                    pbAnswer.Visible = false;
                    pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
                    pbCancel.Left = (pnlBottom.Width - pbCancel.Width) / 2;
                    TopMost = true;
                    // Puts the strip's bottom at 99% of the working height, e.g. 1040 * 99 / 100 =
                    // 1029, minus 188 gives 841.
                    top = Screen.PrimaryScreen.WorkingArea.Height * 99 / 100 - this.Height;
                    break;
            }
            
            this.Location = new Point(left, top);
            // The tile shows the caption text instead of the bare name. For CallInProgress the
            // name stays empty.
            ISkypeContact c = new SkypeContact(name, contact.SkypeHandle, contact.Image, contact.ShortCut);
            contactsMenu1.AddContact(c);
        }


        private void btnAnswer_Click(object sender, EventArgs e) {
            switch (skypeEvent) {
                case SkypeEventEnum.IncommingCall:
                    SkypeDialogResult = SkypeDialogResultEnum.AnswerIncommingCall;
                    break;
                case SkypeEventEnum.OutgoingCall:
                    break;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            switch (skypeEvent) {
                case SkypeEventEnum.IncommingCall:
                    SkypeDialogResult = SkypeDialogResultEnum.AbortIncommingCall;
                    break;
                case SkypeEventEnum.OutgoingCall:
                    SkypeDialogResult = SkypeDialogResultEnum.AbortOutgoingCall;
                    break;
                case SkypeEventEnum.CallInProgress:
                    SkypeDialogResult = SkypeDialogResultEnum.EndCall;
                    break;
            }
            
            Close();
        }

        private void pb_MouseEnter(object sender, EventArgs e) {
            ((PictureBox)sender).BackColor = Color.Silver;
        }

        private void pb_MouseLeave(object sender, EventArgs e) {
            ((PictureBox)sender).BackColor = pnlBottom.BackColor;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before any child control does. Escape and
        /// Space both cancel.
        /// </summary>
        private void frmDialog_KeyUp(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Escape:
                    btnCancel_Click(pbCancel, new EventArgs());
                    break;
                case Keys.Space:
                    btnCancel_Click(pbCancel, new EventArgs());
                    break;
                case Keys.Return:
                    btnAnswer_Click(pbAnswer, new EventArgs());
                    break;
            }
        }

        /// <summary>
        /// With no Interval set, a WinForms timer ticks every 100 ms, so focus returns to the form
        /// about ten times a second.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            this.Focus();
        }

        /// <summary>
        /// The timer was created inside components, so disposing the container also stops and
        /// releases it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pbCancel is anchored top-right, so it follows pnlBottom's width unless the constructor
        /// moves it.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pbAnswer = new System.Windows.Forms.PictureBox();
            this.pbCancel = new System.Windows.Forms.PictureBox();
            this.pnlOuterBorder = new System.Windows.Forms.Panel();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.contactsMenu1 = new Fenvitra.Skype.UserControls.ContactsMenu();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAnswer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).BeginInit();
            this.pnlOuterBorder.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pbAnswer);
            this.pnlBottom.Controls.Add(this.pbCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 509);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(6);
            this.pnlBottom.Size = new System.Drawing.Size(522, 190);
            this.pnlBottom.TabIndex = 2;
            // 
            // pbAnswer
            // 
            this.pbAnswer.Image = global::Fenvitra.Skype.Properties.Resources.phone_305741_960_720;
            this.pbAnswer.Location = new System.Drawing.Point(9, 9);
            this.pbAnswer.Name = "pbAnswer";
            this.pbAnswer.Size = new System.Drawing.Size(170, 170);
            this.pbAnswer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAnswer.TabIndex = 0;
            this.pbAnswer.TabStop = false;
            this.pbAnswer.Click += new System.EventHandler(this.btnAnswer_Click);
            this.pbAnswer.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbAnswer.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pbCancel
            // 
            this.pbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbCancel.Image = global::Fenvitra.Skype.Properties.Resources.red_phone;
            this.pbCancel.Location = new System.Drawing.Point(343, 8);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new System.Drawing.Size(170, 170);
            this.pbCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCancel.TabIndex = 0;
            this.pbCancel.TabStop = false;
            this.pbCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.pbCancel.MouseEnter += new System.EventHandler(this.pb_MouseEnter);
            this.pbCancel.MouseLeave += new System.EventHandler(this.pb_MouseLeave);
            // 
            // pnlOuterBorder
            // 
            this.pnlOuterBorder.BackColor = System.Drawing.Color.Black;
            this.pnlOuterBorder.Controls.Add(this.pnlControls);
            this.pnlOuterBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOuterBorder.Location = new System.Drawing.Point(0, 0);
            this.pnlOuterBorder.Name = "pnlOuterBorder";
            this.pnlOuterBorder.Size = new System.Drawing.Size(522, 699);
            this.pnlOuterBorder.TabIndex = 4;
            // 
            // pnlControls
            // 
            this.pnlControls.BackColor = System.Drawing.Color.White;
            this.pnlControls.Controls.Add(this.contactsMenu1);
            this.pnlControls.Controls.Add(this.pnlBottom);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControls.Location = new System.Drawing.Point(0, 0);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(522, 699);
            this.pnlControls.TabIndex = 0;
            // 
            // contactsMenu1
            // 
            this.contactsMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contactsMenu1.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contactsMenu1.ImageForm = Fenvitra.Skype.Enums.SkypeContactsMenuImageFormEnum.Circle;
            this.contactsMenu1.ItemBorderColor = System.Drawing.Color.Black;
            this.contactsMenu1.ItemBorderThickness = 5;
            this.contactsMenu1.Location = new System.Drawing.Point(0, 0);
            this.contactsMenu1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.contactsMenu1.Name = "contactsMenu1";
            this.contactsMenu1.NoOfColumns = 1;
            this.contactsMenu1.NoOfRows = 1;
            this.contactsMenu1.SelectedContact = null;
            this.contactsMenu1.SelectedItemBorderColor = System.Drawing.Color.Green;
            this.contactsMenu1.SelectedItemBorderThickness = 5;
            this.contactsMenu1.ShowNextAndPreviousPanels = false;
            this.contactsMenu1.Size = new System.Drawing.Size(522, 509);
            this.contactsMenu1.TabIndex = 3;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(522, 699);
            this.Controls.Add(this.pnlOuterBorder);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "frmDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmDialog_KeyUp);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbAnswer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCancel)).EndInit();
            this.pnlOuterBorder.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
