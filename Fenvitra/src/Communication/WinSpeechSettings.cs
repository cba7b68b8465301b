/*
 * Extends the program settings with one speech flag. The flag is added to the list the base class
 * builds when settings are stored, and read back when settings are restored from such a list.
 */
using System;
using System.Drawing;
using System.Collections;

using Fenvitra;
using Fenvitra.Lantaro;

namespace Fenvitra.Communication
{
	/// <summary>
	/// Summary description for WinSpeech.
	/// </summary>
	public class WinSpeechSettings : ProgramSettings
	{
		private bool olderVoice = false;

		public bool OlderVoice
		{
			get{return olderVoice;}
			set{olderVoice = value;}
		}

		public WinSpeechSettings()
		{
		}

		public WinSpeechSettings(Color backgroundColor, Font font, Color fontColor): base(backgroundColor, font, fontColor)
		{
		}

		protected override ArrayList GetSettingsList() 	
		{
			ArrayList list = base.GetSettingsList();
				// The flag is appended after every entry the base class put in the list.
				list.Add(olderVoice);
			return list;
		}

		protected override void SetSettingsFromList(ArrayList list) 
		{
			try
			{			
				base.SetSettingsFromList(list);
				olderVoice = (bool)list[0];
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
