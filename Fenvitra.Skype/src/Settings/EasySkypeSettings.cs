using System;
using System.Collections.Generic;
using Fenvitra.Skype.Interfaces.Settings;
using Fenvitra.Skype.Interfaces.General;
using Fenvitra.Skype.Enums;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using Fenvitra.TextToSpeech.Interfaces;
using Fenvitra.TextToSpeech.Settings;
using Fenvitra.Enums;
using System.Runtime.Serialization;

namespace Fenvitra.Skype.Settings
{
    /// <summary>
    /// Settings to set up the display of each skype contact in the EasySkypeForm.
    /// </summary>
    [Serializable]
    public class EasySkypeSettings:IEasySkypeSettings
    {
        #region Properties

        public List<ISkypeContact> skypeContacts = new List<ISkypeContact>();
        /// <summary>
        /// The skype contacts that are contained in the EasySkypeForm.
        /// </summary>
        public List<ISkypeContact> SkypeContacts
        {
            get { return skypeContacts; }
            set
            {
                skypeContacts = value;
            }
        }

        /// <summary>
        /// Defines the rows, columns, back- and forecolor and font.
        /// 
        /// Figures out how many menu positions there are in the row. Default is 3.
        /// </summary>
        public int noOfColumnsInMenu = 3;
        public int NoOfColumnsInMenu
        {
            get { return noOfColumnsInMenu; }
            set 
            {
                noOfColumnsInMenu = value;
            }
        }

        /// <summary>
        /// Defines the rows, columns, back- and forecolor and font.
        /// 
        /// Figures out how many menu positions there are in the column. Default is 2.
        /// </summary>
        public int noOfRowsInMenu = 2;
        public int NoOfRowsInMenu
        {
            get { return noOfRowsInMenu; }
            set 
            { 
                noOfRowsInMenu = value; 
            }
        }

