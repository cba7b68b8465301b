/*
 * A keyboard-driven file picker form that lists one directory and announces the selected entry by
 * speech, or plays a five-second preview of .mp3 and .wav files. ShowDirectory fills the list in
 * this order: folders, then folder shortcuts, then files and file shortcuts. It also records
 * CurrentDirectory. SelectItem selects an entry and either starts audio playback or speaks the
 * entry's name with a beep style that reflects its position in the list. KeyUp handles navigation,
 * going to a parent folder, opening folders and picking a file, which returns the path through
 * Filename with DialogResult.OK. KeyDown and MouseDown cut off running speech or playback first,
 * and both double-click and the back button route through KeyUp.
 */
using WMPLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using IWshRuntimeLibrary;
using AxWMPLib;
using WMPLib;

namespace Fenvitra
{
    public class frmEasyBrowser : System.Windows.Forms.Form
    {
        public Fenvitra.Communication.WinSpeechService2 wsService;
        private string language;
        private SpeakService speakService;
        private ListView lvFiles;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ImageList largeIcons;
        private System.Windows.Forms.ImageList smallIcons;
        private System.Windows.Forms.RichTextBox RTBBuffer;
        public System.Resources.ResourceManager resources;
        private Button btnBack;
        private AxWMPLib.AxWindowsMediaPlayer wmPlayer;
        private System.Windows.Forms.Timer tmrPlay5;

        private string lastTalkedString = "";
        private BeepStyle lastBeepstyle = BeepStyle.NoBeep;

        /// <summary>
        /// Set only when a non-folder entry is chosen with F5 or Return; otherwise it stays empty.
        /// </summary>
        private string filename = "";
        /// <summary>
        /// Search pattern passed to Directory.GetFiles; it filters files only, never the folder
        /// list.
        /// </summary>
        private string extension = "*.*";
        /// <summary>
        /// Kept without a trailing backslash so it can be compared with CurrentDirectory when going
        /// back decides whether to cancel.
        /// </summary>
        private string initialDirectory = "";
        private string currentDirectory = "";

        private System.ComponentModel.IContainer components = null;

        public frmEasyBrowser(System.Resources.ResourceManager resources, string language, Fenvitra.Communication.WinSpeechService2 wsService, string initialDirectory)
        {
            this.wsService = wsService;
            this.resources = resources;
            this.language = language;
            this.speakService = new SpeakService(wsService, resources, language);
            this.initialDirectory = initialDirectory;
            // Strips one trailing backslash, so "C:\Docs\" compares equal to "C:\Docs". Note that
            // the existence check below uses the parameter as passed, not this trimmed field.
            if (this.initialDirectory.Length > 0)
                if (this.initialDirectory[this.initialDirectory.Length - 1] == '\\')
                    this.initialDirectory = this.initialDirectory.Remove(this.initialDirectory.Length - 1, 1);
            // Must run before InitializeWMPlayer and ShowDirectory, because both use controls
            // created here.
            InitializeComponent();
            InitializeWMPlayer();
            if (Directory.Exists(initialDirectory))
                this.ShowDirectory(initialDirectory);
            else
            {
                // Falls back to the application folder when the given folder does not exist, and
                // that folder then becomes the limit for going back.
                ShowDirectory(Application.StartupPath);
                this.initialDirectory = Application.StartupPath;
            }
        }

        public void InitializeWMPlayer()
        {
            // The player control is hidden and only used for audio previews, so its own controls
            // are switched off.
            wmPlayer.uiMode = "none";
            wmPlayer.stretchToFit = true;
        }

        public string Filename
        {
            get
            {
                return filename;
            }
        }

        public string Extension
        {
            get
            {
                return extension;
            }
            set
            {
                // Setting a new pattern immediately reloads the current folder with it.
                extension = value;
                ShowDirectory(this.CurrentDirectory);
            }
        }

        public string CurrentDirectory
        {
            get
            {
                return currentDirectory;
            }
            set
            {
                currentDirectory = value;
                // Mirrors the path into the window title.
                this.Text = currentDirectory;
            }
        }

