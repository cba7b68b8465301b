/*
 * Lists one directory at a time as a flat tree: an optional "..." parent node, then subfolders,
 * then files that pass an extension filter. Double-clicking a folder node passes its Tag path to
 * ShowDirectory, which rebuilds the nodes and raises CurrentDirectoryChanged. Node kind is carried
 * only by ImageIndex: 2 is a file and 1 is a folder or "...", and selection and navigation both
 * test it. Setting Filter, CurrentDirectory or InitialDirectory lists the directory again. Drag
 * events, item drags and tree selection are passed on as the control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace Fenvitra
{
    [DefaultEvent("CurrentDirectoryChanged")]
    public class FileBrowser : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.TreeView tvFiles;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.ImageList images;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Upper-case extensions with their leading dot, such as ".TXT", taken from the second
		/// segment of Filter; an empty list lets every file through.
		/// </summary>
		private ArrayList extensionFilter = new ArrayList();
        private string filter = "";
        private string currentDirectory;
        private string selectedFile = "";
        /// <summary>
        /// Root of browsing: no "..." node is shown here, and CurrentDirectory only accepts paths
        /// containing this text.
        /// </summary>
        private string initialDirectory = "C:";

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileBrowser));
			this.tvFiles = new System.Windows.Forms.TreeView();
			this.images = new System.Windows.Forms.ImageList(this.components);
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvFiles
			// 
			this.tvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvFiles.ImageIndex = 0;
			this.tvFiles.ImageList = this.images;
			this.tvFiles.ItemHeight = 32;
			this.tvFiles.Location = new System.Drawing.Point(0, 0);
			this.tvFiles.Name = "tvFiles";
			this.tvFiles.SelectedImageIndex = 0;
			this.tvFiles.ShowRootLines = false;
			this.tvFiles.Size = new System.Drawing.Size(465, 382);
			this.tvFiles.TabIndex = 0;
			this.tvFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvFiles_DragDrop);
			this.tvFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvFiles_MouseClick);
			this.tvFiles.DragOver += new System.Windows.Forms.DragEventHandler(this.tvFiles_DragOver);
			this.tvFiles.DoubleClick += new System.EventHandler(this.tvFiles_DoubleClick);
			this.tvFiles.DragLeave += new System.EventHandler(this.tvFiles_DragLeave);
			this.tvFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFiles_AfterSelect);
			this.tvFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvFiles_DragEnter);
			this.tvFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvFiles_ItemDrag);
			// 
			// images
			// 
			this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
			this.images.TransparentColor = System.Drawing.Color.Transparent;
			this.images.Images.SetKeyName(0, "OpenFolder.bmp");
			this.images.Images.SetKeyName(1, "ClosedFolder.ico");
			this.images.Images.SetKeyName(2, "File.ico");
			this.images.Images.SetKeyName(3, "ClosedFolderIcons.ico");
			this.images.Images.SetKeyName(4, "FileIcons.ico");
			this.images.Images.SetKeyName(5, "ClosedFolder.bmp");
			this.images.Images.SetKeyName(6, "File.bmp");
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.tvFiles);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(465, 382);
			this.pnlMain.TabIndex = 1;
			// 
			// FileBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Name = "FileBrowser";
			this.Size = new System.Drawing.Size(465, 382);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

        } 
        #endregion
        
        #region + Properties +

        /// <summary>
        /// Takes a "description|patterns" string, and only segment 1 is read. Example: "Text|*.txt;
        /// *.log" splits on ';', and each pattern is trimmed, loses its first character and is
        /// upper-cased, giving ".TXT" and ".LOG". A "*.*" pattern empties the list and stops, so
        /// all files show. With fewer than two segments the filter becomes "", and the directory is
        /// not listed again.
        /// </summary>
        public string Filter
        {
            set
            {
                this.extensionFilter.Clear();

                this.filter = value;
                string[] filterArray = this.filter.Split('|');

                if (filterArray.Length < 2)
                {
                    this.filter = "";
                }
                else
                {
                    foreach (string extension in ((string)filterArray[1].Trim()).Split(';'))
                    {
                        string ext = extension.Trim().Substring(1).ToUpper();
                        if (ext == ".*")
                        {
                            this.extensionFilter.Clear();
                            break;
                        }
                        this.extensionFilter.Add(ext);
                    }

                    ShowDirectory(this.currentDirectory);
                    this.Refresh();
                }
            }
            get
            {
                return this.filter;
            }
        }

        /// <summary>
        /// Accepts a value only if it contains InitialDirectory text (case-sensitive); any other
        /// value is ignored without notice. ShowDirectory already raises CurrentDirectoryChanged,
        /// so an accepted set raises it twice.
        /// </summary>
        public string CurrentDirectory
        {
            set
            {
                string oldCurrentDirectory = this.currentDirectory;
                try
                {
                    if (value.IndexOf(this.initialDirectory) != -1)
                    {
                        this.currentDirectory = value;
                        ShowDirectory(this.currentDirectory);
                        this.Refresh();

                        OnCurrentDirectoryChanged(this, new EventArgs());
                    }
                }
                catch (Exception)
                {
                    // If listing throws, for instance when value is null, the previous directory
                    // is restored and shown again.
                    this.currentDirectory = oldCurrentDirectory;
                    ShowDirectory(this.currentDirectory);
                    this.Refresh();
                }
            }
            get
            {
                return this.currentDirectory;
            }
        }

        /// <summary>
        /// Full path of the selected file node. It is "" when a folder or nothing is selected and
        /// after each ShowDirectory.
        /// </summary>
        public string SelectedFile
        {
            get
            {
                return this.selectedFile;
            }
        }

        /// <summary>
        /// Setting the root also moves the view to it; on an exception the old root is restored and
        /// listed.
        /// </summary>
        public string InitialDirectory
        {
            set
            {
                string oldInitialDirectory = this.initialDirectory;
                try
                {
                    this.initialDirectory = value;
                    ShowDirectory(this.initialDirectory);
                    this.Refresh();
                }
                catch (Exception)
                {
                    this.initialDirectory = oldInitialDirectory;
                    ShowDirectory(this.initialDirectory);
                    this.Refresh();
                }
            }
            get
            {
                return this.initialDirectory;
            }
        }
        #endregion


        #region + Events +

        public event EventHandler CurrentDirectoryChanged;

        public delegate void CurrentDirectoryChangedHandler(object sender, EventArgs e);

        protected virtual void OnCurrentDirectoryChanged(object sender, EventArgs e)
        {
            if (CurrentDirectoryChanged != null)
                CurrentDirectoryChanged(this, e);
        }

        #endregion


        #region + UserPublics +

        /// <summary>
        /// The first listing happens here, using the default root.
        /// </summary>
        public FileBrowser()
        {
            InitializeComponent();
            ShowDirectory(this.initialDirectory);
        } 

        /// <summary>
        /// An empty list accepts every extension; otherwise an exact match is needed, so callers
        /// must pass upper-case text with the dot, and a file with no extension ("") passes only
        /// when the list is empty.
        /// </summary>
        private bool ExtensionExistInFilter(string extension)
        {
            if (this.extensionFilter.Count == 0)
                return true;
            else if (this.extensionFilter.IndexOf(extension) != -1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Clears the tree and records path and raises the change event before checking that path
        /// exists, so a missing path leaves an empty tree while CurrentDirectory still holds it.
        /// Both branches call EndUpdate to match BeginUpdate.
        /// </summary>
        public void ShowDirectory(string path)
        {
            this.tvFiles.BeginUpdate();
            this.tvFiles.Nodes.Clear();
            this.currentDirectory = path;
            OnCurrentDirectoryChanged(this, new EventArgs());
            this.selectedFile = "";
            if (!Directory.Exists(path))
            {
                this.tvFiles.EndUpdate();
            }
            else
            {
                #region + InitialDirectory +
                // The "..." node is left out only when the path equals InitialDirectory ignoring
                // case and a trailing separator, so "C:" and "C:\\" count as the same.
                if (path.TrimEnd('\\', '/').ToUpper() != this.initialDirectory.TrimEnd('\\', '/').ToUpper())
                {
                    // Without this, GetParent on "C:\Data\" would return "C:\Data" itself;
                    // trimmed, "C:\Data" gives "C:\".
                    if (path[path.Length - 1] == '\\')
                        path = path.Substring(0, path.Length - 1);

                    // GetParent returns null at a drive root, so no "..." node is added there.
                    DirectoryInfo directory = Directory.GetParent(path);
                    if (directory != null)
                    {
                        string parentPath = directory.FullName;
                        if (parentPath[parentPath.Length - 1] != '\\')
                            parentPath = parentPath + "\\";

                        TreeNode node = new TreeNode("...");
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 1;
                        node.Tag = parentPath;
                        this.tvFiles.Nodes.Add(node);
                    }
                }
                #endregion

                #region + Directories +

                List<string> folders = new List<string>();
                try
                {
                    folders = new List<string>(Directory.GetDirectories(path));
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Could not show directory!");
                    // Null marks the failure, so the files step below does not show a second
                    // message box for the same directory.
                    folders = null;
                }

                if (folders != null)
                    foreach (string folder in folders)
                    {
                        // FileInfo is used here only to get the folder's last path segment as its
                        // display name.
                        FileInfo file = new FileInfo(folder);

                        TreeNode node = new TreeNode(file.Name);
                        node.ImageIndex = 1;
                        node.SelectedImageIndex = 1;
                        node.Tag = folder + "\\";

                        this.tvFiles.Nodes.Add(node);
                    }

                #endregion

                #region + Files +
                List<string> files = new List<string>();
                try
                {
                    // If this throws, files stays empty and only folders are listed.
                    files = new List<string>(Directory.GetFiles(path));
                }
                catch (Exception e)
                {
                    if (folders != null)
                        MessageBox.Show(e.Message, "Could not show directory!");
                }
                
                foreach (string _file in files)
                {
                    FileInfo file = new FileInfo(_file);
                    // Upper-cased so it matches the upper-case entries built by Filter.
                    if (ExtensionExistInFilter(file.Extension.ToUpper()))
                    {
                        TreeNode node = new TreeNode(file.Name);
                        node.ImageIndex = 2;
                        node.SelectedImageIndex = 2;
                        node.Tag = _file;

                        this.tvFiles.Nodes.Add(node);
                    }
                }

                #endregion
                // Selecting a node fires AfterSelect; if the first node is a file (no "..." and no
                // folders), SelectedFile becomes that file's path right away.
                if (this.tvFiles.Nodes.Count > 0)
                    this.tvFiles.SelectedNode = this.tvFiles.Nodes[0];
                else
                    this.tvFiles.SelectedNode = null;

                this.tvFiles.EndUpdate();
            }
        }


        /// <summary>
        /// Folder and "..." nodes navigate to the path in their Tag; file nodes do not. In both
        /// cases the control's own DoubleClick is raised afterwards.
        /// </summary>
        private void tvFiles_DoubleClick(object sender, EventArgs e )
        {
            if (this.tvFiles.SelectedNode == null)
                return;

            if (this.tvFiles.SelectedNode.ImageIndex != 2)
                ShowDirectory((string)this.tvFiles.SelectedNode.Tag);

            base.OnDoubleClick(e);
        }
        #endregion

        #region + Drag and Drop +

        /// <summary>
        /// These drag handlers raise the UserControl's own drag events, so hosts can subscribe on
        /// the control instead of the inner tree.
        /// </summary>
        private void tvFiles_DragOver(object sender, DragEventArgs e)
        {
            base.OnDragOver(e);
        }

        private void tvFiles_DragDrop(object sender, DragEventArgs e)
        {
            base.OnDragDrop(e);
        }

        private void tvFiles_DragEnter(object sender, DragEventArgs e)
        {
            base.OnDragEnter(e);
        }

        private void tvFiles_DragLeave(object sender, System.EventArgs e)
        {
            base.OnDragLeave(e);
        }

        /// <summary>
        /// The dragged node is selected first, so AfterSelect has updated SelectedFile before
        /// ItemDrag subscribers run.
        /// </summary>
        private void tvFiles_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.tvFiles.SelectedNode = (TreeNode)e.Item;
            this.tvFiles.SelectedNode.EnsureVisible();
            OnItemDrag(e);
        }

        public event ItemDragEventHandler ItemDrag;

        protected virtual void OnItemDrag(System.Windows.Forms.ItemDragEventArgs e)
        {
            if (ItemDrag != null)
            {
                ItemDrag(this, e);
            }
        }
        #endregion

        #region + AfterSelect +

        public event System.Windows.Forms.TreeViewEventHandler AfterSelect;

        protected virtual void OnAfterSelect(TreeViewEventArgs e)
        {
            if (AfterSelect != null)
            {
                AfterSelect(this, e);
            }
        }

        /// <summary>
        /// SelectedFile is updated before forwarding, so AfterSelect handlers read the new value.
        /// </summary>
        private void tvFiles_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Node.ImageIndex == 2)
                this.selectedFile = (string)e.Node.Tag;
            else
                this.selectedFile = "";

            OnAfterSelect(e);
        }
        #endregion

        /// <summary>
        /// Returns the even-index segments, which are the descriptions: "Text|*.txt|All|*.*" gives
        /// "Text" and "All"; an empty filter gives one empty string.
        /// </summary>
        public ArrayList GetExtensionFilters()
        {
            ArrayList arr = new ArrayList();

            string[] filterArray = this.filter.Split('|');

            for (int i=0; i<filterArray.Length; i=i+2)
                if( i%2 == 0 )
                    arr.Add(filterArray[i].Trim());

            return arr;
        }

        /// <summary>
        /// Scrolls the clicked node fully into view; a click on empty space finds no node and does
        /// nothing.
        /// </summary>
        private void tvFiles_MouseClick(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            TreeNode node = tvFiles.GetNodeAt(p);

            if (node != null)
                node.EnsureVisible();
        }

    }
}
