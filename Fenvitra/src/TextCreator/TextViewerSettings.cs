/*
 * Holds the text viewer's options on top of the inherited ProgramSettings ones: file and printer
 * names, key bindings, language, feature flags, auto-save and the choice of starting input. Each
 * option is a private field behind a plain get/set property with no checks. For saving,
 * GetSettingsList appends every field to the list built by the base class in a fixed order.
 * SetSettingsFromList reads them back by position, so the two methods must list the fields in the
 * same order.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Drawing;

namespace Fenvitra.TextCreator
{
	/// <summary>
	/// Every property below reads or writes its backing field directly, so any value is stored as
	/// given, including null strings, a negative AutoSaveTime or a key already used by another
	/// binding.
	/// </summary>
	public class TextViewerSettings : Fenvitra.Lantaro.ProgramSettings
	{
		/// <summary>
		/// Backing field for Filename; like the other name and path fields it starts as an empty
		/// string rather than null.
		/// </summary>
		private string filename = "";
		private bool usePaperLandscape = false;
		// Vilken skrivare som ska användas vid utskrift
		private string printerName = "";
		private string braillePrinterName = "";
        // Sökvägen till Spridas röstinspelare
		private string audioRecorderPath = "";

		// Vilka tangenter som används till olika saker
		private Keys keyUp = Keys.F1;
		/// <summary>
		/// Each key default is a bare function key; the property stores any Keys value as is, so
		/// combinations with modifiers are kept too.
		/// </summary>
		private Keys keyDown = Keys.F2;
		private Keys keyRepeat = Keys.F3;
		private Keys keyForward = Keys.F4;
		private Keys keyConfirm = Keys.F5;

		// Språk
		private ProgramLanguage language = null;

		private bool userGetSounds = true;

		// Fil med makron
		private string macrosFilename = "";

		// Fil med förprogrammerade fraser
		[OptionalField]
		private string phrasesFilename = "";

		// Syns Spridas navigationsfönster?
		[OptionalField]
		private bool showNavigationWindow = false;

		// Ska textvisaren startas automatiskt vid start av Lantaro?
		private bool startAutomatically = true;

		// Ska textvisaren avslutas automatiskt vid avslut av Lantaro?
		private bool closeAutomatically = true;

		// Ska det gå att komma från menyn till texten?
		[OptionalField]
		private bool goToTextFromMenu = true;

		/// <summary>
		/// Fields marked OptionalField may be missing from a serialized stream without loading
		/// failing; deserialization does not run the initializers, so such a field is then left at
		/// its type default (false here), not the value written beside it.
		/// </summary>
		[OptionalField]
		private bool allowDeleteFiles = true;

		[OptionalField]
		private bool useNumbers = true;

		[OptionalField]
		private bool useSideWidth = true;

		[OptionalField]
		private bool useVerticalScroll = true;

		// Ska listan med förprogrammerade fraser syns?
		[OptionalField]
		private bool usePhraselist = true;

		[OptionalField]
		private bool useAutoSave = true;
		/// <summary>
		/// No range check is made, so zero or negative values are stored and saved unchanged.
		/// </summary>
		[OptionalField]
		private int autoSaveTime = 5;
		
		[OptionalField]
		private bool useDigitalTime = true;

		/// <summary>
		/// StartWithInput defaults to LatestActive and LatestActiveInput to Braille; they are
		/// separate fields, saved at their own list positions (18 and 26).
		/// </summary>
		[OptionalField]
		private Fenvitra.Lantaro.StartWithInputEnum startWithInput = Fenvitra.Lantaro.StartWithInputEnum.LatestActive;
		[OptionalField]
		private Fenvitra.Lantaro.StartWithInputEnum latestActiveInput = Fenvitra.Lantaro.StartWithInputEnum.Braille;

		[OptionalField]
		private bool useBraille = true;

		[OptionalField]
		private bool addSpace = false;

		[OptionalField]
		private bool useSocialStories = false;

		// Vilka tangenter som används för att öppna fraslistan respektive hämta ljud
		[OptionalField]
		private Keys keyPhraseList = Keys.F6;
		[OptionalField]
		private Keys keyGetSound = Keys.F5;

		// Ska programmet avslutas om tangenten Framåt trycks in när man redan är i slutet av texten?
		[OptionalField]
		private bool closeWithKeyForwardWhenAtEndOfText = false;
		
		// -------------------------
		// ------- Properties ------
		// -------------------------
        // Sökvägen till den fil som ska öppnas vid start
        public string Filename
		{
			set { filename = value; }
			get { return filename; }
		}
		public bool UsePaperLandscape
		{
			set { usePaperLandscape = value; }
			get { return usePaperLandscape; }
		}
		public string PrinterName
		{
			set { printerName = value; }
			get { return printerName; }
		}
		public string BraillePrinterName
		{
			set { braillePrinterName = value; }
			get { return braillePrinterName; }
		}
		public string AudioRecorderPath
		{
			set { audioRecorderPath = value; }
			get { return audioRecorderPath; }
		}

		public Keys KeyUp
		{
			set { keyUp = value; }
			get { return keyUp; }
		}
		public Keys KeyDown
		{
			set { keyDown = value; }
			get { return keyDown; }
		}
		public Keys KeyRepeat
		{
			set { keyRepeat = value; }
			get { return keyRepeat; }
		}
		public Keys KeyForward
		{
			set { keyForward = value; }
			get { return keyForward; }
		}
		public Keys KeyConfirm
		{
			set { keyConfirm = value; }
			get { return keyConfirm; }
		}
		public ProgramLanguage Language
		{
			set { language = value; }
			get { return language; }
		}

        public string MacrosFilename
		{
			set { macrosFilename = value; }
			get { return macrosFilename; }
		}
		public bool UserGetSounds
		{
			set { userGetSounds = value; }
			get { return userGetSounds; }
		}
		public bool StartAutomatically
		{
			set { startAutomatically = value; }
			get { return startAutomatically; }
		}
		public bool CloseAutomatically
		{
			set { closeAutomatically = value; }
			get { return closeAutomatically; }
		}
		public bool GoToTextFromMenu
		{
			set { goToTextFromMenu = value; }
			get { return goToTextFromMenu; }
		}
		public bool AllowDeleteFiles
		{
			set { allowDeleteFiles = value; }
			get { return allowDeleteFiles; }
		}
		public bool UseDigitalTime
		{
			set { useDigitalTime = value; }
			get { return useDigitalTime; }
		}
		public Fenvitra.Lantaro.StartWithInputEnum StartWithInput
		{
			set { startWithInput = value; }
			get { return startWithInput; }
		}
		public bool UseNumbers
		{
			set { useNumbers = value; }
			get {
				return useNumbers;
			}
		}
		public bool UseSideWidth
		{
			set { useSideWidth = value; }
			get { return useSideWidth; }
		}
		public bool UseVerticalScroll
		{
			set { useVerticalScroll = value; }
			get { return useVerticalScroll; }
		}
		public bool UsePhraselist
		{
			set { usePhraselist = value; }
			get { return usePhraselist; }
		}
		public bool UseAutoSave
		{
			set { useAutoSave = value; }
			get { return useAutoSave; }
		}
		public int AutoSaveTime
		{
			set { autoSaveTime = value; }
			get { return autoSaveTime; }
		}

		public string PhrasesFilename
		{
			set { phrasesFilename = value; }
			get { return phrasesFilename; }
		}
		public Fenvitra.Lantaro.StartWithInputEnum LatestActiveInput
		{
			set { latestActiveInput = value; }
			get { return latestActiveInput; }
		}
		public bool UseBraille
		{
			set { useBraille = value; }
			get { return useBraille; }
		}
		public bool AddSpace
		{
			set { addSpace = value; }
			get { return addSpace; }
		}
     
		public bool ShowNavigationWindow
		{
			set { showNavigationWindow = value; }
			get { return showNavigationWindow; }
		}
		public bool CloseWithKeyForwardWhenAtEndOfText
		{
			set { closeWithKeyForwardWhenAtEndOfText = value; }
			get { return closeWithKeyForwardWhenAtEndOfText; }
		}
		public bool UseSocialStories
		{
			set { useSocialStories = value; }
			get { return useSocialStories; }
		}
		public Keys KeyPhraseList
		{
			set { keyPhraseList = value; }
			get { return keyPhraseList; }
		}
		public Keys KeyGetSound
		{
			set { keyGetSound = value; }
			get { return keyGetSound; }
		}

		/// <summary>
		/// Every field declared here takes the initial value written beside it.
		/// </summary>
		public TextViewerSettings()
			: base()
		{
		}

		/// <summary>
		/// Only the appearance values go to the base class; the options declared here still start
		/// at their initializers.
		/// </summary>
		public TextViewerSettings(Color backgroundColor, Font font, Color fontColor)
			: base(backgroundColor, font, fontColor)
		{
		}

		/// <summary>
		/// Builds the list that is saved: the base class's entries first, then this class's 34
		/// fields in a fixed order that SetSettingsFromList depends on.
		/// </summary>
		protected override ArrayList GetSettingsList()
		{
			// Entries appended below come after whatever the base class put in, in exactly this
			// order.
			ArrayList list = base.GetSettingsList();
			list.Add(filename);
			list.Add(usePaperLandscape);
			list.Add(printerName);
			list.Add(braillePrinterName);
			list.Add(audioRecorderPath);
			list.Add(keyUp);
			list.Add(keyDown);
			list.Add(keyRepeat);
			list.Add(keyForward);
			list.Add(keyConfirm);
			list.Add(language);
			list.Add(macrosFilename);
			list.Add(userGetSounds);
			list.Add(startAutomatically);
			list.Add(closeAutomatically);
			list.Add(goToTextFromMenu);
			list.Add(allowDeleteFiles);
			list.Add(useDigitalTime);
			list.Add(startWithInput);
			list.Add(useNumbers);
			list.Add(useSideWidth);
			list.Add(useVerticalScroll);
			list.Add(usePhraselist);
			list.Add(useAutoSave);
			// Stored boxed as int, so SetSettingsFromList must unbox it as int; unboxing it as
			// another numeric type would throw InvalidCastException.
			list.Add(autoSaveTime);
			list.Add(phrasesFilename);
			list.Add(latestActiveInput);
			list.Add(useBraille);
			list.Add(addSpace);
			list.Add(useSocialStories);
			list.Add(keyPhraseList);
			list.Add(keyGetSound);
			list.Add(showNavigationWindow);
			list.Add(closeWithKeyForwardWhenAtEndOfText);
			return list;
		}

		/// <summary>
		/// Restores the fields from a list made by GetSettingsList, each by a fixed index, and
		/// passes any failure on to the caller.
		/// </summary>
		protected override void SetSettingsFromList(ArrayList list)
		{
			try
			{
				// Runs before any field here is read, so the base class handles its part of the
				// list first.
				base.SetSettingsFromList(list);
				// Each index matches the place at which GetSettingsList appends the field, from
				// filename at 0 to closeWithKeyForwardWhenAtEndOfText at 33; adding a field means
				// appending it in both methods at the same position.
				filename = (string)list[0]; 
				usePaperLandscape = (bool)list[1];
				printerName = (string)list[2];
				braillePrinterName = (string)list[3];
				audioRecorderPath = (string)list[4];
				keyUp = (Keys)list[5];
				keyDown = (Keys)list[6];
				keyRepeat = (Keys)list[7];
				keyForward = (Keys)list[8];
				keyConfirm = (Keys)list[9];
				// A null entry is accepted here and for the string fields, but for the bool, int,
				// Keys and enum fields unboxing null throws NullReferenceException.
				language = (ProgramLanguage)list[10];
				macrosFilename = (string)list[11];
				userGetSounds = (bool)list[12];
				startAutomatically = (bool)list[13];
				closeAutomatically = (bool)list[14];
				goToTextFromMenu = (bool)list[15];
				allowDeleteFiles = (bool)list[16];
				useDigitalTime = (bool)list[17];
				startWithInput = (Fenvitra.Lantaro.StartWithInputEnum)list[18];
				useNumbers = (bool)list[19];
				useSideWidth = (bool)list[20];
				useVerticalScroll = (bool)list[21];
				usePhraselist = (bool)list[22];
				useAutoSave = (bool)list[23];
				autoSaveTime = (int)list[24];
				phrasesFilename = (string)list[25];
				latestActiveInput = (Fenvitra.Lantaro.StartWithInputEnum)list[26];
				useBraille = (bool)list[27];
				addSpace = (bool)list[28];
				useSocialStories = (bool)list[29];
				keyPhraseList = (Keys)list[30];
				keyGetSound = (Keys)list[31];
				showNavigationWindow = (bool)list[32];
				// This is the highest index read; a shorter list throws
				// ArgumentOutOfRangeException partway through, after the fields before it have
				// already been overwritten.
				closeWithKeyForwardWhenAtEndOfText = (bool)list[33];
			}
			catch (Exception e)
			{
				// Any exception from the base call, an index or a cast reaches the caller; nothing
				// is swallowed and no field is reset.
				throw e;
			}
		}
	}
}
