namespace Fenvitra.Calendar
{
    partial class frmChoose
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
            this.LBNotes = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // LBNotes
            // 
            this.LBNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBNotes.FormattingEnabled = true;
            this.LBNotes.Location = new System.Drawing.Point(0, 0);
            this.LBNotes.Name = "LBNotes";
            this.LBNotes.Size = new System.Drawing.Size(318, 346);
            this.LBNotes.TabIndex = 2;
            this.LBNotes.SelectedIndexChanged += new System.EventHandler(this.LBNotes_SelectedIndexChanged);
            this.LBNotes.DoubleClick += new System.EventHandler(this.LBNotes_DoubleClick);
            this.LBNotes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LBNotes_MouseDown);
            // 
            // frmChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 346);
            this.Controls.Add(this.LBNotes);
            this.KeyPreview = true;
            this.Name = "frmChoose";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.frmChoose_Shown);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.frmChoose_Scroll);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmChoose_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmChoose_KeyUp);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox LBNotes;
    }
}