        /// <summary>
        /// Missing or unreadable folders make this return silently, leaving the list and
        /// CurrentDirectory unchanged.
        /// </summary>
        private void ShowDirectory(string path)
        {
            if (!Directory.Exists(path))
                return;
            try
            {
                // The result is discarded; the call only probes whether the folder can be read.
                Directory.GetFileSystemEntries(path);
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }

            lvFiles.BeginUpdate();
            lvFiles.Clear();

            // directories
            string[] dirs = Directory.GetDirectories(path);
            // Real folders come first, in bold with icon 0. SelectItem and F3 use ImageIndex 0 to
            // prefix the spoken name with the "s_Folder" resource string.
            foreach (string dir in dirs)
            {
                FileInfo fi = new FileInfo(dir);
                ListViewItem lvi = new ListViewItem(fi.Name);
                lvi.Tag = fi.FullName;
                lvi.ImageIndex = 0;
                lvi.Font = new Font(this.Font, FontStyle.Bold);
                lvFiles.Items.Add(lvi);
            }
            // Insertion point for folder shortcuts: after real folders, before files. With 3
            // folders it starts at 3; each folder shortcut is inserted there and the index moves
            // on, so they keep enumeration order.
            int firstShortcutItemIndex = lvFiles.Items.Count;

            // files
            string[] files = Directory.GetFiles(path, extension);
            foreach (string file in files)
            {
                FileInfo fi = new FileInfo(file);

                // Exact, case-sensitive comparison with ".lnk".
                if (fi.Extension == ".lnk")
                {
                    // It is a shortcut
                    WshShell shell = new WshShellClass();
                    // CreateShortcut opens the existing .lnk so its target can be read.
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(fi.FullName);
                    string targetPath = shortcut.TargetPath;

                    ListViewItem lvi = new ListViewItem(fi.Name);
                    // The Tag holds the target when the shortcut has one, so later steps act on
                    // the target rather than the .lnk file.
                    lvi.Tag = targetPath.Length > 0 ? targetPath : fi.FullName;
                    if (Directory.Exists(targetPath))
                    {
                        lvi.ImageIndex = 2;
                        lvFiles.Items.Insert(firstShortcutItemIndex, lvi);  // folder shortcut first
                        firstShortcutItemIndex++;
                    }
                    else
                    {
                        lvi.ImageIndex = 3;
                        lvFiles.Items.Add(lvi);  // file shortcut after folder items
                    }
                }
                else
                {
                    ListViewItem lvi = new ListViewItem(fi.Name);
                    lvi.Tag = fi.FullName;
                    lvi.ImageIndex = 1;

                    lvFiles.Items.Add(lvi);  // file item after folder shortcuts items
                }
            }

            this.CurrentDirectory = path;

            lvFiles.EndUpdate();
            // While the constructor runs, the form is not yet visible, so nothing is spoken; the
            // Activated handler announces the first entry instead.
            if (this.Visible)
                if (lvFiles.Items.Count > 0)
                    SelectItem(0);
        }

        /// <summary>
        /// Out-of-range indexes and a hidden form do nothing.
        /// </summary>
        private void SelectItem(int index)
        {
            if (index >= 0 && index < lvFiles.Items.Count)
            {
                if (!this.Visible)
                    return;
                BeepStyle beepstyle;
                // Index 0 wins over "last", so a single-item list gets FirstInList.
                if (index == 0)
                    beepstyle = BeepStyle.FirstInList;
                else if (index == lvFiles.Items.Count - 1)
                    beepstyle = BeepStyle.LastInList;
                else
                    beepstyle = BeepStyle.InTheMiddleOfList;

                lvFiles.SelectedItems.Clear();
                lvFiles.Items[index].Selected = true;
                lvFiles.Items[index].Focused = true;
                lvFiles.Items[index].EnsureVisible();

                // MultiSelect is off, so the entry just selected is the only selected one.
                ListViewItem lvi = lvFiles.SelectedItems[0];
                // Uses the Tag, so for a shortcut the target's extension decides whether a preview
                // plays.
                FileInfo fi = new FileInfo((string)lvi.Tag);
                if (fi.Extension != "")
                {
                    // Case-insensitive comparison, so ".MP3" also previews.
                    if (string.Compare(fi.Extension, ".mp3", true) == 0 ||
                        string.Compare(fi.Extension, ".wav", true) == 0)
                    {
                        wmPlayer.Ctlcontrols.stop();
                        wmPlayer.URL = fi.FullName;
                        wmPlayer.Ctlcontrols.play();
                        // The timer interval is 5000 ms; its tick stops playback. Audio entries
                        // are not spoken, because of the return below.
                        tmrPlay5.Enabled = true;

                        return;
                    }
                }

                // The spoken name is the text up to the first dot, e.g. "report.v2.txt" gives
                // "report". Folder names containing dots are cut the same way.
                string filename = lvi.Text;
                if (lvi.Text.IndexOf('.') != -1)
                    filename = lvi.Text.Substring(0, lvi.Text.IndexOf('.'));
                // Only real folders (icon 0) get the prefix; folder shortcuts use icon 2 and are
                // read plainly.
                if (lvi.ImageIndex == 0)
                    filename = resources.GetString("s_Folder") + filename;

                // The hidden rich text box carries the text handed to the speech service.
                RTBBuffer.Text = filename;
                speakService.Speak(filename, RTBBuffer, beepstyle);

            }
        }

        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every activation, so returning to the window restarts the announcement at the
        /// first entry.
        /// </summary>
        private void frmEasyBrowser_Activated(object sender, System.EventArgs e)
        {
            if (lvFiles.Items.Count > 0)
                SelectItem(0);
        }

