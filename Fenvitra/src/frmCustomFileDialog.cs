/*
 * Shows a borderless, keyboard-driven file picker that lists one directory's folders first, then
 * shortcuts to folders, then files and other shortcuts, and speaks each selected entry. The
 * constructor fills the list, but nothing is selected or spoken until the Shown event, because
 * SelectItem does nothing while the form is hidden. All navigation happens on key up: F1 and F4
 * move with wraparound, Up and Down move, F3 repeats, Return or F5 opens a folder or ends with OK,
 * and Escape goes up or cancels. Filename holds the chosen path only after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech.Enums;
using System.Runtime.CompilerServices;
using IWshRuntimeLibrary;

namespace Fenvitra
{
	public class frmCustomFileDialog : Form
	{
		private Label lblDirectory;
		private TextBox txtFilename;
		private Panel pnlMain;
		private Panel pnlFilepath;
		private ListView lvFiles;
		/// <summary>
		/// Supplies the localized "s_Folder" word used in announcements, and is also handed to the
		/// speech service.
		/// </summary>
		public ResourceManager resources;
		private string language;
		private SpeakService2 speakService;
		private IContainer components = null;
		/// <summary>
		/// Both key handlers read its speechDone flag and settings and call StopAll before acting
		/// on a key.
		/// </summary>
		public WinSpeechPipeServerService wsService = null;
		private bool confirmKeyDown = false; // Prevent the key down event from triggering in the dialog below.
		#region protected override void Dispose(bool disposing)

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent()
		/// <summary>
		/// KeyPreview is set so the form's key handlers see keys before the list or the filename
		/// box does.
		/// </summary>
		private void InitializeComponent()
		{
			lblDirectory = new Label();
			txtFilename = new TextBox();
			pnlMain = new Panel();
			lvFiles = new ListView();
			pnlFilepath = new Panel();
			pnlMain.SuspendLayout();
			pnlFilepath.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDirectory
			// 
			lblDirectory.AutoSize = true;
			lblDirectory.Font = new Font("Courier New", 12F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
			lblDirectory.Location = new Point(3, 8);
			lblDirectory.Name = "lblDirectory";
			lblDirectory.Size = new Size(168, 18);
			lblDirectory.TabIndex = 1;
			lblDirectory.Text = "...\\Mina Texter\\";
			// 
			// txtFilename
			// 
			txtFilename.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			txtFilename.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
			txtFilename.Location = new Point(177, 4);
			txtFilename.Name = "txtFilename";
			txtFilename.Size = new Size(396, 26);
			txtFilename.TabIndex = 2;
			// 
			// pnlMain
			// 
			pnlMain.BorderStyle = BorderStyle.FixedSingle;
			pnlMain.Controls.Add(lvFiles);
			pnlMain.Controls.Add(pnlFilepath);
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.Location = new Point(0, 0);
			pnlMain.Name = "pnlMain";
			pnlMain.Size = new Size(586, 568);
			pnlMain.TabIndex = 3;
			// 
			// lvFiles
			// 
			lvFiles.Dock = DockStyle.Fill;
			lvFiles.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lvFiles.HideSelection = false;
			lvFiles.Location = new Point(0, 0);
			lvFiles.MultiSelect = false;
			lvFiles.Name = "lvFiles";
			lvFiles.Size = new Size(584, 532);
			lvFiles.TabIndex = 1;
			lvFiles.UseCompatibleStateImageBehavior = false;
			lvFiles.View = System.Windows.Forms.View.List;
			lvFiles.MouseClick += new MouseEventHandler(lvFiles_MouseClick);
			// 
			// pnlFilepath
			// 
			pnlFilepath.Controls.Add(txtFilename);
			pnlFilepath.Controls.Add(lblDirectory);
			pnlFilepath.Dock = DockStyle.Bottom;
			pnlFilepath.Location = new Point(0, 532);
			pnlFilepath.Name = "pnlFilepath";
			pnlFilepath.Size = new Size(584, 34);
			pnlFilepath.TabIndex = 0;
			// 
			// frmCustomFileDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(586, 568);
			this.Controls.Add(pnlMain);
			FormBorderStyle = FormBorderStyle.None;
			KeyPreview = true;
			this.Name = "frmCustomFileDialog";
			this.Text = "frmCustomFileDialog";
			this.KeyDown += new KeyEventHandler(frmCustomFileDialog_KeyDown);
			this.KeyUp += new KeyEventHandler(frmCustomFileDialog_KeyUp);
			this.Shown += new EventHandler(frmCustomFileDialog_Shown);
			pnlMain.ResumeLayout(false);
			pnlFilepath.ResumeLayout(false);
			pnlFilepath.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region public string Filename
		public string Filename
		{
			get { return filename; }
		}
		#endregion

		#region public string Extension
		/// <summary>
		/// Search pattern passed to Directory.GetFiles; the constructor already lists the folder,
		/// so a new value shows only after the next ShowDirectory call.
		/// </summary>
		private string extension = "*.*";
		public string Extension
		{
			get { return extension; }
			set { extension = value; }
		}
		#endregion

		#region public string CurrentDirectory
		/// <summary>
		/// Stays empty unless Return or F5 picks an entry that is not a folder.
		/// </summary>
		private string filename = "";
		private string initialDirectory = "";
		private string currentDirectory = "";
		public string CurrentDirectory
		{
			get { return currentDirectory; }
			set
			{
				currentDirectory = value;
				this.Text = currentDirectory;
			}
		}
		#endregion

		#region public frmCustomFileDialog(ResourceManager resources, string language, WinSpeechPipeServerService wsService, string initialDirectory)
		public frmCustomFileDialog(ResourceManager resources, string language, WinSpeechPipeServerService wsService, string initialDirectory)
		{
			this.wsService = wsService;
			this.resources = resources;
			this.language = language;
			this.speakService = new SpeakService2(this.wsService, resources, language);
			this.initialDirectory = initialDirectory;
			// The trailing backslash is trimmed so that the Replace calls and the Escape
			// comparison match, for example "C:\Texter\" becomes "C:\Texter".
			if (this.initialDirectory.Length > 0)
				if (this.initialDirectory[this.initialDirectory.Length - 1] == '\\')
					this.initialDirectory = this.initialDirectory.Remove(this.initialDirectory.Length - 1, 1);
			InitializeComponent();

			// The untrimmed argument is passed here, so CurrentDirectory may keep a trailing
			// backslash; Escape strips it before comparing.
			if (Directory.Exists(initialDirectory))
				ShowDirectory(initialDirectory);
			else
			{
				// When the folder does not exist, the application folder becomes both the starting
				// folder and the Escape boundary.
				this.initialDirectory = Application.StartupPath;
				ShowDirectory(Application.StartupPath);
			}
		}
		#endregion

		#region private void ShowDirectory(string path)
		private void ShowDirectory(string path)
		{
			// A missing or access-denied folder leaves the list and CurrentDirectory unchanged.
			if (!Directory.Exists(path))
				return;

			string[] directories;
			string[] filenames;
			try
			{
				directories = Directory.GetDirectories(path);
				filenames = Directory.GetFiles(path, extension);
			}
			catch (UnauthorizedAccessException)
			{
				return;
			}

			lvFiles.BeginUpdate();
			lvFiles.Items.Clear();

			// Add folders.
			foreach (string directory in directories)
			{
				FileInfo fi = new FileInfo(directory);
				ListViewItem item = new ListViewItem(fi.Name);
				item.Tag = fi.FullName;
				item.ImageIndex = 0;
				item.Font = new Font(lvFiles.Font, FontStyle.Bold);
				lvFiles.Items.Add(item);
			}

			// Marks the end of the folder block. Each folder shortcut is inserted here and the
			// mark advances, so with 2 folders the first one goes to index 2 and the next to index
			// 3, still ahead of all files.
			int ii = lvFiles.Items.Count;
			// Add files.
			foreach (string file in filenames)
			{
				FileInfo fi = new FileInfo(file);
				ListViewItem item;
				// For shortcuts, the Tag holds the resolved target rather than the .lnk path, and
				// shortcuts with an empty target are not listed.
				if (fi.Extension == ".lnk")
				{
					WshShell shell = new WshShell();
					IWshShortcut link = (IWshShortcut)shell.CreateShortcut(fi.FullName);
					string dir = link.TargetPath;
					if (string.IsNullOrEmpty(dir))
						continue;
					item = new ListViewItem(fi.Name);
					item.Tag = dir;
					if (Directory.Exists(dir))
					{
						// Image index 2 is not 0, so folder shortcuts are announced without the
						// folder word and keep no extension when spoken.
						item.ImageIndex = 2;
						lvFiles.Items.Insert(ii, item);
						ii++;
					}
					else
					{
						item.ImageIndex = 3;
						lvFiles.Items.Add(item);
					}
				}
				else
				{
					item = new ListViewItem(fi.Name);
					item.Tag = fi.FullName;
					item.ImageIndex = 1;
					lvFiles.Items.Add(item);
				}
			}

			CurrentDirectory = path;
			lvFiles.EndUpdate();
			// In the constructor the form is not yet visible, so nothing is selected or spoken
			// then; Shown selects the first item once the form is visible.
			if(this.Visible)
				if (lvFiles.Items.Count > 0)
					SelectItem(0);
			// The label shows the path with the starting folder's prefix replaced by "...\".
			lblDirectory.Text = path.Replace(this.initialDirectory, "...\\");
		}
		#endregion

		#region private void SetFilenameTextbox()
		private void SetFilenameTextbox(string path)
		{
			FileInfo fi = new FileInfo(path);
			// Strips the starting folder, then the leading separator. For example, with a starting
			// folder of "C:\Texter", "C:\Texter\Brev\a.txt" gives "Brev\a.txt".
			string filename = fi.FullName.Replace(this.initialDirectory, "");
			if(filename.Length > 0)
				txtFilename.Text = filename.Substring(1);
			else
				txtFilename.Text = filename;
			txtFilename.SelectionStart = 0;
			txtFilename.SelectionLength = 0;
			// After this the list no longer has focus, which is why the Up and Down handling moves
			// the selection itself.
			txtFilename.Focus();
		}
		#endregion

		#region private void SelectItem(int index)
		private void SelectItem(int index)
		{
			if (index >= 0 && index < lvFiles.Items.Count)
			{
				if (!this.Visible)
					return;

				// Set the appropriate beep sound when the focus changed in list.
				BeepStyle beepStyle;
				// A list with one item gets FirstInList, because index 0 is tested first.
				if (index == 0)
					beepStyle = BeepStyle.FirstInList;
				else if (index == lvFiles.Items.Count - 1)
					beepStyle = BeepStyle.LastInList;
				else
					beepStyle = BeepStyle.InTheMiddleOfList;

				lvFiles.SelectedItems.Clear();
				lvFiles.Items[index].Selected = true;
				lvFiles.Items[index].Focused = true;
				lvFiles.Items[index].EnsureVisible();
				ListViewItem item = lvFiles.SelectedItems[0];
				string s = item.Text; // txt for example filename.txt
				// Remove the file extension.
				if(item.ImageIndex != 0 && item.Text.IndexOf('.') != -1) 
					s = Path.GetFileNameWithoutExtension(item.Text);
				// Insert the filename in the filename textbox.

				SetFilenameTextbox((string)item.Tag);


				if (item.ImageIndex == 0) // Folder
						s = resources.GetString("s_Folder") + " " + s;
				speakService.Speak(s, WinSpeechMessageTypeEnums.FrmCustomFileDialog, beepStyle);
			}
		}
		#endregion

		#region private void frmCustomFileDialog_KeyDown(object sender, KeyEventArgs e)

		/// <summary>
		/// When speech is running, breaking is not allowed and the key is not Ctrl, the handler
		/// returns early and confirmKeyDown keeps its previous value.
		/// </summary>
		private void frmCustomFileDialog_KeyDown(object sender, KeyEventArgs e)
		{
			// stop speech at the press of any key excpt CTRL
			if (!wsService.speechDone)
			{
				if (e.KeyCode != Keys.ControlKey && wsService.settings.ActiveSpeech) // inte ctrl-knappen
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
			// Any other key clears the flag, so a Return or F5 release counts only if that same
			// press started in this form.
			this.confirmKeyDown = (e.KeyCode == Keys.Return || e.KeyCode == Keys.F5);
		}
		#endregion

		#region private void frmCustomFileDialog_KeyUp(object sender, KeyEventArgs e)
		/// <summary>
		/// Uses the same speech gate as KeyDown; if it returns early, the key does nothing at all.
		/// </summary>
		private void frmCustomFileDialog_KeyUp(object sender, KeyEventArgs e)
		{
			// stop speech at the press of any key excpt CTRL
			if (!wsService.speechDone)
			{
				if (e.KeyCode != Keys.ControlKey && wsService.settings.ActiveSpeech) // inte ctrl-knappen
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
				case Keys.Escape:
					{
						string s = CurrentDirectory;
						if (s[s.Length - 1] == '\\')
							s = s.Remove(s.Length - 1, 1);
						// At the starting folder Escape cancels the dialog; elsewhere it moves to
						// the parent, and at a drive root GetParent is null so nothing happens.
						if (s == initialDirectory)
							DialogResult = DialogResult.Cancel;
						else
						{
							if (Directory.GetParent(CurrentDirectory) != null)
								ShowDirectory(Directory.GetParent(CurrentDirectory).FullName);
						}
						break;
					}
				case Keys.F1:
					{
						if (lvFiles.SelectedItems.Count == 0)
							return;
						ListViewItem item = lvFiles.SelectedItems[0];
						int index = -1;
						// Moves to the previous entry, and from index 0 wraps to the last one.
						if (lvFiles.Items.IndexOf(item) > 0)
						{
							index = lvFiles.Items.IndexOf(item) - 1;
						}
						else
						{
							index = (lvFiles.Items.Count - 1);
						}
						SelectItem(index);
						break;
					}
				case Keys.F4:
					{
						if (lvFiles.SelectedItems.Count == 0)
							return;
						ListViewItem item = lvFiles.SelectedItems[0];
						int index = -1;
						// Moves to the next entry, and from the last one wraps to index 0.
						if (lvFiles.Items.IndexOf(item) == (lvFiles.Items.Count - 1))
						{
							index = 0;
						}
						else
						{
							index = (lvFiles.Items.IndexOf(item) + 1);
						}
						SelectItem(index);
						break;
					}
				case Keys.F3:
					// Speak latest spoken text line (F3).
					if (lvFiles.SelectedItems.Count > 0)
					{
						string s = lvFiles.SelectedItems[0].Text;
						// Remove the file extension.
						if (lvFiles.SelectedItems[0].ImageIndex != 0 && s.IndexOf('.') != -1)
							s = Path.GetFileNameWithoutExtension(s);
						if (lvFiles.SelectedItems[0].ImageIndex == 0) // Folder
							s = resources.GetString("s_Folder") + " " + s;
						// Always beeps FirstInList, whatever the position; with no selection, the
						// service's last spoken text is repeated instead.
						speakService.Speak(s, WinSpeechMessageTypeEnums.FrmCustomFileDialog, BeepStyle.FirstInList);
					}
					else
						speakService.SpeakLatest();
					break;
				case Keys.Return:
				case Keys.F5:
					if (lvFiles.SelectedItems.Count == 0)
						return;
					if (!confirmKeyDown)
						return;
					confirmKeyDown = false;
					ListViewItem item2 = lvFiles.SelectedItems[0];
					// Shortcut Tags are already resolved, so this branch only resolves a target
					// that is itself a .lnk file.
					FileInfo fi = new FileInfo((string)item2.Tag);
					string filename = fi.FullName;
					if (fi.Extension == ".lnk")
					{
						WshShell shell = new WshShell();
						IWshShortcut link = (IWshShortcut)shell.CreateShortcut(fi.FullName);
						filename = link.TargetPath;
					}
					if (Directory.Exists(filename))
					{
						ShowDirectory(filename);
					}
					else
					{
						this.filename = filename;
						// Setting DialogResult ends a ShowDialog call with OK, and Filename now
						// returns the full path.
						DialogResult = DialogResult.OK;
					}
					break;
				case Keys.Down:
				case Keys.Up:
					if (lvFiles.SelectedItems.Count == 0)
						return;
					// If the list has focus it has already moved the selection itself. Otherwise
					// the selection moves one step here, stopping at either end with no
					// wraparound, and then SelectItem announces it.
					if (!lvFiles.Focused)
					{
						int tindex = lvFiles.SelectedItems[0].Index;
						if (e.KeyCode == Keys.Up)
							tindex--;
						else
							tindex++;
						if (tindex >= 0 && tindex < lvFiles.Items.Count)
						{
							lvFiles.Items[tindex].Selected = true;
						}
					}
					SelectItem(lvFiles.Items.IndexOf(lvFiles.SelectedItems[0]));
					break;
			}
		}
		#endregion

		/// <summary>
		/// Selection and speech begin here, because ShowDirectory skipped them while the form was
		/// still hidden.
		/// </summary>
		private void frmCustomFileDialog_Shown(object sender, EventArgs e)
		{
			if (lvFiles.Items.Count > 0)
				SelectItem(0);
		}

		private void lvFiles_MouseClick(object sender, MouseEventArgs e)
		{
			if (lvFiles.SelectedItems.Count > 0)
			{
				// Runs the mouse-clicked item through the same path as the keyboard, so it is
				// announced and written into the filename box.
				SelectItem(lvFiles.SelectedItems[0].Index);
			}
		}
	}
}
