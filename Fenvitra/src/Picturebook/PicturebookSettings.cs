/*
 * Holds the picture book program's options (speech, file, printers, recorder path, five navigation
 * keys, language, colour, panel visibility and print settings) and converts them to and from a
 * positional ArrayList through the base settings class's overridable hooks. GetSettingsList
 * appends each field after the base entries in a fixed order, and SetSettingsFromList reads them
 * back by index, so the two orders must stay in step. Later entries are read only when the list is
 * long enough, and one missing older entry is patched in, so shorter saved lists still load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using Fenvitra.Lantaro;

namespace Fenvitra.Picturebook
{
	public class PicturebookSettings : ProgramSettings
	{
		private bool useActiveSpeech = false;
		private string filename = "";
		private bool usePaperLandscape = false;
		private string printerName = "";
        private string braillePrinterName = "";
		private string audioRecorderPath = "";
		/// <summary>
		/// Default navigation keys F1 to F5 stay in force until a loaded list overrides them at
		/// indices 6 to 10.
		/// </summary>
		private Keys keyUp = Keys.F1;
		private Keys keyDown = Keys.F2;
		private Keys keyRepeat = Keys.F3;
		private Keys keyForward = Keys.F4;
		private Keys keyConfirm = Keys.F5;
		private ProgramLanguage language = null;
		private Color programBackColor = Color.LightGray;
		private bool hardClose = false;
		
		/// <summary>
		/// These fields are marked optional so that serialized data lacking them can still be
		/// deserialized; they are also the entries at indices 14 to 18 that SetSettingsFromList
		/// reads only when present.
		/// </summary>
		[OptionalField]
		private bool showNavigationWindow = false;
		[OptionalField]
		private bool showLeftAndRightPanels = false;
		[OptionalField]
		private bool showMessagePanel = true;
		[OptionalField]
		private bool repeatWithConfirmkey = false;
        [OptionalField]
        private List<PictureBookPrintSettings> pictureBookPrintSettingsList = null;


        public bool UseActiveSpeech { get { return useActiveSpeech; } set { useActiveSpeech = value; } }
		public string Filename { get { return filename; } set { filename = value; } }
		public bool UsePaperLandscape { get { return usePaperLandscape; } set { usePaperLandscape = value; } }
		public string PrinterName { get { return printerName; } set { printerName = value; } }
        public string BraillePrinterName { get { return braillePrinterName; } set { braillePrinterName = value; } }
		public string AudioRecorderPath { get { return audioRecorderPath; } set { audioRecorderPath = value; } }
		public Keys KeyUp { get { return keyUp; } set { keyUp = value; } }
		public Keys KeyDown { get { return keyDown; } set { keyDown = value; } }
		public Keys KeyRepeat { get { return keyRepeat; } set { keyRepeat = value; } }
		public Keys KeyForward { get { return keyForward; } set { keyForward = value; } }
		public Keys KeyConfirm { get { return keyConfirm; } set { keyConfirm = value; } }
		public ProgramLanguage Language { get { return language; } set { language = value; } }
		public Color ProgramBackColor { get { return programBackColor; } set { programBackColor = value; } }
		public bool HardClose { get { return hardClose; } set { hardClose = value; } }
		public bool ShowNavigationWindow { get { return showNavigationWindow; } set { showNavigationWindow = value; } }
		public bool ShowLeftAndRightPanels {get { return showLeftAndRightPanels; } set { showLeftAndRightPanels = value; } }
		public bool ShowMessagePanel {get { return showMessagePanel; } set { showMessagePanel = value; } }
		public bool RepeatWithConfirmkey {get { return repeatWithConfirmkey; } set { repeatWithConfirmkey = value; } }
		public List<PictureBookPrintSettings> PictureBookPrintSettingsList {get { return pictureBookPrintSettingsList; } set { pictureBookPrintSettingsList = value; } }
		
		/// <summary>
		/// Leaves the print settings list null; it becomes an empty list only if
		/// SetSettingsFromList later runs with more than two entries.
		/// </summary>
		public PicturebookSettings() : base()
		{ }
		
		/// <summary>
		/// Starts with one default print settings entry, unlike the parameterless constructor.
		/// </summary>
		public PicturebookSettings(Color backgroundColor, Font font, Color fontColor) : base(backgroundColor, font, fontColor)
		{
			pictureBookPrintSettingsList = new List<PictureBookPrintSettings>();
            pictureBookPrintSettingsList.Add(new PictureBookPrintSettings());
        }

		#region methods overriding methods of Settings class
        /// <summary>
        /// New fields must be appended at the end here and read at the next index behind a Count
        /// guard in SetSettingsFromList, since saved lists are read by position.
        /// </summary>
        protected override ArrayList GetSettingsList()
		{
			ArrayList list = base.GetSettingsList();

			list.Add(useActiveSpeech);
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
			list.Add(programBackColor);
			list.Add(hardClose);
			list.Add(showNavigationWindow);
			list.Add(showLeftAndRightPanels);
			list.Add(showMessagePanel);
			list.Add(repeatWithConfirmkey);
			list.Add(pictureBookPrintSettingsList);
			return list;
		}

		/// <summary>
		/// Indices here count from 0 once the base call returns, and only the first entry is
		/// required. A stored value of a different type than the cast expects throws
		/// InvalidCastException.
		/// </summary>
		protected override void SetSettingsFromList(ArrayList list)
		{
			try
			{
				base.SetSettingsFromList (list);

				useActiveSpeech = (bool) list[0];
				if (list.Count > 1) filename = (string) list[1];
				// Past this check the list must hold at least 11 entries after any insert, since
				// indices up to 10 are read with no further guard.
				if (list.Count > 2)
				{
					// Indices 2 to 10 are read as one block once more than two entries exist.
					// Lists saved without the braille printer entry get the default inserted at its position.
					if (list[5] is Keys) list.Insert(4, braillePrinterName);
					usePaperLandscape = (bool) list[2];
					printerName = (string) list[3];
                    braillePrinterName = (string)list[4];
					audioRecorderPath = (string) list[5];
					keyUp = (Keys) list[6];
					keyDown = (Keys) list[7];
					keyRepeat = (Keys) list[8];
					keyForward = (Keys) list[9];
					keyConfirm = (Keys) list[10];
					if (list.Count > 11)
					{
						language = (ProgramLanguage) list[11];
					}
					if (list.Count > 12)
					{
						programBackColor = (Color) list[12];
					}
					if (list.Count > 13)
					{
						hardClose = (bool) list[13];
					}
					
					if (list.Count > 14) showNavigationWindow = (bool) list[14];
					if (list.Count > 15) showLeftAndRightPanels = (bool) list[15];
					if (list.Count > 16) showMessagePanel = (bool) list[16];
					if (list.Count > 17) repeatWithConfirmkey = (bool) list[17];
					if (list.Count > 18) pictureBookPrintSettingsList = (List<PictureBookPrintSettings>) list[18];
                    // Covers lists of 18 or fewer entries and a stored null, so the print settings
                    // list is non-null after any load that reaches this block.
                    if (pictureBookPrintSettingsList == null) pictureBookPrintSettingsList = new List<PictureBookPrintSettings>();
				}
				
			}
			catch (Exception exc)
			{
				// A failure propagates after the fields read before it have already been
				// overwritten, so a failed load can leave the object partly updated.
				throw exc;
			}
		}
		#endregion
	}
}
