namespace Fenvitra.UserControls {
    partial class FontAndBackgroundColorGroupBox {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.gbFontAndBackgroundColor = new System.Windows.Forms.GroupBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.gbFontAndBackgroundColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFontAndBackgroundColor
            // 
            this.gbFontAndBackgroundColor.Controls.Add(this.lblTest);
            this.gbFontAndBackgroundColor.Controls.Add(this.btnFont);
            this.gbFontAndBackgroundColor.Controls.Add(this.btnBackColor);
            this.gbFontAndBackgroundColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbFontAndBackgroundColor.Location = new System.Drawing.Point(0, 0);
            this.gbFontAndBackgroundColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbFontAndBackgroundColor.Name = "gbFontAndBackgroundColor";
            this.gbFontAndBackgroundColor.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gbFontAndBackgroundColor.Size = new System.Drawing.Size(383, 283);
            this.gbFontAndBackgroundColor.TabIndex = 0;
            this.gbFontAndBackgroundColor.TabStop = false;
            this.gbFontAndBackgroundColor.Text = " Teckensnitt och bakgrundsfärg";
            // 
            // lblTest
            // 
            this.lblTest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTest.Location = new System.Drawing.Point(4, 27);
            this.lblTest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(375, 177);
            this.lblTest.TabIndex = 1;
            this.lblTest.Text = "Aa12";
            this.lblTest.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTest.FontChanged += new System.EventHandler(this.lblTest_FontChanged);
            // 
            // btnFont
            // 
            this.btnFont.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnFont.Location = new System.Drawing.Point(4, 204);
            this.btnFont.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(375, 37);
            this.btnFont.TabIndex = 2;
            this.btnFont.Text = "Teckensnitt";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnBackColor
            // 
            this.btnBackColor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnBackColor.Location = new System.Drawing.Point(4, 241);
            this.btnBackColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(375, 37);
            this.btnBackColor.TabIndex = 3;
            this.btnBackColor.Text = "Bakgrundsfärg";
            this.btnBackColor.UseVisualStyleBackColor = true;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // fontDialog
            // 
            this.fontDialog.ShowColor = true;
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            // 
            // FontAndBackgroundColorGroupBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbFontAndBackgroundColor);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FontAndBackgroundColorGroupBox";
            this.Size = new System.Drawing.Size(383, 283);
            this.gbFontAndBackgroundColor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbFontAndBackgroundColor;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
