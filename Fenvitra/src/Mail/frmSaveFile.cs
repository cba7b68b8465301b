/*
 * Shows a dialog that proposes a free numbered .txt name in the email-as-text folder, lets the
 * user edit it, and resolves it to a full path on OK. Before overwriting an existing file it asks
 * the user for confirmation. The constructor stores the shared speech services, then builds the
 * controls, picks the default name and loads the localized captions, in that order. Key handlers
 * on each focusable control stop speech in progress and map F2, F4 and F5 to cancel, announce-next
 * and activate. Filename exposes the path chosen last.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Fenvitra.Communication;
using static Fenvitra.wsMessages;
using System.Resources;
namespace Fenvitra.Mail {
  public class frmSaveFile : Form {
    public ResourceManager resources;
    public WinSpeechService2 wsService;
    string language;
    SpeakService speakService;
    /// <summary>
    /// Static, so every dialog instance shares whatever path the most recent constructor passed in.
    /// </summary>
    public static string SamiRecordedSoundsPath;
    private string filename;
    private TextBox txtFilename;
    private Label lblFilename;
    private Button btnOK;
    private Button btnCancel;
    /// <summary>
    /// Holds the full path: folder, separator and name with extension, set by SetFilename and again
    /// by btnOK_Click.
    /// </summary>
    public string Filename {
      get {
        return this.filename;
      }
    }
    /// <summary>
    /// This default instance is replaced by the settings object passed to the constructor.
    /// </summary>
    private EmailSettings pgmSettings = new EmailSettings();
    private IContainer components = null;

    public frmSaveFile(ResourceManager resources, String language, WinSpeechService2 wsService, EmailSettings settings,
                       SpeakService speakService, string samiRecordedSoundsPath) {
      this.resources = resources;
      this.language = language;
      this.wsService = wsService;
      this.pgmSettings = settings;
      this.speakService = speakService;
      SamiRecordedSoundsPath = samiRecordedSoundsPath;
      // Controls must exist before SetFilename writes to txtFilename and SetStrings sets the
      // labels.
      InitializeComponent();
      SetFilename();
      SetStrings();
    }

    private void SetStrings() {
      this.Text = resources.GetString("s_FileNameGet");
      lblFilename.Text = resources.GetString("s_Filename");
      btnOK.Text = resources.GetString("s_U_OK");
      btnCancel.Text = resources.GetString("s_U_Cancel");
    }

    private void SetFilename() {
      int i = 0;
      // Candidates are built with a separator after EmailAsTextPath, as in btnOK_Click.
      filename = pgmSettings.EmailAsTextPath + "\\" + "EMAIL0000.txt";
      txtFilename.Text = "EMAIL0000";
      // Tries numbered names until one is free. Zero padding keeps four digits below 1000: i=7
      // gives EMAIL0007, i=42 gives EMAIL0042, and from i=1000 on the number is used unpadded
      // (EMAIL1000).
      while (File.Exists(filename)) {
        i++;
        filename = "EMAIL";
        if (i < 1000) filename = filename + "0";
        if (i < 100) filename = filename + "0";
        if (i < 10) filename = filename + "0";
        txtFilename.Text = filename + i.ToString();
        filename = pgmSettings.EmailAsTextPath + "\\" + txtFilename.Text + ".txt";
      }
    }

    private void btnOK_Click(object sender, EventArgs e) {
      // ".txt" is appended only when it appears nowhere in the name, so "a.txt.bak" is kept as
      // typed.
      if (txtFilename.Text.IndexOf(".txt") == -1) txtFilename.Text = txtFilename.Text + ".txt";
      filename = pgmSettings.EmailAsTextPath + "\\" + txtFilename.Text;
      // Filename reads the filename field, which was just rebuilt from the edited text.
      if (File.Exists(Filename)) {
        CustomMessageBox cmb = new CustomMessageBox(resources, language, wsService);
        cmb.SamiRecordedSoundsPath = SamiRecordedSoundsPath;
        // On Yes the existing file is deleted before the dialog returns OK. Otherwise the dialog
        // stays open with the name selected for editing.
        if (cmb.ShowDialog(resources.GetString("s_Q_FileExists")) == DialogResult.Yes) { File.Delete(Filename); }
        else { txtFilename.SelectAll();txtFilename.Focus();return; }
      }
      // Assigning DialogResult on a modal form closes it, so the dialog ends only after any delete
      // has succeeded.
      this.DialogResult = DialogResult.OK;
    }

    private void frmNewFile_Shown(object sender, EventArgs e) {
      txtFilename.SelectAll();
      txtFilename.Focus();

      // Under nl-BE nothing is spoken when the dialog opens. Other languages hear the proposed
      // name, for example EMAIL0003.
      if (language != "nl-BE") {
        speakService.Speak(txtFilename.Text,
            wsMessages.mMessages.wsInPgm_SpeakMessage,
             BeepStyle.FirstInList);
      }
    }

    /// <summary>
    /// Runs only while speech is still in progress. Keys pressed when speechDone is true pass
    /// through untouched.
    /// </summary>
    private void ControlKeyDown(object sender, KeyEventArgs e) {
      if (!wsService.speechDone) {
        // Ctrl always stops speech. Other keys stop it only when allowBreakSpeech is set.
        if (e.KeyCode == Keys.ControlKey) { 
          wsService.StopAll();
        }
        else {
          if (!wsService.settings.allowBreakSpeech) return;
          wsService.StopAll();
        }
      }

    }
    /// <summary>
    /// Stops speech unconditionally for Ctrl or when ActiveSpeech is off. The function-key switch
    /// below runs whether or not speech was playing.
    /// </summary>
    private void ControlKeyUp(object sender, KeyEventArgs e) {
      if (!wsService.speechDone) {
        if (e.KeyCode != Keys.ControlKey && wsService.settings.ActiveSpeech) {
          if (!wsService.settings.allowBreakSpeech) return;
          wsService.StopAll();
        }
        else {
          wsService.StopAll();
        }
      }
      switch (e.KeyCode) {
        case Keys.F2:
          btnCancel.PerformClick();
          break;
        case Keys.F4:
          // Focus moves first, so the control announced is the newly active one. nl-BE plays a
          // recorded file named after the control's Tag.
          this.SelectNextControl(this.ActiveControl, true, true, false, true);
          // Each control's Tag is a resource key, so the same value both names the recording and
          // looks up the spoken text.
          string say = "";
          // For btnOK this builds the sounds path followed by s_U_OK.mp3, wrapped in the bracket
          // marker exactly as written. The path is concatenated without a separator, so it must
          // end with one.
          if (language == "nl-BE") say = "[³" + 
                                         SamiRecordedSoundsPath + 
                                         ActiveControl.Tag.ToString() + ".mp3"
                                         + "]";
          else if (ActiveControl == txtFilename) say = txtFilename.Text;
          else say = resources.GetString(ActiveControl.Tag.ToString());
          speakService.Speak(say,
            wsMessages.mMessages.wsInPgm_SpeakMessage,
             BeepStyle.FirstInList);
          break;

        case Keys.F5:
          // Only the textbox and the buttons carry these key handlers, so any other active control
          // here is a Button.
          if (this.ActiveControl == txtFilename) btnOK.PerformClick();
          else ((Button)this.ActiveControl).PerformClick();
          break;
      }
    }

    /// <summary>
    /// Left empty because btnCancel.DialogResult is Cancel, which already closes the dialog.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e) {
    }

    /// <summary>
    /// Releases the designer container when disposing managed resources, then lets Form dispose the
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The Swedish texts set here are placeholders that SetStrings overwrites. Only the textbox and
    /// the two buttons get Tags and key handlers; the label has neither, which the F4 and F5
    /// branches rely on.
    /// </summary>
    private void InitializeComponent() {
      this.txtFilename = new TextBox();
      this.lblFilename = new Label();
      this.btnOK = new Button();
      this.btnCancel = new Button();
      this.SuspendLayout();
      // 
      // txtFilename
      // 
      this.txtFilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.txtFilename.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.txtFilename.Location = new Point(16, 43);
      this.txtFilename.Margin = new Padding(5);
      this.txtFilename.Name = "txtFilename";
      this.txtFilename.Size = new Size(402, 29);
      this.txtFilename.TabIndex = 0;
      this.txtFilename.Tag = "s_Filename";
      this.txtFilename.KeyDown += new KeyEventHandler(this.ControlKeyDown);
      this.txtFilename.KeyUp += new KeyEventHandler(this.ControlKeyUp);
      // 
      // lblFilename
      // 
      this.lblFilename.AutoSize = true;
      this.lblFilename.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      this.lblFilename.Location = new Point(11, 11);
      this.lblFilename.Margin = new Padding(4, 0, 4, 0);
      this.lblFilename.Name = "lblFilename";
      this.lblFilename.Size = new Size(91, 22);
      this.lblFilename.TabIndex = 1;
      this.lblFilename.Text = "Filnamn:";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnOK.Location = new Point(118, 81);
      this.btnOK.Margin = new Padding(4);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(146, 28);
      this.btnOK.TabIndex = 2;
      this.btnOK.Tag = "s_U_OK";
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new EventHandler(this.btnOK_Click);
      this.btnOK.KeyDown += new KeyEventHandler(this.ControlKeyDown);
      this.btnOK.KeyUp += new KeyEventHandler(this.ControlKeyUp);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new Point(272, 81);
      this.btnCancel.Margin = new Padding(4);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(146, 28);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Tag = "s_U_Cancel";
      this.btnCancel.Text = "Avbryt";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      this.btnCancel.KeyDown += new KeyEventHandler(this.ControlKeyDown);
      this.btnCancel.KeyUp += new KeyEventHandler(this.ControlKeyUp);
      // 
      // frmSaveFile
      // 
      this.AutoScaleDimensions = new SizeF(11F, 22F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(435, 117);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblFilename);
      this.Controls.Add(this.txtFilename);
      this.Font = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.Margin = new Padding(5);
      this.Name = "frmSaveFile";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Skriv in filnamn";
      this.Shown += new EventHandler(this.frmNewFile_Shown);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

  }
}