        /// <summary>
        /// Defines the rows, columns, back- and forecolor and font.
        /// 
        /// Defines the color used as backcolor on the form. Default is white.
        /// </summary>
        public Color backColor = Color.White;
        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
            }
        }

        /// <summary>
        /// Defines the rows, columns, back- and forecolor and font.
        /// 
        /// Defines the color of the text displayed on the form. Default is black.
        /// </summary>
        public Color foreColor = Color.Black;
        public Color ForeColor
        {
            get { return foreColor; }
            set 
            { 
                foreColor = value; 
            }
        }

        /// <summary>
        /// Defines the rows, columns, back- and forecolor and font.
        /// 
        /// The font used when displaying the contacts. 
        /// The default is Segue UI size 20.
        /// </summary>
        private Font font = new Font("Segue UI", 20, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        public Font Font
        {
            get { return font; }
            set 
            { 
                font = value; 
            }
        }

        /// <summary>
        /// Defines which specific thickness the item border should have.
        /// The default is 5.
        /// </summary>
        private int itemBorderThickness = 5;
        public int ItemBorderThickness
        {
            get { return itemBorderThickness; }
            set 
            { 
                itemBorderThickness = value; 
            }
        }

        /// <summary>
        /// Defines which specific color the item border should have.
        /// The default is black.
        /// </summary>
        private Color itemBorderColor = Color.Black;
        public Color ItemBorderColor
        {
            get { return itemBorderColor; }
            set 
            { 
                itemBorderColor = value; 
            }
        }

        /// <summary>
        /// Defines which specific color the selected item border should have.
        /// </summary>
        private Color selectedItemBorderColor = Color.LightSalmon;
        public Color SelectedItemBorderColor
        {
            get { return selectedItemBorderColor; }
            set { selectedItemBorderColor = value; }
        }

        /// <summary>
        /// If the picture selected for a specific contact doesn't exist - should the picture the skype user has used earlier
        /// on be used? Default is true.
        /// </summary>
        private bool useContactSkypeImageIfNoOtherImageSelected = true;
        public bool UseContactSkypeImageIfNoOtherImageSelected
        {
            get { return useContactSkypeImageIfNoOtherImageSelected; }
            set 
            { 
                useContactSkypeImageIfNoOtherImageSelected = value; 
            }
        }

        /// <summary>
        /// True if the form should show images if available. False if not.
        /// Default is true.
        /// </summary>
        private bool showImages = true;
        public bool ShowImages
        {
            get { return showImages; }
            set { showImages = value; }
        }

        /// <summary>
        /// True if the mouse cursor should be shown when form is opened.
        /// Default is true.
        /// </summary>
        private bool showMouseCursor = true;
        public bool ShowMouseCursor
        {
            get { return showMouseCursor; }
            set { showMouseCursor = value; }
        }

        /// <summary>
        /// Should we use the mouse or keyboard to control the position of the cell menu?
        /// Keyboard mode will blink with the contact menu and allow the user to control the menu using only one switch.
        /// Mouse mode requires the user to use the mouse to move the menu. The position where the menu was just before
        /// entering the contact menu will be the first selected position.
        /// Default is mouse mode.
        /// </summary>
        private SkypeControlModeEnum controlMode = SkypeControlModeEnum.Mouse;
        public SkypeControlModeEnum ControlMode
        {
            get { return controlMode; }
            set { controlMode = value; }
        }

        /// <summary>
        /// Should the exit button be put in the contact list? Default is false.
        /// </summary>
        private bool addExitButtonToContactList = false;
        public bool AddExitButtonToContactList
        {
            get { return addExitButtonToContactList; }
            set { addExitButtonToContactList = value; }
        }

        /// <summary>
        /// Should the exit button be visible outside the list (still in the list if exist and set to do so)?
        /// </summary>
        private bool showExitButton = true;
        public bool ShowExitButton
        {
            get { return showExitButton; }
            set { showExitButton = value; }
        }

        /// <summary>
        /// Should the settings button be visible outside the list (still in the list if exist and set to do so)?
        /// </summary>
        private bool showSettingsButton = true;
        public bool ShowSettingsButton
        {
            get { return showSettingsButton; }
            set { showSettingsButton = value; }
        }

        /// <summary>
        /// Should the program use a password to prevent chnages in the settings?
        /// </summary>
        private bool usePassword = false;
        public bool UsePassword
        {
            get { return usePassword; }
            set { usePassword = value; }
        }

        /// <summary>
        /// The password used
        /// </summary>
        private string password = "";
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// The TTS settings used within the program.
        /// </summary>
        private ITextToSpeechSettings textToSpeechSettings = new TextToSpeechSettings();
        public ITextToSpeechSettings TextToSpeechSettings
        {
            get { return textToSpeechSettings; }
            set { textToSpeechSettings = value; }
        }

        /// <summary>
        /// How should the computer be closed when having closed the program?
        /// </summary>
        private CloseComputerModeEnum closeComputerMode = CloseComputerModeEnum.ConfirmShutDown;
        public CloseComputerModeEnum CloseComputerMode
        {
            get { return closeComputerMode; }
            set { closeComputerMode = value; }
        }

        /// <summary>
        /// Defines which specific thickness of the selected items should have.
        /// </summary>
        private int selectedItemBorderThickness = 20;
        public int SelectedItemBorderThickness
        {
            get { return selectedItemBorderThickness; }
            set { selectedItemBorderThickness = value; }
        }

        /// <summary>
        /// The preferred height of the dialog when a call is active.
        /// </summary>
        private int preferredDialogHeightWhenCallActive = 190;
        /// <summary>
        /// The preferred height of the dialog when a call is active.
        /// </summary>
        public int PreferredDialogHeightWhenCallActive
        {
            get { return preferredDialogHeightWhenCallActive; }
            set { preferredDialogHeightWhenCallActive = value; }

        }

        /// <summary>
        /// The maximum width of the dialog when a call is active. The actual width might be smaller due to the fixed height and the aspect ratio.
        /// </summary>
        private int preferredDialogWidthWhenCallActive = 522;
        /// <summary>
        /// The maximum width of the dialog when a call is active. The actual width might be smaller due to the fixed height and the aspect ratio.
        /// </summary>
        public int PreferredDialogWidthWhenCallActive
        {
            get { return preferredDialogWidthWhenCallActive; }
            set { preferredDialogWidthWhenCallActive = value; }
        }

        /// <summary>
        /// The full path to where the Skype\Shell folder is located. Default is "" which means that the folder will be searched for when needed.
        /// </summary>
        private string skypeShellPath = "";
        /// <summary>
        /// The full path to where the Skype\Shell folder is located. Default is "" which means that the folder will be searched for when needed.
        /// </summary>
        public string SkypeShellPath
        {
            get { return skypeShellPath; }
            set { skypeShellPath = value; }
        }

        /// <summary>
        /// The full path to where the skype avatars are located.  Default is "" which means that the folder will be searched for when needed.
        /// </summary>
        private string skypeAvatarsFilePath = "";
        /// <summary>
        /// The full path to where the skype avatars file dat is located. Default is "" which means that the folder will be searched for when needed.
        /// </summary>
        public string SkypeAvatarsFilePath
        {
            get { return skypeAvatarsFilePath; }
            set { skypeAvatarsFilePath = value; }
        }

        /// <summary>
        /// The full path to where the file should be saved when saving the form setup. 
        /// If not the complete path is specified the application startup folder will be used.
        /// "" means that the folder will be searched for when needed.
        /// </summary>
        private string formSettingsFilePath = "";
        /// <summary>
        /// The full path to where the file should be saved when saving the form setup. 
        /// If not the complete path is specified the application startup folder will be used.
        /// "" means that the folder will be searched for when needed.
        /// </summary>
        public string FormSettingsFilePath
        {
            get { return formSettingsFilePath; }
            set { formSettingsFilePath = value; }
        }

        /// <summary>
        /// The name of the help file including the complete path that should be used. If its "" the file will still be searched for and used.
        /// </summary>
        private string helpFileName = "";
        /// <summary>
        /// The name of the help file including the complete path that should be used. If its "" the file will still be searched for and used.
        /// </summary>
        public string HelpFileName
        {
            get { return helpFileName; }
            set { helpFileName = value; }
        }

        /// <summary>
        /// The full path to where the recources (dlls with languages) are located.  Default is "" which means that the folder will be searched for when needed.
        /// </summary>
        private string resourcesFilePath = "";
        /// <summary>
        /// The full path to where the recources (dlls with languages) are located.  Default is "" which means that the folder will be searched for when needed.
        /// </summary>
        public string ResourcesFilePath
        {
            get { return resourcesFilePath; }
            set { resourcesFilePath = value; }
        }

        /// <summary>
        /// How should the program be closed when chosen to close the program? Default is EnsureThatSkypeIsClosed.
        /// </summary>
        private CloseProgramModeEnum closeProgramMode = CloseProgramModeEnum.EnsureThatSkypeIsClosed;
        public CloseProgramModeEnum CloseProgramMode
        {
            get { return closeProgramMode; }
            set { closeProgramMode = value; }
        }

        [OptionalField()]
        private bool showOnSecondaryScreen = false;
        /// <summary>
        /// Should the program be displayed on the primary or secondary screen? Default is false (primary screen).
        /// Note that the settings must be for "extended view" for this to work.
        /// </summary>
        public bool ShowOnSecondaryScreen
        {
            get { return showOnSecondaryScreen; }
            set { showOnSecondaryScreen = value; }
        }

        [OptionalField()]
        private bool topMost = true;
        /// <summary>
        /// Should the form be shown on top of other program windows? Default is true.
        /// </summary>
        public bool TopMost
        {
            get { return topMost; }
            set { topMost = value; }
        }


        [OptionalField()]
        private int preferredDialogButtonHeight = 100;
        /// <summary>
        /// The preferred height of the dialog buttons.
        /// </summary>
        public int PreferredDialogButtonHeight
        {
            get { return preferredDialogButtonHeight; }
            set { preferredDialogButtonHeight = value; }
        }

        [OptionalField()]
        private int preferredDialogButtonWidth = 100;
        /// <summary>
        /// The preferred width of the dialog buttons.
        /// </summary>
        public int PreferredDialogButtonWidth
        {
            get { return preferredDialogButtonWidth; }
            set { preferredDialogButtonWidth = value; }
        }

        [OptionalField()]
        private MousePositioningEnum mousePositioningOnIncommingCall = MousePositioningEnum.DoNothing;
        /// <summary>
        /// What should happen with the mouse when the incomming call window opens?
        /// </summary>
        public MousePositioningEnum MousePositioningOnIncommingCall
        {
            get { return mousePositioningOnIncommingCall; }
            set { mousePositioningOnIncommingCall = value; }
        }

        [OptionalField()]
        private MousePositioningEnum mousePositioningOnOutgoingCall = MousePositioningEnum.DoNothing;
        /// <summary>
        /// What should happen with the mouse when the outgoing call window opens?
        /// </summary>
        public MousePositioningEnum MousePositioningOnOutgoingCall
        {
            get { return mousePositioningOnOutgoingCall; }
            set { mousePositioningOnOutgoingCall = value; }
        }

        [OptionalField()]
        private MousePositioningEnum mousePositioningOnCallInProgress = MousePositioningEnum.DoNothing;
        /// <summary>
        /// What should happen when the call is ongoing?
        /// </summary>
        public MousePositioningEnum MousePositioningOnCallInProgress
        {
            get { return mousePositioningOnCallInProgress; }
            set { mousePositioningOnCallInProgress = value; }
        }

        #endregion

        [OnDeserializing]
        internal void OnDeserializingMethod(StreamingContext context)
        {
            showOnSecondaryScreen = false;
            topMost = true;
            preferredDialogButtonHeight = 100;
            preferredDialogButtonWidth = 100;
        }

        /// <summary>
        /// Contructor
        /// </summary>
        public EasySkypeSettings()
        {
        }

        /// <summary>
        /// Saves the contact list as well as other settings of the menu (ie the form setup)
        /// to a file.
        /// </summary>
        /// <param name="filename">The filename (including complete path) to save to. If the file doesn't exist,
        /// it will create one and if the file exists, it will oeverwrite that file if overwrite is true.</param>
        /// <param name="overwrite">If file exists - overwrite? If not - return exception.</param>
        public void SaveToFile(string filename, bool overwrite)
        {
            if (!overwrite)
                if (File.Exists(filename)) throw new IOException("Filename allready exists: " + filename);
            FileStream fs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, this);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Loads the contact list as well as other settings of the menu (ie the form setup)
        /// from a file.
        /// </summary>
        /// <param name="filename">The filename (including complete path) to load from.</param>
        public void LoadFromFile(string filename)
        {
            if (!File.Exists(filename)) throw new ArgumentException("File does not exist!", "filename");

            FileStream fs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter();
                IEasySkypeSettings easySkypeSettings = (IEasySkypeSettings)bf.Deserialize(fs);

                try
                {
                    this.BackColor = easySkypeSettings.BackColor;
                    this.Font = easySkypeSettings.Font;
                    this.ForeColor = easySkypeSettings.ForeColor;
                    this.ItemBorderColor = easySkypeSettings.ItemBorderColor;
                    this.ItemBorderThickness = easySkypeSettings.ItemBorderThickness;
                    this.NoOfColumnsInMenu = easySkypeSettings.NoOfColumnsInMenu;
                    this.NoOfRowsInMenu = easySkypeSettings.NoOfRowsInMenu;
                    this.SkypeContacts = easySkypeSettings.SkypeContacts;
                    this.UseContactSkypeImageIfNoOtherImageSelected = easySkypeSettings.UseContactSkypeImageIfNoOtherImageSelected;
                    this.SelectedItemBorderColor = easySkypeSettings.SelectedItemBorderColor;
                    this.ShowMouseCursor = easySkypeSettings.ShowMouseCursor;
                    this.ShowImages = easySkypeSettings.ShowImages;
                    this.ControlMode = easySkypeSettings.ControlMode;
                    this.AddExitButtonToContactList = easySkypeSettings.AddExitButtonToContactList;
                    this.ShowExitButton = easySkypeSettings.ShowExitButton;
                    this.ShowSettingsButton = easySkypeSettings.ShowSettingsButton;
                    this.TextToSpeechSettings = easySkypeSettings.TextToSpeechSettings;
                    this.UsePassword = easySkypeSettings.UsePassword;
                    this.Password = easySkypeSettings.Password;
                    this.CloseComputerMode = easySkypeSettings.CloseComputerMode;
                    this.SelectedItemBorderThickness = easySkypeSettings.SelectedItemBorderThickness;
                    this.PreferredDialogHeightWhenCallActive = easySkypeSettings.PreferredDialogHeightWhenCallActive;
                    this.PreferredDialogWidthWhenCallActive = easySkypeSettings.PreferredDialogWidthWhenCallActive;
                    this.SkypeShellPath = easySkypeSettings.SkypeShellPath;
                    this.SkypeAvatarsFilePath = easySkypeSettings.SkypeAvatarsFilePath;
                    this.FormSettingsFilePath = easySkypeSettings.FormSettingsFilePath;
                    this.HelpFileName = easySkypeSettings.HelpFileName;
                    this.ResourcesFilePath = easySkypeSettings.ResourcesFilePath;
                    this.CloseProgramMode = easySkypeSettings.CloseProgramMode;
                    this.ShowOnSecondaryScreen = easySkypeSettings.ShowOnSecondaryScreen;
                    this.TopMost = easySkypeSettings.TopMost;
                    this.MousePositioningOnIncommingCall = easySkypeSettings.MousePositioningOnIncommingCall;
                    this.MousePositioningOnOutgoingCall = easySkypeSettings.MousePositioningOnOutgoingCall;
                    this.MousePositioningOnCallInProgress = easySkypeSettings.MousePositioningOnCallInProgress;
                    this.PreferredDialogButtonHeight = easySkypeSettings.PreferredDialogButtonHeight;
                    this.PreferredDialogButtonWidth = easySkypeSettings.PreferredDialogButtonWidth;
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
            
        }
    }
}
