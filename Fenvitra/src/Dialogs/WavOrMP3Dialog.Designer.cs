namespace Fenvitra.Dialogs
{
    partial class WavOrMP3Dialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnMP3 = new System.Windows.Forms.Button();
            this.btnWav = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnMP3);
            this.pnlMain.Controls.Add(this.btnWav);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(302, 57);
            this.pnlMain.TabIndex = 0;
            // 
            // btnMP3
            // 
            this.btnMP3.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnMP3.Location = new System.Drawing.Point(154, 14);
            this.btnMP3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnMP3.Name = "btnMP3";
            this.btnMP3.Size = new System.Drawing.Size(133, 29);
            this.btnMP3.TabIndex = 5;
            this.btnMP3.Tag = "s_MP3";
            this.btnMP3.Text = "MP3";
            this.btnMP3.Enter += new System.EventHandler(this.btn_Enter);
            this.btnMP3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btnMP3.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnMP3.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // btnWav
            // 
            this.btnWav.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnWav.Location = new System.Drawing.Point(13, 14);
            this.btnWav.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnWav.Name = "btnWav";
            this.btnWav.Size = new System.Drawing.Size(133, 29);
            this.btnWav.TabIndex = 4;
            this.btnWav.Tag = "s_Wav";
            this.btnWav.Text = "WAV";
            this.btnWav.Click += new System.EventHandler(this.btnWav_Click);
            this.btnWav.Enter += new System.EventHandler(this.btn_Enter);
            this.btnWav.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btnWav.MouseEnter += new System.EventHandler(this.btnMouseEnter);
            this.btnWav.MouseHover += new System.EventHandler(this.btnMouseHover);
            // 
            // WavOrMP3Dialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 57);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "WavOrMP3Dialog";
            this.Text = "WavOrMP3Dialog";
            this.KeyPreview = true;
            this.Shown += new System.EventHandler(this.WavOrMP3Dialog_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WavOrMP3Dialog_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.WavOrMP3Dialog_KeyUp);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Button btnMP3;
        private System.Windows.Forms.Button btnWav;
    }
}