        private void frmEasyBrowser_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            
            // If speech is still running and the key is not Ctrl while ActiveSpeech is on, speech
            // is stopped only when allowBreakSpeech is set; otherwise the whole key is ignored.
            // Pressing Ctrl, or having ActiveSpeech off, always stops speech.
            if (!wsService.speechDone)
            {
                if (e.KeyCode != Keys.ControlKey && wsService.settings.ActiveSpeech)
                {
                    if (!wsService.settings.allowBreakSpeech)
                        return;
                    wsService.StopAll();
                }
                else
                {
                    wsService.StopAll();
                }
            }

            switch (e.KeyCode)
            {
                // Moves up one entry, wrapping from the first entry to the last.
                case Keys.F1: // Previous Item
                    {
                        if (lvFiles.SelectedItems.Count == 0)
                            return;
                        ListViewItem lvi = lvFiles.SelectedItems[0];
                        int newIndex = -1;
                        if (lvFiles.Items.IndexOf(lvi) > 0)
                        {
                            newIndex = lvFiles.Items.IndexOf(lvi) - 1;
                        }
                        else
                        {
                            newIndex = lvFiles.Items.Count - 1;
                        }
                        SelectItem(newIndex);
                    }
                    break;
                case Keys.Escape:
                case Keys.F2: // Parent Directory
                    {
                        // backs up a directory
                        string newDir = this.CurrentDirectory;
                        // Trailing backslash removed before comparing. At the initial folder,
                        // setting DialogResult to Cancel closes the modal dialog instead of going
                        // higher.
                        if (newDir[newDir.Length - 1] == '\\')
                            newDir = newDir.Remove(newDir.Length - 1, 1);
                        if (newDir == initialDirectory)
                            DialogResult = DialogResult.Cancel;
                        else
                            if (Directory.GetParent(this.CurrentDirectory) != null)
                                ShowDirectory(Directory.GetParent(this.CurrentDirectory).FullName);

                        // Re-read after the possible move, because ShowDirectory may have refused
                        // an unreadable parent.
                        newDir = this.CurrentDirectory;
                        if (newDir[newDir.Length - 1] == '\\')
                            newDir = newDir.Remove(newDir.Length - 1, 1);
                        // The back button is enabled only while there is somewhere to go back to
                        // within the initial folder.
                        btnBack.Enabled = (newDir != initialDirectory);
                    }
                    break;
                case Keys.F3: // Read Previous
                    {
                        if (lvFiles.SelectedItems.Count > 0)
                        {
                            string filename = lvFiles.SelectedItems[0].Text;
                            if (lvFiles.SelectedItems[0].Text.IndexOf('.') != -1)
                                filename = lvFiles.SelectedItems[0].Text.Substring(0, lvFiles.SelectedItems[0].Text.IndexOf('.'));
                            if (lvFiles.SelectedItems[0].ImageIndex == 0)
                                filename = resources.GetString("s_Folder") + filename;

                            // Repeats the current name using the speak-always message flag and the
                            // first-in-list beep, whatever the entry's position.
                            speakService.Speak(filename, wsMessages.mMessages.wsInPgm_SpeakAllways, BeepStyle.FirstInList);
                        }
                        else
                            speakService.SpeakLatest();
                        break;
                    }
                // Moves down one entry, wrapping from the last entry to the first.
                case Keys.F4: // Next Item
                    {
                        if (lvFiles.SelectedItems.Count == 0)
                            return;
                        ListViewItem lvi = lvFiles.SelectedItems[0];
                        int newIndex = -1;
                        if (lvFiles.Items.IndexOf(lvi) == lvFiles.Items.Count - 1)
                        {
                            newIndex = 0;
                        }
                        else
                        {
                            newIndex = lvFiles.Items.IndexOf(lvi) + 1;
                        }
                        SelectItem(newIndex);
                        break;
                    }
                case Keys.Up:
                case Keys.Down:
                    if (lvFiles.SelectedItems.Count == 0)
                        return;
                    // Re-announces whichever entry is selected when the arrow key is released.
                    this.SelectItem(lvFiles.Items.IndexOf(lvFiles.SelectedItems[0]));
                    break;
                case Keys.F5:
                case Keys.Return: // Read Current Item
                    if (lvFiles.SelectedItems.Count == 0)
                        return;

                    ListViewItem lvItem = lvFiles.SelectedItems[0];

                    FileInfo fi = new FileInfo((string)lvItem.Tag);
                    string strfile = fi.FullName;

                    // Reached for an entry whose Tag is still a .lnk path, and resolves its target
                    // again.
                    if (fi.Extension == ".lnk")
                    {
                        // It is a shortcut
                        WshShell shell = new WshShellClass();
                        IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(fi.FullName);
                        strfile = shortcut.TargetPath;
                    }

                    // Folders (or folder shortcuts) are opened and the back button is enabled.
                    // Anything else ends the dialog with the path stored in Filename.
                    if (Directory.Exists(strfile))
                    {
                        ShowDirectory(strfile);
                        btnBack.Enabled = true;
                    }
                    else
                    {
                        // Tranfer the file selected into our filename
                        // Then exit the routine after indicating that the file has
                        // been selected.

                        filename = strfile;
                        DialogResult = DialogResult.OK;
                    }
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ImageList order (0 folder, 1 file, 2 folder shortcut, 3 file shortcut) is what the
        /// ImageIndex values in ShowDirectory rely on. KeyPreview lets the form see keys before the
        /// list does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEasyBrowser));
            this.lvFiles = new System.Windows.Forms.ListView();
            this.largeIcons = new System.Windows.Forms.ImageList(this.components);
            this.smallIcons = new System.Windows.Forms.ImageList(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.RTBBuffer = new System.Windows.Forms.RichTextBox();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.tmrPlay5 = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // lvFiles
            // 
            this.lvFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvFiles.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.LargeImageList = this.largeIcons;
            this.lvFiles.Location = new System.Drawing.Point(18, 34);
            this.lvFiles.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.lvFiles.MultiSelect = false;
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(268, 323);
            this.lvFiles.SmallImageList = this.smallIcons;
            this.lvFiles.TabIndex = 0;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = System.Windows.Forms.View.List;
            this.lvFiles.SelectedIndexChanged += new System.EventHandler(this.lvFiles_SelectedIndexChanged);
            this.lvFiles.DoubleClick += new System.EventHandler(this.lvFiles_DoubleClick);
            this.lvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvFiles_MouseDown);
            // 
            // largeIcons
            // 
            this.largeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("largeIcons.ImageStream")));
            this.largeIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.largeIcons.Images.SetKeyName(0, "Folder 200x200.png");
            this.largeIcons.Images.SetKeyName(1, "NewDocument 200x200.png");
            this.largeIcons.Images.SetKeyName(2, "Folder 2 Shortcut 200x200.png");
            this.largeIcons.Images.SetKeyName(3, "NewDocument Shortcut 200x200.png");
            // 
            // smallIcons
            // 
            this.smallIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallIcons.ImageStream")));
            this.smallIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.smallIcons.Images.SetKeyName(0, "Folder 2 50x50.png");
            this.smallIcons.Images.SetKeyName(1, "NewDocument 50x50.png");
            this.smallIcons.Images.SetKeyName(2, "Folder 2 Shortcut 50x50.png");
            this.smallIcons.Images.SetKeyName(3, "NewDocument Shortcut 50x50.png");
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.btnBack);
            this.pnlMain.Controls.Add(this.lvFiles);
            this.pnlMain.Controls.Add(this.RTBBuffer);
            this.pnlMain.Controls.Add(this.wmPlayer);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(309, 378);
            this.pnlMain.TabIndex = 1;
            // 
            // btnBack
            // 
            this.btnBack.Enabled = false;
            this.btnBack.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnBack.Location = new System.Drawing.Point(18, 3);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(42, 24);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "ç";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // RTBBuffer
            // 
            this.RTBBuffer.Location = new System.Drawing.Point(72, 152);
            this.RTBBuffer.Name = "RTBBuffer";
            this.RTBBuffer.Size = new System.Drawing.Size(100, 96);
            this.RTBBuffer.TabIndex = 1;
            this.RTBBuffer.Text = "";
            this.RTBBuffer.Visible = false;
            // 
            // wmPlayer
            // 
            this.wmPlayer.Enabled = true;
            this.wmPlayer.Location = new System.Drawing.Point(72, 11);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wmPlayer.OcxState")));
            this.wmPlayer.Size = new System.Drawing.Size(269, 35);
            this.wmPlayer.TabIndex = 3;
            this.wmPlayer.Visible = false;
            // 
            // tmrPlay5
            // 
            this.tmrPlay5.Interval = 5000;
            this.tmrPlay5.Tick += new System.EventHandler(this.tmrPlay5_Tick);
            // 
            // frmEasyBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 378);
            this.Controls.Add(this.pnlMain);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEasyBrowser";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmEasyBrowser";
            this.Activated += new System.EventHandler(this.frmEasyBrowser_Activated);
            this.Shown += new System.EventHandler(this.frmEasyBrowser_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEasyBrowser_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmEasyBrowser_KeyUp);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Stops speech and a running preview before the key takes effect, using the same
        /// allowBreakSpeech gating as KeyUp; unlike KeyUp, it also reacts while a preview is
        /// playing.
        /// </summary>
        private void frmEasyBrowser_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!wsService.speechDone || wmPlayer.playState == WMPLib.WMPPlayState.wmppsPlaying)
            {
                if (e.KeyCode != Keys.ControlKey && wsService.settings.ActiveSpeech)
                {
                    if (!wsService.settings.allowBreakSpeech)
                        return;
                    wsService.StopAll();
                    this.tmrPlay5.Enabled = false;
                    wmPlayer.Ctlcontrols.stop();
                }
                else
                {
                    wsService.StopAll();
                    this.tmrPlay5.Enabled = false;
                    wmPlayer.Ctlcontrols.stop();
                }
            }
        }

        private void frmEasyBrowser_Shown(object sender, System.EventArgs e)
        {
            Utilities.BringFormToFront(this.Handle);
        }

		/// <summary>
		/// A double-click behaves exactly like F5, opening a folder or picking a file.
		/// </summary>
		private void lvFiles_DoubleClick(object sender, System.EventArgs e)
		{
            // reuse the frmEasyBrowser__KeyUp with F5 simulation - read current
           this.frmEasyBrowser_KeyUp(lvFiles, new KeyEventArgs(Keys.F5));
		}

        private void lvFiles_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any mouse press on the list interrupts speech or playback, without the
            // allowBreakSpeech check used for keys.
            if (wsService != null && (!wsService.speechDone || wmPlayer.playState == WMPLib.WMPPlayState.wmppsPlaying))
            {
                if (wsService != null)
                {
                    wsService.StopAll();
                    this.tmrPlay5.Enabled = false;
                    wmPlayer.Ctlcontrols.stop();
                }
            }
        }

        private void tmrPlay5_Tick(object sender, EventArgs e)
        {
            // Disables itself on the first tick, so each preview is stopped once after five
            // seconds.
            this.tmrPlay5.Enabled = false;
            wmPlayer.Ctlcontrols.stop();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Same as F2, including closing the dialog with Cancel when already at the initial
            // folder.
            this.frmEasyBrowser_KeyUp(lvFiles, new KeyEventArgs(Keys.F2));

        }
    }
}
