/*
 * Holds one piece of note text with its level and font, plus a rectangle that can be assigned for
 * where it is printed.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Fenvitra.Notes
{
    public class NotePrintItem
    {
        private string _text;
        private int _level;
        private Font _font;
        private Rectangle _printRectangle;

        public string Text { get { return _text; } set { _text = value; } }
        public int Level { get { return _level; } set { _level = value; } }
        public Font Font { get { return _font; } set { _font = value; } }
        public Rectangle PrintRectangle { get { return _printRectangle; } set { _printRectangle = value; } }
        /// <summary>
        /// The constructor does not set PrintRectangle, so it stays the default Rectangle (zero
        /// position and size) until a caller assigns it.
        /// </summary>
        public NotePrintItem(string text, int level, Font font)
        {
            Text = text;
            Level = level;
            Font = font;
        }
    }
}
