/*
 * Holds a calendar program's user preferences as one serializable object: a color per weekday plus
 * hover, selection, background and font colors, a font, speech and display toggles, close
 * behavior, printer names, function-key bindings and an audio recorder path. Every field is
 * exposed through a plain get/set property with no validation, so any value, including null for
 * the reference types, is stored as given. Fields marked OptionalField may be absent from a
 * serialized stream without deserialization failing; in that case they get their type's default
 * value, because field initializers and constructors do not run on deserialization.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvitra.Calendar
{
	/// <summary>
	/// Serializable makes every field, including the Font, part of the serialized state.
	/// </summary>
	[Serializable()]
	public class CalendarSettings
	{
		#region private data
		/// <summary>
		/// When absent from a stream, language is left at the enum's zero value.
		/// </summary>
		[System.Runtime.Serialization.OptionalField()]
		ProgramLanguage language;
		#endregion
		#region private and protected data
		/// <summary>
		/// The seven weekday colors are only stored here. UseDayColors is a separate flag, and this
		/// class does not link the two.
		/// </summary>
		private Color colorMonday = Color.Green;
		private Color colorTuesday = Color.Blue;
		private Color colorWednesday = Color.White;
		/// <summary>
		/// Thursday's color is built from explicit red, green and blue components with full alpha,
		/// unlike the named colors around it.
		/// </summary>
		private Color colorThursday = Color.FromArgb(0x80, 0x40, 0x00);
		private Color colorFriday = Color.Yellow;
		private Color colorSaturday = Color.Pink;
		private Color colorSunday = Color.Red;
		private Color hoverColor = Color.Goldenrod;
		private Color selectedDayColor = Color.Gold;
		private Color backColor = Color.White;
		private bool useDayColors = false;
		private Color fontColor = Color.Black;
		/// <summary>
		/// The default font is 12-point Arial with character set 0. Each instance creates its own
		/// Font through this initializer.
		/// </summary>
		private Font font = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		/// <summary>
		/// From here on, the initial values apply only to objects made by a constructor. For
		/// example, a stream without speakYear deserializes it as false, not true.
		/// </summary>
		[System.Runtime.Serialization.OptionalField()]
		private bool speakYear = true;
		[System.Runtime.Serialization.OptionalField()]
		private bool speakDate = true;
		[System.Runtime.Serialization.OptionalField()]
		private bool speakWeekNumber = true;
		[System.Runtime.Serialization.OptionalField()]
		private bool speakNameDays = true;
		[System.Runtime.Serialization.OptionalField()]
		private bool useCaption = false;
		[System.Runtime.Serialization.OptionalField()]
		private bool useTypes = false;
		[System.Runtime.Serialization.OptionalField()]
		private bool speakOnlyTodaysNameDay = true;
		[System.Runtime.Serialization.OptionalField()]
		private bool screenReader = false;
		[System.Runtime.Serialization.OptionalField()]
		private bool hideSettings = false;
		[System.Runtime.Serialization.OptionalField()]
		private bool showNavigationWindow = false;
		[System.Runtime.Serialization.OptionalField()]
		private bool useAdvancedSettings = false;
		/// <summary>
		/// Absent from a stream, both close settings become the enum's first member,
		/// cpsCloseInstantly. closeComputerSetting then loses its usual cpsDontClose default.
		/// </summary>
		[System.Runtime.Serialization.OptionalField()]
		private CloseSetting closeProgramSetting = CloseSetting.cpsCloseInstantly;
		[System.Runtime.Serialization.OptionalField()]
		private CloseSetting closeComputerSetting = CloseSetting.cpsDontClose;
		[System.Runtime.Serialization.OptionalField()]
		private bool usePaperLandscape = false;
		[System.Runtime.Serialization.OptionalField()]
		private bool useBraille = false;
		[System.Runtime.Serialization.OptionalField()]
		private bool useNumbers = false;
		/// <summary>
		/// Absent from a stream, printerName and braillePrinterName become null instead of an empty
		/// string.
		/// </summary>
		[System.Runtime.Serialization.OptionalField()]
		private string printerName = "";
		[System.Runtime.Serialization.OptionalField()]
		private string braillePrinterName = "";
		/// <summary>
		/// The key bindings start at F1 to F5 and F8. Absent from a stream, each one becomes
		/// Keys.None, which is zero.
		/// </summary>
		[System.Runtime.Serialization.OptionalField()]
		private Keys keyUp = Keys.F1;
		[System.Runtime.Serialization.OptionalField()]
		private Keys keyDown = Keys.F2;
		[System.Runtime.Serialization.OptionalField()]
		private Keys keyRepeat = Keys.F3;
		[System.Runtime.Serialization.OptionalField()]
		private Keys keyForward = Keys.F4;
		[System.Runtime.Serialization.OptionalField()]
		private Keys keyConfirm = Keys.F5;
		[System.Runtime.Serialization.OptionalField()]
		private Keys keyToggleKeyboard = Keys.F8;
		[System.Runtime.Serialization.OptionalField()]
		private string audioRecorderPath = "";
		#endregion
		#region public properties
		public Color ColorMonday
		{
			get { return colorMonday; }
			set { colorMonday = value; }
		}

		public Color ColorTuesday
		{
			get { return colorTuesday; }
			set { colorTuesday = value; }
		}

		public Color ColorWednesday
		{
			get { return colorWednesday; }
			set { colorWednesday = value; }
		}

		public Color ColorThursday
		{
			get { return colorThursday; }
			set { colorThursday = value; }
		}

		public Color ColorFriday
		{
			get { return colorFriday; }
			set { colorFriday = value; }
		}

		public Color ColorSaturday
		{
			get { return colorSaturday; }
			set { colorSaturday = value; }
		}

		public Color ColorSunday
		{
			get { return colorSunday; }
			set { colorSunday = value; }
		}

		public Color HoverColor
		{
			get { return hoverColor; }
			set { hoverColor = value; }
		}

		public Color SelectedDayColor
		{
			get { return selectedDayColor; }
			set { selectedDayColor = value; }
		}

		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}

		public bool UseDayColors
		{
			get { return useDayColors; }
			set { useDayColors = value; }
		}

		public Color FontColor
		{
			get { return fontColor; }
			set { fontColor = value; }
		}

		/// <summary>
		/// The setter stores the given Font reference. Whoever supplied that Font and this settings
		/// object then share the same instance.
		/// </summary>
		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		public bool SpeakYear
		{
			get { return speakYear; }
			set { speakYear = value; }
		}

		public bool SpeakDate
		{
			get { return speakDate; }
			set { speakDate = value; }
		}

		public bool SpeakWeekNumber
		{
			get { return speakWeekNumber; }
			set { speakWeekNumber = value; }
		}

		public bool SpeakNameDays
		{
			get { return speakNameDays; }
			set { speakNameDays = value; }
		}

		public bool UseCaption
		{
			get { return useCaption; }
			set { useCaption = value; }
		}

		public bool UseTypes
		{
			get { return useTypes; }
			set { useTypes = value; }
		}

		public bool SpeakOnlyTodaysNameDay
		{
			get { return speakOnlyTodaysNameDay; }
			set { speakOnlyTodaysNameDay = value; }
		}

		public bool ScreenReader
		{
			get { return screenReader; }
			set { screenReader = value; }
		}

		public bool HideSettings
		{
			get { return hideSettings; }
			set { hideSettings = value; }
		}

		public bool ShowNavigationWindow
		{
			get { return showNavigationWindow; }
			set { showNavigationWindow = value; }
		}

		public string AudioRecorderPath
		{
			get { return audioRecorderPath; }
			set { audioRecorderPath = value; }
		}

		public bool UseAdvancedSettings
		{
			get { return useAdvancedSettings; }
			set { useAdvancedSettings = value; }
		}

		public CloseSetting CloseProgramSetting
		{
			get { return closeProgramSetting; }
			set { closeProgramSetting = value; }
		}

		public CloseSetting CloseComputerSetting
		{
			get { return closeComputerSetting; }
			set { closeComputerSetting = value; }
		}

		public bool UsePaperLandscape
		{
			get { return usePaperLandscape; }
			set { usePaperLandscape = value; }
		}

		public bool UseBraille
		{
			get { return useBraille; }
			set { useBraille = value; }
		}

		public bool UseNumbers
		{
			get { return useNumbers; }
			set { useNumbers = value; }
		}

		public string PrinterName
		{
			get { return printerName; }
			set { printerName = value; }
		}

		public string BraillePrinterName
		{
			get { return braillePrinterName; }
			set { braillePrinterName = value; }
		}

		public ProgramLanguage Language
		{
			get { return language; }
			set { language = value; }
		}

		public Keys KeyUp
		{
			get { return keyUp; }
			set { keyUp = value; }
		}

		public Keys KeyDown
		{
			get { return keyDown; }
			set { keyDown = value; }
		}

		public Keys KeyRepeat
		{
			get { return keyRepeat; }
			set { keyRepeat = value; }
		}

		public Keys KeyForward
		{
			get { return keyForward; }
			set { keyForward = value; }
		}

		public Keys KeyConfirm
		{
			get { return keyConfirm; }
			set { keyConfirm = value; }
		}

		public Keys KeyToggleKeyboard
		{
			get { return keyToggleKeyboard; }
			set { keyToggleKeyboard = value; }
		}
		#endregion

		#region public definitions
		/// <summary>
		/// The members take the values 0, 1 and 2 in declaration order. Reordering them changes how
		/// stored values map back when read.
		/// </summary>
		public enum CloseSetting { cpsCloseInstantly, cpsConfirmClose, cpsDontClose };
		#endregion

		/// <summary>
		/// Leaves every field at its initializer value.
		/// </summary>
		public CalendarSettings()
		{
		}

		/// <summary>
		/// Field initializers run before this body. Only the background color, font and font color
		/// are replaced, and every other field keeps its default. The font is stored as the
		/// caller's reference, and a null font is accepted as is.
		/// </summary>
		public CalendarSettings(Color backgroundColor, Font font, Color fontColor)
		{
			backColor = backgroundColor;
			this.font = font;
			this.fontColor = fontColor;
		}
	}
}
