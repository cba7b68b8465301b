using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SKYPE4COMLib;

using Fenvitra.Enums;
using Fenvitra.Forms.GUI;
using Fenvitra.Skype.Enums;
using Fenvitra.Skype.General;
using Fenvitra.Skype.Interfaces.General;
using Fenvitra.Skype.Interfaces.Settings;
using Fenvitra.Skype.Settings;
using Fenvitra.Skype.UserControls;
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Interfaces;


namespace Fenvitra.Skype.GUIs
{
  /// <summary>
  /// The EasySkypeForm: the contacts from the settings as large tiles. Choosing one places a call;
  /// the call dialog (frmEasySkypeDialog) follows the call through SkypeService. In Keyboard mode the
  /// menu steps through the contacts by itself and one switch chooses.
  /// </summary>
  public partial class frmEasySkypeContacts : Form
  {
    private const string settingsFileName = "EasySkypeSettings.dat";

    private ITTSService tts = null;
    private string settingsFile = "";
    private string avatarsPath = "";
    private IEasySkypeSettings pgmSettings = new EasySkypeSettings();
    private ISkypeService skypeService = null;
    private frmEasySkypeDialog callDialog = null;

    /// <summary>
    /// settingsPath is the folder of the settings file (created when missing); default settings are
    /// saved there when there is no file yet. Skype avatars go to its sibling folder SkypeAvatars.
    /// </summary>
    public frmEasySkypeContacts(ITTSService tts, string settingsPath)
    {
      InitializeComponent();
      this.tts = tts;

      Directory.CreateDirectory(settingsPath);
      settingsFile = settingsPath + settingsFileName;
      if (File.Exists(settingsFile))
        pgmSettings.LoadFromFile(settingsFile);
      else
        pgmSettings.SaveToFile(settingsFile, true);

      string appPath = settingsPath.TrimEnd('\\', '/');
      avatarsPath = appPath.Substring(0, appPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1) + @"SkypeAvatars\";

      skypeService = SkypeService.Instance;
      skypeService.CallStatus += skypeService_CallStatus;

      SetForm();
    }

    /// <summary>
    /// Brings a window (a call dialog) to the front, so that it gets the keys.
    /// </summary>
    public static void ActivateWindow(IntPtr hWnd)
    {
      Utilities.BringFormToFront(hWnd);
    }

    /// <summary>
    /// Applies the settings to the menu and the window, as frmEasySkypeDialog.SetForm does.
    /// </summary>
    private void SetForm()
    {
      if (pgmSettings.TextToSpeechSettings != null)
        tts.Settings = pgmSettings.TextToSpeechSettings;

      Screen screen = Screen.PrimaryScreen;
      if (pgmSettings.ShowOnSecondaryScreen)
      {
        foreach (Screen s in Screen.AllScreens)
        {
          if (s.Primary == false)
          {
            screen = s;
            break;
          }
        }
      }
      // The font first: it scales the window (AutoScaleMode.Font), the screen's bounds then hold.
      this.Font = pgmSettings.Font;
      this.Bounds = screen.Bounds;
      this.TopMost = pgmSettings.TopMost;
      this.BackColor = pgmSettings.BackColor;
      this.ForeColor = pgmSettings.ForeColor;

      contactsMenu1.BeginUpdate();
      contactsMenu1.ClearContacts();
      contactsMenu1.NoOfColumns = pgmSettings.NoOfColumnsInMenu;
      contactsMenu1.NoOfRows = pgmSettings.NoOfRowsInMenu;
      contactsMenu1.ForeColor = pgmSettings.ForeColor;
      contactsMenu1.BackColor = pgmSettings.BackColor;
      contactsMenu1.Font = pgmSettings.Font;
      contactsMenu1.ItemBorderColor = pgmSettings.ItemBorderColor;
      contactsMenu1.ItemBorderThickness = pgmSettings.ItemBorderThickness;
      contactsMenu1.SelectedItemBorderThickness = pgmSettings.SelectedItemBorderThickness;
      contactsMenu1.SelectedItemBorderColor = pgmSettings.SelectedItemBorderColor;
      contactsMenu1.AddExitButtonToContactList = pgmSettings.AddExitButtonToContactList;
      contactsMenu1.ShowExitButton = pgmSettings.ShowExitButton;
      contactsMenu1.ShowSettingsButton = pgmSettings.ShowSettingsButton;
      foreach (ISkypeContact contact in pgmSettings.SkypeContacts)
      {
        // The menu shows copies, so a Skype avatar is never saved into the settings.
        Image image = null;
        if (pgmSettings.ShowImages)
          image = contact.Image ?? GetSkypeAvatar(contact.SkypeHandle);
        contactsMenu1.AddContact(new SkypeContact(contact.Name, contact.SkypeHandle, image, contact.ShortCut));
      }
      contactsMenu1.EndUpdate();

      if (pgmSettings.ControlMode == SkypeControlModeEnum.Keyboard)
      {
        if (contactsMenu1.SelectedContact == null)
          contactsMenu1.SelectNextContact(true);
        tmrScan.Enabled = callDialog == null;
      }
      else
        tmrScan.Enabled = false;
    }

