using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Collections;
using System.Resources;
using System.Runtime.InteropServices;

using Fenvitra.TrueFalse;
using Fenvitra.Picturebook;
using Fenvitra.Conversation.Interfaces;
using Fenvitra.Conversation;
using Fenvitra.Play;
using static Fenvitra.Time.Calendar;
using Fenvitra.Mail;
using System.Runtime.Serialization.Formatters.Binary;


namespace Fenvitra
{
	/// <summary>
	/// Utility class contains some usefull methods to the program
	/// </summary>
	public class Utilities
	{
        #region System.Runtime.InteropServices imports
        /// <summary>
		/// Holds data received from the Shell when using SHGetFileInfo
		/// </summary>
		public struct SHFILEINFO 
		{
			/// <summary>
			/// Icon handle
			/// </summary>
			public IntPtr hIcon;
			/// <summary>
			/// Icon index
			/// </summary>
			public int iIcon;
			/// <summary>
			/// File attributes
			/// </summary>
			public uint dwAttributes;
			/// <summary>
			/// Display name of icon
			/// </summary>
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
			public string szDisplayName;
			/// <summary>
			/// Type of icon
			/// </summary>
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		};
		private const int SHGFI_ICON = 0x000000100;     // get icon
		private const int SHGFI_SMALLICON = 0x000000001; // get small icon
		private const int SHGFI_LARGEICON = 0x000000000; // get large icon
		private const int SW_SHOW = 5;
		private const int SW_RESTORE = 9;

