using System.Windows.Forms;

namespace Fenvitra.TimeTable
{
	partial class TimeLine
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbTimeline = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbTimeline)).BeginInit();
            this.SuspendLayout();
            // 
            // pbTimeline
            // 
            this.pbTimeline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbTimeline.Location = new System.Drawing.Point(0, 0);
            this.pbTimeline.Name = "pbTimeline";
            this.pbTimeline.Size = new System.Drawing.Size(770, 40);
            this.pbTimeline.TabIndex = 0;
            this.pbTimeline.TabStop = false;
            this.pbTimeline.Paint += new System.Windows.Forms.PaintEventHandler(this.pbTimeline_Paint);
            // 
            // Timeline
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbTimeline);
            this.Name = "Timeline";
            this.Size = new System.Drawing.Size(770, 40);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Timeline_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pbTimeline)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
