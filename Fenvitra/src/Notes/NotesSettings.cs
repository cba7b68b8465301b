/*
 * Holds the Notes program's preferences on top of the shared ProgramSettings: speech and printing
 * options, an audio recorder path, a font plus fore and back colour for the centre node and for
 * each of four kinds of information entry, a user list and a password-verification flag. Each
 * value sits in a private field behind a plain get/set property. For the list form of the
 * settings, GetSettingsList appends these values after the base class's entries and
 * SetSettingsFromList reads them back by fixed position, so the two methods must name the fields
 * in the same order.
 */
using System.Collections;

namespace Fenvitra.Notes
{
	public class NotesSettings : Fenvitra.Lantaro.ProgramSettings
	{
		private bool useActiveSpeech = false;
		private string activeFilename = "";
		private bool usePaperLandscape = false;
		private string printerName = "";
		private string braillePrinterName = "";
		private string audioRecorderPath = "";

		/// <summary>
		/// Centre node defaults are Arial 12 bold, black on white. Fonts are handed out by
		/// reference through the properties, so disposing a font obtained from a getter disposes
		/// the one this instance still holds.
		/// </summary>
		private System.Drawing.Font centerNodeFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
		private System.Drawing.Color centerNodeForeColor = System.Drawing.Color.Black;
		private System.Drawing.Color centerNodeBackColor = System.Drawing.Color.White;

		/// <summary>
		/// The four information entry kinds (text, image, sound, video) share an Arial 8 underlined
		/// font and black text by default and differ only in background: light blue, light green,
		/// light pink and light yellow. Each kind gets its own Font instance, so replacing one
		/// leaves the others untouched.
		/// </summary>
		private System.Drawing.Font informationTextEntryFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Underline);
		private System.Drawing.Color informationTextEntryForeColor = System.Drawing.Color.Black;
		private System.Drawing.Color informationTextEntryBackColor = System.Drawing.Color.LightBlue;

