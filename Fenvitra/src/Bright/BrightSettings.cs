using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Fenvitra.Conversation;

namespace Fenvitra.Bright
{
    // class for saving user settings
    [Serializable]
    public class BrightSettings
    {
        // empty BrightSettings
        public BrightSettings()
        {

        }

        // BrightSettings with parameter
        public BrightSettings(Color backgroundColor, Font font, Color fontColor)
        {
            // Only the three display values are set here, and every other field keeps its
            // initializer. The Font reference is stored as given, not copied, so disposing it
            // elsewhere also disposes this setting's font.
            backColor = backgroundColor;
            this.font = font;
            this.fontColor = fontColor;
        }

        // the background color of mainform.richtextbox
        private Color backColor = Color.White;
        // the background color of mainform.richtextbox
        public Color BackColor
        {
            // Under formatter serialization fields are matched by name, so renaming a field, or
            // adding one without [OptionalField], makes previously saved settings fail to load.
            get { return backColor; }
            set { backColor = value; }
        }

        // the font color of mainform.richtextbox
        private Color fontColor = Color.Black;
        // the font color of mainform.richtextbox
        public Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        // the font of mainform.richtextbox
        private Font font = new Font("Arial", (float)12, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
        // the font of mainform.richtextbox
        public Font Font
        {
            // Font objects are immutable, so changing the size or style means assigning a new Font
            // here.
            get { return font; }
            set { font = value; }
        }

        // the color of the print font
        [OptionalField]
        private Color printFontColor = Color.Black;
        // the color of the print font
        public Color PrintFontColor
        {
            // Formatter deserialization runs no field initializers, so when a loaded stream lacks
            // this field it comes back as Color.Empty, not Black.
            get { return printFontColor; }
            set { printFontColor = value; }
        }

        // the print font
        [OptionalField]
        private Font printFont = new Font("Arial", (float)12, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
        // the print font
        public Font PrintFont
        {
            // Likewise this is null, not Arial 12, when a loaded stream lacks this field, so check
            // it before drawing with it.
            get { return printFont; }
            set { printFont = value; }
        }

        // true if a special print font is used when printing
        [OptionalField]
        bool usePrintFont = false;
        // true if a special print font is used when printing
        public bool UsePrintFont
        {
            get { return usePrintFont; }
            set { usePrintFont = value; }
        }

        // string containing the path to the audiorecorder
        private string audioRecorderPath = "";
        // string containing the path to the audiorecorder
        public string AudioRecorderPath
        {
            set { audioRecorderPath = value; }
            get { return audioRecorderPath; }
        }

        // string containing the path to the email program
        private string emailProgramPath = "";
        // string containing the path to the email program
        public string EmailProgramPath
        {
            get { return emailProgramPath; }
            set { emailProgramPath = value; }
        }

        // true if an external email program is used
        [OptionalField]
        bool useExternalEMailprogram = false;
        // true if an external email program is used
        public bool UseExternalEMailprogram
        {
            get { return useExternalEMailprogram; }
            set { useExternalEMailprogram = value; }
        }

        /// <summary>
        /// This is null rather than empty when a loaded stream lacks this field.
        /// </summary>
        [OptionalField]
        string emailprogramParameterStr = "";
        // parameter string
        public string EmailprogramParameterStr
        {
            get { return emailprogramParameterStr; }
            set { emailprogramParameterStr = value; }
        }

        // string containing the path to the calendar program
        private string calendarProgramPath = "";
        // string containing the path to the calendar program
        public string CalendarProgramPath
        {
            get { return calendarProgramPath; }
            set { calendarProgramPath = value; }
        }

        // true if an external calendar program is used
        [OptionalField]
        bool useExternalCalendarprogram = false;
        // true if an external calendar program is used
        public bool UseExternalCalendarprogram
        {
            get { return useExternalCalendarprogram; }
            set { useExternalCalendarprogram = value; }
        }

        /// <summary>
        /// This is null rather than empty when a loaded stream lacks this field.
        /// </summary>
        [OptionalField]
        string calendarprogramParameterStr = "";
        // parameter string
        public string CalendarprogramParameterStr
        {
            get { return calendarprogramParameterStr; }
            set { calendarprogramParameterStr = value; }
        }

        /// <summary>
        /// This is false when a loaded stream lacks the field, which matches the initializer.
        /// </summary>
        [OptionalField]
        bool hideSettings = false;
        // if true some settings are hidden
        public bool HideSettings
        {
            get { return hideSettings; }
            set { hideSettings = value; }
        }

        /// <summary>
        /// This is zero when a loaded stream lacks the field, which matches the initializer.
        /// </summary>
        [OptionalField]
        float sideWidthMargin = 0;        
        public float SideWidthMargin
        {
            get { return sideWidthMargin; }
            set { sideWidthMargin = value; }
        }

        [OptionalField]
        Keys shortcutKeys = Keys.Control | Keys.I;
        public Keys ShortcutKeys
        {
            get { return shortcutKeys; }
            set { shortcutKeys = value; }
        }

        // the path and filename of the macros file
        private string macrosFilename = "";
        // the path and filename of the macros file
        public string MacrosFilename
        {
            get { return macrosFilename; }
            set { macrosFilename = value; }
        }

        // the path and filename of the type right file
        private string typeRightFilename = "";
        // the path and filename of the type right file
        public string TypeRightFilename
        {
            get { return typeRightFilename; }
            set { typeRightFilename = value; }
        }

        // name of the printer used for printing text
        string printerName = "";
        // name of the printer used for printing text
        public string PrinterName
        {
            get { return printerName; }
            set { printerName = value; }
        }

        // name of the printer used for printing braille
        string braillePrinterName = "";
        // name of the printer used for printing braille
        public string BraillePrinterName
        {
            get { return braillePrinterName; }
            set { braillePrinterName = value; }
        }

        // Close settings
        // what should hapen when the user wants to close a program?
        public enum CloseSetting { cpsCloseInstantly, cpsCloseInstantlyWithSave, cpsConfirmClose, cpsDontClose };

        // what should hapen when the user wants to exit the program?
        private CloseSetting closeProgramSetting = CloseSetting.cpsCloseInstantly;
        // what should hapen when the user wants to exit the program?
        public CloseSetting CloseProgramSetting
        {
            // Enum values are stored as their underlying numbers, so reordering or inserting
            // CloseSetting members changes what saved settings mean. By default the program closes
            // instantly and the computer is not closed.
            get { return closeProgramSetting; }
            set { closeProgramSetting = value; }
        }

        // what should hapen when the user wants to exit the computer?
        private CloseSetting closeComputerSetting = CloseSetting.cpsDontClose;
        // what should hapen when the user wants to exit the computer?
        public CloseSetting CloseComputerSetting
        {
            get { return closeComputerSetting; }
            set { closeComputerSetting = value; }
        }

        // if true braille can be used
        bool brailleEnabled = false;
        // if true braille can be used
        public bool BrailleEnabled
        {
            get { return brailleEnabled; }
            set { brailleEnabled = value; }
        }

        // if true Fenvitra will format the text in braille
        bool useBraille = false;
        // if true Fenvitra will format the text in braille
        public bool UseBraille
        {
            get { return useBraille; }
            set { useBraille = value; }
        }

        // if true then landscape mode will be used when printing
        bool usePaperLandscape = false;
        // if true then landscape mode will be used when printing
        public bool UsePaperLandscape
        {
            get { return usePaperLandscape; }
            set { usePaperLandscape = value; }
        }

        // if true then number indicator will be used in braille
        bool useNumbersBraille = false;
        // if true then number indicator will be used in braille
        public bool UseNumbersBraille
        {
            get { return useNumbersBraille; }
            set { useNumbersBraille = value; }
        }

        // if true then sidewidth will be used
        bool useSidewidth = true;
        // if true then sidewidth will be used
        public bool UseSidewidth
        {
            get { return useSidewidth; }
            set { useSidewidth = value; }
        }

        // if true then a digital clock will be used, otherwise an analog clock will be used.
        bool useDigitalTime = true;
        // if true then a digital clock will be used, otherwise an analog clock will be used.
        public bool UseDigitalTime
        {
            get { return useDigitalTime; }
            set { useDigitalTime = value; }
        }

        // if true the toolbar will be shown
        bool showToolbar = true;
        // if true the toolbar will be shown
        public bool ShowToolbar
        {
            get { return showToolbar; }
            set { showToolbar = value; }
        }

        bool showVerticalScroll = true;
        public bool ShowVerticalScroll
        {
            get { return showVerticalScroll; }
            set { showVerticalScroll = value; }
        }

        // if true then search will be enabled
        bool searchEnabled = true;
        // if true then search will be enabled
        public bool SearchEnabled
        {
            get { return searchEnabled; }
            set { searchEnabled = value; }
        }

        // if true then spell check will be enabled
        bool spellCheckEnabled = true;
        // if true then spell check will be enabled
        public bool SpellCheckEnabled
        {
            get { return spellCheckEnabled; }
            set { spellCheckEnabled = value; }
        }

        // if false the user cannot retrieve recorded sounds on the computer
        bool userGetSounds = true;
        // if false the user cannot retrieve recorded sounds on the computer
        public bool UserGetSounds
        {
            get { return userGetSounds; }
            set { userGetSounds = value; }
        }

        // if false the user is not allowed to delete files on the computer
        bool userAllowedDeleteFiles = true;
        // if false the user is not allowed to delete files on the computer
        public bool UserAllowedDeleteFiles
        {
            get { return userAllowedDeleteFiles; }
            set { userAllowedDeleteFiles = value; }
        }

        // if true then the textfile will be autosaved
        bool autosave = false;
        // if true then the textfile will be autosaved
        public bool Autosave
        {
            get { return autosave; }
            set { autosave = value; }
        }

        // the time in minutes between saves
        int autosaveTime = 5;
        // the time in minutes between saves
        public int AutosaveTime
        {
            // There is no range check, so zero or negative values are stored as given. The default
            // is five minutes.
            get { return autosaveTime; }
            set { autosaveTime = value; }
        }

    }
}
