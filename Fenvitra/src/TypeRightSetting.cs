using System;
using System.Collections;
using System.Runtime.Serialization;
using Fenvitra;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvitra
{
	/// <summary>
	/// Represents the setting of TypeRightSetting.
	/// </summary>
	[Serializable]
	public class TypeRightSetting
	{
		#region Variable Declaration

		/// <summary>
		/// These four fields have no OptionalField mark, so every saved file must contain them to
		/// deserialize.
		/// </summary>
		private Color backgroundColor = Color.White;
		private Color fontColor = Color.Black;
		private Font font;
		private PrinterSettings printerSetting = PrinterSettings.psPrintNormal;
		/// <summary>
		/// Fields marked OptionalField let files saved without them still load. Field initializers
		/// do not run during deserialization, so a missing field comes back as its type default
		/// rather than the value written here: interval becomes 0, includeCommaInFeedback and
		/// useBeepOnIncorrectTyping become false, and maximumNoOfRepeats becomes 0 instead of -1.
		/// </summary>
		[OptionalField]
		private bool useRandomOrder = false;
		[OptionalField]
		private bool showText = false;
		[OptionalField]
		private bool useInterval = false;
		[OptionalField]
		private bool showImage = false;
		[OptionalField]
		private bool continueAutomatically = false;
		[OptionalField]
		private int interval = 3;
		[OptionalField]
		private bool clearWords = false;
		[OptionalField]
		private bool includeCommaInFeedback = true;
		[OptionalField]
		private bool useBeepOnIncorrectTyping = true;
		[OptionalField]
		private int maximumNoOfRepeats = -1;
		[OptionalField]
		private bool showNavigationWindow = false;
		[OptionalField]
		private System.Windows.Forms.HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the background color of the text.
		/// </summary>
		/// <value>The background color.</value>
		public Color BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; }
		}

		/// <summary>
		/// Gets or sets the color of the font.
		/// </summary>
		/// <value>The color of the font.</value>
		public Color FontColor
		{
			get { return fontColor; }
			set { fontColor = value; }
		}

		/// <summary>
		/// Gets or sets the font.
		/// </summary>
		/// <value>The font.</value>
		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		/// <summary>
		/// Gets or sets the setting of the printer.
		/// </summary>
		/// <value>The printer setting.</value>
		public PrinterSettings PrinterSetting
		{
			get { return printerSetting; }
			set { printerSetting = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use random order.
		/// </summary>
		/// <value><c>true</c> if use random order; otherwise, <c>false</c>.</value>
		public bool UseRandomOrder
		{
			get { return useRandomOrder; }
			set { useRandomOrder = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show text.
		/// </summary>
		/// <value><c>true</c> if show text; otherwise, <c>false</c>.</value>
		public bool ShowText
		{
			get { return showText; }
			set { showText = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use interval.
		/// </summary>
		/// <value><c>true</c> if use interval; otherwise, <c>false</c>.</value>
		public bool UseInterval
		{
			get { return useInterval; }
			set { useInterval = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show image.
		/// </summary>
		/// <value><c>true</c> if show image; otherwise, <c>false</c>.</value>
		public bool ShowImage
		{
			get { return showImage; }
			set { showImage = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to continue automatically.
		/// </summary>
		/// <value><c>true</c> if continue automatically; otherwise, <c>false</c>.</value>
		public bool ContinueAutomatically
		{
			get { return continueAutomatically; }
			set { continueAutomatically = value; }
		}

		/// <summary>
		/// Gets or sets the value of the interval.
		/// </summary>
		/// <value>The interval.</value>
		public int Interval
		{
			get { return interval; }
			set { interval = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to clear words.
		/// </summary>
		/// <value><c>true</c> if clear words; otherwise, <c>false</c>.</value>
		public bool ClearWords
		{
			get { return clearWords; }
			set { clearWords = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to include comma in feedback.
		/// </summary>
		/// <value>
		/// <c>true</c> if include comma in feedback; otherwise, <c>false</c>.
		/// </value>
		public bool IncludeCommaInFeedback
		{
			get { return includeCommaInFeedback; }
			set { includeCommaInFeedback = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use beep on incorrect typing.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if use beep on incorrect typing; otherwise, <c>false</c>.
		/// </value>
		public bool UseBeepOnIncorrectTyping
		{
			get { return useBeepOnIncorrectTyping; }
			set { useBeepOnIncorrectTyping = value; }
		}

		/// <summary>
		/// Gets or sets the maximum no of repeats.
		/// </summary>
		/// <value>The maximum no of repeats.</value>
		public int MaximumNoOfRepeats
		{
			get { return maximumNoOfRepeats; }
			set { maximumNoOfRepeats = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show navigation window.
		/// </summary>
		/// <value>
		/// <c>true</c> if show navigation window; otherwise, <c>false</c>.
		/// </value>
		public bool ShowNavigationWindow
		{
			get { return showNavigationWindow; }
			set { showNavigationWindow = value; }
		}

		/// <summary>
		/// Gets or sets the horizontal alignment.
		/// </summary>
		/// <value>The horizontal alignment.</value>
		public HorizontalAlignment HorizontalAlignment
		{
			get { return horizontalAlignment; }
			set { horizontalAlignment = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TypeRightSetting"/> class.
		/// </summary>
        public TypeRightSetting(Color backgroundColor, Font font) : this(backgroundColor, font, PrinterSettings.psPrintNormal)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TypeRightSetting"/> class.
		/// </summary>
        public TypeRightSetting(Color backgroundColor, Font font, PrinterSettings printerSetting)
		{
			// Only these three values come from the caller; fontColor stays Black and every
			// practice option keeps its initializer value.
			this.backgroundColor = backgroundColor;
			this.font = font;
			this.printerSetting = printerSetting;
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Wraps this instance in a one-item list because LoadSettingsFromFile reads element 0 of
		/// the list that Utilities.LoadList returns. Any exception from saving is swallowed and
		/// reported only as false.
		/// </summary>
		private bool SaveSettingsToFile(string filename)
		{
			ArrayList settingsList = new ArrayList();
			settingsList.Add(this);
			try
			{
				Utilities.SaveList(filename, ref settingsList);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Loads the setting as a serialized object from file.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <returns></returns>
		public bool LoadSettingsFromFile(string filename)
		{
			ArrayList settingsList = new ArrayList();
			TypeRightSetting loadSettings = null;
			try
			{
				// If this throws, nothing on this instance has been changed yet and the method
				// returns false.
				Utilities.LoadList(filename, ref settingsList);
				// An empty list leaves loadSettings null, so the first property read below throws
				// and the method returns false with this instance unchanged. An element of another
				// type throws InvalidCastException here, with the same result.
				if (settingsList.Count > 0)
					loadSettings = (TypeRightSetting)settingsList[0];

				// Font is a reference type, so this instance shares the Font object held by the
				// loaded copy.
				Font = loadSettings.Font;
				BackgroundColor = loadSettings.BackgroundColor;
				FontColor = loadSettings.FontColor;
				UseRandomOrder = loadSettings.UseRandomOrder;
				ShowText = loadSettings.ShowText;
				ShowImage = loadSettings.ShowImage;
				UseInterval = loadSettings.UseInterval;
				ContinueAutomatically = loadSettings.ContinueAutomatically;
				// For a file saved without the interval field, this copies 0, not the 3 a new
				// instance starts with.
				Interval = loadSettings.Interval;
				ClearWords = loadSettings.ClearWords;
				PrinterSetting = loadSettings.PrinterSetting;
				// For a file saved without this field, this copies 0 rather than the -1 default.
				MaximumNoOfRepeats = loadSettings.MaximumNoOfRepeats;
				IncludeCommaInFeedback = loadSettings.IncludeCommaInFeedback;
				UseBeepOnIncorrectTyping = loadSettings.UseBeepOnIncorrectTyping;
				ShowNavigationWindow = loadSettings.ShowNavigationWindow;
				// A new field added to the class must also be copied here, or loading leaves it at
				// this instance's current value.
				HorizontalAlignment = loadSettings.HorizontalAlignment;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion
	}
}
