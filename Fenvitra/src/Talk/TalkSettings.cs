using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Fenvitra.Talk
{
	/// <summary>
	/// Display settings for talking.
	/// </summary>
	[Serializable()]
	public class TalkSettings
	{
		/// <summary>
		/// Keeps the defaults: white background, black 12 point Arial text, no active speech.
		/// </summary>
		public TalkSettings()
		{
		}

		/// <summary>
		/// Constructor which sets the background color, font and font color
		/// </summary>
		/// <param name="backgroundColor">The background color to use</param>
		public TalkSettings(Color backgroundColor, Font font, Color fontColor)
		{
			// The font is stored by reference, not copied, so disposing it elsewhere also affects
			// these settings.
			this.backColor = backgroundColor;
			this.font = font;
			this.fontColor = fontColor;
		}

		public Color BackColor
		{
			set
			{
				backColor = value;
			}
			get
			{
				return backColor;
			}
		}

		public Color FontColor
		{
			set
			{
				fontColor = value;
			}
			get
			{
				return fontColor;
			}
		}

		public Font Font
		{
			set
			{
				font = value;
			}
			get
			{
				return font;
			}
		}

		public bool UseActiveSpeech
		{
			set
			{
				useActiveSpeech = value;
			}
			get
			{
				return useActiveSpeech;
			}
		}

		// The background color for talking
		Color backColor = Color.White;

        // The font color
        Color fontColor = Color.Black;

        // The font
        Font font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Marked optional so settings serialized before this field existed still deserialize; the
        /// field is then left false, meaning active speech is off.
        /// </summary>
        [OptionalField]
        private bool useActiveSpeech = false;
    }
}
