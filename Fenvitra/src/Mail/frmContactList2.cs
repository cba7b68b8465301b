/*
 * Presents a contact picker that is driven by configurable function keys and gives spoken feedback
 * through a speech pipe service. The constructor stores the caller's mixed list of contacts and
 * nested contact lists. FillContactList then shows one level at a time in the list view and tags
 * each row with its Contact or ContactList. Confirming a Contact row stores it in SelectedContact
 * and closes the dialog with OK. Confirming a list row refills the view with that list's members,
 * plus a back row tagged with its parent. Before speaking a newly selected row, the handlers stop
 * any speech still running and wait for it to finish.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Fenvitra.WinSpeech.Enums;
using Fenvitra.WinSpeech.Communication;

namespace Fenvitra.Mail
{
	public class frmContactList2 : System.Windows.Forms.Form
	{
		public ResourceManager resources;
		public WinSpeechPipeServerService wsService;

		private string language;
		private SpeakService2 speakService;

		/// <summary>
		/// Top-level entries shown when FillContactList receives null; items may be Contact or
		/// ContactList objects in any mix.
		/// </summary>
		private System.Collections.ArrayList theList = new ArrayList();
		/// <summary>
		/// Set only by btnOK_Click when a Contact row is confirmed, so it stays null if the dialog
		/// is cancelled.
		/// </summary>
		private Contact selectedContact = null;
		public Contact SelectedContact
		{
			get {return selectedContact;}
		}


#region Keys
		/// <summary>
		/// These default to F1–F5 and are replaced by the constructor's arguments; both KeyUp
		/// handlers compare e.KeyCode against these fields, not against fixed keys.
		/// </summary>
		Keys KeyUpwards = Keys.F1;
		Keys KeyBack = Keys.F2;
		Keys KeyRepeat = Keys.F3;
		Keys KeyForward = Keys.F4;
		Keys KeyConfirm = Keys.F5;
#endregion
		private string SamiRecordedSoundsPath;

		private System.Windows.Forms.ListView lvSendToList;
		private System.Windows.Forms.ColumnHeader clSendToName;
		private System.Windows.Forms.ColumnHeader clSendToEmail;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ImageList LargeContactImages;
		private System.Windows.Forms.ImageList SmallContactImages;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run before FillContactList and SetStrings, because both use the
		/// list view and buttons it creates.
		/// </summary>
		public frmContactList2(ResourceManager resources, string language, WinSpeechPipeServerService wsService, System.Collections.ArrayList contactList, string samiRecordedSoundsPath, Keys KeyUpwards, Keys KeyBack, Keys KeyRepeat, Keys KeyForward, Keys KeyConfirm)
		{

			this.resources = resources;
			this.wsService = wsService;
			this.language = language;
			this.theList = contactList;
			this.SamiRecordedSoundsPath = samiRecordedSoundsPath;

			this.KeyUpwards = KeyUpwards;
			this.KeyBack = KeyBack;
			this.KeyRepeat = KeyRepeat;
			this.KeyForward = KeyForward;
			this.KeyConfirm = KeyConfirm;

			speakService = new SpeakService2(wsService, resources, language);

			InitializeComponent();

			FillContactList(null);

			SetStrings();
		}

		private void SetStrings()
		{
			// The caption is left blank; only the two button texts come from the resource manager.
			this.Text = "";

			btnOK.Text = resources.GetString("s_U_OK");
			btnCancel.Text = resources.GetString("s_U_Cancel");
		}

		private void lvSendToList_DoubleClick(object sender, System.EventArgs e)
		{
			// Routes a double click through the key handler as if KeyConfirm were pressed, so
			// mouse and keyboard share btnOK's confirm logic.
			lvSendToList_KeyUp(sender, new KeyEventArgs(KeyConfirm));
		}

		/// <summary>
		/// Rebuilds the view for one level: null means the top-level theList, otherwise the given
		/// list's Contacts. Contact rows show name and email with the contact's image index, or 0
		/// when it is -1; sublist rows show only the name with image 1. BeginUpdate and EndUpdate
		/// wrap the rebuild so the view repaints once.
		/// </summary>
		private void FillContactList(ContactList contactList)
		{
			lvSendToList.BeginUpdate();

			lvSendToList.Items.Clear();
			ArrayList contactListToDisplay = new ArrayList();
			if(contactList == null)
			{
				// A null theList becomes an empty list, so the loop adds nothing and the view ends
				// up disabled.
				if(theList == null)
					theList = new ArrayList();
				contactListToDisplay = theList;
			}
			else
				contactListToDisplay = contactList.Contacts;

			Contact contact;
			ContactList siblingContactList;
			ListViewItem lvi;
			for(int i = 0; i < contactListToDisplay.Count; i++)
			{
				// Any item that is not a Contact is cast to ContactList, and any other type throws
				// InvalidCastException here.
				if (contactListToDisplay[i] is Contact)
				{
					contact = (Contact)contactListToDisplay[i];
					lvi = new ListViewItem(contact.Name);
					lvi.SubItems.Add(contact.Email);
					lvi.Tag = contact;
					if (contact.ImageIndex != -1)
						lvi.ImageIndex = contact.ImageIndex;
					else
						lvi.ImageIndex = 0;
					lvSendToList.Items.Add(lvi);
				}
				else
				{
					// It is a list of contacts and lists
					siblingContactList = (ContactList)contactListToDisplay[i];
					// Records the list being shown as the sublist's parent so the sublist's back
					// row can return here; at the top level this stores null.
					siblingContactList.ParentList = contactList;
					lvi = new ListViewItem(siblingContactList.Name);
					lvi.Tag = siblingContactList;
					lvi.ImageIndex = 1;
					lvSendToList.Items.Add(lvi);
				}
			}

			// Only nested levels get a back row, with no email column and tagged with the parent
			// list rather than a Contact.
			if(contactList != null)
			{
				lvi = new ListViewItem(resources.GetString("s_Back"));
				// ParentList is null for a list at the top level. Confirming this row then casts null
				// to ContactList, which is allowed, and FillContactList(null) returns to the top level.
				lvi.Tag = contactList.ParentList;
				lvSendToList.Items.Add(lvi);
			}

			// The view is disabled only when it has no rows, which can happen only at the top
			// level, since every nested level has at least its back row.
			lvSendToList.Enabled = lvSendToList.Items.Count > 0;

			lvSendToList.EndUpdate();
		}

		public void Show()
		{
			base.Show ();
		}

		/// <summary>
		/// Adds the Left and Top of the list view and each container above it, stopping before the
		/// form itself, to get form client coordinates. It then moves a third of the item's width
		/// and half its height into the item. Example: an item at (0,40), sized 300×20, in a list
		/// view at (0,0) inside a panel at (0,0) gives (100,50) before PointToScreen.
		/// </summary>
		public void MoveMouseCursor(ListViewItem lvi)
		{
			//position is relative to original control
			Point position = lvi.Position;

			//for each parent control, add the positon offset to get the position relative to the screen
			for (Control intermedControl = lvi.ListView;
				intermedControl.Parent != null;
				intermedControl = intermedControl.Parent)
			{
				position.X += intermedControl.Left;
				position.Y += intermedControl.Top;
			}

			//move the mouse cursor a fair bit into the listview item
			position.X += lvi.Bounds.Width / 3;
			position.Y += lvi.Bounds.Height / 2;

			//have to convert to new form point
			position = this.PointToScreen(position);

			//Actually move the mouse cursor now...
			Cursor.Position = position;
		}

		/// <summary>
		/// On focus, selects the first row if none is selected, or moves focus to Cancel when the
		/// list is empty. It then puts the cursor on the selection and speaks its text with the
		/// first-in-list beep.
		/// </summary>
		private void lvSendToList_Enter(object sender, System.EventArgs e)
		{
			ListView lv = (ListView)sender;
			// Om inget är markerat i listan väljer man toppen
			if (lv.SelectedItems.Count == 0)
			{
				if (lv.Items.Count > 0)
					lv.Items[0].Selected = true;
				else
					btnCancel.Focus();
			}

			MoveMouseCursor(lv.SelectedItems[0]);

			// StopAll is followed by a message-pumping wait until speechDone turns true, so the
			// new text is not spoken over the old; the loop blocks here for as long as the service
			// reports speech running.
			if(!wsService.speechDone)
			{
				wsService.StopAll();
				while(!wsService.speechDone)
				{
					Application.DoEvents();
				}
			}

			if (lv.SelectedItems.Count > 0)
			{
				string speakStr = lv.SelectedItems[0].Text;
				speakService.Speak(speakStr, WinSpeechMessageTypeEnums.WM_WINSPEECH_NORMAL, BeepStyle.FirstInList, true);
			}
		}
		
		/// <summary>
		/// Handles navigation while the list has focus. Up wraps from the first row to the last;
		/// Forward past the last row moves focus to Cancel instead of wrapping. Example: three rows
		/// with row 0 selected, Up gives index -1, which wraps to 2.
		/// </summary>
		private void lvSendToList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Upp
			if (e.KeyCode == KeyUpwards)
			{
				// With nothing selected, index stays -1 and the range check leaves the selection
				// unchanged.
				int index = -1;
				if (lvSendToList.SelectedItems.Count > 0)
				{
					index = lvSendToList.SelectedItems[0].Index - 1;
					if (index < 0)
						index = lvSendToList.Items.Count - 1;
				}
				if (index >= 0 && index < lvSendToList.Items.Count)
					lvSendToList.Items[index].Selected = true;
			}
				// Ned
			else if (e.KeyCode == KeyForward)
			{
				int index = -1;
				if (lvSendToList.SelectedItems.Count > 0)
				{
					index = lvSendToList.SelectedItems[0].Index + 1;
					if (index >= lvSendToList.Items.Count)
					{
						btnCancel.Focus();
						return;
					}
				}
				if (index >= 0 && index < lvSendToList.Items.Count)
					lvSendToList.Items[index].Selected = true;
			}
				// Upprepa
			else if (e.KeyCode == KeyRepeat)
			{
				speakService.SpeakLatest();
			}
				// Tillbaka
			else if (e.KeyCode == KeyBack)
			{
				btnCancel.PerformClick();
			}
				// OK
			else if (e.KeyCode == KeyConfirm)
			{
				btnOK.PerformClick();
			}
		}

		/// <summary>
		/// Gives the name column half the width and the email column the rest minus 4 pixels; a
		/// 640-pixel view yields 320 and 316.
		/// </summary>
		private void lvSendToList_Resize(object sender, System.EventArgs e)
		{
			clSendToName.Width = lvSendToList.Width / 2;
			clSendToEmail.Width = lvSendToList.Width - clSendToName.Width - 4;
		}

		/// <summary>
		/// Scrolls the selected row into view and speaks it after stopping earlier speech; OK is
		/// enabled only while a row is selected.
		/// </summary>
		private void lvSendToList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!wsService.speechDone)
			{
				wsService.StopAll();
				while(!wsService.speechDone)
				{
					Application.DoEvents();
				}
			}

			// Make sure selected index is visible
			if (lvSendToList.SelectedItems.Count > 0)
			{
				lvSendToList.EnsureVisible(lvSendToList.SelectedItems[0].Index);
				// Do the narration
				string speakStr = lvSendToList.SelectedItems[0].Text;
				speakService.Speak(speakStr, WinSpeechMessageTypeEnums.WM_WINSPEECH_NORMAL, BeepStyle.FirstInList, true);
			}


			btnOK.Enabled = lvSendToList.SelectedItems.Count > 0;
		}

		/// <summary>
		/// A Contact row closes the dialog by setting DialogResult to OK. Any other row, whether a
		/// sublist or the back row, is cast to ContactList and opened in place, with its first row
		/// selected and focused, so the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (lvSendToList.SelectedItems.Count > 0)
			{
				if (lvSendToList.SelectedItems[0].Tag is Contact)
				{
					selectedContact = (Contact)lvSendToList.SelectedItems[0].Tag;
					DialogResult = DialogResult.OK;
				}
				else
				{
					FillContactList((ContactList)lvSendToList.SelectedItems[0].Tag);
					if (lvSendToList.Items.Count > 0)
					{
						// Select first item in the opened list
						lvSendToList.Items[0].Selected = true;
						lvSendToList.Focus();
					}
				}
			}
		}

		/// <summary>
		/// After first display, focus goes to the list when it has rows and otherwise to Cancel,
		/// which fires that control's Enter handler.
		/// </summary>
		private void frmContactList_Shown(object sender, System.EventArgs e)
		{
			if(lvSendToList.Items.Count > 0)
				lvSendToList.Focus();
			else
				btnCancel.Focus();
		}

		/// <summary>
		/// This method moves the mousecursor to the middle of the control that has received focus.
		/// </summary>
		private void btnEnter(object sender, System.EventArgs e)
		{
			Utilities.MoveMouseCursor(this.ActiveControl);
		}

		/// <summary>
		/// Mouse down and mouse enter on a button only stop running speech, without waiting for it
		/// to end.
		/// </summary>
		private void btnMouseDown(object sender, MouseEventArgs e)
		{
			if ( wsService == null )
				return;
			if(wsService.speechDone == false)
			{
				wsService.StopAll();
			}
		}

		private void btnMouseEnter(object sender, System.EventArgs e)
		{
			if ( wsService == null )
				return;
			if(wsService.speechDone == false)
			{
				wsService.StopAll();
			}
		}

		/// <summary>
		/// After stopping speech, speaks the hovered control's text, with the first-in-list beep
		/// only when that control has focus. For a Label, the text of the first control in its
		/// parent is spoken before the label text.
		/// </summary>
		private void btnMouseHover(object sender, System.EventArgs e)
		{
			if ( wsService == null )
				return;
			if(wsService.speechDone == false)
			{
				wsService.StopAll();
			}

			string speakStr = ((Control)sender).Text;

			if (sender is Button)
			{
				if (((Control)sender).Focused)
					speakService.Speak(speakStr, WinSpeechMessageTypeEnums.WM_WINSPEECH_NORMAL, BeepStyle.FirstInList);
				else
					speakService.Speak(speakStr, WinSpeechMessageTypeEnums.WM_WINSPEECH_NORMAL, BeepStyle.NoBeep);
			}
			else if (sender is Label)
			{
				Label theLabel = (Label)sender;
				speakStr = theLabel.Parent.Controls[0].Text + " " + theLabel.Text;
				if (theLabel.Parent.Controls[0].Focused)
					speakService.Speak(speakStr, WinSpeechMessageTypeEnums.WM_WINSPEECH_NORMAL, BeepStyle.FirstInList);
				else
					speakService.Speak(speakStr, WinSpeechMessageTypeEnums.WM_WINSPEECH_NORMAL, BeepStyle.NoBeep);
	
			}
		}

		/// <summary>
		/// KeyPreview routes keys here first; when the list view is active this handler returns, so
		/// lvSendToList_KeyUp alone handles the key. From a button, Up selects the previous row,
		/// wrapping from row 0 to the last, and focuses the list.
		/// </summary>
		private void frmContactList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(this.ActiveControl == lvSendToList)
				return;

			// Upp
			if (e.KeyCode == KeyUpwards)
			{
				if(lvSendToList.Items.Count > 0)
				{
					int index = -1;
					if (lvSendToList.SelectedItems.Count > 0)
					{
						index = lvSendToList.SelectedItems[0].Index - 1;
						if (index < 0)
							index = lvSendToList.Items.Count - 1;
					}
					if (index >= 0 && index < lvSendToList.Items.Count)
						lvSendToList.Items[index].Selected = true;
					lvSendToList.Focus();
				}
			}
				// Ned
			else if (e.KeyCode == KeyForward)
			{
				// Forward from OK jumps to the list's first row; otherwise focus moves to the next
				// tab stop in the bottom panel, wrapping around.
				if(lvSendToList.Items.Count > 0)
				{
					if(this.ActiveControl == btnOK)
					{
						lvSendToList.Items[0].Selected = true;
						lvSendToList.Focus();
						return;
					}
				}

				pnlBottom.SelectNextControl(this.ActiveControl, true, true, false, true);
			}
				// Upprepa
			else if (e.KeyCode == KeyRepeat)
			{
				speakService.SpeakLatest();
			}
				// Tillbaka
			else if (e.KeyCode == KeyBack)
			{
				btnCancel.PerformClick();
			}
				// OK
			else if (e.KeyCode == KeyConfirm)
			{
				((Button)this.ActiveControl).PerformClick();
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new ListViewItem(new  string[] {"Kalle", "Hejsan", "2008-05-05"}, 0);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContactList2));
			this.lvSendToList = new System.Windows.Forms.ListView();
			clSendToName = new System.Windows.Forms.ColumnHeader();
			clSendToEmail = new System.Windows.Forms.ColumnHeader();
			this.LargeContactImages = new System.Windows.Forms.ImageList(this.components);
			this.SmallContactImages = new System.Windows.Forms.ImageList(this.components);

			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlBottom.SuspendLayout();

			this.SuspendLayout();

			// lvSendToList
			// 
			this.lvSendToList.AllowColumnReorder = true;
			this.lvSendToList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.clSendToName,
																							this.clSendToEmail});
			this.lvSendToList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvSendToList.Enabled = false;
			this.lvSendToList.FullRowSelect = true;
			this.lvSendToList.HideSelection = false;
			this.lvSendToList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																						 listViewItem1});
			this.lvSendToList.LargeImageList = this.LargeContactImages;
			this.lvSendToList.Location = new System.Drawing.Point(0, 0);
			this.lvSendToList.Margin = new System.Windows.Forms.Padding(4);
			this.lvSendToList.MultiSelect = false;
			this.lvSendToList.Name = "lvSendToList";
			this.lvSendToList.Size = new System.Drawing.Size(640, 343);
			this.lvSendToList.SmallImageList = this.SmallContactImages;
			this.lvSendToList.TabIndex = 3;
			this.lvSendToList.UseCompatibleStateImageBehavior = false;
			this.lvSendToList.View = System.Windows.Forms.View.Details;
			this.lvSendToList.SelectedIndexChanged += new System.EventHandler(this.lvSendToList_SelectedIndexChanged);
			this.lvSendToList.DoubleClick += new System.EventHandler(this.lvSendToList_DoubleClick);
			this.lvSendToList.Enter += new System.EventHandler(this.lvSendToList_Enter);
			this.lvSendToList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvSendToList_KeyUp);
			this.lvSendToList.Resize += new System.EventHandler(this.lvSendToList_Resize);

			// clSendToName
			// 
			clSendToName.Text = "Namn";
			clSendToName.Width = 199;

			// clSendToEmail
			// 
			clSendToEmail.Text = "Email";
			clSendToEmail.Width = 264;

			this.LargeContactImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LargeContactImages.ImageStream")));
			this.LargeContactImages.TransparentColor = System.Drawing.Color.Transparent;
			this.LargeContactImages.Images.SetKeyName(0, "User 200x200.Png");

			this.SmallContactImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SmallContactImages.ImageStream")));
			this.SmallContactImages.TransparentColor = System.Drawing.Color.Transparent;
			this.SmallContactImages.Images.SetKeyName(0, "User 50x50.Png");

			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 303);
			this.pnlBottom.Margin = new System.Windows.Forms.Padding(6);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(640, 40);
			this.pnlBottom.TabIndex = 4;

			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(328, 6);
			this.btnOK.Margin = new System.Windows.Forms.Padding(6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(147, 27);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnOK.Enter += new System.EventHandler(this.btnEnter);
			this.btnOK.MouseDown += new MouseEventHandler(btnMouseDown);
			this.btnOK.MouseEnter += new EventHandler(btnMouseEnter);
			this.btnOK.MouseHover += new EventHandler(btnMouseHover);

			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(487, 6);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(147, 27);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Avbryt";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Enter += new System.EventHandler(this.btnEnter);
			this.btnCancel.MouseDown += new MouseEventHandler(btnMouseDown);
			this.btnCancel.MouseEnter += new EventHandler(btnMouseEnter);
			this.btnCancel.MouseHover += new EventHandler(btnMouseHover);

			// frmContactList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 343);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.lvSendToList);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "frmContactList2";
			this.Text = "frmContactList";
			this.Shown += new System.EventHandler(this.frmContactList_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmContactList_KeyUp);

			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		#endregion
	}
}
