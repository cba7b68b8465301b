/*
 * A modal dialog that shows one information entry as plain text, as an image with text, or as a
 * video or sound clip. ShowDialog hides the three content panels, casts the entry by its Format,
 * fills and shows the matching panel, then opens the form modally. The constructor stores the
 * resource manager, builds the controls, sets up the media player and loads localized strings, in
 * that order, because the later steps use the controls and resources. Closing the form stops
 * playback.
 */
namespace Fenvitra.Notes
{
    using AxWMPLib;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;

    public class frmShowNoteInformation : Form
    {
        public frmShowNoteInformation(ResourceManager resources)
        {
            // Must be assigned before SetStrings, which reads "s_U_Close" from it.
            this.resources = resources;
            this.InitializeComponent();
            this.InitializeWMPlayer();
            this.SetStrings();
        }

        private void frmShowInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without this stop, a clip that is still playing would not be halted when the dialog
            // closes.
            this.wmPlayer.Ctlcontrols.stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmShowNoteInformation));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.pnlCaption = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlText = new System.Windows.Forms.Panel();
            this.RTBText = new System.Windows.Forms.RichTextBox();
            this.pnlVideoSound = new System.Windows.Forms.Panel();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.pnlImageMain = new System.Windows.Forms.Panel();
            this.pnlImage = new System.Windows.Forms.Panel();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.pnlImageText = new System.Windows.Forms.Panel();
            this.RTBImageText = new System.Windows.Forms.RichTextBox();
            this.pnlBottom.SuspendLayout();
            this.pnlCaption.SuspendLayout();
            this.pnlText.SuspendLayout();
            this.pnlVideoSound.SuspendLayout();
            this.wmPlayer.BeginInit();
            this.pnlImageMain.SuspendLayout();
            this.pnlImage.SuspendLayout();
            ((ISupportInitialize) this.pbImage).BeginInit();
            this.pnlImageText.SuspendLayout();
            base.SuspendLayout();
            this.pnlBottom.Controls.Add(this.btnExit);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 0x204);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(0x29c, 0x27);
            this.pnlBottom.TabIndex = 5;
            this.btnExit.Anchor = ((AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right));
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnExit.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnExit.Location = new System.Drawing.Point(542, 6);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(0x74, 0x1b);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Stäng";
            this.btnExit.UseVisualStyleBackColor = true;
            this.pnlCaption.Controls.Add(this.lblCaption);
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Size = new System.Drawing.Size(0x29c, 0x26);
            this.pnlCaption.TabIndex = 6;
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Arial", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCaption.Location = new System.Drawing.Point(12, 9);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(0x41, 0x16);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "label1";
            this.pnlText.Controls.Add(this.RTBText);
            this.pnlText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlText.Location = new System.Drawing.Point(0, 0x26);
            this.pnlText.Name = "pnlText";
            this.pnlText.Padding = new Padding(4);
            this.pnlText.Size = new System.Drawing.Size(0x29c, 0x1de);
            this.pnlText.TabIndex = 7;
            this.RTBText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RTBText.Location = new System.Drawing.Point(4, 4);
            this.RTBText.Name = "RTBText";
            this.RTBText.Size = new System.Drawing.Size(660, 470);
            this.RTBText.TabIndex = 0;
            this.RTBText.Text = "";
            this.pnlVideoSound.Controls.Add(this.wmPlayer);
            this.pnlVideoSound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVideoSound.Location = new System.Drawing.Point(0, 0x26);
            this.pnlVideoSound.Name = "pnlVideoSound";
            this.pnlVideoSound.Size = new System.Drawing.Size(0x29c, 0x1de);
            this.pnlVideoSound.TabIndex = 8;
            this.wmPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wmPlayer.Enabled = true;
            this.wmPlayer.Location = new System.Drawing.Point(0, 0);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = (AxHost.State) resources.GetObject("wmPlayer.OcxState");
            this.wmPlayer.Size = new System.Drawing.Size(0x29c, 0x1de);
            this.wmPlayer.TabIndex = 0;
            this.pnlImageMain.Controls.Add(this.pnlImage);
            this.pnlImageMain.Controls.Add(this.pnlImageText);
            this.pnlImageMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImageMain.Location = new System.Drawing.Point(0, 0x26);
            this.pnlImageMain.Name = "pnlImageMain";
            this.pnlImageMain.Size = new System.Drawing.Size(0x29c, 0x1de);
            this.pnlImageMain.TabIndex = 9;
            this.pnlImageMain.Resize += new EventHandler(this.pnlImage_Resize);
            this.pnlImage.Controls.Add(this.pbImage);
            this.pnlImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImage.Location = new System.Drawing.Point(0, 0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(0x29c, 0x17a);
            this.pnlImage.TabIndex = 1;
            this.pbImage.Location = new System.Drawing.Point(0x24, 0x12);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(100, 50);
            this.pbImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            this.pnlImageText.Controls.Add(this.RTBImageText);
            this.pnlImageText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlImageText.Location = new System.Drawing.Point(0, 0x17a);
            this.pnlImageText.Name = "pnlImageText";
            this.pnlImageText.Size = new System.Drawing.Size(0x29c, 100);
            this.pnlImageText.TabIndex = 2;
            this.RTBImageText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RTBImageText.Location = new System.Drawing.Point(0, 0);
            this.RTBImageText.Name = "RTBImageText";
            this.RTBImageText.Size = new System.Drawing.Size(0x29c, 100);
            this.RTBImageText.TabIndex = 0;
            this.RTBImageText.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x29c, 0x22b);
            base.Controls.Add(this.pnlVideoSound);
            base.Controls.Add(this.pnlImageMain);
            base.Controls.Add(this.pnlText);
            base.Controls.Add(this.pnlCaption);
            base.Controls.Add(this.pnlBottom);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.Name = "frmShowNoteInformation";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmShowInfo";
            base.FormClosing += new FormClosingEventHandler(this.frmShowInfo_FormClosing);
            this.pnlBottom.ResumeLayout(false);
            this.pnlCaption.ResumeLayout(false);
            this.pnlCaption.PerformLayout();
            this.pnlText.ResumeLayout(false);
            this.pnlVideoSound.ResumeLayout(false);
            this.wmPlayer.EndInit();
            this.pnlImageMain.ResumeLayout(false);
            this.pnlImage.ResumeLayout(false);
            ((ISupportInitialize) this.pbImage).EndInit();
            this.pnlImageText.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void pnlImage_Resize(object sender, EventArgs e)
        {
            Rectangle rectangle = new System.Drawing.Rectangle(0, 0, this.pnlImage.Width, this.pnlImage.Height);
            // Utilities.FitImage works out the picture box bounds from pnlImage's full client
            // rectangle and the current image.
            this.pbImage.Bounds = Utilities.FitImage(rectangle, this.pbImage.Image, true, 0);
        }

        private void SetComponentSizes()
        {
        }

        public void SetStrings()
        {
            this.Text = "";
            this.btnExit.Text = this.resources.GetString("s_U_Close");
            this.SetComponentSizes();
        }

        public DialogResult ShowDialog(InformationEntry entry)
        {
            this.lblCaption.Text = entry.Caption;
            Panel pnlText = this.pnlText;
            Panel imgPanelTest = this.pnlImageMain;
            // pnlText and imgPanelTest are aliases of the panel fields. Hiding all three panels
            // first means that, when the form is reused, only the panel for this entry shows.
            bool flag = false;
            imgPanelTest.Visible = flag;
            pnlText.Visible = flag;
            this.pnlVideoSound.Visible = flag;
            // A Format that matches no case leaves every content panel hidden, so only the caption
            // and Close button appear.
            switch (entry.Format)
            {
                case InformationFormat.Text:
                {
                    // The cast assumes Format agrees with the entry's concrete type; a mismatch
                    // throws InvalidCastException.
                    TextInformationEntry entry2 = (TextInformationEntry) entry;
                    this.RTBText.Text = entry2.Info;
                    pnlText.Visible = true;
                    break;
                }
                case InformationFormat.Image:
                {
                    ImageInformationEntry entry3 = (ImageInformationEntry) entry;
                    this.RTBImageText.Text = entry3.Info;
                    this.pbImage.Image = entry3.Image;
                    // The bounds are fitted here because the Resize handler runs only when
                    // pnlImageMain changes size.
                    Rectangle rect = new System.Drawing.Rectangle(0, 0, this.pnlImage.Width, this.pnlImage.Height);
                    this.pbImage.Bounds = Utilities.FitImage(rect, this.pbImage.Image, true, 0);
                    imgPanelTest.Visible = true;
                    break;
                }
                case InformationFormat.Video:
                {
                    VideoInformationEntry entry4 = (VideoInformationEntry) entry;
                    // If the file is missing, or setting URL throws, the exception is ignored and
                    // the player panel is still shown with whatever URL it already had.
                    if (File.Exists(entry4.Videofile))
                    {
                        try
                        {
                            this.wmPlayer.URL = entry4.Videofile;
                        }
                        catch
                        {
                        }
                    }
                    this.pnlVideoSound.Visible = true;
                    break;
                }
                case InformationFormat.Sound:
                {
                    SoundInformationEntry entry5 = (SoundInformationEntry) entry;
                    if (File.Exists(entry5.Soundfile))
                    {
                        try
                        {
                            this.wmPlayer.URL = entry5.Soundfile;
                        }
                        catch
                        {
                        }
                    }
                    this.pnlVideoSound.Visible = true;
                    break;
                }
            }
            // Clicking btnExit closes the dialog with DialogResult.OK, because that button's
            // DialogResult is set to OK.
            return base.ShowDialog();
        }

        public void InitializeWMPlayer()
        {
            this.wmPlayer.uiMode = "full";
            this.wmPlayer.stretchToFit = true;
        }
        
        private Panel pnlBottom;
        private Button btnExit;
        private Panel pnlCaption;
        private Label lblCaption;
        private Panel pnlText;
        private RichTextBox RTBText;
        private Panel pnlVideoSound;
        private AxWindowsMediaPlayer wmPlayer;
        private Panel pnlImageMain;
        private PictureBox pbImage;
        private Panel pnlImage;
        private Panel pnlImageText;
        private RichTextBox RTBImageText;
        private IContainer components = null;
        public ResourceManager resources;
    }
}
