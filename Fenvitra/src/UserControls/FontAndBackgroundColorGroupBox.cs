/*
 * Lets the user pick a font, text color and background color, using the sample label as the only
 * store for all three. The Selected properties read and write the label directly. The two buttons
 * open dialogs seeded from the label's current values, and the label's font-change handler updates
 * its sample text. The Text property is redirected to the group box caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvitra.UserControls {
    public partial class FontAndBackgroundColorGroupBox : UserControl {
        
        #region Fields (7) 

        public Font SelectedFont {
            get { return lblTest.Font; }
            set { lblTest.Font = value; }
        }
		
		public Color SelectedForeColor
		{
			get { return lblTest.ForeColor; }
			set { lblTest.ForeColor = value; }
		}
		
		public Color SelectedBackColor {
            get {return lblTest.BackColor;}
            set { lblTest.BackColor = value; }
        }

        /// <summary>
        /// Hides the inherited Text so that setting it changes the group box caption rather than
        /// the control's own text.
        /// </summary>
        public new string Text
        {
            get { return gbFontAndBackgroundColor.Text; }
            set { gbFontAndBackgroundColor.Text = value; }
        }

        #endregion Fields 

        public FontAndBackgroundColorGroupBox() {
            InitializeComponent();
        }

        #region Methods (3) 

        // Private Methods (3) 

        private void btnFont_Click(object sender, EventArgs e) {
            fontDialog.Font = lblTest.Font;
            fontDialog.Color = lblTest.ForeColor;
            // Cancelling leaves both font and color as they were.
            if (fontDialog.ShowDialog() == DialogResult.OK) {
                lblTest.Font = fontDialog.Font;
                lblTest.ForeColor = fontDialog.Color;
            }
        }

        private void lblTest_FontChanged(object sender, EventArgs e) {
            // Fires on every font change, including through SelectedFont, so the sample shows the
            // size, e.g. a 12-point font gives "Aa12".
            lblTest.Text = "Aa" + lblTest.Font.Size.ToString();
        }

        private void btnBackColor_Click(object sender, EventArgs e) {
            colorDialog.Color = this.lblTest.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK) {
                lblTest.BackColor = colorDialog.Color;
            }
        }

        #endregion Methods 

    }
}