		private System.Drawing.Font informationImageEntryFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Underline);
		private System.Drawing.Color informationImageEntryForeColor = System.Drawing.Color.Black;
		private System.Drawing.Color informationImageEntryBackColor = System.Drawing.Color.LightGreen;

		private System.Drawing.Font informationSoundEntryFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Underline);
		private System.Drawing.Color informationSoundEntryForeColor = System.Drawing.Color.Black;
		private System.Drawing.Color informationSoundEntryBackColor = System.Drawing.Color.LightPink;

		private System.Drawing.Font informationVideoEntryFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Underline);
		private System.Drawing.Color informationVideoEntryForeColor = System.Drawing.Color.Black;
		private System.Drawing.Color informationVideoEntryBackColor = System.Drawing.Color.LightYellow;

		/// <summary>
		/// Starts as an empty list rather than null, though the Users setter accepts any list, null
		/// included.
		/// </summary>
		private System.Collections.Generic.List<User> users = new System.Collections.Generic.List<User>();
		private bool usePasswordVerification = false;

		/// <summary>
		/// Leaves the base settings to the base class's parameterless constructor; the field
		/// initialisers above still supply the Notes defaults.
		/// </summary>
		public NotesSettings()
		{
		}
		/// <summary>
		/// Passes the general background colour, font and font colour to the base; every
		/// Notes-specific field keeps its initialiser default.
		/// </summary>
		public NotesSettings(System.Drawing.Color backgroundColor, System.Drawing.Font font, System.Drawing.Color fontColor) : base(backgroundColor, font, fontColor)
		{
		}
		public bool UseActiveSpeech
		{
			get { return useActiveSpeech; }
			set { useActiveSpeech = value; }
		}
		public string ActiveFilename
		{
			get { return activeFilename; }
			set { activeFilename = value; }
		}
		public bool UsePaperLandscape
		{
			get { return usePaperLandscape; }
			set { usePaperLandscape = value; }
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
		public string AudioRecorderPath
		{
			get { return audioRecorderPath; }
			set { audioRecorderPath = value; }
		}
		public System.Drawing.Font CenterNodeFont
		{
			get { return centerNodeFont; }
			set { centerNodeFont = value; }
		}
		public System.Drawing.Color CenterNodeForeColor
		{
			get { return centerNodeForeColor; }
			set { centerNodeForeColor = value; }
		}
		public System.Drawing.Color CenterNodeBackColor
		{
			get { return centerNodeBackColor; }
			set { centerNodeBackColor = value; }
		}
		public System.Drawing.Font InformationTextEntryFont
		{
			get { return informationTextEntryFont; }
			set { informationTextEntryFont = value; }
		}
		public System.Drawing.Color InformationTextEntryForeColor
		{
			get { return informationTextEntryForeColor; }
			set { informationTextEntryForeColor = value; }
		}
		public System.Drawing.Color InformationTextEntryBackColor
		{
			get { return informationTextEntryBackColor; }
			set { informationTextEntryBackColor = value; }
		}
		public System.Drawing.Font InformationImageEntryFont
		{
			get { return informationImageEntryFont; }
			set { informationImageEntryFont = value; }
		}
		public System.Drawing.Color InformationImageEntryForeColor
		{
			get { return informationImageEntryForeColor; }
			set { informationImageEntryForeColor = value; }
		}
		public System.Drawing.Color InformationImageEntryBackColor
		{
			get { return informationImageEntryBackColor; }
			set { informationImageEntryBackColor = value; }
		}
		public System.Drawing.Font InformationSoundEntryFont
		{
			get { return informationSoundEntryFont; }
			set { informationSoundEntryFont = value; }
		}
		public System.Drawing.Color InformationSoundEntryForeColor
		{
			get { return informationSoundEntryForeColor; }
			set { informationSoundEntryForeColor = value; }
		}
		public System.Drawing.Color InformationSoundEntryBackColor
		{
			get { return informationSoundEntryBackColor; }
			set { informationSoundEntryBackColor = value; }
		}
		public System.Drawing.Font InformationVideoEntryFont
		{
			get { return informationVideoEntryFont; }
			set { informationVideoEntryFont = value; }
		}
		public System.Drawing.Color InformationVideoEntryForeColor
		{
			get { return informationVideoEntryForeColor; }
			set { informationVideoEntryForeColor = value; }
		}
		public System.Drawing.Color InformationVideoEntryBackColor
		{
			get { return informationVideoEntryBackColor; }
			set { informationVideoEntryBackColor = value; }
		}
		/// <summary>
		/// Returns the live list, not a copy, so adding or removing users through it changes this
		/// settings object directly.
		/// </summary>
		public System.Collections.Generic.List<User> Users
		{
			get { return this.users; }
			set { this.users = value; }
		}
		public bool UsePasswordVerification
		{
			get { return usePasswordVerification; }
			set { this.usePasswordVerification = value; }
		}
		/// <summary>
		/// Extends the base list instead of starting a new one, so base entries come first and 23
		/// Notes values follow: six general options, then font, fore colour and back colour for the
		/// centre node and each of the four entry kinds, then the user list and the password flag.
		/// Bool and Color values are boxed into the ArrayList, while fonts and the user list go in
		/// as references.
		/// </summary>
		protected override ArrayList GetSettingsList()
		{
			ArrayList settingsList = base.GetSettingsList();
			settingsList.Add(useActiveSpeech);
			settingsList.Add(activeFilename);
			settingsList.Add(usePaperLandscape);
			settingsList.Add(printerName);
			settingsList.Add(braillePrinterName);
			settingsList.Add(audioRecorderPath);
			
			settingsList.Add(centerNodeFont);
			settingsList.Add(centerNodeForeColor);
			settingsList.Add(centerNodeBackColor);
			settingsList.Add(informationTextEntryFont);
			settingsList.Add(informationTextEntryForeColor);
			settingsList.Add(informationTextEntryBackColor);
			settingsList.Add(informationImageEntryFont);
			settingsList.Add(informationImageEntryForeColor);
			settingsList.Add(informationImageEntryBackColor);
			settingsList.Add(informationSoundEntryFont);
			settingsList.Add(informationSoundEntryForeColor);
			settingsList.Add(informationSoundEntryBackColor);
			settingsList.Add(informationVideoEntryFont);
			settingsList.Add(informationVideoEntryForeColor);
			settingsList.Add(informationVideoEntryBackColor);
			// Uses the property rather than the field; both yield the same list reference.
			settingsList.Add(Users);
			settingsList.Add(usePasswordVerification);			
			return settingsList;
		}
		/// <summary>
		/// Lets the base restore its own settings from the same list first, then unboxes each Notes
		/// value by a fixed index in the order GetSettingsList appended them. A new setting has to
		/// be appended in GetSettingsList and read here in the matching place.
		/// </summary>
		protected override void SetSettingsFromList(ArrayList list)
		{
			try
			{
				base.SetSettingsFromList(list);
				// Unboxing casts must match exactly: a null entry or a value of another type, such
				// as an int where a bool is expected, throws, and a list that is too short throws
				// at the first missing index.
				this.useActiveSpeech = ((bool)list[0]);
				this.activeFilename = ((string)list[1]);
				this.usePaperLandscape = ((bool)list[2]);
				this.printerName = ((string)list[3]);
				this.braillePrinterName = ((string)list[4]);
				this.audioRecorderPath = ((string)list[5]);

				this.centerNodeFont = (System.Drawing.Font)list[6];
				this.centerNodeForeColor = (System.Drawing.Color)list[7];
				this.centerNodeBackColor = (System.Drawing.Color)list[8];

				this.informationTextEntryFont = (System.Drawing.Font)list[9];
				this.informationTextEntryForeColor = (System.Drawing.Color)list[10];
				this.informationTextEntryBackColor = (System.Drawing.Color)list[11];

				this.informationImageEntryFont = (System.Drawing.Font)list[12];
				this.informationImageEntryForeColor = (System.Drawing.Color)list[13];
				this.informationImageEntryBackColor = (System.Drawing.Color)list[14];

				this.informationSoundEntryFont = (System.Drawing.Font)list[15];
				this.informationSoundEntryForeColor = (System.Drawing.Color)list[16];
				this.informationSoundEntryBackColor = (System.Drawing.Color)list[17];

				this.informationVideoEntryFont = (System.Drawing.Font)list[18];
				this.informationVideoEntryForeColor = (System.Drawing.Color)list[19];
				this.informationVideoEntryBackColor = (System.Drawing.Color)list[20];
				// Assigns through the property, so the caller's list is kept by reference, not
				// copied.
				this.Users = (System.Collections.Generic.List<User>)list[21];
				this.usePasswordVerification = ((bool)list[22]);
			}
			catch (System.Exception e)
			{
				// Any exception from the base or from a cast is passed on to the caller; fields
				// assigned before the failing entry keep their new values, so the object can be
				// left partly updated.
				throw (e);
			}
		}
	}
}
