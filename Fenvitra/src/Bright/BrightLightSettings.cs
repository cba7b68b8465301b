/*
 * Extends the shared program settings with a text file name, a printer name and a close-computer
 * choice, adding them to the list the base class builds and reading them back from a list.
 */
using System;
using System.Drawing;
using System.Collections;
using Fenvitra.Lantaro;
namespace Fenvitra.Bright
{
	public class BrightLightSettings:Fenvitra.Lantaro.ProgramSettings	
	{
		private string textFilename="";
		private string printerName="";
		/// <summary>
		/// Starts as cpsDontClose until it is set or loaded from a list.
		/// </summary>
		private ProgramSettings.CloseSetting closeComputerSetting=ProgramSettings.CloseSetting.cpsDontClose;

		public BrightLightSettings()
		{
		}
		public BrightLightSettings(Color backgroundColor,Font font, Color fontColor):base(backgroundColor, font, fontColor)
		{
		}
		public string TextFilename
		{
			get
			{
				return textFilename;
			}
			set
			{
				textFilename=value;
			}
		}
		public string PrinterName
		{
			get
			{
				return printerName;
			}
			set
			{
				printerName=value;
			}
		}
		public ProgramSettings.CloseSetting CloseComputerSetting
		{
			get
			{
				return closeComputerSetting;
			}
			set
			{
				closeComputerSetting=value;
			}
		}
		
		protected override ArrayList GetSettingsList()
		{
			ArrayList list=base.GetSettingsList ();
			// Appended after the base entries in this order: file name, printer name, close
			// setting.
			list.Add(textFilename);
			list.Add (printerName);
			list.Add (closeComputerSetting);
			return list;
		}
		protected override void SetSettingsFromList(ArrayList list)
		{
			try
			{
				base.SetSettingsFromList (list);
				// After the base class reads the list, the three values come from indices 0, 1 and
				// 2; an entry of the wrong type makes its cast throw, and the catch passes the
				// exception on.
				textFilename= (string)list[0];
				printerName=(string)list[1];
				closeComputerSetting=(ProgramSettings.CloseSetting)list [2];
			}
			catch (Exception e)
			{throw e;}
		}
	}
}
