using System;
using System.Collections;
using System.Drawing;

namespace Fenvitra.Lantaro
{
	/// <summary>
	/// Base of the programs' settings: colours and font (from Fenvitra.Settings), kept in a file as one
	/// positional list. Subclasses append their values in GetSettingsList and, after calling the base
	/// SetSettingsFromList, read them from index 0: the base takes its own entries off the front.
	/// </summary>
	[Serializable]
	public class ProgramSettings : Fenvitra.Settings
	{
		public enum CloseSetting { cpsCloseInstantly, cpsCloseInstantlyWithSave, cpsConfirmClose, cpsDontClose }

		public ProgramSettings()
		{
		}

		public ProgramSettings(Color backgroundColor, Font font, Color fontColor) : base(backgroundColor, font, fontColor)
		{
		}

		public Color FontColor { get { return foreColor; } set { foreColor = value; } }

		protected virtual ArrayList GetSettingsList()
		{
			ArrayList list = new ArrayList();
			list.Add(backColor);
			list.Add(font);
			list.Add(foreColor);
			return list;
		}

		protected virtual void SetSettingsFromList(ArrayList list)
		{
			backColor = (Color)list[0];
			font = (Font)list[1];
			foreColor = (Color)list[2];
			list.RemoveRange(0, 3);
		}

		public bool SaveSettings(string filename)
		{
			ArrayList list = GetSettingsList();
			return Utilities.SaveList(filename, ref list);
		}

		/// <summary>
		/// False, and the settings unchanged, when the file is missing or unreadable.
		/// </summary>
		public bool LoadSettings(string filename)
		{
			ArrayList list = new ArrayList();
			if (!Utilities.LoadList(filename, ref list))
				return false;
			SetSettingsFromList(list);
			return true;
		}
	}
}
