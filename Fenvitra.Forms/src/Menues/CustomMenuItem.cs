/*
 * Holds the text, image, alignments, colours and font of one menu entry and packs them into a flat
 * byte array and back again. GetBytes writes the fields in a fixed order, putting a 4-byte length
 * before each variable-size part: the font block, the UTF-16 text and the GIF image. SetFromBytes
 * reads them back in that same order, so the two methods must change together. The font block is
 * written by GetBytesFromFont and read by GetFontFromBytes. Integers and doubles go through
 * BitConverter, so the layout follows the machine's byte order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Fenvitra.Forms.Interfaces.Menues;

namespace Fenvitra.Forms.Menues
{
    [Serializable]
	public class CustomMenuItem : ICustomMenuItem
	{
        /// <summary>
        /// The main constructor turns a null text into an empty string, but the setter stores
        /// whatever it is given.
        /// </summary>
        private string text = "";
        public string Text 
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        private Image image = null;
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        /// <summary>
        /// These defaults match the values the shorter constructors pass to the main constructor.
        /// </summary>
        private ContentAlignment textAlignment = ContentAlignment.MiddleRight;
        public ContentAlignment TextAlignment
        {
            get
            {
                return textAlignment;
            }
            set
            {
                textAlignment = value;
            }
        }
        
        private ContentAlignment imageAlignment = ContentAlignment.MiddleLeft;
        public ContentAlignment ImageAlignment
        {
            get
            {
                return imageAlignment;
            }
            set
            {
                imageAlignment = value;
            }
        }
          
        private Color backColor = Color.White;
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }
       
        private Color foreColor = Color.Black;
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
            }
        }
       
        /// <summary>
        /// Every constructor goes through the main one, which replaces this font with the Font it
        /// is handed.
        /// </summary>
        private Font font = new Font("Courier New", 12.0f);
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }


        public CustomMenuItem() : this("", null, ContentAlignment.MiddleRight, ContentAlignment.MiddleLeft, Color.White, Color.Black, new Font("Courier New", 12.0f))
		{
		}


        public CustomMenuItem(string text) : this(text, null, ContentAlignment.MiddleRight, ContentAlignment.MiddleLeft, Color.White, Color.Black, new Font("Courier New", 12.0f))
        {
        }


        public CustomMenuItem(string text, Image image) : this(text, image, ContentAlignment.MiddleRight, ContentAlignment.MiddleLeft, Color.White, Color.Black, new Font("Courier New", 12.0f))
        {
        }


        /// <summary>
        /// Only text is normalised here (null becomes empty); image and font are stored as given
        /// and may be null.
        /// </summary>
        public CustomMenuItem(string text, Image image, ContentAlignment textAlignment, ContentAlignment imageAlignment, Color backColor, Color foreColor, Font font)
        {
            if (text == null) text = "";
            this.text = text;
            this.image = image;
            this.textAlignment = textAlignment;
            this.imageAlignment = imageAlignment;
            this.backColor = backColor;
            this.foreColor = foreColor;
            this.font = font;
        }


        /// <summary>
        /// UTF-16 little-endian uses two bytes per character, so "Arial" becomes 10 bytes.
        /// </summary>
        private byte[] GetBytesFromString(string str)
        {
            return Encoding.Unicode.GetBytes(str);
        }


        /// <summary>
        /// Reads the block built by GetBytesFromFont: a 4-byte byte count, that many UTF-16 name
        /// bytes, an 8-byte double size and a 4-byte style mask. For "Arial" the block is 4 + 10 +
        /// 8 + 4 = 26 bytes. The count is in bytes, not characters, which is what
        /// Encoding.GetString expects.
        /// </summary>
        public Font GetFontFromBytes(byte[] bytes)
        {
            int offset = 0;
            int numCharsInName = BitConverter.ToInt32(bytes, offset);
            offset += 4;
            string name = Encoding.Unicode.GetString(bytes, offset, numCharsInName);
            offset += numCharsInName;
            double size = BitConverter.ToDouble(bytes, offset);
            offset += 8;
            FontStyle style = (FontStyle)BitConverter.ToInt32(bytes, offset);
            offset += 4;
            return new Font(name, (float)size, style);
        }


        /// <summary>
        /// Stores only the family name, the size and the style. A font built from this block by
        /// GetFontFromBytes therefore uses the Font constructor's default unit, whatever unit the
        /// original font had.
        /// </summary>
        public byte[] GetBytesFromFont(Font font)
        {
            byte[] fontNameBytes = GetBytesFromString(font.FontFamily.Name);
            byte[] fontNameLengthBytes = BitConverter.GetBytes(fontNameBytes.Length);
            byte[] fontSizeBytes = BitConverter.GetBytes((double)font.Size);
            byte[] fontStyleMaskBytes = BitConverter.GetBytes((int)font.Style);

            int numBytes = fontNameBytes.Length + fontNameLengthBytes.Length + fontSizeBytes.Length + fontStyleMaskBytes.Length;
            byte[] bytes = new byte[numBytes];
            int offset = 0;
            Buffer.BlockCopy(fontNameLengthBytes, 0, bytes, offset, fontNameLengthBytes.Length);
            offset += fontNameLengthBytes.Length;
            Buffer.BlockCopy(fontNameBytes, 0, bytes, offset, fontNameBytes.Length);
            offset += fontNameBytes.Length;
            Buffer.BlockCopy(fontSizeBytes, 0, bytes, offset, fontSizeBytes.Length);
            offset += fontSizeBytes.Length;
            Buffer.BlockCopy(fontStyleMaskBytes, 0, bytes, offset, fontStyleMaskBytes.Length);
            offset += fontStyleMaskBytes.Length;
            return bytes;
        }


        /// <summary>
        /// The layout is fore ARGB (4), back ARGB (4), font block length (4), font block, text byte
        /// length (4), text, text alignment (4), image alignment (4), image length (4), image
        /// bytes. For example, the text "Open" in Arial with no image gives 4+4+4+26+4+8+4+4+4+0 =
        /// 62 bytes.
        /// </summary>
        public virtual byte[] GetBytes()
        {
            byte[] foreColorBytes = BitConverter.GetBytes(ForeColor.ToArgb());
            byte[] backColorBytes = BitConverter.GetBytes(BackColor.ToArgb());
            byte[] fontBytes = GetBytesFromFont(Font);
            byte[] fontLengthBytes = BitConverter.GetBytes(fontBytes.Length);
            byte[] textBytes = GetBytesFromString(Text);
            byte[] numCharsInTextBytes = BitConverter.GetBytes(textBytes.Length);
            byte[] textAlignmentBytes = BitConverter.GetBytes((int)textAlignment);
            byte[] imageAlignmentBytes = BitConverter.GetBytes((int)imageAlignment);
            byte[] imageBytes = new byte[0];

            // The image is copied to a Bitmap and encoded as GIF. Without an image, the length
            // field is written as 0 and no image bytes follow.
            if (Image != null)
            {
                Bitmap b = new Bitmap(Image);
                MemoryStream ms = new MemoryStream();
                b.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                imageBytes = ms.ToArray();
                b.Dispose();
                b = null;
                ms.Close();
            }

            byte[] imageLengthBytes = BitConverter.GetBytes(imageBytes.Length);
            int numBytes = foreColorBytes.Length + backColorBytes.Length + fontBytes.Length + fontLengthBytes.Length + textBytes.Length + numCharsInTextBytes.Length +
                textAlignmentBytes.Length + imageAlignmentBytes.Length + imageBytes.Length + imageLengthBytes.Length;
            byte[] bytes = new byte[numBytes];
            int offset = 0;
            BlockCopy(foreColorBytes, ref bytes, ref offset);
            BlockCopy(backColorBytes, ref bytes, ref offset);
            BlockCopy(fontLengthBytes, ref bytes, ref offset);
            BlockCopy(fontBytes, ref bytes, ref offset);
            BlockCopy(numCharsInTextBytes, ref bytes, ref offset);
            BlockCopy(textBytes, ref bytes, ref offset);
            BlockCopy(textAlignmentBytes, ref bytes, ref offset);
            BlockCopy(imageAlignmentBytes, ref bytes, ref offset);
            BlockCopy(imageLengthBytes, ref bytes, ref offset);
            BlockCopy(imageBytes, ref bytes, ref offset);
            return bytes;
        }


        /// <summary>
        /// List controls that show items by ToString display the menu text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }


        /// <summary>
        /// Copies the whole source array and advances the offset, so consecutive calls lay the
        /// fields end to end. The destination must already have room for them.
        /// </summary>
        protected void BlockCopy(byte[] bytesToCopy, ref byte[] destinationBytes, ref int destinationOffset)
        {
            Buffer.BlockCopy(bytesToCopy, 0, destinationBytes, destinationOffset, bytesToCopy.Length);
            destinationOffset += bytesToCopy.Length;
        }


		/// <summary>
		/// Reads the fields in the exact order GetBytes wrote them, assigning each property as it
		/// goes. A truncated array makes BitConverter or Buffer.BlockCopy throw partway through,
		/// with the earlier properties already changed. destinationDirectory is not read here.
		/// </summary>
		public virtual void SetFromBytes(byte[] bytes, string destinationDirectory)
		{
			int offset = 0;
			ForeColor = Color.FromArgb(BitConverter.ToInt32(bytes, offset));
			offset += 4;
			
			BackColor = Color.FromArgb(BitConverter.ToInt32(bytes, offset));
			offset += 4;

			// This value is the length of the whole font block (name length, name, size and
			// style), not of the name alone.
			int fontNameLength = BitConverter.ToInt32(bytes, offset);
			offset += 4;

			byte[] fontBytes = new byte[fontNameLength];
			Buffer.BlockCopy(bytes, offset, fontBytes, 0, fontNameLength);
			offset += fontNameLength;
			
			Font = GetFontFromBytes(fontBytes);

			int numCharsInText = BitConverter.ToInt32(bytes, offset);
			offset += 4;

			// numCharsInText holds the byte count GetBytes wrote, which GetString takes as its
			// count argument.
			Text = Encoding.Unicode.GetString(bytes, offset, numCharsInText);
			offset += numCharsInText;

			TextAlignment = (ContentAlignment)BitConverter.ToInt32(bytes, offset);
			offset += 4;

			ImageAlignment = (ContentAlignment)BitConverter.ToInt32(bytes, offset);
			offset += 4;

			int imageLen = BitConverter.ToInt32(bytes, offset);
			offset += 4;

            // A zero length leaves the current Image as it is rather than clearing it.
            if (imageLen > 0)
            {
                byte[] imageBytes = new byte[imageLen];
                Buffer.BlockCopy(bytes, offset, imageBytes, 0, imageLen);
                MemoryStream ms = new MemoryStream(imageBytes);
                Image = Image.FromStream(ms);
                offset += imageLen;
            }
		}
	}
}
