using System;
using System.Collections;
using System.Windows.Forms;
using Fenvitra.Lantaro;

namespace Fenvitra.Puzzle
{
	/// <summary>
	/// The puzzle player's keys, whether the picture is covered by itself after ShowImageInterval
	/// milliseconds, and whether the navigation window shows. Appended after the base entries.
	/// </summary>
	[Serializable]
	public class PuzzleSettings : ProgramSettings
	{
		private Keys keyUp = Keys.F1;
		private Keys keyDown = Keys.F2;
		private Keys keyRepeat = Keys.F3;
		private Keys keyForward = Keys.F4;
		private Keys keyConfirm = Keys.F5;
		private bool flipImageAutomatically = true;
		/// <summary>
		/// In milliseconds, so 5000 is five seconds.
		/// </summary>
		private int showImageInterval = 5000;
		private bool showNavigationWindow = false;

		public Keys KeyUp { get { return keyUp; } set { keyUp = value; } }
		public Keys KeyDown { get { return keyDown; } set { keyDown = value; } }
		public Keys KeyRepeat { get { return keyRepeat; } set { keyRepeat = value; } }
		public Keys KeyForward { get { return keyForward; } set { keyForward = value; } }
		public Keys KeyConfirm { get { return keyConfirm; } set { keyConfirm = value; } }
		public bool FlipImageAutomatically { get { return flipImageAutomatically; } set { flipImageAutomatically = value; } }
		public int ShowImageInterval { get { return showImageInterval; } set { showImageInterval = value; } }
		public bool ShowNavigationWindow { get { return showNavigationWindow; } set { showNavigationWindow = value; } }

		protected override ArrayList GetSettingsList()
		{
			ArrayList list = base.GetSettingsList();
			// This order is the stored format, and SetSettingsFromList reads entries back by
			// position. New entries go at the end of both methods.
			list.Add(keyUp);
			list.Add(keyDown);
			list.Add(keyRepeat);
			list.Add(keyForward);
			list.Add(keyConfirm);
			list.Add(flipImageAutomatically);
			list.Add(showImageInterval);
			list.Add(showNavigationWindow);
			return list;
		}

		protected override void SetSettingsFromList(ArrayList list)
		{
			base.SetSettingsFromList(list);
			// Each cast must match the type added in GetSettingsList. A bool read as Keys throws
			// InvalidCastException.
			keyUp = (Keys)list[0];
			keyDown = (Keys)list[1];
			keyRepeat = (Keys)list[2];
			keyForward = (Keys)list[3];
			keyConfirm = (Keys)list[4];
			flipImageAutomatically = (bool)list[5];
			showImageInterval = (int)list[6];
			showNavigationWindow = (bool)list[7];
		}
	}
}
