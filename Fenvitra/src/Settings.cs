/*
 * Bundles a background colour, foreground colour and font into one serializable object whose three
 * properties read and write the backing fields directly.
 */
using System;
using System.Drawing;

namespace Fenvitra
{
	[Serializable]
	public class Settings
	{
        protected Color backColor = Color.White;
        protected Color foreColor = Color.Black;
        protected Font font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, 0);

		/// <summary>
		/// Leaves the field defaults in place: white background, black text, 12-point regular
		/// Arial.
		/// </summary>
		protected Settings()
        {
            
        }

        public Settings(Color backgroundColor, Font font, Color foreColor)
        {
            this.backColor = backgroundColor;
            this.font = font;
            this.foreColor = foreColor;
        }

        public Color BackColor { get { return backColor; } set { backColor = value; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; } }
        public Font Font { get { return font; } set { font = value; } }
	}
}