    /// <summary>
    /// The contact's Skype avatar, saved to the avatars folder, when the settings ask for it; null
    /// when there is none.
    /// </summary>
    private Image GetSkypeAvatar(string skypeHandle)
    {
      if (!pgmSettings.UseContactSkypeImageIfNoOtherImageSelected)
        return null;
      string folder = pgmSettings.SkypeAvatarsFilePath != "" ? pgmSettings.SkypeAvatarsFilePath : avatarsPath;
      if (!folder.EndsWith(@"\") && !folder.EndsWith("/"))
        folder += @"\";
      string file = folder + skypeHandle + ".jpg";
      try
      {
        Directory.CreateDirectory(folder);
        skypeService.SaveSkypeAvatarToDisk(skypeHandle, file);
        // A copy, so the file is not kept open.
        using (FileStream stream = File.OpenRead(file))
        using (Image avatar = Image.FromStream(stream))
          return new Bitmap(avatar);
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// A contact was chosen (tile, switch or shortcut): the exit tile ends the program, any other
    /// contact is called.
    /// </summary>
    private void ChooseContact(ISkypeContact contact)
    {
      if (callDialog != null)
        return;
      if (contactsMenu1.IsContactExitButton(contact))
      {
        ExitProgram();
        return;
      }
      SkypeService.skypeLib.PlaceCall(contact.SkypeHandle, "", "", "");
      ShowCallDialog(contact, SkypeEventEnum.OutgoingCall);
    }

    /// <summary>
    /// Shows the dialog of a call event in place of the one open; its SkypeDialogResult is carried
    /// out when the user closes it.
    /// </summary>
    private void ShowCallDialog(ISkypeContact contact, SkypeEventEnum skypeEvent)
    {
      CloseCallDialog();
      tmrScan.Enabled = false;
      frmEasySkypeDialog dialog = new frmEasySkypeDialog(contact, skypeEvent, pgmSettings, SkypeService.skypeLib);
      dialog.FormClosed += delegate { CallDialogClosed(dialog); };
      callDialog = dialog;
      dialog.Show(this);
    }

    /// <summary>
    /// Closes the open call dialog without a result (the call has changed by itself).
    /// </summary>
    private void CloseCallDialog()
    {
      frmEasySkypeDialog dialog = callDialog;
      callDialog = null;
      if (dialog != null)
        dialog.Close();
    }

    private void CallDialogClosed(frmEasySkypeDialog dialog)
    {
      if (callDialog == dialog)
        callDialog = null;
      switch (dialog.SkypeDialogResult)
      {
        case SkypeDialogResultEnum.AnswerIncommingCall:
          skypeService.AnswerIncommingCall();
          break;
        case SkypeDialogResultEnum.AbortIncommingCall:
        case SkypeDialogResultEnum.AbortOutgoingCall:
        case SkypeDialogResultEnum.EndCall:
          skypeService.CancelCurrentCall();
          break;
      }
      if (callDialog == null && pgmSettings.ControlMode == SkypeControlModeEnum.Keyboard)
        tmrScan.Enabled = true;
    }

    /// <summary>
    /// A ringing incoming call and a call in progress show their dialog; a call that ends closes it.
    /// </summary>
    private void skypeService_CallStatus(Call call, SkypeCallStatusEnum status)
    {
      switch (status)
      {
        case SkypeCallStatusEnum.clsRinging:
          if (call.Type == TCallType.cltIncomingP2P || call.Type == TCallType.cltIncomingPSTN)
            ShowCallDialog(FindContact(call.PartnerHandle), SkypeEventEnum.IncommingCall);
          break;
        case SkypeCallStatusEnum.clsInProgress:
          ShowCallDialog(FindContact(call.PartnerHandle), SkypeEventEnum.CallInProgress);
          skypeService.StartVideo(call);
          skypeService.MaximizeSkypeWindow();
          break;
        case SkypeCallStatusEnum.clsFinished:
        case SkypeCallStatusEnum.clsMissed:
        case SkypeCallStatusEnum.clsRefused:
        case SkypeCallStatusEnum.clsBusy:
        case SkypeCallStatusEnum.clsCancelled:
        case SkypeCallStatusEnum.clsFailed:
          CloseCallDialog();
          skypeService.MinimizeSkypeWindow();
          if (pgmSettings.ControlMode == SkypeControlModeEnum.Keyboard)
            tmrScan.Enabled = true;
          break;
      }
    }

    /// <summary>
    /// The shown contact with this Skype handle, or a new one named by the handle.
    /// </summary>
    private ISkypeContact FindContact(string skypeHandle)
    {
      foreach (ISkypeContact contact in contactsMenu1.SkypeContacts)
        if (String.Compare(contact.SkypeHandle, skypeHandle, true) == 0)
          return contact;
      return new SkypeContact(skypeHandle, skypeHandle);
    }

    /// <summary>
    /// Ends the program as CloseProgramMode says, then the computer as CloseComputerMode says.
    /// </summary>
    private void ExitProgram()
    {
      tmrScan.Enabled = false;
      switch (pgmSettings.CloseProgramMode)
      {
        case CloseProgramModeEnum.CloseAfterConfirmation:
          if (!Confirm("Vill du avsluta programmet?"))
          {
            tmrScan.Enabled = pgmSettings.ControlMode == SkypeControlModeEnum.Keyboard;
            return;
          }
          break;
        case CloseProgramModeEnum.EnsureThatSkypeIsClosed:
          skypeService.CancelCurrentCall();
          SkypeService.skypeLib.Client.Shutdown();
          break;
      }

      bool shutdownComputer = false;
      switch (pgmSettings.CloseComputerMode)
      {
        case CloseComputerModeEnum.CloseAfterConfirmation:
        case CloseComputerModeEnum.ConfirmShutDown:
          shutdownComputer = Confirm("Vill du stänga av datorn?");
          break;
        case CloseComputerModeEnum.CloseWithoutConfirmaion:
          shutdownComputer = true;
          break;
      }
      this.Close();
      if (shutdownComputer)
        Utilities.ShutdownComputer();
    }

    private bool Confirm(string question)
    {
      using (frmCustomMessageBox messageBox = new frmCustomMessageBox(null, "sv", tts))
        return messageBox.ShowDialog(question, frmCustomMessageBox.CustomMessageBoxButtons.YESNO) == DialogResult.Yes;
    }

    /// <summary>
    /// Asks for the password when one is used, then edits the settings; they are saved and applied
    /// at once, or read back from the file when the editor is cancelled.
    /// </summary>
    private void EditSettings()
    {
      tmrScan.Enabled = false;
      if (pgmSettings.UsePassword && !frmPassword.Check(this, pgmSettings.Password))
      {
        tmrScan.Enabled = pgmSettings.ControlMode == SkypeControlModeEnum.Keyboard;
        return;
      }
      using (frmEasySkypeSettings editor = new frmEasySkypeSettings(pgmSettings))
      {
        if (editor.ShowDialog(this) == DialogResult.OK)
          pgmSettings.SaveToFile(settingsFile, true);
        else
          pgmSettings.LoadFromFile(settingsFile);
      }
      SetForm();
    }

    private void Speak(ISkypeContact contact)
    {
      if (contact != null)
        tts.Speak(contact.Name, BeepStyles.Select);
    }

    private void contactsMenu1_MenuItemClicked(object sender, MenuItemClickedEventArgs e)
    {
      if (e.SettingsButtonClicked)
        EditSettings();
      else if (e.ExitButtonClicked)
        ExitProgram();
      else if (e.ClickedContact != null)
        ChooseContact(e.ClickedContact);
    }

    private void contactsMenu1_SelectedContactChanged(object sender, SelectedContactChangedEventArgs e)
    {
      Speak(e.SelectedContact);
    }

    private void contactsMenu1_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
    {
      // A page flip selects a contact without SelectedContactChanged.
      Speak(contactsMenu1.SelectedContact);
    }

    private void tmrScan_Tick(object sender, EventArgs e)
    {
      contactsMenu1.SelectNextContact(true);
    }

    /// <summary>
    /// A contact's shortcut calls it; in Keyboard mode the switch (Space or Return) chooses the
    /// contact the menu is on.
    /// </summary>
    private void frmEasySkypeContacts_KeyUp(object sender, KeyEventArgs e)
    {
      if (callDialog != null)
        return;
      if (pgmSettings.ControlMode == SkypeControlModeEnum.Keyboard && (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return))
      {
        if (contactsMenu1.SelectedContact != null)
          ChooseContact(contactsMenu1.SelectedContact);
        return;
      }
      if (e.KeyCode == Keys.None)
        return;
      foreach (ISkypeContact contact in contactsMenu1.SkypeContacts)
      {
        if (contact.ShortCut == e.KeyCode)
        {
          contactsMenu1.SelectedContact = contact;
          ChooseContact(contact);
          return;
        }
      }
    }

    private void frmEasySkypeContacts_Shown(object sender, EventArgs e)
    {
      if (!pgmSettings.ShowMouseCursor)
        Cursor.Hide();
    }

    private void frmEasySkypeContacts_FormClosed(object sender, FormClosedEventArgs e)
    {
      tmrScan.Enabled = false;
      skypeService.CallStatus -= skypeService_CallStatus;
      CloseCallDialog();
      if (!pgmSettings.ShowMouseCursor)
        Cursor.Show();
    }
  }
}
