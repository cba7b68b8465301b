/*
 * Settings for the easy call program. They cover the contact list, menu grid size, colours and
 * font, what is shown, the input mode and a password. They also hold speech settings, dialog
 * sizes, file paths, screen placement, mouse positioning for each call event and how the program
 * and the computer close. The values are saved to and loaded from a file.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenvitra.Skype.Enums;
using Fenvitra.Skype.Interfaces.General;
using Fenvitra.TextToSpeech.Interfaces;
using Fenvitra.Enums;

namespace Fenvitra.Skype.Interfaces.Settings
{
    public interface IEasySkypeSettings
    {
        /// <summary>
        /// Contacts are held as ISkypeContact, so SkypeContact or any other implementation can be
        /// stored.
        /// </summary>
        List<ISkypeContact> SkypeContacts { get; set; }

        /// <summary>
        /// Columns and rows of the contact menu grid.
        /// </summary>
        int NoOfColumnsInMenu { get; set; }
        int NoOfRowsInMenu { get; set; }

        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        Font Font { get; set; }
        int ItemBorderThickness { get; set; }
        Color ItemBorderColor { get; set; }
        Color SelectedItemBorderColor { get; set; }
        int SelectedItemBorderThickness { get; set; }

        bool UseContactSkypeImageIfNoOtherImageSelected { get; set; }
        bool ShowMouseCursor { get; set; }
        bool ShowImages { get; set; }
        SkypeControlModeEnum ControlMode { get; set; }

        bool AddExitButtonToContactList { get; set; }
        bool ShowExitButton { get; set; }
        bool ShowSettingsButton { get; set; }

        bool UsePassword { get; set; }
        string Password { get; set; }

        ITextToSpeechSettings TextToSpeechSettings { get; set; }

        int PreferredDialogHeightWhenCallActive { get; set; }
        int PreferredDialogWidthWhenCallActive { get; set; }

        int PreferredDialogButtonHeight { get; set; }
        int PreferredDialogButtonWidth { get; set; }

        string SkypeShellPath { get; set; }
        string SkypeAvatarsFilePath { get; set; }
        string FormSettingsFilePath { get; set; }
        string HelpFileName { get; set; }
        string ResourcesFilePath { get; set; }
        bool ShowOnSecondaryScreen { get; set; }
        bool TopMost { get; set; }

        #region MousePositioning config
        /// <summary>
        /// One choice each for incoming, outgoing and in-progress calls.
        /// </summary>
        Fenvitra.Skype.Enums.MousePositioningEnum MousePositioningOnIncommingCall { get; set; }
        Fenvitra.Skype.Enums.MousePositioningEnum MousePositioningOnOutgoingCall { get; set; }
        Fenvitra.Skype.Enums.MousePositioningEnum MousePositioningOnCallInProgress { get; set; }
        #endregion MousePositioning config

        Fenvitra.Enums.CloseComputerModeEnum CloseComputerMode { get; set; }
        Fenvitra.Enums.CloseProgramModeEnum CloseProgramMode { get; set; }

        /// <summary>
        /// Unlike IAlertSkypeSettings.SaveToFile, this takes an overwrite flag.
        /// </summary>
        void SaveToFile(string filename, bool overwrite
            );

        void LoadFromFile(string filename);
    }
}