		[System.Runtime.InteropServices.DllImport("Shell32.dll")]
		public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, uint uFlags);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern IntPtr GetForegroundWindow();
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);
		[System.Runtime.InteropServices.DllImport("User32.dll")]
		static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern bool IsIconic(IntPtr hWnd);
		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
		static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern bool BringWindowToTop(IntPtr hWnd);
		[System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
		static extern bool SystemParametersInfo(uint uiAction, uint uiParam, IntPtr pvParam, uint fWinIni);
		private const uint SPI_GETFOREGROUNDLOCKTIMEOUT = 0x00002000;
		private const uint SPI_SETFOREGROUNDLOCKTIMEOUT = 0x00002001;
		private const int SPIF_SENDCHANGE = 0x2;
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }
        internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
        internal const int TOKEN_QUERY = 0x00000008;
        internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        internal const int EWX_LOGOFF = 0x00000000;
        internal const int EWX_SHUTDOWN = 0x00000001;
        internal const int EWX_REBOOT = 0x00000002;
        internal const int EWX_FORCE = 0x00000004;
        internal const int EWX_POWEROFF = 0x00000008;
        internal const int EWX_FORCEIFHUNG = 0x00000010;
        [System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetCurrentProcess();
        [System.Runtime.InteropServices.DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);
        [System.Runtime.InteropServices.DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);
        [System.Runtime.InteropServices.DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool ExitWindowsEx(int flg, int rea);
        #endregion

        public static System.Threading.Thread thread1;

        /// <summary>
        /// Contains path to the default picture book directory
        /// </summary>
		private static string defaultPictureBookPath = "";
        /// <summary>
        /// Contains path to the default question directory
        /// </summary>
		private static string defaultQuestionPath = "";
        /// <summary>
        /// Contains path to time table directory
        /// </summary>
        private static string timeTableFilePath = "";
        /// <summary>
        /// Contains path to special time tables directory
        /// </summary>
        private static string timeTableSpecialFilePath = "";
        /// <summary>
        /// Contains path to calendar directory
        /// </summary>
        private static string calendarFilePath = "";
        /// <summary>
        /// Contains path to talk directory
        /// </summary>
        private static string defaultTalkPath = "";
        /// <summary>
        /// Contains path to social story directory
        /// </summary>
        private static string defaultSocialStoryPath = "";
        /// <summary>
        /// Contains path to wav directory
        /// </summary>
        private static string defaultWavPath = "";
        /// <summary>
        /// Contains path to mp3 directory
        /// </summary>
        private static string defaultMP3Path = "";
        
        /// <summary>
        /// Property to read, write the default picture book path
        /// </summary>
		public static string DefaultPictureBookPath
		{
			get
			{
				return defaultPictureBookPath;
			}
			set
			{
				defaultPictureBookPath = value;
			}
		}

        /// <summary>
        /// Property to read, write the default question path
        /// </summary>
		public static string DefaultQuestionPath
		{
			get
			{
				return defaultQuestionPath;
			}
			set
			{
				defaultQuestionPath = value;
			}
		}

        /// <summary>
        /// Property to read, write the time table path
        /// </summary>
        public static string TimeTableFilePath
        {
            get
            {
                return timeTableFilePath;
            }
            set
            {
                timeTableFilePath = value;
            }
        }

        /// <summary>
        /// Property to read, write the special time tables path
        /// </summary>
        public static string TimeTableSpecialFilePath
        {
            get
            {
                return timeTableSpecialFilePath;
            }
            set
            {
                timeTableSpecialFilePath = value;
            }
        }

        /// <summary>
        /// Write/read calendar file path
        /// </summary>
        public static string CalendarFilePath
        {
            get
            {
                return calendarFilePath;
            }
            set
            {
                calendarFilePath = value;
            }
        }

        /// <summary>
        /// Write/read talk path
        /// </summary>
        public static string DefaultTalkPath
        {
            get
            {
                return defaultTalkPath;
            }
            set
            {
                defaultTalkPath = value;
            }
        }

        /// <summary>
        /// Write/read socialstory path
        /// </summary>
        public static string DefaultSocialStoryPath
        {
            get
            {
                return defaultSocialStoryPath;
            }
            set
            {
                defaultSocialStoryPath = value;
            }
        }
        
        /// <summary>
        /// Write/read wav path
        /// </summary>
        public static string DefaultWavPath
        {
            get
            {
                return defaultWavPath;
            }
            set
            {
                defaultWavPath = value;
                if (defaultWavPath.Length > 0)
                    if (defaultWavPath[defaultWavPath.Length - 1] != '\\')
                        defaultWavPath += "\\";
            }
        }
            
        /// <summary>
        /// Write/read mp3 path
        /// </summary>
        public static string DefaultMP3Path
        {
            get
            {
                return defaultMP3Path;
            }
            set
            {
                defaultMP3Path = value;
                if (defaultMP3Path.Length > 0)
                    if (defaultMP3Path[defaultMP3Path.Length - 1] != '\\')
                        defaultMP3Path += "\\";
            }
        }
        
        #region Public static functions
        #region Winbraille

        /// <summary>
        /// If the printout is to be embossed use overload with noOfCopies... Creates a ".cmd" file that
        /// WinBraille can read. Sends the command to WinBraille.
        /// </summary>
        /// <param name="fileToPrint">The file to print. Must be an Page-Braille-file (.pb)</param>
        /// <param name="templateFilename">The page layout template which defines page size etc.</param>
        /// <param name="printerName">The name of the printers</param>
        /// <param name="noOfCopies">No. of copies to print</param>
        /// <param name="targetPath">Path and filename to the location where the ".cmd" file should be stored. For instance C:\Winbraille\Cmdfiles\TestCmdfile.cmd </param>
        /// <param name="deleteFileToPrintAfterPrinting">Choose true to delete file to print when printed successfully</param>
        public static void CreateWinBrailleCommandFile(string fileToPrint, string templateFilename, string printerName,
            int noOfCopies, string targetPath, bool deleteFileToPrintAfterPrinting)
        {
            CreateWinBrailleCommandFile(fileToPrint, templateFilename, printerName,
                    noOfCopies, targetPath, deleteFileToPrintAfterPrinting, true);
        }


        /// <summary>
        /// Creates a ".cmd" file that WinBraille can read. 
        /// Sends the command to WinBraille.
        /// </summary>
        /// <param name="fileToPrint">The file to print. Must be an Page-Braille-file (.pb)</param>
        /// <param name="templateFilename">The page layout template which defines page size etc.</param>
        /// <param name="printerName">The name of the printers</param>
        /// <param name="noOfCopies">No. of copies to print</param>
        /// <param name="targetPath">Path and filename to the location where the ".cmd" file should be stored. For instance C:\Winbraille\Cmdfiles\TestCmdfile.cmd </param>
        /// <param name="deleteFileToPrintAfterPrinting">Choose true to delete file to print when printed successfully</param>
        /// <param name="emboss">If true embossnig is done by this command</param>
        public static void CreateWinBrailleCommandFile(string fileToPrint, string templateFilename, string printerName, 
            int noOfCopies, string targetPath, bool deleteFileToPrintAfterPrinting, bool emboss)
        {
            TextWriter sw = null;
            FileStream fs = null;
            try
            {
                fs = new FileStream(targetPath, FileMode.Create, FileAccess.Write);
                sw = new StreamWriter(fs, Encoding.Default);

                sw.WriteLine("FileOpen(" + fileToPrint + ", " + templateFilename + ")");
                sw.WriteLine("Translate");
                if (emboss)
                    sw.WriteLine("Emboss(" + printerName + ", " + noOfCopies + ")");
                sw.WriteLine("FileClose(" + fileToPrint + ")");
                sw.WriteLine("DeleteFile(" + targetPath + ")");
                if (deleteFileToPrintAfterPrinting)
                    sw.WriteLine("DeleteFile(" + fileToPrint + ")");

                if (emboss)
                    sw.WriteLine("Quit");
            }
            catch (Exception)
            {
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }

            
        }
        #endregion Winbraille

        #region Calendar stuff
        /// <summary>
        /// Writes settings to a file
        /// </summary>
        /// <param name="settings">CalenderSettings to save</param>
        /// <param name="filename">Filename to write to</param>
        /// <returns>True if successfull</returns>
        public static bool SaveSettings(Fenvitra.Calendar.CalendarSettings settings, string filename)
        {
            ArrayList setting = new ArrayList();
            setting.Add(settings);
            try
            {
                SaveList(filename, ref setting);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads settings from a file
        /// </summary>
        /// <param name="filename">File to read from</param>
        /// <param name="calendarSettings">Settings written to</param>
        /// <returns>True if successfull</returns>
        public static bool LoadSettings(string filename, ref Fenvitra.Calendar.CalendarSettings calendarSettings)
        {
            ArrayList temp = new ArrayList();
            try
            {
                LoadList(filename, ref temp);
                if (temp.Count > 0)
                    calendarSettings = (Fenvitra.Calendar.CalendarSettings)temp[0];
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the time of the day in a digital format, and returns it as a
        /// string.
        /// </summary>
        /// <param name="time">The time to be converted to a string.</param>
        /// <param name="resources">ResourceManager where strings are read from</param>
        /// <returns>The time of the day in digital format.</returns>
        public static string GetDigitalTimeStr(DateTime time, ResourceManager resources)
        {
            // Avoid problems when reading time strings from the, sometimes,
            // inefficient SAPI.
            // For example, gives 1 o'clock in the night instead of the
            // correct 1 o'clock in the afternoon for 13:00
            string res = resources.GetString("s_TimeIs") + " ";

            if (time.Hour < 10)
                res += "0";

            res += time.Hour + ": ";

            if (time.Minute < 10)
                res += "0";

            res += time.Minute;

            return res;
        }

        /// <summary>
        /// Gets the time of the day, and returns it as a string.
        /// </summary>
        /// <param name="time">The time to be converted to a string.</param>
        /// <param name="resources">ResourceManager where strings are read from</param>
        /// <returns>The time of the day.</returns>
        public static string GetTimeStr(DateTime time, ResourceManager resources, string language, string SamiRecordedSoundsPath)
        {
            if (language == "nl-BE")
            {
                return GetTimeStrSami(time, SamiRecordedSoundsPath);
            }
            // Avoid problems when reading time strings from the, sometimes,
            // inefficient SAPI.
            // For example, gives 1 o'clock in the night instead of the
            // correct 1 o'clock in the afternoon for 13:00
            string res = resources.GetString("s_TimeIs") + " ";

            bool moreThanHalfPastHour = time.Minute > 24;   // true if time is between, for instance, 34 to 59 minutes past hour.
            int value;

            if (time.Minute > 0)
            {
                if (time.Minute < 25)
                {
                    if (time.Minute == 15)
                        res += resources.GetString("s_kvao");
                    else if (time.Minute == 1)
                        res += resources.GetString("s_1b") + resources.GetString("s_mino");
                    else
                        res += resources.GetString("s_" + time.Minute.ToString()) + resources.GetString("s_minso");
                }
                else if (time.Minute < 29)
                    res += resources.GetString("s_" + (30 - time.Minute).ToString()) + resources.GetString("s_minsih");
                else if (time.Minute == 29)
                    res += resources.GetString("s_1b") + resources.GetString("s_minih");
                else if (time.Minute == 30)
                    res += resources.GetString("s_halv");
                else if (time.Minute == 31)
                    res += resources.GetString("s_1b") + resources.GetString("s_minoh");
                else if (time.Minute < 36)
                    res += resources.GetString("s_" + (time.Minute - 30).ToString()) + resources.GetString("s_minsoh");
                else
                {
                    if (time.Minute == 45)
                        res += resources.GetString("s_kvai");
                    else if (time.Minute == 59)
                        res += resources.GetString("s_1b") + resources.GetString("s_mini");
                    else
                        res += resources.GetString("s_" + (60 - time.Minute).ToString()) + resources.GetString("s_minsi");
                }

                res += " ";

                if (time.Hour == 1 || time.Hour == 13)
                    if (moreThanHalfPastHour)
                        res += resources.GetString("s_2");
                    else
                        res += resources.GetString("s_ett");

                else if (time.Hour == 0 || time.Hour == 12)
                    if (moreThanHalfPastHour)
                        res += resources.GetString("s_ett");
                    else
                        res += resources.GetString("s_12");
                else
                {
                    value = time.Hour;
                    if (value > 12)
                        value -= 12;
                    if (moreThanHalfPastHour)
                        value++;
                    res += resources.GetString("s_" + value.ToString());
                }
            }
            else
            {
                if (time.Hour == 1 || time.Hour == 13)
                    res += resources.GetString("s_ett");
                else
                {
                    value = time.Hour;
                    if (value > 12)
                        value -= 12;
                    else if (value == 0)
                        value = 12;
                    res += resources.GetString("s_" + value.ToString());
                }
            }

            return res;
        }

        public static string GetTimeStrSami(DateTime time, string SamiRecordedSoundsPath)
        {
            // Avoid problems when reading time strings from the, sometimes,
            // inefficient SAPI.
            // For example, gives 1 o'clock in the night instead of the
            // correct 1 o'clock in the afternoon for 13:00
            string res = "";
            if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_TimeIs.wav"))
                res = "[" + SamiRecordedSoundsPath + "s_TimeIs.wav]";

            bool moreThanHalfPastHour = time.Minute > 24;   // true if time is between, for instance, 34 to 59 minutes past hour.
            int value;

            if (time.Minute > 0)
            {
                if (time.Minute < 25)
                {
                    if (time.Minute == 15)
                    {
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_kvao.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_kvao.wav]";
                    }
                    else if (time.Minute == 1)
                    {
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_1.wav]";
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_mino.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_mino.wav]";
                    }
                    else
                    {
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_" + time.Minute.ToString() + ".wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_" + time.Minute.ToString() + ".wav]";
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_minso.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_minso.wav]";
                    }
                }
                else if (time.Minute < 29)
                {
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_" + (30 - time.Minute).ToString() + ".wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_" + (30 - time.Minute).ToString() + ".wav]";
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_minsih.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_minsih.wav]";
                }
                else if (time.Minute == 29)
                {
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_1.wav]";
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_minih.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_minih.wav]";
                }
                else if (time.Minute == 30)
                {
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_halv.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_halv.wav]";
                }
                else if (time.Minute == 31)
                {
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_1.wav]";
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_minoh.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_minoh.wav]";
                }
                else if (time.Minute < 36)
                {
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_" + (time.Minute - 30).ToString() + ".wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_" + (time.Minute - 30).ToString() + ".wav]";
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_minsoh.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_minsoh.wav]";
                }
                else
                {
                    if (time.Minute == 45)
                    {
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_kvai.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_kvai.wav]";
                    }
                    else if (time.Minute == 59)
                    {
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_1.wav]";
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_mini.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_mini.wav]";
                    }
                    else
                    {
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_" + (60 - time.Minute).ToString() + ".wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_" + (60 - time.Minute).ToString() + ".wav]";
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_minsi.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_minsi.wav]";
                    }
                }

                if (time.Hour == 1 || time.Hour == 13)
                {
                    if (moreThanHalfPastHour)
                    {
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_2.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_2.wav]";
                        else if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_1.wav]";
                    }
                    else if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_1.wav]";
                }
                else if (time.Hour == 0 || time.Hour == 12)
                {
                    if (moreThanHalfPastHour)
                    {
                        if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_1.wav]";
                        else if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_12.wav"))
                            res += "[" + SamiRecordedSoundsPath + "s_12.wav]";
                    }
                    else if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_12.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_12.wav]";
                }
                else
                {
                    value = time.Hour;
                    if (value > 12)
                        value -= 12;
                    if (moreThanHalfPastHour)
                        value++;
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_" + value.ToString() + ".wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_" + value.ToString() + ".wav]";
                }
            }
            else
            {
                if (time.Hour == 1 || time.Hour == 13)
                {
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_1.wav]";
                }
                else
                {
                    value = time.Hour;
                    if (value > 12)
                        value -= 12;
                    else if (value == 0)
                        value = 12;
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_" + value.ToString() + ".wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_" + value.ToString() + ".wav]";
                }
            }

            return res;
        }

        /// <summary>
        /// Gets today's current date as a string, and returns it.
        /// </summary>
        /// <param name="date">The date of today.</param>
        /// <param name="noForDay">Pas true if you want number to be no for ( 1 not 1a)</param>
        /// <returns>Today's current date as a string.</returns>
        public static string GetDateString(DateTime date, bool noForDay, ResourceManager resources, string language, string SamiRecordedSoundsPath)
        {
            if (!noForDay && language == "nl-BE")
            {
                return GetDateStringSami(date, SamiRecordedSoundsPath);
            }
            int dayOfWeek = (int)date.DayOfWeek;

            if (dayOfWeek == 0) dayOfWeek = 7;

            string res = resources.GetString("s_day" + dayOfWeek.ToString()) + " ";

            if (language == "de") res = res.Trim() + ", ";

            if (noForDay)
            {
                res += date.Day;
            }
            else
            {

                switch (date.Day)
                {
                    case 1:
                        res += resources.GetString("s_1a");
                        break;
                    case 2:
                        res += resources.GetString("s_2a");
                        break;
                    case 3:
                        res += resources.GetString("s_3e");
                        break;
                    case 4:
                        res += resources.GetString("s_4e");
                        break;
                    case 5:
                        res += resources.GetString("s_5e");
                        break;
                    case 6:
                        res += resources.GetString("s_6e");
                        break;
                    case 7:
                        res += resources.GetString("s_7e");
                        break;
                    case 8:
                        res += resources.GetString("s_8e");
                        break;
                    case 9:
                        res += resources.GetString("s_9e");
                        break;
                    case 10:
                        res += resources.GetString("s_10e");
                        break;
                    case 11:
                        res += resources.GetString("s_11e");
                        break;
                    case 12:
                        res += resources.GetString("s_12e");
                        break;
                    case 13:
                        res += resources.GetString("s_13e");
                        break;
                    case 14:
                        res += resources.GetString("s_14e");
                        break;
                    case 15:
                        res += resources.GetString("s_15e");
                        break;
                    case 16:
                        res += resources.GetString("s_16e");
                        break;
                    case 17:
                        res += resources.GetString("s_17e");
                        break;
                    case 18:
                        res += resources.GetString("s_18e");
                        break;
                    case 19:
                        res += resources.GetString("s_19e");
                        break;
                    case 20:
                        res += resources.GetString("s_20e");
                        break;
                    case 21:
                        res += resources.GetString("s_21e");
                        break;
                    case 22:
                        res += resources.GetString("s_22e");
                        break;
                    case 23:
                        res += resources.GetString("s_23e");
                        break;
                    case 24:
                        res += resources.GetString("s_24e");
                        break;
                    case 25:
                        res += resources.GetString("s_25e");
                        break;
                    case 26:
                        res += resources.GetString("s_26e");
                        break;
                    case 27:
                        res += resources.GetString("s_27e");
                        break;
                    case 28:
                        res += resources.GetString("s_28e");
                        break;
                    case 29:
                        res += resources.GetString("s_29e");
                        break;
                    case 30:
                        res += resources.GetString("s_30e");
                        break;
                    case 31:
                        res += resources.GetString("s_31a");
                        break;

                }

            }
            if (language == "de") res += ".";

            if (date.Month < 10)
                res += " " + resources.GetString("s_mon0" + date.Month.ToString());
            else
                res += " " + resources.GetString("s_mon" + date.Month.ToString());

            res += " " + date.Year;

            return res;
        }

        private static string GetDateStringSami(DateTime date, string SamiRecordedSoundsPath)
        {
            int dayOfWeek = (int)date.DayOfWeek;

            if (dayOfWeek == 0) dayOfWeek = 7;

            string res = "";
            string resFile = SamiRecordedSoundsPath + "s_day" + dayOfWeek.ToString() + ".wav";
            if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_day" + dayOfWeek.ToString() + ".wav"))
                res = "[" + SamiRecordedSoundsPath + "s_day" + dayOfWeek.ToString() + ".wav]";

            switch (date.Day)
            {
                case 1:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_1a.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_1a.wav]";
                    break;
                case 2:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_2a.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_2a.wav]";
                    break;
                case 3:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_3e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_3e.wav]";
                    break;
                case 4:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_4e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_4e.wav]";
                    break;
                case 5:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_5e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_5e.wav]";
                    break;
                case 6:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_6e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_6e.wav]";
                    break;
                case 7:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_7e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_7e.wav]";
                    break;
                case 8:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_8e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_8e.wav]";
                    break;
                case 9:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_9e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_9e.wav]";
                    break;
                case 10:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_10e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_10e.wav]";
                    break;
                case 11:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_11e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_11e.wav]";
                    break;
                case 12:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_12e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_12e.wav]";
                    break;
                case 13:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_13e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_13e.wav]";
                    break;
                case 14:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_14e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_14e.wav]";
                    break;
                case 15:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_15e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_15e.wav]";
                    break;
                case 16:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_16e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_16e.wav]";
                    break;
                case 17:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_17e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_17e.wav]";
                    break;
                case 18:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_18e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_18e.wav]";
                    break;
                case 19:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_19e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_19e.wav]";
                    break;
                case 20:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_20e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_20e.wav]";
                    break;
                case 21:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_21e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_21e.wav]";
                    break;
                case 22:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_22e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_22e.wav]";
                    break;
                case 23:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_23e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_23e.wav]";
                    break;
                case 24:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_24e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_24e.wav]";
                    break;
                case 25:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_25e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_25e.wav]";
                    break;
                case 26:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_26e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_26e.wav]";
                    break;
                case 27:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_27e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_27e.wav]";
                    break;
                case 28:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_28e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_28e.wav]";
                    break;
                case 29:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_29e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_29e.wav]";
                    break;
                case 30:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_30e.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_30e.wav]";
                    break;
                case 31:
                    if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_31a.wav"))
                        res += "[" + SamiRecordedSoundsPath + "s_31a.wav]";
                    break;
            }

            if (date.Month < 10)
            {
                if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_mon0" + date.Month.ToString() + ".wav"))
                    res += "[" + SamiRecordedSoundsPath + "s_mon0" + date.Month.ToString() + ".wav]";
            }
            else
            {
                if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_mon" + date.Month.ToString() + ".wav"))
                    res += "[" + SamiRecordedSoundsPath + "s_mon" + date.Month.ToString() + ".wav]";
            }

            if (System.IO.File.Exists(SamiRecordedSoundsPath + "s_Year" + date.Year.ToString() + ".wav"))
                res += "[" + SamiRecordedSoundsPath + "s_Year" + date.Year.ToString() + ".wav]";

            return res;

        }

        #endregion Calendar stuff

        /// <summary>
        /// Transforms the color of a supplied bitmap to the specified
        /// color. The bitmap must be a structure that resembles a brush
        /// handle. The mask color is transparent, and will not be affected.
        /// </summary>
        /// <param name="original">The image to transform the color for.</param>
        /// <param name="color">The color to transform the highlighting
        /// (opaque) parts of the bitmap into.</param>
        /// <param name="padding">The padding to apply the new bitmap
        /// with.</param>
        /// <returns>A bitmap with the transformed colors.</returns>
        public static Bitmap TransformColors(Bitmap original, Color color, int padding)
        {
            return TransformColors(original, color, padding, padding, padding, padding);
        }


        /// <summary>
        /// Transforms the color of a supplied bitmap to the specified
        /// color. The bitmap must be a structure that resembles a brush
        /// handle. The mask color is transparent, and will not be affected.
        /// </summary>
        /// <param name="original">The image to transform the color for.</param>
        /// <param name="color">The color to transform the highlighting
        /// (opaque) parts of the bitmap into.</param>
        /// <param name="paddingTopBottom">The padding to apply on the top and bottom portions of the new bitmap.</param>
        /// <param name="paddingRightLeft">The padding to apply on the left and right of the new bitmap.</param>
        /// <returns>A bitmap with the transformed colors.</returns>
        public static Bitmap TransformColors(Bitmap original, Color color, int paddingTopBottom, int paddingRightLeft)
        {
            return TransformColors(original, color, paddingTopBottom, paddingTopBottom, paddingRightLeft, paddingRightLeft);
        }


        /// <summary>
        /// Transforms the color of a supplied bitmap to the specified
        /// color. The bitmap must be a structure that resembles a brush
        /// handle. The mask color is transparent, and will not be affected.
        /// </summary>
        /// <param name="original">The image to transform the color for.</param>
        /// <param name="color">The color to transform the highlighting
        /// (opaque) parts of the bitmap into.</param>
        /// <param name="paddingTop">The padding to apply on the top of the new bitmap.</param>
        /// <param name="paddingBottom">The padding to apply on the bottom of the new bitmap.</param>
        /// <param name="paddingLeft">The padding to apply on the left side of the new bitmap.</param>
        /// <param name="paddingRight">The padding to apply on right side of the new bitmap.</param>
        /// <returns>A bitmap with the transformed colors.</returns>
		public static Bitmap TransformColors(Bitmap original, Color color, int paddingTop, int paddingBottom, int paddingLeft, int paddingRight)
        {
            return TransformColors(original, color, paddingTop, paddingBottom, paddingLeft, paddingRight, Color.Transparent);
        }


        /// <summary>
        /// Transforms the color of a supplied bitmap to the specified
        /// color. The bitmap must be a structure that resembles a brush
        /// handle. The mask color is transparent, and will not be affected.
        /// </summary>
        /// <param name="original">The image to transform the color for.</param>
        /// <param name="color">The color to transform the highlighting
        /// (opaque) parts of the bitmap into.</param>
        /// <param name="paddingTop">The padding to apply on the top of the new bitmap.</param>
        /// <param name="paddingBottom">The padding to apply on the bottom of the new bitmap.</param>
        /// <param name="paddingLeft">The padding to apply on the left side of the new bitmap.</param>
        /// <param name="paddingRight">The padding to apply on right side of the new bitmap.</param>
        /// <param name="backColor">The background color of the new image.</param>
        /// <returns>A bitmap with the transformed colors.</returns>
        /// <example>
        /// Bitmap originlaB = new Bitmap("file.bmp");
        /// Bitmap processedB = Utilities.TransformColors( originalB, Color.Fucsia, 3); 
        /// </example>
        public static Bitmap TransformColors(Bitmap original, Color color, int paddingTop, int paddingBottom, int paddingLeft, int paddingRight, Color backColor)
		{
			Bitmap produced = new Bitmap(original.Width, original.Height);
			Graphics g = Graphics.FromImage( produced );
			float r = color.R / 255f;
			float b = color.B / 255f;
			float gr = color.G / 255f;
			float a = color.A / 255f;

			System.Drawing.Imaging.ColorMatrix m = new System.Drawing.Imaging.ColorMatrix(new float[][]
				{
					new float[5] { r, 0f, 0f, 0f, 0f },
					new float[5] { 0f, gr, 0f, 0f, 0f },
					new float[5] { 0f, 0f, b , 0f, 0f },
					new float[5] { 0f, 0f, 0f, a, 0f },
					new float[5] { 0f, 0f, 0f, 0f, 1f }
				});

			System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
			ia.SetColorMatrix(m);

			g.FillRectangle( new SolidBrush( backColor ), new Rectangle( 0, 0, original.Width, original.Height ) );

			g.DrawImage( original, new Rectangle( paddingLeft, paddingTop, original.Width - paddingLeft - paddingRight, original.Height - paddingTop - paddingBottom ), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, ia );
			g.Dispose();
			return produced;
		}

        /// <summary>
        /// Extracts the small icon from a file
        /// </summary>
        /// <param name="filename">filename to the file</param>
        /// <returns>icon of the file</returns>
        public static Icon ExtractSmallIconFromFile(string filename)
		{
			SHFILEINFO shinfo = new SHFILEINFO();
			// Get the icon for the folder
			SHGetFileInfo(filename, 0, ref shinfo, Marshal.SizeOf(shinfo), SHGFI_ICON | SHGFI_SMALLICON);
			System.Drawing.Icon ext = Icon.FromHandle(shinfo.hIcon);
			return ext;
		}

        /// <summary>
        /// Extracts the large icon from a file
        /// </summary>
        /// <param name="filename">filename to the file</param>
        /// <returns>icon of the file</returns>
		public static Icon ExtractLargeIconFromFile(string filename)
		{
			SHFILEINFO shinfo = new SHFILEINFO();
			// Get the icon for the folder
			SHGetFileInfo(filename, 0, ref shinfo, Marshal.SizeOf(shinfo), SHGFI_ICON | SHGFI_LARGEICON);
			System.Drawing.Icon ext = Icon.FromHandle(shinfo.hIcon);
			return ext;
		}
        
        /// <summary>
        /// Gets the text from a document given by filename
        /// </summary>
        /// <param name="filename">filename to the file</param>
        /// <returns>text contained in the file</returns>
        public static string GetTextFromDocument(string filename)
        {
            string s = "";

            // file is not found
            if (!File.Exists(filename))
            {
                return s;
            }

            Uri uri = new Uri(filename);
            Type oServiceManagerClass = null;
            object oServiceManager = null;
            object oDesktop = null;
            object[] pArgument = null;
            // Startar OpenOffice.org.
            oServiceManagerClass = Type.GetTypeFromProgID("com.sun.star.ServiceManager",true);

            oServiceManager = Activator.CreateInstance(oServiceManagerClass);
            
            oDesktop = oServiceManager.GetType().InvokeMember("createinstance", System.Reflection.BindingFlags.InvokeMethod, null, oServiceManager, new object[] { "com.sun.star.frame.Desktop" });

            pArgument = new object[] {uri.AbsoluteUri,"_blank",0/*NULL*/, null };
            object hr;
            hr = oServiceManager.GetType().InvokeMember("Bridge_GetStruct", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.CreateInstance | System.Reflection.BindingFlags.GetProperty, null, oServiceManager, new object[] { "com.sun.star.beans.PropertyValue" });
            hr.GetType().InvokeMember("Name", System.Reflection.BindingFlags.SetProperty, null, hr,new object[] {"Hidden"});
            hr.GetType().InvokeMember("Value", System.Reflection.BindingFlags.SetProperty, null, hr,new object[] {true});
            pArgument[3] = new object[] { hr };
            object oDoc = oDesktop.GetType().InvokeMember("loadComponentFromUrl", System.Reflection.BindingFlags.InvokeMethod, null, oDesktop, pArgument);
            object[] pArgumentText = {};
            object oText = oDoc.GetType().InvokeMember("getText", System.Reflection.BindingFlags.InvokeMethod, null, oDoc, pArgumentText);
            s = (string)oText.GetType().InvokeMember("getString", System.Reflection.BindingFlags.InvokeMethod, null, oText, pArgumentText);
            oDoc.GetType().InvokeMember("dispose", System.Reflection.BindingFlags.InvokeMethod, null, oDoc, new object[]{});

            return s;
        }

        /// <summary>
        /// Gets a suggested filename for a file that is not already there, for instance MyFile3.res.
        /// </summary>
        /// <param name="prefix">File prefix, like MyFileName (gives files named like MyFileName0.mrry, MyFileName1.mrry, MyFileName 2.mrry etc. if those already exist).</param>
        /// <param name="path">Path to directory where suggested filenames are made.</param>
        /// <param name="extention">Extention for suggested filename, preferrably in format ".xxx".</param>
        public static string GetSuggestedFilename(string prefix, string path, string extention)
        {
            int newIndex = 0;
            
            DirectoryInfo pathInfo = new DirectoryInfo(path);

            string newFilename = pathInfo.FullName + "\\" + prefix + newIndex + extention;
            while (File.Exists(newFilename))
            {
                newIndex++;
                newFilename = pathInfo.FullName + "\\" + prefix + newIndex + extention;
            }

            return newFilename;
        }

        /// <summary>
        /// Shows a form in front.
        /// </summary>
        /// <param name="formHandle">Form where Handle property is used.</param>
        public static void BringFormToFront(IntPtr formHandle)
        {
            if (IsIconic(formHandle))
                ShowWindowAsync(formHandle, SW_RESTORE);

            ShowWindowAsync(formHandle, SW_SHOW);

            SetForegroundWindow(formHandle);

            IntPtr foreThread = GetForegroundWindow();
            IntPtr appThread = IntPtr.Zero;
            uint foreProcess = GetWindowThreadProcessId(foreThread, appThread);
            uint appProcess = GetWindowThreadProcessId(formHandle, appThread);
            if (AttachThreadInput(appProcess, foreProcess, true))
            {
                BringWindowToTop(formHandle);
                SetForegroundWindow(formHandle);
                AttachThreadInput(appProcess, foreProcess, false);
            }

            //In case it doesn't work:
            if (GetForegroundWindow() != formHandle)
            {
                IntPtr ptrCurrent = Marshal.AllocHGlobal(sizeof(int));
                bool gotTimeout = SystemParametersInfo(SPI_GETFOREGROUNDLOCKTIMEOUT, 0, ptrCurrent, 0);
                int oldTimeout = Marshal.ReadInt32(ptrCurrent);
                Marshal.FreeHGlobal(ptrCurrent);
                SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 0, appThread, SPIF_SENDCHANGE);

                BringWindowToTop(formHandle);
                SetForegroundWindow(formHandle);
                if (gotTimeout) SystemParametersInfo(SPI_SETFOREGROUNDLOCKTIMEOUT, 0, new IntPtr(oldTimeout), SPIF_SENDCHANGE);
            }
        }

        /// <summary>
        /// Gets handle to foreground window.
        /// </summary>
        /// <returns>Handle to foreground window.</returns>
        public static IntPtr GetForegroundWindowHandle()
        {
            return GetForegroundWindow();
        }

        public static void CreateShortcut(System.Resources.ResourceManager resources, string shortcutName, string parameter, string targetPath)
        {
            string appStartPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            string createPath = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string filePath = appStartPath + "\\" + shortcutName + ".lnk";

            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(filePath);

            shortcut.TargetPath = targetPath;
            shortcut.Arguments = parameter;
            shortcut.Save();

            System.Windows.Forms.MessageBox.Show(resources.GetString("s_ShortCut") + "\n\n" + shortcutName + "\n\n" + resources.GetString("s_CreatedOnDesktop"),
                    resources.GetString("s_ShortCutDone"));
        }
        #endregion Public static functions
        #region Help routines for compression

        /// <summary>
        /// Help method to compress an archive, by gathering all files in a temporary file.
        /// </summary>
        /// <param name="files">Files to add to the archive.</param> 
        /// <param name="rootDirectory">Directory where the temporary file and temporary backup file is written to.</param>
        /// <param name="destinationFilename">The dsetination filename for the temporary file.</param>
        private static void CreateTempFile(string[] files, string rootDirectory, string destinationFilename, string programEXEFolder)
        {

            FileStream destinationFile = null;
            FileStream sourceFile = null;
            try
            {

                destinationFile = new FileStream(destinationFilename, FileMode.Create, FileAccess.Write, FileShare.None);

                foreach (string f in files)
                {
                    if (System.IO.File.Exists(f))
                    {
                        FileInfo olFileInfo = new FileInfo(f);
                        string filename = olFileInfo.FullName.Replace(rootDirectory, string.Empty);
                        if (filename.ToLower().IndexOf(programEXEFolder.ToLower()) == -1)
                        {
                            sourceFile = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.Read);
                            byte[] fileBytes = new byte[sourceFile.Length];

                            sourceFile.Read(fileBytes, 0, fileBytes.Length);
                            sourceFile.Close();
                            sourceFile = null;

                            string line = filename + ";##;" + olFileInfo.LastWriteTimeUtc.ToString() + ";##;" + fileBytes.Length.ToString() + "\n";
                            byte[] lineBytes = System.Text.Encoding.Default.GetBytes(line);
                            destinationFile.Write(lineBytes, 0, lineBytes.Length);
                            destinationFile.Write(fileBytes, 0, fileBytes.Length);
                            destinationFile.WriteByte(System.Convert.ToByte(10));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel");
            }
            finally
            {
                if (sourceFile != null)
                    sourceFile.Close();
            
                if (destinationFile != null)
                    destinationFile.Close();
            }
        }

        

          
        /// <summary>
        /// Help method to extract the filenames of a file containing a compressed archive.
        /// </summary>
        /// <param name="filename">File containing the compressed archive.</param>
        /// <returns>ArrayList of filenames.</returns>
        public static ArrayList GetCompressedFileHeaders(string filename)
        {
            if (!File.Exists(filename))
            {
                return null;
            }

            FileInfo info = new FileInfo(filename);
            //Creates stuff in Temp directory
            String tmpFolder = "";
            if (!Directory.Exists(info.DirectoryName + "\\Temp"))
            {
                Directory.CreateDirectory(info.DirectoryName + "\\Temp");
                tmpFolder = info.DirectoryName + "\\Temp";
            }

            int filecount = 0;
            string decompressFilename = info.DirectoryName + "\\Temp\\tmpfile0000.dat";

            while (File.Exists(decompressFilename))
            {
                filecount++;
                decompressFilename = info.DirectoryName + "\\Temp\\tmpfile";
                if (filecount < 1000)
                    decompressFilename += "0";

                if (filecount < 100)
                    decompressFilename += "0";

                if (filecount < 10)
                    decompressFilename += "0";

                decompressFilename += filecount.ToString() + ".dat";
            }
            Decompress(filename, decompressFilename);

            ArrayList headers = ReadCompressedFileHeaders(decompressFilename);

            File.Delete(decompressFilename);

            //Delete Temp directory if it was created by this method.
            if (tmpFolder != "")
                Directory.Delete(tmpFolder);

            return headers;
        }

        /// <summary>
        /// Help method to read filenames from a temporary file. 
        /// </summary>
        /// <param name="filename">The temporary file from where headers are read.</param>
        /// <returns>ArrayList of filenames in the archive.</returns>
        private static ArrayList ReadCompressedFileHeaders(string filename)
        {
            if (!File.Exists(filename))
            {
                return null;
            }

            ArrayList headers = new ArrayList();

            FileStream fileSteamSourceStream = null;
            
            try
            {

                fileSteamSourceStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None);


                while (fileSteamSourceStream.Position != fileSteamSourceStream.Length)
                {
                    String line = null;
                    while (String.IsNullOrEmpty(line) && fileSteamSourceStream.Position != fileSteamSourceStream.Length)
                        line = ReadLine(fileSteamSourceStream);


                    if (!String.IsNullOrEmpty(line))
                    {
                        string sourceFileName = "";
                        DateTime modificationDate = DateTime.Now;
                        int byteCount = 0;
                        string[] splittedLine = line.Split(new string[] { ";##;" }, StringSplitOptions.None);
                        if (splittedLine != null)
                            if (splittedLine.Length == 3)
                            {
                                sourceFileName = splittedLine[0];
                                try
                                {
                                    modificationDate = System.Convert.ToDateTime(splittedLine[1]);
                                }
                                catch { }
                                byteCount = System.Convert.ToInt32(splittedLine[2]);
                            }
                        headers.Add(sourceFileName + "; " + modificationDate.ToShortDateString() + "; " + byteCount);
                        byte[] tmpBuffer = new byte[byteCount];
                        int size = fileSteamSourceStream.Read(tmpBuffer, 0, byteCount);
                    }

                }


            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel");
            }
            finally
            {
                if (fileSteamSourceStream != null)
                    fileSteamSourceStream.Close();
            }
            

            return headers;
        }

        /// <summary>
        /// Help method to extract files from a temporary file.
        /// </summary>
        /// <param name="filename">The temporary file from where files are decompressed from, and written to files given by the path in the temporary file, beginning from the destinationPath.</param>
        /// <param name="destinationPath">The path where the feils are decompressed to.</param>
        /// <param name="oldFilenames">A Dictionary where the old filenames are stored, should the destination path already exist. Keys is names of new filenames (given when destination path already exists), orginal filenames are values for the keys.</param>
        private static string[] ExtractTempFile(string filename, string destinationPath, ref Dictionary<string, string> oldFilenames)
        {
            if (!File.Exists(filename))
            {
                return null;
            }


            ArrayList outputArraylist = new ArrayList();

            FileStream fsSourceStream = null;       // Represent the temporary file to be read from.
            FileStream fsDestinationStream = null; // Represents the file to be written to.
            try
            {

                fsSourceStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None);

                while (fsSourceStream.Position != fsSourceStream.Length)
                {
                    string line = null;
                    while (String.IsNullOrEmpty(line) && fsSourceStream.Position != fsSourceStream.Length)
                        line = ReadLine(fsSourceStream);


                    if (!String.IsNullOrEmpty(line))
                    {
                        string sourceFileName = "";
                        DateTime modificationDate = DateTime.Now;
                        int byteCount = 0;
                        string[] splittedLine = line.Split(new string[] { ";##;" }, StringSplitOptions.None);
                        if (splittedLine != null)
                            if (splittedLine.Length == 3)
                            {
                                sourceFileName = splittedLine[0];
                                try
                                {
                                    modificationDate = System.Convert.ToDateTime(splittedLine[1]);
                                }
                                catch { }
                                byteCount = System.Convert.ToInt32(splittedLine[2]);
                            }
                            else
                            {
                                splittedLine = line.Split(',');
                                if (splittedLine != null)
                                    if (splittedLine.Length == 3)
                                    {
                                        sourceFileName = splittedLine[0];
                                        try
                                        {
                                            modificationDate = System.Convert.ToDateTime(splittedLine[1]);
                                        }
                                        catch { }
                                        byteCount = System.Convert.ToInt32(splittedLine[2]);
                                    }
                            }

                        if (sourceFileName.Length > 10)
                        {
                            if (String.Compare(sourceFileName.Substring(0, 10), @"\pbookfile", true) == 0)
                            {
                                sourceFileName = @"\PictureBookFile" + sourceFileName.Substring(10);
                            }
                        }

                        // destinationFilename is composed from destination path and the file name extracted from temporary file.
                        string destinationFilename = sourceFileName;
                        if (sourceFileName[1] != ':')
                            destinationFilename = destinationPath + sourceFileName;

                        FileInfo destinationFileInfo = new FileInfo(destinationFilename);
                        // An entry whose name leads out of the destination folder (a drive path elsewhere, or "..")
                        // is not written: its bytes are passed over.
                        if (!destinationFileInfo.FullName.StartsWith(Path.GetFullPath(destinationPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                        {
                            fsSourceStream.Seek(byteCount, SeekOrigin.Current);
                            continue;
                        }

                        if (!Directory.Exists(destinationFileInfo.DirectoryName))
                            Directory.CreateDirectory(destinationFileInfo.DirectoryName);

                        if (File.Exists(destinationFileInfo.FullName))
                        {
                            if (System.Windows.Forms.MessageBox.Show("Filen \n\n" + destinationFileInfo.FullName + "\n\nfinns redan. Vill du skriva över den befintliga filen?",
                                "Filen finns redan!", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                            {
                                // create a new filename for destinationfile
                                //[destinationPath]\DestinationFilenameWithoutExtention.([Index])DestinationExtention                                   
                                int index = 2;

                                string newFilename = destinationFileInfo.DirectoryName + @"\" + destinationFileInfo.Name.Replace(destinationFileInfo.Extension, " (") + index.ToString() + ")" + destinationFileInfo.Extension;
                                while (File.Exists(newFilename))
                                {
                                    index++;
                                    newFilename = destinationFileInfo.DirectoryName + @"\" + destinationFileInfo.Name.Replace(destinationFileInfo.Extension, " (") + index.ToString() + ")" + destinationFileInfo.Extension;
                                }

                                FileInfo newFileInfo = new FileInfo(newFilename);
                                oldFilenames.Add(sourceFileName.Replace(destinationFileInfo.Name, newFileInfo.Name), sourceFileName);
                                sourceFileName = sourceFileName.Replace(destinationFileInfo.Name, newFileInfo.Name);
                                destinationFileInfo = newFileInfo;
                            }
                        }
                        outputArraylist.Add(sourceFileName);
                        byte[] tmpBuffer = new byte[byteCount];
                        int size = fsSourceStream.Read(tmpBuffer, 0, byteCount);
                        fsDestinationStream = new FileStream(destinationFileInfo.FullName, FileMode.Create, FileAccess.Write, FileShare.None);
                        fsDestinationStream.Write(tmpBuffer, 0, size);
                        fsDestinationStream.Close();
                    }

                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel");
            }
            finally
            {
                if (fsSourceStream != null)
                    fsSourceStream.Close();

                if (fsDestinationStream != null)
                    fsDestinationStream.Close();
            }

            string[] outputStrings = new string[outputArraylist.Count];
            for (int i = 0; i < outputStrings.Length; i++)
                outputStrings[i] = (string)outputArraylist[i];

            return outputStrings;
        }
        
        /// <summary>
        /// Help method to read a line from FileStream
        /// </summary>
        /// <param name="fs">FileStream to read a line from</param>
        /// <returns>line read from FileStream</returns>
        private static string ReadLine(FileStream fs)
        {
            string output = string.Empty;

            byte[] bytesBuffer = new byte[4096];
            byte readCaracter = 0;
            byte breakingCaracter = Convert.ToByte(10);
            int bytes = 0;
            while (readCaracter != breakingCaracter)
            {
                readCaracter = (byte)fs.ReadByte();
                bytesBuffer[bytes] = readCaracter;
                bytes++;
            }
            output = System.Text.Encoding.Default.GetString(bytesBuffer, 0, bytes - 1);

            return output;
        }
        #endregion Help routines

        /// <summary>
        /// Decompresses a compressed archive.
        /// </summary>
        /// <param name="fileToDecompress">The compressed archive to decompress.</param>
        /// <param name="rootDirectory">The directory where the compressed filename is stored.</param>
        /// <param name="destionationPath">The directory where the files in the archive are stored.</param>
        /// <returns>String[] of the filenames for the files that were extracted from the archive./returns>
        public static string[] DecompressArchive(string fileToDecompress, string rootDirectory, string destionationPath)
        {
            Dictionary<string, string> tmpDictionary = new Dictionary<string, string>();

            return DecompressArchive(fileToDecompress, rootDirectory, destionationPath, ref tmpDictionary);
        
        }

        /// <summary>
        /// Decompresses a compressed archive.
        /// </summary>
        /// <param name="fileToDecompress">The compressed archive to decompress.</param>
        /// <param name="rootDirectory">The directory where the compressed filename is stored.</param>
        /// <param name="destionationPath">The directory where the files in the archive are stored.</param>
        /// <param name="oldFilenames">out.Dictionary Filenames that has been changed from archive filenames. Contains where keys are new filenames, values are original filenanes.</param>
        /// <returns>String[] of the filenames for the files that were extracted from the archive./returns>
        public static string[] DecompressArchive(string fileToDecompress, string rootDirectory, string destionationPath, ref Dictionary<string, string> oldFilenames)
        {
            if (!File.Exists(fileToDecompress))
            {
                return null;
            }

            bool signatureCorrect = CheckSignature(fileToDecompress, 3, @"1F-8B-08");

            if (signatureCorrect == false)
            {
                return null;
            }

            //Creates stuff in Temp directory
            String tmpFolder = "";
            if (!Directory.Exists(rootDirectory + "\\Temp"))
            {
                Directory.CreateDirectory(rootDirectory + "\\Temp");
                tmpFolder = rootDirectory + "\\Temp";
            }

            int filecount = 0;
            string compressedFilename = rootDirectory + "\\Temp\\tmpfile0000.dat";

            while (File.Exists(compressedFilename))
            {
                filecount++;
                compressedFilename = rootDirectory + "\\Temp\\tmpfile";
                if (filecount < 1000)
                    compressedFilename += "0";

                if (filecount < 100)
                    compressedFilename += "0";

                if (filecount < 10)
                    compressedFilename += "0";

                compressedFilename += filecount.ToString() + ".dat";
            }
            Decompress(fileToDecompress, compressedFilename);
            string[] filenames = ExtractTempFile(compressedFilename, destionationPath, ref oldFilenames);
            File.Delete(compressedFilename);

            //Delete Temp directory if it was created by this method.
            if (tmpFolder != "")
                Directory.Delete(tmpFolder);
            return filenames;
        }

        /// <summary>
        /// Decompresses a compressed memory by the application Memory.exe
        /// </summary>
        /// <param name="compressedMemoryFilename">The compressed file to decompress. Must end with ".mty".</param>
        /// <param name="rootDirectory">The directory where the compressed filename is stored.</param>
        /// <param name="destionationPath">The directory where the files are stored.</param>
        /// <returns>The filename for the decompressed file.</returns>
        public static string DecompressMemory(string compressedMemoryFilename, string rootDirectory, string destionationPath)
        {
            string[] filenames = DecompressArchive(compressedMemoryFilename, rootDirectory, destionationPath);

            if (filenames == null || filenames.Length == 0)
                return "";

            return filenames[0];
        }

        /// <summary>
        /// Decompresses a file that is compressed using the MyGZIP compression algorithm.
        /// </summary>
        /// <param name="fileToDecompress">The file to decompress.</param>
        /// <param name="destionationFilename">The file to decompress to.</param>
        public static void Decompress(string fileToDecompress, string destionationFilename)
        {
            if (!File.Exists(fileToDecompress))
            {
                return;
            }

            bool signatureCorrect = CheckSignature(fileToDecompress, 3, @"1F-8B-08");

            // not a compressed file
            if (signatureCorrect == false)
            {
            }
            else // a compressed file
            {
                try
                {
                    FileStream sourceFile = new FileStream(fileToDecompress, FileMode.Open, FileAccess.Read, FileShare.Read);
                    FileStream destinationFile;

                    GZipStream compStream = new GZipStream(sourceFile, CompressionMode.Decompress, true);

                    byte[] lengthBuffer = new byte[4];
                    sourceFile.Position = sourceFile.Length - 4;
                    sourceFile.Read(lengthBuffer, 0, 4);
                    sourceFile.Position = 0;
                    int todecompress_length = BitConverter.ToInt32(lengthBuffer, 0);

                    byte[] decompressedBytes = new byte[todecompress_length + 100];

                    int total_read = 0;
                    int total_count = 0;
                    while (true)
                    {
                        int current_read = compStream.Read(decompressedBytes, total_read, 100);
                        if (current_read == 0)
                            break;
                        total_read += current_read;
                        total_count += current_read;
                    }

                    destinationFile = new FileStream(destionationFilename, FileMode.Create);

                    destinationFile.Write(decompressedBytes, 0, total_count);

                    sourceFile.Close();
                    compStream.Close();
                    destinationFile.Close();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, "Fel");
                }

            }
        }


        /// <summary>
        /// Compresses the selected file using the MyGZIP compression algorithm
        /// </summary>
        /// <param name="fileToCompress">The file to compress. </param>
        /// <param name="destinationFilename">The file to compress to.</param>
        public static void Compress(string fileToCompress, string destinationFilename)
        {


            if (!File.Exists(fileToCompress))
            {
                return;
            }

            try
            {

                byte[] bytes;

                FileStream sourceFile = new FileStream(fileToCompress, FileMode.Open, FileAccess.Read, FileShare.Read);
                bytes = new byte[sourceFile.Length];

                sourceFile.Read(bytes, 0, bytes.Length);

                FileStream compressedFile = new FileStream(destinationFilename, FileMode.Create, FileAccess.Write);

                GZipStream compStream = new GZipStream(compressedFile, CompressionMode.Compress, true);

                compStream.Write(bytes, 0, bytes.Length);

                sourceFile.Close();
                compStream.Close();
                compressedFile.Close();

            }
            catch (System.IO.InvalidDataException)
            {
                MessageBox.Show("Error: The file being read contains invalid data.", "Fel");
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Error:The file specified was not found.", "Fel");
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Error: path is a zero-length string, contains only white space, or contains one or more invalid characters", "Fel");
            }
            catch (System.IO.PathTooLongException)
            {
                MessageBox.Show("Error: The specified path, file name, or both exceed the system-defined maximum length. For example, on Windows-based platforms, paths must be less than 248 characters, and file names must be less than 260 characters.", "Fel");
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                MessageBox.Show("Error: The specified path is invalid, such as being on an unmapped drive.", "Fel");
            }
            catch (System.IO.IOException)
            {
                MessageBox.Show("Error: An I/O error occurred while opening the file.", "Fel");
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show("Error: path specified a file that is read-only, the path is a directory, or caller does not have the required permissions.", "Fel");
            }
            catch (IndexOutOfRangeException)
            {
                MessageBox.Show("Error: You must provide parameters for MyGZIP.", "Fel");
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel");
            }
        }

        /// <summary>
        /// Gets all files in a Text class
        /// </summary>
        /// <param name="theText">Text class containing setions</param>
        /// <returns>Names of all files in the Text class</returns>
        public static ArrayList GetFiles(Text theText)
        {
            ArrayList files = new ArrayList();

            for (Section s = theText.GetFirstSection(); s != null; s = theText.GetNextSection())
            {
                string sectionText = s.GetSectionText(true);
                switch (s.SectionType)
                {
                    case Section.SpecialSectionType.stMP3File:
                        if (sectionText.IndexOf(@":\") == -1)
                            sectionText = DefaultMP3Path + sectionText + ".mp3";
                        else
                            sectionText += ".mp3";
                        files.Add(sectionText);
                        break;
                    case Section.SpecialSectionType.stWaveFile:
                        if (sectionText.IndexOf(@":\") == -1)
                            sectionText = DefaultWavPath + sectionText + ".wav";
                        else
                            sectionText += ".wav";
                        files.Add(sectionText);
                        break;
                    case Section.SpecialSectionType.stQuestionFile:
                        if (sectionText.IndexOf(@":\") == -1)
                            sectionText = DefaultQuestionPath + sectionText + ".qfi";
                        else sectionText += ".qfi";
                        ArrayList tempList = new ArrayList();
                        if (LoadList(sectionText, ref tempList))
                        {
                            files.Add(sectionText);

                            if (tempList.Count > 0)
                            {
                                int itemCount = tempList.Count - 1;
                                if (tempList[itemCount] is decimal)			// Version
                                {
                                    tempList.RemoveAt(itemCount);
                                    itemCount--;
                                }
                                if (tempList.Count > 0)
                                {
                                    itemCount = tempList.Count - 1;
                                    if (tempList[itemCount] is bool)			// Avoid Time
                                    {
                                        tempList.RemoveAt(itemCount);
                                    }
                                }
                            }
                            foreach (Question temp in tempList)
                                files.AddRange(GetFiles(temp));
                        }
                        break;
                    case Section.SpecialSectionType.stPictureBookFile:
                        if (sectionText.IndexOf(@":\") == -1)
                            sectionText = DefaultPictureBookPath + sectionText + ".pbo";
                        else
                            sectionText += ".pbo";
                        PictureBook pb = new PictureBook();
                        if (File.Exists(sectionText))
                        {
                            pb.LoadPictureBook(sectionText);
                            files.Add(pb.Name);
                            files.AddRange(GetFiles(pb));
                        }
                        break;
                    case Section.SpecialSectionType.stSocialStory:
                        if (sectionText.IndexOf(@":\") == -1)
                            sectionText = DefaultSocialStoryPath + sectionText + ".ssf";
                        else
                            sectionText += ".ssf";

                        TextReader tr = null;
                        StringBuilder sb;
                        string line;
                        try
                        {
                            tr = new StreamReader(sectionText, Encoding.Default);
                            sb = new StringBuilder();

                            line = tr.ReadLine();
                            while (line != null)
                            {
                                sb.Append(line + "\n");
                                line = tr.ReadLine();
                            }

                            tr.Close();

                        }
                        catch 
                        {
                            break;
                        }
                        finally
                        {
                            if (tr != null)
                                tr.Close();
                        }
                       
                        files.Add(sectionText);
                        files.AddRange(GetFiles(new Text(sb.ToString())));
                        break;
                }

            }

            return files;

        }

        /// <summary>
        /// Gets all files in a picture book.
        /// </summary>
        public static ArrayList GetFiles(PictureBook pb)
        {

            if (defaultWavPath.Trim() == "") defaultWavPath = Fenvitra.ProgramStrings.LantaroProgramStrings.WavFilePath;
            if (defaultMP3Path.Trim() == "") defaultMP3Path = Fenvitra.ProgramStrings.LantaroProgramStrings.MP3FilePath;

            ArrayList files = new ArrayList();

            for (int i = 0; i < pb.PageCount; ++i)
            {
                PictureBookPage page = pb.GetPage(i);
                files.Add(page.Image);
                for (int j = 0; j < page.DescriptionCount; ++j)
                {
                    files.AddRange(GetFiles(page.GetDescription(j).Text));
                }
            }

            return files;
        }

        public static ArrayList GetFiles(IConversationPageCollection cpc)
        {

            if (defaultWavPath.Trim() == "") defaultWavPath = Fenvitra.ProgramStrings.LantaroProgramStrings.WavFilePath;
            if (defaultMP3Path.Trim() == "") defaultMP3Path = Fenvitra.ProgramStrings.LantaroProgramStrings.MP3FilePath;

            ArrayList files = new ArrayList();

            for (int i = 0; i < cpc.ConversationPages.Count; i++)
            {
                IConversationPage cp = (IConversationPage)cpc.ConversationPages[i];
                foreach (IConversationPageControl cpcc in cp.Controls)
                {
                    files.AddRange(GetFiles(new Text(cpcc.Text)));
                    switch (cpcc.Type)
                    {
                        case ConversationPageControlTypeEnum.ChoiceButton:
                            ILinkConversationPageControl lcpc = (ILinkConversationPageControl)cpcc;
                            files.AddRange(GetFiles(new Text(lcpc.TextToPlayback)));
                            break;
                        case ConversationPageControlTypeEnum.PlayBackButton:
                            IPlayBackConversationPageControl pbccp = (IPlayBackConversationPageControl)cpcc;
                            files.AddRange(GetFiles(new Text(pbccp.TextToPlayback)));
                            break;
                    }

                }
            }

            return files;
        }
        /// <summary>
        /// Gets all files in a question.
        /// </summary>
        public static ArrayList GetFiles(Question question)
        {
            ArrayList files = new ArrayList();

            files.AddRange(GetFiles(new Text(question.Text)));
            for (int i = 0; i < question.AnswersCount; ++i)
            {
                QuestionAnswer qa = question.GetAnswer(i);
                files.AddRange(GetFiles(new Text(qa.Text)));
                if (qa.Comment != null)
                    files.AddRange(GetFiles(new Text(qa.Comment.Text)));
            }
            return files;
        }

        /// <summary>
        /// Gets all files in a Play task.
        /// </summary>
        public static ArrayList GetFiles(PlayTask playTask)
        {

            ArrayList files = new ArrayList();

            files.Add(playTask.ImageFilename);
            files.Add(playTask.SoundFilename);
            files.AddRange(GetFiles(new Text(playTask.Message)));

            return files;
        }
        /// <summary>
        /// Gets all files in a true false statement.
        /// </summary>
        public static ArrayList GetFiles(TrueFalseStatement statement)
        {
            ArrayList files = new ArrayList();
            files.AddRange(GetFiles(new Text(statement.StatementText)));
            return files;
        }

        /// <summary>
        /// Gets all files in a type right task.
        /// </summary>
        public static ArrayList GetFiles(TypeRightTask task)
        {

            ArrayList files = new ArrayList();
            files.AddRange(GetFiles(new Text(task.FeedBack)));
            files.Add(task.SentenceSoundFilename);
            files.Add(task.ImageFilename);
            return files;
        }

        /// <summary>
        /// Gets all files in an info note class.
        /// </summary>
        public static ArrayList GetFiles(Fenvitra.Notes.InfoNote theNote)
        {

            ArrayList files = new ArrayList();

            for (int i = 0; i < theNote.InformationEntryCount; ++i)
            {

                Fenvitra.Notes.InformationEntry entry = theNote.GetInformationEntry(i);
                switch (entry.Format)
                {
                    case Fenvitra.Notes.InformationFormat.Image:
                        files.Add(((Fenvitra.Notes.ImageInformationEntry)entry).Imagefile);
                        break;
                    case Fenvitra.Notes.InformationFormat.Video:
                        files.Add(((Fenvitra.Notes.VideoInformationEntry)entry).Videofile);
                        break;
                    case Fenvitra.Notes.InformationFormat.Sound:
                        files.Add(((Fenvitra.Notes.SoundInformationEntry)entry).Soundfile);
                        break;
                    case Fenvitra.Notes.InformationFormat.Text:
                        break;
                }

            }
            foreach (Fenvitra.Notes.InfoNote note in theNote.Notes)
                files.AddRange(GetFiles(note));

            return files;
        }

        /// <summary>
        /// Gets all files in a TimeTableTask.
        /// </summary>
        public static ArrayList GetFiles(TimeTableTask task)
        {

            ArrayList files = new ArrayList();
            files.AddRange(GetFiles(new Text(task.caption)));
            files.AddRange(GetFiles(new Text(task.text)));
            return files;
        }

        /// <summary>
        /// Gets all files in a calendar note.
        /// </summary>
        public static ArrayList GetFiles(Fenvitra.Time.Calendar.Note note)
        {

            ArrayList files = new ArrayList();
            files.AddRange(GetFiles(new Text(note.caption)));
            files.AddRange(GetFiles(new Text(note.text)));
            return files;
        }
        
        /// <summary>
        /// Gets all files in an email contact class.
        /// </summary>
        public static ArrayList GetFiles(Fenvitra.Mail.Contact contact)
        {

            ArrayList files = new ArrayList();

            files.Add(contact.ImageFilename);
            files.AddRange(GetFiles(new Text(contact.Name)));

            return files;
        }


        /// <summary>
        /// Gets all files in a TalkSentence.
        /// </summary>
        public static ArrayList GetFiles(Fenvitra.Talk.TalkSentence sentence)
        {
            ArrayList files = new ArrayList();

            files.AddRange(GetFiles(new Text(sentence.Sentence)));
            files.AddRange(GetFiles(new Text(sentence.Switch4)));			// Språk, för att kunna låta svenskan även då utländska språket är valt.
            files.AddRange(GetFiles(new Text(sentence.Switch5)));				// Bokstavera, för att kunna låta bokstavering även om utländska språket är valt.

            return files;
        }

        /// <summary>
        /// Gets all files referenced by a dialler contact group.
        /// </summary>
        /// <param name="group">Group to be searched.</param>
        /// <returns>Files referenced by the group.</returns>
        public static ArrayList GetFiles(DialerContactGroup group)
        {
            ArrayList files = new ArrayList();

            files.AddRange(GetFiles(new Text(group.Name)));

            for (int i = 0; i < group.Count; i++)
            {
                DialerContact c = group.GetContact(i);
                files.AddRange(GetFiles(new Text(c.Name)));
                files.AddRange(GetFiles(new Text(c.Comment)));
            }
            return files;
        }

        /// <summary>
        /// Gets all files in a playlist item.
        /// </summary>
        public static ArrayList GetFiles(Fenvitra.Mediaplayer.PlaylistItem pli)
        {
            ArrayList files = new ArrayList();

            files.Add(pli.Filename);
            files.AddRange(GetFiles(new Text(pli.Presentation)));

            return files;
        }

        /// <summary>
        /// Gets all files in a PictureBookListItem.
        /// </summary>
        public static ArrayList GetFiles(Fenvitra.Picturebook.PictureBookListItem pbli)
        {
            ArrayList files = new ArrayList();


            PictureBook pb = new PictureBook();
            if (File.Exists(pbli.BookFilename))
            {
                pb.LoadPictureBook(pbli.BookFilename);
                files.Add(pb.Name);
                files.AddRange(GetFiles(pb));
            }


            files.AddRange(GetFiles(new Text(pbli.Text)));
            return files;
        }


        /// <summary>
        /// Gets all files in a Macro class.
        /// </summary>
        public static ArrayList GetFiles(Macro macro)
        {
            ArrayList files = new ArrayList();

            files.AddRange(GetFiles(new Text(macro.Description)));

            return files;
        }

        /// <summary>
        /// Gets all files in a grocery list item.
        /// </summary>
        public static ArrayList GetFiles(Fenvitra.Shop.GroceryListItem gli)
        {
            ArrayList files = new ArrayList();

            files.AddRange(GetFiles(new Text(gli.Name)));
            if (gli is Fenvitra.Shop.Goods)
            {
                Fenvitra.Shop.Goods g = (Fenvitra.Shop.Goods)gli;
                files.AddRange(GetFiles(new Text(g.Quantity)));
            }
            else if (gli is Fenvitra.Shop.GoodsCategory)
            {
                Fenvitra.Shop.GoodsCategory gc = (Fenvitra.Shop.GoodsCategory)gli;
                for (int i = 0; i < gc.Count; i++)
                    files.AddRange(GetFiles(gc.GetGoods(i)));
            }
            return files;
        }

        /// <summary>
        /// Gets all files in a MemoryCard class.
        /// </summary>
        public static ArrayList GetFiles(MemoryCard card)
        {
            ArrayList files = new ArrayList();

            files.Add(card.ImageFilePath);
            files.Add(card.SoundFilePath);

            return files;
        }

        /// <summary>
        /// Gets all files specified by a file.
        /// </summary>
        /// <param name="filename">File to check for references.</param>
        /// <returns>Sorted (distinct) files referenced by given filename.</returns>
        public static ArrayList GetFilereferencesFromFile(string filename)
        {
            if (defaultWavPath.Trim() == "") defaultWavPath = Fenvitra.ProgramStrings.LantaroProgramStrings.WavFilePath;
            if (defaultMP3Path.Trim() == "") defaultMP3Path = Fenvitra.ProgramStrings.LantaroProgramStrings.MP3FilePath;
            if (defaultQuestionPath.Trim() == "") defaultQuestionPath = Fenvitra.ProgramStrings.LantaroProgramStrings.QuestionFilePath;
            if (defaultPictureBookPath.Trim() == "") defaultPictureBookPath = Fenvitra.ProgramStrings.LantaroProgramStrings.PictureBookFilePath;
            if (defaultTalkPath.Trim() == "") defaultTalkPath = Fenvitra.ProgramStrings.LantaroProgramStrings.TalkFilePath;
            if (defaultSocialStoryPath.Trim() == "") defaultSocialStoryPath = Fenvitra.ProgramStrings.LantaroProgramStrings.SocialStoriesPath;

            ArrayList files = new ArrayList();
            if (File.Exists(filename))
            {
                files.Add(filename);
                System.IO.FileInfo fInfo = new System.IO.FileInfo(filename);
                switch (fInfo.Extension.ToLower())
                {
                    case ".pbo":
                        PictureBook pb = new PictureBook();
                        pb.LoadPictureBook(filename);
                        files.AddRange(GetFiles(pb));
                        break;
                    case ".cpc":
                        IConversationPageCollection cpc = ConversationPageCollection.FromFile(filename);
                        files.AddRange(GetFiles(cpc));
                        break;
                    case ".ssf":
                        TextReader tr = null;
                        StringBuilder strBuilder;
                        string lineRead;
                        try
                        {
                            tr = new StreamReader(filename, System.Text.Encoding.Default);
                            strBuilder = new StringBuilder();
                            lineRead = tr.ReadLine();
                            while (lineRead != null)
                            {
                                strBuilder.Append(lineRead + "\n");
                                lineRead = tr.ReadLine();
                            }
                            tr.Close();
                        }
                        catch { break; }
                        finally
                        {
                            if (tr != null) tr.Close();
                        }
                        files.AddRange(GetFiles(new Text(strBuilder.ToString())));
                        break;
                    case ".txt":
                        tr = null;
                        strBuilder = new StringBuilder();

                        try
                        {
                            tr = new StreamReader(filename, System.Text.Encoding.Default);
                            lineRead = tr.ReadLine();
                            while (lineRead != null)
                            {
                                strBuilder.Append(lineRead + "\n");
                                lineRead = tr.ReadLine();
                            }
                            tr.Close();
                        }
                        catch { break; }
                        finally
                        {
                            if (tr != null) tr.Close();
                        }
                        files.AddRange(GetFiles(new Text(strBuilder.ToString())));
                        break;
                    case ".qfi":
                        ArrayList list = new ArrayList();
                        if (LoadList(filename, ref list))
                        {
                            if (list.Count > 0)
                            {
                                int itemCount = list.Count - 1;
                                if (list[itemCount] is decimal)			// Version
                                {
                                    list.RemoveAt(itemCount);
                                    itemCount--;
                                }
                                if (list.Count > 0)
                                {
                                    itemCount = list.Count - 1;
                                    if (list[itemCount] is bool)			// Avoid Time
                                        list.RemoveAt(itemCount);
                                }
                            }
                            foreach (Question q in list)
                                files.AddRange(GetFiles(q));
                        }
                        break;
                    case ".ply":
                        ArrayList plist = new ArrayList();
                        if (LoadList(filename, ref plist))
                        {
                            foreach (PlayTask task in plist)
                                files.AddRange(GetFiles(task));
                        }
                        break;
                    case ".exe":
                        break;
                    case ".mry":
                        ArrayList mlist = new ArrayList();
                        if (LoadList(filename, ref mlist))
                        {
                            mlist.RemoveAt(0); // remove type index
                            foreach (MemoryCard m in mlist)
                                files.AddRange(GetFiles(m));
                        }
                        break;
                    case ".shp":
                        ArrayList sl = new ArrayList();
                        if (LoadList(filename, ref sl))
                        {
                            foreach (Fenvitra.Shop.GroceryListItem gli in sl)
                                files.AddRange(GetFiles(gli));
                        }
                        break;
                    case ".mac":
                        ArrayList mcc = new ArrayList();
                        if (LoadList(filename, ref mcc))
                        {
                            foreach (Macro m in mcc)
                                files.AddRange(GetFiles(m));
                        }
                        break;
                    case ".nts":
                        Fenvitra.Notes.CustomNoteList cnl = new Fenvitra.Notes.CustomNoteList();
                        cnl.UseEncryption = true;
                        if (cnl.LoadNotes(filename))
                        {
                            foreach (Fenvitra.Notes.InfoNote note in cnl)
                            {
                                files.AddRange(GetFiles(note));
                            }
                        }
                        break;
                    case ".trt":
                        ArrayList ttt = new ArrayList();
                        if (LoadList(filename, ref ttt))
                        {
                            if (ttt.Count > 0)
                            {
                                if (ttt[0] is decimal) ttt.RemoveAt(0);
                            }

                            foreach (TypeRightTask trt in ttt)
                                files.AddRange(GetFiles(trt));
                        }
                        break;
                    case ".plf":
                        ArrayList plff = new ArrayList();
                        if (LoadList(filename, ref plff))
                        {
                            foreach (Fenvitra.Mediaplayer.PlaylistItem pli in plff)
                                files.AddRange(GetFiles(pli));
                        }
                        break;
                    case ".pbl":
                        Fenvitra.Picturebook.PictureBookList pbl = new Fenvitra.Picturebook.PictureBookList();
                        if (pbl.LoadList(filename))
                        {
                            foreach (Fenvitra.Picturebook.PictureBookListItem pbli in pbl)
                                files.AddRange(GetFiles(pbli));
                        }
                        break;
                    case ".taf":
                        ArrayList taf = new ArrayList();
                        if (LoadList(filename, ref taf))
                        {
                            if (taf.Count >= 2)
                            {
                                if (File.Exists((string)taf[taf.Count - 2]))		// Sound files
                                    files.Add((string)taf[taf.Count - 2]);
                                if (File.Exists((string)taf[taf.Count - 1]))		// Image files
                                    files.Add((string)taf[taf.Count - 1]);
                                taf.RemoveAt(taf.Count - 1);
                                taf.RemoveAt(taf.Count - 1);
                            }
                            foreach (TrueFalseStatement tfs in taf)
                                files.AddRange(GetFiles(tfs));
                        }
                        break;
                    case ".tpl":
                        ArrayList tasks = OpenDay(filename);
                        foreach (TimeTableTask task in tasks)
                            files.AddRange(GetFiles(task));
                        break;
                    case ".cld":
                        ArrayList notes = new ArrayList();
                        if (LoadList(filename, ref notes))
                        {
                            foreach (Fenvitra.Time.Calendar.Note n in notes)
                                files.AddRange(GetFiles(n));
                        }
                        break;
                    case ".dcg":
                        ArrayList contactGroup = new ArrayList();
                        if (LoadList(filename, ref contactGroup))
                        {
                            foreach (DialerContactGroup g in contactGroup)
                                files.AddRange(GetFiles(g));
                        }
                        break;
                    case ".dat":
                        if (String.Compare(fInfo.Name, "EmailContacts.dat", true) == 0)
                        {
                            ArrayList listofContacts = new ArrayList();
                            LoadList(filename, ref listofContacts);
                            foreach(Fenvitra.Mail.Contact contact in listofContacts )
                            {
                                files.AddRange(GetFiles(contact));
                            }
                        }
                        break;
                    case ".ptx":
                        ArrayList listofTalkSentences = new ArrayList();
                        if (LoadList(filename, ref listofTalkSentences))
                        {
                            foreach (Fenvitra.Talk.TalkSentence ts in listofTalkSentences)
                            {
                                files.AddRange(GetFiles(ts));
                            }
                        }
                        break;
                    case ".str":
                        ArrayList nnl = new ArrayList();
                        if (LoadList(filename, ref nnl))
                        {
                            for (int i = 0; i < nnl.Count; i += 2)
                            {
                                System.Windows.Forms.TreeNode node = (System.Windows.Forms.TreeNode)nnl[i];
                                node.Tag = (Fenvitra.Lantaro.Room)nnl[i + 1];
                                AddFiles(node, files);
                            }
                        }
                        break;

                }

            }

            // check that no file is added twice.
            ArrayList outFiles = new ArrayList();
            foreach (string file in files)
            {
                if (outFiles.IndexOf(file) == -1)
                    outFiles.Add(file);
            }

            return outFiles;
        }

        /// <summary>
        /// Recursive call to add files from nodes in a Lantaro structure.
        /// </summary>
        /// <param name="node">The node that is currently checked by this method.</param>
        /// <param name="files">ArrayList of filenames to be added.</param>
        private static void AddFiles(System.Windows.Forms.TreeNode node, ArrayList files)
        {
            Fenvitra.Lantaro.LantaroRoom room = (Fenvitra.Lantaro.LantaroRoom)node.Tag;
            files.Add(room.pictureFile);
            files.AddRange(GetFiles(new Text(room.presentation)));
            files.AddRange(GetFiles(new Text(room.onConfirm)));
            files.AddRange(GetFiles(new Text(room.onReturn)));
            switch (room.roomEvent)
            {
                case Fenvitra.Lantaro.EventType.eCONTINUE:
                    for (int i = 0; i < node.Nodes.Count; i++)
                        AddFiles(node.Nodes[i], files);
                    break;
                case Fenvitra.Lantaro.EventType.ePLAYWAV:
                case Fenvitra.Lantaro.EventType.ePLAYMP3:
                    files.Add(room.fileName);
                    break;
                case Fenvitra.Lantaro.EventType.eRUNPROGRAM:
                    System.IO.FileInfo info = new System.IO.FileInfo(room.fileName);
                    if (String.Compare(info.Name, "Calendar.exe", true) == 0)
                    {
                        if (calendarFilePath.Trim() != "")
                            files.AddRange(GetFilereferencesFromFile(calendarFilePath));
                    }
                    else if (String.Compare(info.Name, "Talk.exe", true) == 0)
                    {
                        AddCategoriesFromPath(defaultTalkPath, files);
                    }
                    else
                        if (room.parameter.Trim() != "")
                            files.AddRange(GetFilereferencesFromFile(room.parameter));
                        else if (String.Compare(info.Name, "TimeTable.exe", true) == 0)
                        {
                            if (timeTableFilePath.Trim() != "")
                            {
                                // All days are checked, for sampling points to *.wav files.
                                for (int i = 1; i < 8; i++)
                                    files.AddRange(GetFilereferencesFromFile(timeTableFilePath + "day" + i + ".tpl"));

                            }

                            string[] filenames = System.IO.Directory.GetFiles(TimeTableSpecialFilePath);
                            foreach (string filename in filenames)
                            {
                                info = new System.IO.FileInfo(filename);
                                if (String.Compare(info.Extension, ".tpl", true) == 0)
                                    files.AddRange(GetFilereferencesFromFile(filename));
                            }
                        }


                    break;
                case Fenvitra.Lantaro.EventType.eOPENTEXTTEMPORARY:
                case Fenvitra.Lantaro.EventType.eOPENTEXTPERMANENT:
                case Fenvitra.Lantaro.EventType.eOPENTEXTFILENAME:
                    files.AddRange(GetFilereferencesFromFile(room.fileName));
                    break;
                case Fenvitra.Lantaro.EventType.eOPENFOLDERTEMPORARY:
                case Fenvitra.Lantaro.EventType.eOPENFOLDERPERMANENT:
                case Fenvitra.Lantaro.EventType.eOPENFOLDERFILENAME:
                    AddFilesInDirectory(room.fileName, files);
                    break;
                case Fenvitra.Lantaro.EventType.eACTIVEMACROFILE:
                    files.AddRange(GetFilereferencesFromFile(room.fileName));
                    break;
            }

            if (room.swsFile.Trim() != "")
                files.Add(room.swsFile);
        }

        private static void AddCategoriesFromPath(string path, ArrayList fileList)
        {
            string[] directories = System.IO.Directory.GetFileSystemEntries(path);
            foreach (string dir in directories)
            {
                System.IO.FileInfo dirInfo = new System.IO.FileInfo(dir);
                if (System.IO.Directory.Exists(dir))
                    AddCategoriesFromPath(dir, fileList);
                else
                    fileList.AddRange(GetFilereferencesFromFile(dir));

            }
        }

        private static void AddFilesInDirectory(string path, ArrayList fileList)
        {
            string[] directories = System.IO.Directory.GetDirectories(path);
            string[] files = System.IO.Directory.GetFiles(path);
            foreach (string dir in directories)
                AddFilesInDirectory(dir, fileList);
            foreach (string file in files)
                fileList.AddRange(GetFilereferencesFromFile(file));


        }

        /// <summary>
        /// Compresses a file, and adopts compression for a physical file.
        /// </summary>
        /// <param name="filename">Filename to be compressed.</param>
        /// <param name="toCompressedFilename">Filename to write compressed file to.</param>
        public static void CompressFile(string filename, string toCompressedFilename)
        {
            CompressFile(filename, System.Windows.Forms.Application.StartupPath, toCompressedFilename, System.Windows.Forms.Application.StartupPath);
        }

        /// <summary>
        /// Compresses a file, and adopts compression for a physical file.
        /// </summary>
        /// <param name="filename">Filename to be compressed.</param>
        /// <param name="rootDirectory">Directory where the application is running.</param>
        /// <param name="toCompressedFilename">Filename to write compressed file to.</param>
        /// <param name="programEXEFolder">Folder where the program executables reside.</param>
        public static void CompressFile(string filename, string rootDirectory, string toCompressedFilename, string programEXEFolder)
        {
            if (!File.Exists(filename))
            {
                return;
            }

            ArrayList files = GetFilereferencesFromFile(filename);
            string[] filenames = new string[files.Count];
            for (int i = 0; i < filenames.Length; i++)
                filenames[i] = (string)files[i];
            CompressArchive(filenames, rootDirectory, toCompressedFilename, programEXEFolder);
        }

        /// <summary>
        /// Compresses a file, and adopts compression for a physical file.
        /// </summary>
        /// <param name="playFilename">.play file to be compressed.</param>
        /// <param name="toCompressedFilename">Filename to write compressed file to.</param>
        public static void CompressPlayfile(string playFilename, string toCompressedFilename)
        {
            CompressFile(playFilename, toCompressedFilename);
        }

        /// <summary>
        /// Compresses a file, and adopts compression for a physical file.
        /// </summary>
        /// <param name="textFilename">Text file to be compressed.</param>
        /// <param name="toCompressedFilename">Filename to write compressed file to.</param>
        public static void CompressText(string textFilename, string toCompressedFilename)
        {
            CompressFile(textFilename, toCompressedFilename);
        }

        /// <summary>
        /// Compresses a question file.
        /// </summary>
        /// <param name="questionsFilename">Question file to be compressed.</param>
        /// <param name="rootDirectory">Root directory for the compression.</param>
        /// <param name="toCompressedFilename">Filename to write compressed file to.</param>
        /// <param name="programEXEFolder">Folder where program executables reside.</param>
        public static void CompressQuestions(string questionsFilename, string rootDirectory, string toCompressedFilename, string programEXEFolder)
        {
            CompressFile(questionsFilename, rootDirectory, toCompressedFilename, programEXEFolder);
        }

        /// <summary>
        /// Compresses a file, and adopts compression for a physical file.
        /// </summary>
        /// <param name="pictureBookFilename">.pb-file to be compressed.</param>
        /// <param name="toCompressedFilename">Filename to write compressed file to.</param>
        public static void CompressPictureBook(string pictureBookFilename, string toCompressedFilename)
        {
            CompressFile(pictureBookFilename, toCompressedFilename);
        }

        /// <summary>
        /// Compresses a file, and adopts compression for a physical file.
        /// </summary>
        /// <param name="conversationPageCollectionFilename">.cpc-file to be compressed.</param>
        /// <param name="rootDirectory">Root directory for file.</param>
        /// <param name="toCompressedFilename">Filename to write compressed file to.</param>
        /// <param name="programEXEFolder">Folder where the program executables reside.</param>
        public static void CompressConversationPageCollection(string conversationPageCollectionFilename, string rootDirectory, string toCompressedFilename, string programEXEFolder)
        {
            CompressFile(conversationPageCollectionFilename, rootDirectory, toCompressedFilename, programEXEFolder);
        }

        /// <summary>
        /// Compresses an archive.
        /// </summary>
        /// <param name="filesToCompress">String[] of files to compress into the archive.</param>
        /// <param name="rootDirectory">Files having actually the path under rootDirectory are relocated into the archive.</param>
        /// <param name="destinationFilename">The destination filename of the compressed archive.</param>
        /// <param name="programEXEFolder">Path to folder with program executables, used to discard files (EXE-files) to be added corrupt file.</param>
        public static void CompressArchive(string[] filesToCompress, string rootDirectory, string destinationFilename, string programEXEFolder)
        {
            if (filesToCompress.Length == 0) return;

            //Creates stuff in Temp directory.
            String tmpFolder = "";
            if (!Directory.Exists(rootDirectory + "\\Temp"))
            {
                Directory.CreateDirectory(rootDirectory + "\\Temp");
                tmpFolder = rootDirectory + "\\Temp";
            }

            int filecount = 0;
            string decompressFilename = rootDirectory + "\\Temp\\tmpfile0000.dat";

            while (File.Exists(decompressFilename))
            {
                filecount++;
                decompressFilename = rootDirectory + "\\Temp\\tmpfile";
                if (filecount < 1000)
                    decompressFilename += "0";

                if (filecount < 100)
                    decompressFilename += "0";

                if (filecount < 10)
                    decompressFilename += "0";

                decompressFilename += filecount.ToString() + ".dat";
            }

            CreateTempFile(filesToCompress, rootDirectory, decompressFilename, programEXEFolder);
            Compress(decompressFilename, destinationFilename);
            File.Delete(decompressFilename);

            //Delete Temp directory if it was created by this method.
            if (tmpFolder != "")
                Directory.Delete(tmpFolder);
        }

        /// <summary>
        /// Opens a .tpl-file and returns an ArrayList of TimeTableTask instances.
        /// </summary>
        /// <param name="fileName">Name of the .tpl-file to open.</param>
        /// <returns>An ArrayList of TimeTableTask.</returns>
        private static ArrayList OpenDay(string fileName)
        {
            ArrayList list = new ArrayList();

            if (File.Exists(fileName))
            {
                FileStream fi = null;
                TextReader tr = null;

                try
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    fi = File.Open(fileName, FileMode.Open);
                    tr = new StreamReader(fi, System.Text.Encoding.Default);

                    TimeTableTask t;
                    string line = tr.ReadLine();
                    while (line != null)
                    {
                        string[] S = line.Split('-');

                        int h = System.Convert.ToInt32(S[0].Substring(0, 2));
                        int m = System.Convert.ToInt32(S[0].Substring(3, 2));

                        DateTime time = System.DateTime.Now;
                        time = time.AddHours(h - time.Hour);
                        time = time.AddMinutes(m - time.Minute);

                        S[1] = S[1].Trim();
                        h = System.Convert.ToInt32(S[1].Substring(0, 2));
                        m = System.Convert.ToInt32(S[1].Substring(3, 2));

                        DateTime time2 = time;
                        time2 = time2.AddHours(h - time2.Hour);
                        time2 = time2.AddMinutes(m - time2.Minute);

                        string text = tr.ReadLine();
                        string textString = "";
                        string tempTextString = tr.ReadLine();
                        while (tempTextString != null && tempTextString != "¤¤¤¤###¤¤¤¤")
                        {
                            textString += tempTextString + "\n";
                            tempTextString = tr.ReadLine();
                        }

                        t = new TimeTableTask(time, time2, text.Trim(), textString.Trim());

                        list.Add(t);

                        line = tr.ReadLine();
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, "Fel vid läsning av dag");
                }
                finally
                {
                    if (tr != null)
                        tr.Close();
                    if (fi != null)
                        fi.Close();
                }

            }

            SortTasks(ref list);

            return list;
        }

        /// <summary>
        /// Checks a file for a byte pattern at the start of the file.
        /// </summary>
        /// <param name="filepath">The file to the check.</param>
        /// <param name="signatureSize">The amount of bytes to look for.</param>
        /// <param name="expectedSignature">The byte pattern that is expected to be in the file.</param>
        public static bool CheckSignature(string filepath, int signatureSize, string expectedSignature)
        {
            if (string.IsNullOrEmpty(filepath))
                throw new ArgumentException("Must specify a filepath");

            if (string.IsNullOrEmpty(expectedSignature))
                throw new ArgumentException("Must specify a value for the expected file signature");

            using (FileStream fileStream = new System.IO.FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // read the exact amount of bytes from the filesteam
                if (fileStream.Length < signatureSize)
                    return false; // not enough bytes even exist in the file!

                byte[] signatureBytes = new byte[signatureSize];
                int bytesRequired = signatureSize;
                int index = 0;
                while (bytesRequired > 0)
                {
                    int bytesRead = fileStream.Read(signatureBytes, index, bytesRequired);
                    bytesRequired -= bytesRead;
                    index += bytesRead;
                }

                // convert the bytes to a hex string
                string actualSignature = BitConverter.ToString(signatureBytes);

                // compare the values!
                if (actualSignature == expectedSignature)
                    // the bytes match - accept the file and move on!
                    return true;

            }

            return false; // something did not jive. we're not really sure what kind of file this is.
        }

        /// <summary>
        /// Sorts time table tasks by their start time.
        /// </summary>
        /// <param name="tasks">ArrayList of TimeTableTask to sort.</param>
        private static void SortTasks(ref ArrayList tasks)
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                for (int j = i + 1; j < tasks.Count; j++)
                {
                    if (((TimeTableTask)tasks[i]).startTime > ((TimeTableTask)tasks[j]).startTime)
                    {
                        TimeTableTask temp = (TimeTableTask)tasks[j];
                        tasks[j] = tasks[i];
                        tasks[i] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the shorter directory.
        /// </summary>
        public static string GetShortDirectory(string path, string parentPath)
        {
            if (parentPath.Length <= path.Length)
                if (String.Compare(parentPath, path.Substring(0, parentPath.Length), true) == 0)
                    return path.Substring(parentPath.Length);

            return path;
        }

        /// <summary>
        /// Copies a complete directory ( including sub directories) to another location.
        /// </summary>
        public static void CopyDirectory(string sourceDirectory, string targetDirectory, bool includeSubDirectories)
        {
            // Make sure slash is at end of path
            if (targetDirectory.Length > 0)
                if (targetDirectory[targetDirectory.Length - 1] != '\\')
                    targetDirectory += "\\";

            string[] directories = System.IO.Directory.GetFileSystemEntries(sourceDirectory);
            foreach (string sourceDir in directories)
            {
                FileInfo source = new FileInfo(sourceDir);
                string dir = sourceDir;
                string toDir = targetDirectory + source.Name;

                if (System.IO.Directory.Exists(dir))
                {
                    if (includeSubDirectories)
                        CopyDirectory(dir, toDir, true);
                }
                else
                {
                    CreateParentDirectory(targetDirectory);
                    System.IO.File.Copy(dir, toDir, true);
                }
            }
        }

        /// <summary>
        /// Creates a parent directory.
        /// </summary>
        public static void CreateParentDirectory(string destinationDirectory)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(destinationDirectory);
            if (!Directory.Exists(dirInfo.FullName))
            {
                string parentDir = dirInfo.Parent.FullName;
                DirectoryInfo parentInfo = new DirectoryInfo(parentDir);
                if (!Directory.Exists(parentInfo.FullName))
                    CreateParentDirectory(parentInfo.FullName);
                Directory.CreateDirectory(dirInfo.FullName);
            }
        }

        /// <summary>
        /// Appends a string as a line to a text file.
        /// </summary>
        /// <param name="filename">Filename to write to.</param>
        /// <param name="lineToWrite">String to write.</param>
        public static void WriteToTextfile(string filename, string lineToWrite)
        {
            FileStream fileStream = null;
            TextWriter tw = null;
            try
            {

                fileStream = new FileStream(filename, FileMode.Append, FileAccess.Write);
                tw = new StreamWriter(fileStream);
                tw.WriteLine(lineToWrite);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (tw != null)
                    tw.Close();
                if (fileStream != null)
                    fileStream.Close();
            }
        }

        #region Text functions for RichTextBox and TextBox via TextBoxBase

        /// <summary>
        /// Gets the line under indexplacement currently selected.
        /// </summary>
		public static string GetLine(TextBoxBase rtb)
		{
			System.Drawing.Point pos = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
			 int start =	rtb.GetCharIndexFromPosition(new Point(1, pos.Y));
			int end = rtb.GetCharIndexFromPosition(new Point(rtb.Width, pos.Y));

			return rtb.Text.Substring(start, end-start);
		}

        /// <summary>
        /// Gets the string left to index placement currently selected.
        /// </summary>
		public static string GetLineLeftOfIndex(TextBoxBase rtb, int index)
		{
			System.Drawing.Point pos = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
			int start =	rtb.GetCharIndexFromPosition(new Point(1, pos.Y));
			
			return rtb.Text.Substring(start, index - start);
		}

        /// <summary>
        /// Gets the string right to index placement currently selected.
        /// </summary>
		public static string GetLineRightOfIndex(TextBoxBase rtb, int index)
		{
			System.Drawing.Point pos = rtb.GetPositionFromCharIndex(rtb.SelectionStart);
			int end = rtb.GetCharIndexFromPosition(new Point(rtb.Width, pos.Y));
			int length = end - index;
			if (end == rtb.TextLength-1 )
				length++;
			if (length <= 0)
				return "";
			else
				return rtb.Text.Substring(index, length);
		}

		#endregion Text functions for RichTextBox and TextBox via TextBoxBase

        /// <summary>
        /// Shutdown the Windows operating system.
        /// </summary>
		public static void ShutdownComputer()
		{
            DoExitWin(EWX_SHUTDOWN);
        }
        
        /// <summary>
        /// do the actual exit to Windows
        /// </summary>
        private static void DoExitWin(int flg)
        {
            bool ok;
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            ok = OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            ok = LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            ok = AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ok = ExitWindowsEx(flg, 0);
		}
            

		#region Image functions

        /// <summary>
        /// Culculates bounds and pads to a rectangle.
        /// </summary>
        /// <param name="bounds">Bounds within where the image is to reside.</param>
        /// <param name="image">Image to fit bounds.</param>
        /// <param name="stretch">If true the image is stretched or shrinked to fill the whole bounds. Aspect ratio is conserved.</param>
        /// <param name="padding">Padding to set between the bounds and the rectangle generated</param>
        /// <returns>Rectangle which bounds the image.</returns>
		public static Rectangle FitImage( Rectangle bounds, Image image, bool stretch, int padding )
        {
            return FitImage(bounds, image, stretch, padding, padding, padding, padding, ContentAlignment.MiddleCenter, false);
        }

        /// <summary>
        /// Culculates bounds and pads to a rectangle.
        /// </summary>
        /// <param name="bounds">Bounds within where the image is to reside.</param>
        /// <param name="image">Image to fit bounds.</param>
        /// <param name="stretch">If true the image is stretched or shrinked to fill the whole bounds. Aspect ratio is conserved.</param>
        /// <param name="padding">Padding to set between the bounds and the rectangle generated.</param>
        /// <param name="alignment">Aligns picture net within the given bounds.</param>
        /// <param name="fitToControl">Allows the first bounds parameter to be the actual control size, i.e. x = 0, y=0, and width/height to be the same as the control.</param>
        /// <returns>Rectangle ewhich bounds the image</returns>
        public static Rectangle FitImage(Rectangle bounds, Image image, bool stretch, int padding, ContentAlignment alignment, bool fitToControl)
        {
            return FitImage(bounds, image, stretch, padding, padding, padding, padding, alignment, fitToControl);
        }

        /// <summary>
		/// Culculates bounds and pads to a rectangle.
		/// </summary>
		/// <param name="bounds">Bounds within where the image is to reside.</param>
		/// <param name="image">Image to fit bounds.</param>
		/// <param name="stretch">If true the image is stretched or shrinked to fill the whole bounds. Aspect ratio is conserved.</param>
		/// <param name="paddingTop">Padding above the rectangle generated by the methods.</param>
		/// <param name="paddingBottom">Padding below the rectangle generated by the method.</param>
		/// <param name="paddingLeft">Padding to the left of the rectangle generated by the method.</param>
		/// <param name="paddingRight">Padding to the right of the rectangle generated by the method.</param>
		/// <returns>Rectangle which bounds the image.</returns>
        public static Rectangle FitImage(Rectangle bounds, Image image, bool stretch, int paddingTop, int paddingBottom, int paddingLeft, int paddingRight)
        {
            return FitImage(bounds, image, stretch, paddingTop, paddingBottom, paddingLeft, paddingRight, ContentAlignment.MiddleCenter, false);
        }

        /// <summary>
		/// Culculates bounds and pads to a rectangle.
		/// </summary>
		/// <param name="bounds">Bounds within where the image is to reside.</param>
		/// <param name="image">Image to fit bounds.</param>
		/// <param name="stretch">If true the image is stretched or shrinked to fill the whole bounds. Aspect ratio is conserved.</param>
		/// <param name="paddingTop">Padding above the rectangle generated by the methods.</param>
		/// <param name="paddingBottom">Padding below the rectangle generated by the method.</param>
		/// <param name="paddingLeft">Padding to the left of the rectangle generated by the method.</param>
		/// <param name="paddingRight">Padding to the right of the rectangle generated by the method.</param>
        /// <param name="alignment">Aligns picture net within the given bounds.</param>
        /// <param name="fitToControl">Allows the first bounds paramete to be the actual control size, i.e. x = 0, y=0, and width/height to be the same as the control.</param>
		/// <returns>Rectangle ewhich bounds the image</returns>
        public static Rectangle FitImage(Rectangle bounds, Image image, bool stretch, int paddingTop, int paddingBottom, int paddingLeft, int paddingRight, ContentAlignment alignment, bool fitToControl)
        {
            
            Rectangle res = new Rectangle(0, 0, 0, 0);

            if (image == null)
                return res;

            if (fitToControl)
                bounds = new Rectangle(0, 0, bounds.Width, bounds.Height);

            if (stretch)
            {
                res.Width = bounds.Width - paddingLeft - paddingRight;
                res.Height = bounds.Height - paddingTop - paddingBottom;

                double p = Convert.ToDouble(image.Width) / Convert.ToDouble(image.Height);
                double nw = res.Width;
                double nh = nw / p;

                if (nh > res.Height)
                {
                    nh = res.Height;
                    nw = nh * p;
                }

                double nx = 0;
                double ny = 0;
                
                switch(alignment)
                {
                    case ContentAlignment.BottomCenter:
                        nx = bounds.X + bounds.Width / 2 - nw / 2;
                        ny = bounds.Y + bounds.Height - paddingBottom - nh;
                        break;
                    case ContentAlignment.BottomLeft:
                        nx = bounds.X + paddingLeft;
                        ny = bounds.Y + bounds.Height - paddingBottom - nh;
                        break;
                    case ContentAlignment.BottomRight:
                        nx = bounds.X + bounds.Width - paddingRight - nw;
                        ny = bounds.Y + bounds.Height - paddingBottom - nh;
                        break;
                    case ContentAlignment.MiddleCenter:
                        nx = bounds.X + bounds.Width / 2 - nw / 2;
                        ny = bounds.Y + bounds.Height / 2 - nh / 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                        nx = bounds.X + paddingLeft;
                        ny = bounds.Y + bounds.Height / 2 - nh / 2;
                        break;
                    case ContentAlignment.MiddleRight:
                        nx = bounds.X + bounds.Width - paddingRight - nw;
                        ny = bounds.Y + bounds.Height / 2 - nh / 2;
                        break;
                    case ContentAlignment.TopCenter:
                        nx = bounds.X + bounds.Width / 2 - nw / 2;
                        ny = bounds.Y + paddingTop;
                        break;
                    case ContentAlignment.TopLeft:
                        nx = bounds.X + paddingLeft;
                        ny = bounds.Y + paddingTop;
                        break;
                    case ContentAlignment.TopRight:
                        nx = bounds.X + bounds.Width - paddingRight - nw;
                        ny = bounds.Y + paddingTop;
                        break;
                }

                res.Width = (int)nw;
                res.Height = (int)nh;
                res.X = (int)nx;
                res.Y = (int)ny;

            }
            else
            {
                res.Width = Math.Min(image.Width, bounds.Width - paddingLeft - paddingRight);
                res.Height = Math.Min(image.Height, bounds.Height - paddingTop - paddingBottom);
                
                int nx = bounds.X + paddingLeft + (bounds.Width - paddingLeft - paddingRight - image.Width) / 2;
                if (nx < bounds.X + paddingLeft)
                    nx = paddingLeft + bounds.X;

                int ny = bounds.Y + paddingTop + (bounds.Height - paddingTop - paddingBottom - image.Height) / 2;
                if (ny < bounds.Y + paddingTop)
                    ny = paddingTop + bounds.Y;

                res.X = nx;
                res.Y = ny;
            }

            return res;
        }
		#endregion

        /// <summary>
        /// Moves the mouse cursor to a ListViewItem's physical area on the screen.
        /// </summary>
        public static void MoveMouseCursor(ListViewItem lvi)
        {
            Point p = lvi.Position;
            Control c = lvi.ListView;
            while (c.Parent != null)
            {
                p.X += c.Left;
                p.Y += c.Top;
                c = c.Parent;
            }
            p.X = p.X + lvi.Bounds.Width / 3;
            p.Y = p.Y + lvi.Bounds.Height / 2;
            Cursor.Position = c.PointToScreen(p);
        }
        
        /// <summary>
        /// Moves the mouse cursor to a specific control.
        /// </summary>
        /// <param name="control">The control to move the mouse cursor to.</param>
        public static void MoveMouseCursor(Control control)
        {
           
            if (control is ComboBox)
            {
                MoveMouseCursor((ComboBox)control);
            }
            else
            {
                Point p = control.Location;
                p.X += control.Width / 2;
                p.Y += control.Height / 2;
                
                Cursor.Position = control.Parent.PointToScreen(p);
            }
        }

        /// <summary>
        /// Moves the mouse cursor to the physical location of a specified combobox.
        /// </summary>
        public static void MoveMouseCursor(ComboBox control)
        {
            Point p = control.Location;
            p.X += control.Width - 4;
            p.Y += control.Height / 2;
            Cursor.Position = control.Parent.PointToScreen(p);
        }

        #region File I/O operations
        /// <summary>
        /// Writes the entire list to the file.
        /// </summary>
        public static bool SaveList(string filename, ref ArrayList list)
        {
            FileStream fileSteamTargetStream = null;
            try
            {


                // Open target file
                fileSteamTargetStream = new FileStream(filename,
                    FileMode.Create, FileAccess.Write);

                // create a binary writer object for target stream
                BinaryFormatter formatter = new BinaryFormatter();

                formatter.Serialize(fileSteamTargetStream, list);

                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (fileSteamTargetStream != null)
                    fileSteamTargetStream.Close();
            }
        }

        /// <summary>
        /// Writes the entire list to the file.
        /// </summary>
        /// <param name="filename">Filename to write to.</param>
        /// <param name="list">ArrayList written to file.</param>
        /// <param name="useEncryption">Not used; the list is written the same way as without this parameter.</param>
        /// <returns>True if list was written successfully to given filename.</returns>
        public static bool SaveList(string filename, ref ArrayList list, bool useEncryption)
        {
            FileStream fileSteamTargetStream = null;
            try
            {


                // Open target file
                fileSteamTargetStream = new FileStream(filename,
                    FileMode.Create, FileAccess.Write);

                // create a binary writer object for target stream
                BinaryFormatter formatter = new BinaryFormatter();

                formatter.Serialize(fileSteamTargetStream, list);

                return true;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                if (fileSteamTargetStream != null)
                    fileSteamTargetStream.Close();
            }
        }

        /// <summary>
        /// Calculates a timestring.
        /// </summary>
        /// <param name="totalSeconds">Number of seconds.</param>
        public static string FromSecondsToTimestring(int totalSeconds)
        {
            int hours = totalSeconds / 3600;
            int tempSeconds = totalSeconds % 3600;

            int minutes = tempSeconds / 60;
            int seconds = tempSeconds % 60;

            string timeString = "";
            if (hours < 10)
                timeString = "0";

            timeString += hours + ":";

            if (minutes < 10)
                timeString += "0";

            timeString += minutes + ":";

            if (seconds < 10)
                timeString += "0";

            timeString += seconds;

            return timeString;
        }

        /// <summary>
        /// Reads back only what the library writes to its list and book files: plain values, arrays and
        /// generic lists of them, the library's own types and System.Drawing's (colours, fonts, pictures).
        /// Any other type in a file stops the load.
        /// </summary>
        internal sealed class ListBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && IsAllowed(type)) return type;
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in list file: " + typeName);
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray) return IsAllowed(type.GetElementType());
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return IsAllowed(type.GetGenericArguments()[0]);
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(object) || type == typeof(ArrayList)
                    || type.Assembly == typeof(Utilities).Assembly || type.Assembly == typeof(Color).Assembly;
            }
        }

        /// <summary>
        /// Reads the complete file to the list.
        /// </summary>
        public static bool LoadList(string filename, ref ArrayList list)
        {
            if (!File.Exists(filename))
            {
                return false;
            }


            FileStream fileSteamSourceStream = null;
            try
            {
                // create stream object for reading file
                fileSteamSourceStream = new
                    FileStream(filename, FileMode.Open, FileAccess.Read);

                // read serialized binary file content and decode it into our
                // arraylist.

                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new ListBinder();

                list = (ArrayList)formatter.Deserialize(fileSteamSourceStream);

                return true;
            }
            catch (Exception)
            {
                // could not load list - return false
                return false;
            }
            finally
            {
                if (fileSteamSourceStream != null)
                    fileSteamSourceStream.Close();
            }

        }

        /// <summary>
        /// Writes the size of the form and location to file.
        /// </summary>
        /// <param name="filename">Filename to write to.</param>
        /// <param name="form">The form to write form settings for.</param>
        public static bool SaveFormSettings(string filename, Form form)
        {
            StreamWriter sw = null;
            try
            {
                FileInfo fInfo = new FileInfo(filename);
                if (!Directory.Exists(fInfo.DirectoryName))
                    Directory.CreateDirectory(fInfo.DirectoryName);
                sw = new StreamWriter(filename, false, Encoding.Unicode);
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                }

                string outputLine = form.WindowState + ";" + form.Location.X
                    + ";" + form.Location.Y + ";" + form.Size.Width + ";" + form.Size.Height;
                sw.WriteLine(outputLine);
                
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel vid lagring av formulärdata!");
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Loads size of form and location from file.
        /// </summary>
        /// <param name="filename">Filename to read from.</param>
        /// <param name="form">The form to read form settings for.</param>
        public static bool LoadFormSettings(string filename, Form form)
        {
            if (!File.Exists(filename))
            {
                return false;
            }

            

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filename, System.Text.Encoding.Default);
                string readInfo = sr.ReadLine();
                
                string[] settings = readInfo.Split(new char[] { ';' });
                form.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), settings[0]);
                if (form.WindowState == FormWindowState.Minimized)
                    form.WindowState = FormWindowState.Normal;
                form.Location = new Point(Convert.ToInt32(settings[1]), Convert.ToInt32(settings[2]));

                form.Size = new Size(new Point(Convert.ToInt32(settings[3]), Convert.ToInt32(settings[4])));

                System.Drawing.Rectangle clientbounds = Screen.PrimaryScreen.WorkingArea;

                if (form.Left < 0) form.Left = 0; else if(form.Left > clientbounds.Width) form.Left = 0;
                if (form.Top < 0) form.Top = 0; else if (form.Top > clientbounds.Height) form.Top = 0;

                if (form.Left + form.Width > clientbounds.Width)
                    form.Width = clientbounds.Width - form.Left;

                if (form.Top + form.Height > clientbounds.Height)
                    form.Height = clientbounds.Height - form.Top;
            
                form.Refresh();
                
                return true;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel vid hämtning av formulärdata!");
                return false;
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        /// <summary>
        /// Creates a path to a program on the desktop with arguments.
        /// </summary>
        public static void CreateDesktopShortcut(string name, string path, string arguments)
        {
            string appStartPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            string createPath = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string filePath = appStartPath + "\\" + name + ".lnk";
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(filePath);
            shortcut.TargetPath = path;
            shortcut.Arguments = arguments;
            shortcut.Save();
        }


        /// <summary>
        /// Loads a list of strings from a file. each string in the list represents one line in the file.
        /// </summary>
        /// <param name="filename">Filename to read from.</param>
        /// <returns>The list of strings corresponding to the lines in the file.</returns>
        public static List<string> LoadStringListFromFile(string filename)
        {
            if (!File.Exists(filename))
                throw new System.IO.FileNotFoundException("Could not find file!", filename);

            List<string> stringList = new List<string>();
            FileStream fs = null;
            TextReader tr = null;

            try
            {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                tr = new StreamReader(fs);
                string line = tr.ReadLine();
   
                while (line != null)
                {
                    stringList.Add(line);
                    line = tr.ReadLine();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (tr != null)
                    tr.Close();
                if (fs != null)
                    fs.Close();
            }

            return stringList;
        }

        /// <summary>
        /// Saves a list of strings to the specified file. Eacg string in the list represent one line in the file.
        /// </summary>
        /// <param name="stringList">List of strings to write to the file.</param>
        /// <param name="filename">Filename to write the list to.</param>
        /// <param name="overwrite">Indicates that an existing list should be overwritten. If false and the file already exists then an exception is thrown.</param>
        public static void SaveStringListToFile(List<string> stringList, string filename, bool overwrite)
        {
            FileStream fs = null;
            TextWriter tw = null;

            try
            {
                if (overwrite)
                    fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                else
                    fs = new FileStream(filename, FileMode.CreateNew, FileAccess.Write);

                tw = new StreamWriter(fs);

                foreach (string line in stringList)
                    tw.WriteLine(line);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (tw != null)
                    tw.Close();
                if (fs != null)
                    fs.Close();
            }
        }
        #endregion

        /// <summary>
        /// Moves selected listbox item, optionally wrapping around at the end or start.
        /// </summary>
        /// <param name="lb">Listbox with items to move up or down.</param>
        /// <param name="moveUp">If true item is moved up, if false item is moved down.</param>
        /// <param name="wrap">If true, item is wrapped at the end or start of the list.</param>
        public static void MoveItem(ListBox lb, bool moveUp, bool wrap)
        {
            object o = lb.SelectedItem;

            if (o == null) return; // no selection

            int idx = lb.SelectedIndex;

            if (moveUp)
            {
                idx--; // move
                if (idx < 0) // wrap
                    if (wrap)
                        idx = lb.Items.Count - 1; // wrap
                    else return;
            }
            else
            {
                idx++; // move
                if (idx == lb.Items.Count)
                    if (wrap)
                        idx = 0; // wrap 
                    else return;
            }

            lb.Items.Remove(o);
            lb.Items.Insert(idx, o);
            lb.SelectedItem = o;
            lb.Focus();
            
        }
	}		
}
