/*
 * Shows a paged grid of contacts, each as a shaped picture with a border and its name underneath.
 * Side panels hold arrow buttons for paging and an exit and a settings button, and a row of page
 * dots sits along the bottom. All contacts live in one list, and currentPageStartIndex marks the
 * first one on the shown page. UpdateGUI rebuilds the cell panels for that slice unless
 * BeginUpdate has paused it, and every panel in a cell carries its contact in Tag so the click,
 * paint and selection code can find it again. Selection moves through clicks or the Select...
 * methods, redraws the old and new borders directly and reports to the host through
 * SelectedContactChanged, MenuItemClicked and PageIndexChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvitra;
using Fenvitra.Skype.Interfaces.General;
using Fenvitra.Skype.General;
using Fenvitra.Skype.Enums;
using Fenvitra.Skype.Properties;

namespace Fenvitra.Skype.UserControls
{
    public partial class ContactsMenu : UserControl
    {
        /// <summary>
        /// Grid size. Rows times columns gives the number of items per page, so both must stay
        /// above zero or NoOfPages, CurrentPageIndex and the layout divide by zero.
        /// </summary>
        private int noOfColumns = 3;
        private int noOfRows = 2;
        /// <summary>
        /// Index into skypeContacts of the first contact on the shown page. Every write in this
        /// class sets it to 0, adds or subtracts NoOfItemsPerPage, or sets it to a multiple of that
        /// count, so for a 3 by 2 grid it is 0, 6, 12 and so on.
        /// </summary>
        private int currentPageStartIndex = 0;
        /// <summary>
        /// Gap in pixels between a side panel's edges and the square buttons inside it, used by
        /// SetLeftPanelComponentSizes and SetRightPanelComponentSizes.
        /// </summary>
        private int nextAndPreviousButtonSpacing = 4;
        /// <summary>
        /// The layout reads only Left and Top: Left is the horizontal gap before, between and after
        /// the cells, and Top is the vertical gap.
        /// </summary>
        private Padding contactPadding = new Padding(40, 40, 40, 40);
        /// <summary>
        /// Chooses the outline that GetGraphicsPathForImage builds for every picture and for its
        /// border ring.
        /// </summary>
        private SkypeContactsMenuImageFormEnum imageForm = SkypeContactsMenuImageFormEnum.Circle;
        private bool showNextAndPreviousPanels = true;
        private bool showBottomPanel = true;
        private bool showExitButton = true;
        private bool showSettingsButton = true;
        /// <summary>
        /// Thickness and colour for cells that are not selected; the selected contact uses
        /// selectedItemBorderColor and selectedItemBorderThickness instead.
        /// </summary>
        private int itemBorderThickness = 5;
        private Color itemBorderColor = Color.Black;
        private Color selectedItemBorderColor = Color.Green;
        /// <summary>
        /// The one list that paging, navigation and index arithmetic all work on. When
        /// AddExitButtonToContactList is set, AddContact keeps the exit entry as the last item.
        /// </summary>
        private List<ISkypeContact> skypeContacts = new List<ISkypeContact>();
        private int selectedItemBorderThickness = 5;
        /// <summary>
        /// When true, an extra contact with the exit handle is kept in the list and drawn as an
        /// ordinary cell.
        /// </summary>
        private bool addExitButtonToContactList = false;
        /// <summary>
        /// Compared by reference with the Tag of each cell and with list entries through IndexOf.
        /// </summary>
        private ISkypeContact selectedContact = null;
        /// <summary>
        /// Set by BeginUpdate; while it is true, UpdateGUI returns without rebuilding anything.
        /// </summary>
        bool updating = false;
        int percentOfContactForText = 10;
        /// <summary>
        /// SkypeHandle that marks the exit entry. The check uses String.Compare without options,
        /// which is case-sensitive, so only this exact spelling counts.
        /// </summary>
        string ExitButtonSkypeHandle = "%EXIT%";
        #region Properties

        /// <summary>
        /// A new column count sends the view back to the first page, because the old start index
        /// need not fall on a page boundary for the new page size. Example: start 6 with 3 by 2 is
        /// a page start, but with 4 columns a page holds 8 and 6 would split a page.
        /// </summary>
        public int NoOfColumns
        {
            get { return noOfColumns; }
            set
            {
                if (noOfColumns != value)
                {
                    noOfColumns = value;
                    currentPageStartIndex = 0;
                    UpdateGUI();
                }
            }
        }

        /// <summary>
        /// Same rule as NoOfColumns: a change resets to the first page and rebuilds the grid.
        /// </summary>
        public int NoOfRows
        {
            get { return noOfRows; }
            set
            {
                if(noOfRows != value)
                {
                    noOfRows = value;
                    currentPageStartIndex = 0;
                    UpdateGUI();
                }
            }
        }

        /// <summary>
        /// Only the side panels depend on this spacing, so the buttons are laid out again but the
        /// grid is not rebuilt.
        /// </summary>
        public int NextAndPreviousButtonSpacing
        {
            get { return nextAndPreviousButtonSpacing; }
            set
            {
                if (nextAndPreviousButtonSpacing != value)
                {
                    nextAndPreviousButtonSpacing = value;
                    SetLeftPanelComponentSizes();
                    SetRightPanelComponentSizes();
                }
            }
        }

        /// <summary>
        /// The pnlLeft Resize handler also calls SetLeftPanelComponentSizes, so the buttons follow
        /// the new width through either path.
        /// </summary>
        public int LeftPanelWidth
        {
            get { return pnlLeft.Width; }
            set
            {
                if (pnlLeft.Width != value)
                {
                    pnlLeft.Width = value;
                    SetLeftPanelComponentSizes();
                }
            }
        }

        /// <summary>
        /// Mirrors LeftPanelWidth for the right panel and its arrow and settings buttons.
        /// </summary>
        public int RightPanelWidth
        {
            get { return pnlRight.Width; }
            set
            {
                if (pnlRight.Width != value)
                {
                    pnlRight.Width = value;
                    SetRightPanelComponentSizes();
                }
            }
        }

        /// <summary>
        /// Padding is a struct, so the comparison covers all four sides; any difference rebuilds
        /// the grid with the new gaps.
        /// </summary>
        public Padding ContactPadding 
        {
            get { return contactPadding; }
            set 
            {
                if (contactPadding != value)
                {
                    contactPadding = value; 
                    UpdateGUI();
                }
            }
        }

        /// <summary>
        /// Example: 2 rows by 3 columns give 6 items per page.
        /// </summary>
        public int NoOfItemsPerPage
        {
            get { return NoOfRows * NoOfColumns; }
        }

        public int NoOfPages
        {
            get
            {
                // Ceiling division. 7 contacts at 6 per page give 7 / 6 = 1, plus 1 for the
                // remainder of 1, so 2 pages. 12 contacts give exactly 2, and an empty list gives
                // 0.
                int noOfPages = skypeContacts.Count / NoOfItemsPerPage;
                if (skypeContacts.Count % NoOfItemsPerPage > 0) noOfPages++;
                return noOfPages;
            }
        }

        /// <summary>
        /// Any change rebuilds the grid, so every cell is drawn again with the new outline.
        /// </summary>
        public SkypeContactsMenuImageFormEnum ImageForm
        {
            get { return imageForm; }
            set
            {
                if (imageForm != value)
                {
                    imageForm = value;
                    UpdateGUI();
                }
            }
        }

        /// <summary>
        /// Hides only the two arrow pictures. A side panel still stays visible while it holds a
        /// shown exit or settings button.
        /// </summary>
        public bool ShowNextAndPreviousPanels
        {
            get { return showNextAndPreviousPanels; }
            set
            {
                showNextAndPreviousPanels = value;
                pbLeft.Visible = pbRight.Visible = showNextAndPreviousPanels;
                SetSidePanelVisibilty();
            }
        }

        /// <summary>
        /// Only the visibility changes; the dots are still painted into the panel whenever it is
        /// visible and there is more than one page.
        /// </summary>
        public bool ShowBottomPanel
        {
            get { return showBottomPanel; }
            set
            {
                showBottomPanel = value;
                pnlBottom.Visible = showBottomPanel;
            }
        }

        /// <summary>
        /// Toggles the exit picture, then works out again whether the left panel is still needed.
        /// </summary>
        public bool ShowExitButton
        {
            get { return showExitButton; }
            set
            {
                showExitButton = value;
                pbExit.Visible = pbExit.Visible = showExitButton;
                SetSidePanelVisibilty();
            }
        }

        /// <summary>
        /// Toggles the settings picture, then works out again whether the right panel is still
        /// needed.
        /// </summary>
        public bool ShowSettingsButton
        {
            get { return showSettingsButton; }
            set
            {
                showSettingsButton = value;
                pbSettings.Visible = pbSettings.Visible = showSettingsButton;
                SetSidePanelVisibilty();
            }
        }

        /// <summary>
        /// Unlike the grid-size setters, these border setters rebuild the grid even when the
        /// assigned value equals the current one.
        /// </summary>
        public int ItemBorderThickness
        {
            get { return itemBorderThickness; }
            set { itemBorderThickness = value; UpdateGUI(); }
        }

        public Color ItemBorderColor
        {
            get { return itemBorderColor; }
            set { itemBorderColor = value; UpdateGUI(); }
        }

        public Color SelectedItemBorderColor
        {
            get { return selectedItemBorderColor; }
            set { selectedItemBorderColor = value; UpdateGUI(); }
        }

        /// <summary>
        /// Returns the live list itself. Changes made through it skip AddContact's handling of the
        /// exit entry, the arrow visibility update and the grid rebuild.
        /// </summary>
        public List<ISkypeContact> SkypeContacts
        {
            get { return skypeContacts; }
        }

        public int SelectedItemBorderThickness
        {
            get { return selectedItemBorderThickness; }
            set { selectedItemBorderThickness = value; UpdateGUI(); }
        }

        /// <summary>
        /// Turning it on appends the exit entry at the end of the list if none is there yet.
        /// Turning it off removes the entry. Both paths rebuild the grid, and only a real change
        /// does anything.
        /// </summary>
        public bool AddExitButtonToContactList
        {
            get { return addExitButtonToContactList; }
            set
            {
                if (value != addExitButtonToContactList)
                {
                    addExitButtonToContactList = value;
                    if (addExitButtonToContactList)
                        AddExitButtonToContacts();
                    else
                        RemoveExitButtonFromContacts();

                    UpdateGUI();
                }
            }
        }

        /// <summary>
        /// Example: start index 12 with 6 per page is page 2, counted from zero.
        /// </summary>
        public int CurrentPageIndex
        {
            get { return currentPageStartIndex / NoOfItemsPerPage; }
        }

        /// <summary>
        /// Only a different reference counts as a change, so assigning the contact that is already
        /// selected raises no event and redraws nothing.
        /// </summary>
        public ISkypeContact SelectedContact
        {
            get { return selectedContact; }
            set
            {
                // Controll if the contact is changed
                if(selectedContact != value)
                {
                    // The old value
                    ISkypeContact oldContact = selectedContact;

                    // Assign the new value
                    selectedContact = value;

                    // Update the controls belonging to the contacts
                    UpdateSelectedContactControls(oldContact);
                    // The old contact is redrawn with the normal border before the new one gets
                    // the selected border. Either contact may be off the current page; then
                    // UpdateSelectedContactControls finds no panel and does nothing for it.
                    UpdateSelectedContactControls(selectedContact);

                    // Raise the event
                    OnSelectedContactChanged(new SelectedContactChangedEventArgs(oldContact, selectedContact));
                }
            }
        }

        /// <summary>
        /// Each side panel is shown while its own button (exit on the left, settings on the right)
        /// is shown, and otherwise only while the arrows are shown.
        /// </summary>
        private void SetSidePanelVisibilty()
        {
            if (!ShowExitButton)
                pnlLeft.Visible = ShowNextAndPreviousPanels;
            else
                pnlLeft.Visible = true;
            if (!ShowSettingsButton)
                pnlRight.Visible = ShowNextAndPreviousPanels;
            else
                pnlRight.Visible = true;
        }

        /// <summary>
        /// Updates the controls belonging to the skype contact
        /// </summary>
        public void UpdateSelectedContactControls(ISkypeContact contact)
        {
            // If the contact isn't null
            if (contact != null)
            {
                // If the control is loaded in the collection
                if (skypeContacts.IndexOf(contact) != -1)
                {
                    // The panel
                    Panel panel = GetContactPanel(contact); ;
                    // A contact that is not on the current page has no panel to update
                    if (panel == null)
                        return;
                    // Relies on the order in which AddSkypeContactsToMenu adds children: the text
                    // panel first at index 0, the image panel second at index 1, and the label as
                    // the text panel's only child.
                    Panel pnlImage = (Panel)panel.Controls[1];
                    Panel pnlText = (Panel)panel.Controls[0];
                    Label textControl = (Label)pnlText.Controls[0];
                    // The name is set again so that a name changed since the grid was built shows
                    // up without a full rebuild.
                    textControl.Text = contact.Name;
                    
                    // if the color is changed to the selected color
                    if (contact.Image != null)
                    {
                        // Same choice as ContactImagePanel_Paint: the selected contact gets the
                        // selected colour and thickness, and every other contact gets the normal
                        // ones.
                        Color b = ItemBorderColor;
                        int c = ItemBorderThickness;
                        if (contact == selectedContact)
                        {
                            b = SelectedItemBorderColor;
                            c = SelectedItemBorderThickness;
                        }
                        // Draws straight onto the panel through CreateGraphics instead of
                        // invalidating it, so only the border ring, plus any band PaintBorder
                        // refills, changes on screen. The next Paint of the panel draws the whole
                        // picture again through PaintImage.
                        PaintBorder(pnlImage.CreateGraphics(), pnlImage.Size, contact.Image, b, c);
                    }
                }
            }
        }

        #endregion

        #region Event members and triggers

        /// <summary>
        /// The menu item is clicked
        /// </summary>
        public event MenuItemClickedHandler MenuItemClicked;

        /// <summary>
        /// Triggers the menu item is clicked event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnMenuItemClicked(MenuItemClickedEventArgs e)
        {
            // Raise the event
            if (MenuItemClicked != null)
            {
                // Handlers run one after another on the calling thread before this method returns.
                MenuItemClicked(this, e);
            }
        }

        /// <summary>
        /// Indicates that the selected contact has changed
        /// </summary>
        public event SelectedContactChangedHandler SelectedContactChanged;

        /// <summary>
        /// Triggers the contact menu selection changed event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSelectedContactChanged(SelectedContactChangedEventArgs e)
        {
            // Raise the event
            if (SelectedContactChanged != null)
            {
                // Raised only from the SelectedContact setter. SelectNextPage and ClearContacts
                // write the field directly and do not raise it.
                SelectedContactChanged(this, e);
            }
        }

        /// <summary>
        /// The event that is raised when the page index has changed
        /// </summary>
        public event PageIndexChangedHandler PageIndexChanged;

        /// <summary>
        /// Triggers the PageIndexChanged event
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnPageIndexChanged(PageIndexChangedEventArgs e)
        {
            // Raise the event
            if (PageIndexChanged != null)
            {
                // Raised only by SelectNextPage, after the grid for the new page has been built.
                PageIndexChanged(this, e);
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ContactsMenu()
        {
            // Sets up only the designer layout; the contact grid stays empty until something calls
            // UpdateGUI, such as AddContact, a property setter or a resize of pnlContacts.
            InitializeComponent();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Stops the GUI from being updated until EndUpdate is called
        /// </summary>
        public void BeginUpdate()
        {
            // A plain flag, not a counter: after nested BeginUpdate calls, the first EndUpdate
            // turns updating back on.
            updating = true;
        }

        /// <summary>
        /// Allows the GUI to be updated again and updates it
        /// </summary>
        public void EndUpdate()
        {
            updating = false;
            // One rebuild covers every change made while updating was paused.
            UpdateGUI();
        }

        /// <summary>
        /// Add a skype contact to the contact list
        /// </summary>
        /// <param name="contact"></param>
        public void AddContact(ISkypeContact contact)
        {
            // Remove the exit button
            RemoveExitButtonFromContacts();

            // Add the contact
            skypeContacts.Add(contact);

            // Add the exit button
            if (AddExitButtonToContactList)
                AddExitButtonToContacts();

            // Update the GUI
            UpdateGUI();

            // Show or hide the left button
            pbRight.Visible = pbLeft.Visible = skypeContacts.Count > NoOfItemsPerPage;
        }

        /// <summary>
        /// Clear all the contacts
        /// </summary>
        public void ClearContacts()
        {
            // Clear the contacts
            skypeContacts.Clear();

            // Reset the index
            currentPageStartIndex = 0;

            // Remove the selected contact
            selectedContact = null;

            // Update the GUI
            UpdateGUI();

            // Show or hide the left button
            pbRight.Visible = pbLeft.Visible = skypeContacts.Count > NoOfItemsPerPage;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds contacts to the panel
        /// </summary>
        private void AddSkypeContactsToMenu()
        {
            // Suspend the layout
            pnlContacts.SuspendLayout();

            // Clear all controls
            pnlContacts.Controls.Clear();
            
            // The start y-position
            int startY = contactPadding.Top;

            // The start x-position
            int startX = contactPadding.Left;

            // The width of a contact image
            int w = (pnlContacts.Width - ((noOfColumns + 1) * contactPadding.Left)) / noOfColumns;

            // The height of a contact image
            int h = (pnlContacts.Height - ((noOfRows + 1) * contactPadding.Top)) / noOfRows;

            // Go throu the the contacts
            for (int i = currentPageStartIndex; i < currentPageStartIndex + NoOfItemsPerPage; i++)
            {
                // Continue if all the contacts are shown
                if (i >= skypeContacts.Count)
                    break;

                // The panel that holds the image and the text
                Panel menuPanel = new Panel();
                // Cell size leaves contactPadding.Left around every column and contactPadding.Top
                // around every row. A 576 by 430 area with 40 padding and a 3 by 2 grid gives w =
                // (576 - 160) / 3 = 138 and h = (430 - 120) / 2 = 155. Cells run left to right at
                // x 40, 218 and 396. The next x, 574, would end at 712, past 576, so the row wraps
                // to x 40 and y 40 + 155 + 40 = 235.
                menuPanel.Tag = skypeContacts[i];

                // The location of the contact image
                menuPanel.Location = new Point(startX, startY);

                // The size of the contact image
                menuPanel.Size = new Size(w, h);

                // add the mouse click event
                menuPanel.MouseClick += new MouseEventHandler(menuItem_MouseClick);

                // The panel that holds the text
                Panel contactTextPanel = new Panel();
                // Every control in a cell carries the same contact in Tag, so menuItem_MouseClick
                // can read it from whichever one was clicked, and GetContactPanel and
                // ContactImagePanel_Paint can find it too.
                contactTextPanel.Tag = skypeContacts[i];

                // Dock the panel at the bottom of the contact panel
                contactTextPanel.Dock = DockStyle.Bottom;

                // Add mouse click event listener
                contactTextPanel.MouseClick += new MouseEventHandler(menuItem_MouseClick);

                // The label that holds the contact name
                Label contactTextLabel = new Label();
                contactTextLabel.Tag = skypeContacts[i];
                // The text of this label is measured below with TextRenderer to set the height of
                // the text panel.
                contactTextLabel.Text = skypeContacts[i].Name;
                contactTextLabel.AutoSize = false;
                // With AutoSize off and Dock set to Fill, the label takes the full width of the
                // text panel, and TopCenter puts the name in the middle just below the picture.
                contactTextLabel.Dock = DockStyle.Fill;
                contactTextLabel.TextAlign = ContentAlignment.TopCenter;
                contactTextPanel.Controls.Add(contactTextLabel);

                // Add mouse click event listener
                contactTextLabel.MouseClick += new MouseEventHandler(menuItem_MouseClick);

                // Add the text pnale to the contact panel
                menuPanel.Controls.Add(contactTextPanel);

                // Add the contact menu panel to the contacts panel
                pnlContacts.Controls.Add(menuPanel);

                // The text size
                Size textSize = TextRenderer.MeasureText(contactTextLabel.Text, contactTextLabel.Font);
                
                // Set the height of the text panel
                contactTextPanel.Height = textSize.Height;

                // The size of the selected image
                Size imageSize = new Size(w, h - contactTextPanel.Height);

                // The location of the image relativ to the contact panel
                Point imageLocation = new Point();

                // Shrink the size of the image and and move the image to the center of the contact panel if the width is less than the height 
                if (imageSize.Width < imageSize.Height)
                {
                    // Center the image
                    imageLocation.Y = (imageSize.Height - imageSize.Width) / 2;

                    // Shrink the height
                    imageSize = new Size(imageSize.Width, imageSize.Width);
                }
                else // Shrink the size of the image and and move the image to the center of the contact panel
                {
                    // Center the image
                    imageLocation.X = (imageSize.Width - imageSize.Height) / 2;

                    // Shrink the height
                    imageSize = new Size(imageSize.Height, imageSize.Height);
                }

                // Add the height of the imageLocation.Y to compensate the image location
                contactTextPanel.Height += imageLocation.Y;

                // The image panel
                Panel contactImagePanel = new Panel();
                // The picture area is the cell minus the text height, shrunk to a square of its
                // shorter side and centred along the longer side. If the name measures 13 pixels,
                // 138 by 142 becomes 138 by 138 at y = (142 - 138) / 2 = 2. The text panel then
                // grows to 15, so its top meets the bottom of the picture at 140 in the 155 pixel
                // cell. In a wide cell the square is centred across the cell and the text panel
                // keeps its height.
                contactImagePanel.Tag = skypeContacts[i];

                // The size of the contact image
                contactImagePanel.Size = imageSize;

                // The location of the contact image
                contactImagePanel.Location = imageLocation;

                // Add the paint event
                contactImagePanel.Paint += new PaintEventHandler(ContactImagePanel_Paint);

                // Add mouse click event listener
                contactImagePanel.MouseClick += new MouseEventHandler(menuItem_MouseClick);

                // Add the image panel to the menu panel
                menuPanel.Controls.Add(contactImagePanel);

                // Add one panel width to the x-position so that the next panel will be drawn to the right
                startX += w + contactPadding.Left;

                // Set the new start position if no space is left to the right
                if ((startX + w) > pnlContacts.Width)
                {
                    // Initialize the starting x-position
                    startX = contactPadding.Left;

                    // Move the starting y-position
                    startY += h + contactPadding.Top;
                }
            }

            // Resume layout
            pnlContacts.ResumeLayout();
        }

        /// <summary>
        /// Updates the GUI
        /// </summary>
        private void UpdateGUI()
        {
            // Update if we are not updating
            // Updating = false to allow more changes before a update will happend
            if (updating)
                return;

            // Add the skypecontacts to the panel
            AddSkypeContactsToMenu();

            // Repaint the border
            pnlBottom.Refresh();
        }

        /// <summary>
        /// Returns the page index for the skype contact
        /// </summary>
        /// <param name="skypeContact"></param>
        /// <returns></returns>
        private int GetPageIndex(ISkypeContact skypeContact)
        {
            // Returns -1 when nothing is selected. The value is computed from selectedContact, so
            // callers pass the selected contact. Example: index 13 with 6 per page is page 2.
            int pageIndex = -1;
            // If the skypeContact isn't null
            if (selectedContact != null)
            {
                int expectedLocationSelectedContact = skypeContacts.IndexOf(selectedContact);
                pageIndex = expectedLocationSelectedContact / NoOfItemsPerPage;
            }

            // Return the page index
            return pageIndex;
        }

        /// <summary>
        /// Returns the column index for the skype contact
        /// </summary>
        /// <param name="skypeContact"></param>
        /// <returns></returns>
        private int GetColumnIndex(ISkypeContact skypeContact)
        {
            // First the slot within the page, then the column. Index 10 with 6 per page and 3
            // columns is slot 4 and column 1; -1 when nothing is selected.
            int columnIndex = -1;
            // If the skypeContact isn't null
            if (selectedContact != null)
            {
                int expectedLocationSelectedContact = skypeContacts.IndexOf(selectedContact);
                int expectedLocationOnCurrentPage = expectedLocationSelectedContact % NoOfItemsPerPage;
                columnIndex = expectedLocationOnCurrentPage % NoOfColumns;
            }

            // Return the column index
            return columnIndex;
        }

        /// <summary>
        /// Returns the row index for the skype contact
        /// </summary>
        /// <param name="skypeContact"></param>
        /// <returns></returns>
        private int GetRowIndex(ISkypeContact skypeContact)
        {
            // Same slot as in GetColumnIndex, divided by the column count: slot 4 with 3 columns
            // is row 1.
            int rowIndex = -1;
            // If the skypeContact isn't null
            if (selectedContact != null)
            {
                int expectedLocationSelectedContact = skypeContacts.IndexOf(selectedContact);
                int expectedLocationOnCurrentPage = expectedLocationSelectedContact % NoOfItemsPerPage;
                rowIndex = expectedLocationOnCurrentPage / NoOfColumns;
            }

            // Return the row index
            return rowIndex;
        }
        
        /// <summary>
        /// Selects the control on the left of the selected control
        /// </summary>
        public void SelectControlLeftOfSelected()
        {
            bool selectPrevoiusePage = false;
            int pos = 0;
            
            // If the skypeContact isn't null
            if (selectedContact != null)
            {
                // With nothing selected, pos stays 0 and the first contact is chosen below, which
                // needs a non-empty list.
                pos = skypeContacts.IndexOf(selectedContact);
                int c = GetColumnIndex(selectedContact);
                // In the first column with more than one page, the move goes to the previous page,
                // and SelectNextPage there picks the last contact of that page itself. On a single
                // page the selection stays where it is.
                if (c == 0)
                {
                    if (NoOfPages > 1)
                    {
                        int pi = GetPageIndex(selectedContact);
                        int ri = GetRowIndex(selectedContact);
                        pos = (pos - (NoOfRows * NoOfColumns)) + NoOfColumns - 1;
                        if (pos < 0)
                        {
                            pos += NoOfPages * NoOfItemsPerPage;
                            if (pos >= skypeContacts.Count)
                                pos = skypeContacts.Count - 1;
                        }

                        selectPrevoiusePage = true;
                    }
                }
                else
                {
                    // In any other column, the contact one place earlier in the list is the one
                    // directly to the left on the same row.
                    pos--;
                }
            }

            // Select the previouse page
            if (selectPrevoiusePage)
            {
                SelectNextPage(false);
            }
            else // Set the selected contact signaling the selection changed
            {
                // Going through the property raises SelectedContactChanged and redraws both
                // borders.
                SelectedContact = skypeContacts[pos];
            }
        }

        /// <summary>
        /// Selects the control on the right of the selected control
        /// </summary>
        public void SelectControlRightOfSelected()
        {
            bool selectNextPage = false;
            int pos = 0;

            // If the skypeContact isn't null
            if (selectedContact != null)
            {
                // With nothing selected, pos stays 0 and the first contact is chosen, which needs
                // a non-empty list.
                pos = skypeContacts.IndexOf(selectedContact);
                int c = GetColumnIndex(selectedContact);
                // In the last column with several pages, the next page is shown and SelectNextPage
                // selects its first contact. With a single page the selection stays.
                if (c == (noOfColumns - 1))
                {
                    if (NoOfPages > 1)
                    {
                        int pi = GetPageIndex(selectedContact);
                        int ri = GetRowIndex(selectedContact);

                        // if last page
                        if ((pi + 1) == NoOfPages)
                        {
                            pos = pos - ((NoOfPages - 1) * NoOfItemsPerPage) - NoOfColumns + 1;
                        }
                        else
                        {
                            pos += (NoOfRows * NoOfColumns) - NoOfColumns + 1;
                            while (pos >= skypeContacts.Count)
                            {
                                pos -= noOfColumns;
                            }
                        }
                        selectNextPage = true;
                    }
                }
                else
                {
                    // The next contact in the list is the one to the right. Example: index 4 of 5
                    // contacts is in column 1, but 5 is past the end, so the next page is asked
                    // for; with one page SelectNextPage does nothing and the selection stays.
                    pos++;
                    if (pos >= skypeContacts.Count)
                        selectNextPage = true;
                }
            }

            // Select the next page
            if (selectNextPage)
            {
                SelectNextPage(true);
            }
            else // Set the selected contact signaling the selection changed
            {
                // The setter raises SelectedContactChanged only if pos points at a different
                // contact.
                SelectedContact = skypeContacts[pos];
            }
        }

        /// <summary>
        /// Selects the control over of the selected control
        /// </summary>
        public void SelectControlOverTheSelectedContact()
        {
            int selectedControlLocation = 0;

            // If the skypeContact isn't null
            if (selectedContact != null)
            {
                selectedControlLocation = skypeContacts.IndexOf(selectedContact);
                int r = GetRowIndex(selectedContact);
                // Only rows below the top row of the page move up. The contact one row up is
                // exactly NoOfColumns entries earlier: index 10 with 3 columns goes to 7. In the
                // top row the selection stays.
                if (r > 0)
                {
                    selectedControlLocation -= NoOfColumns;
                }
            }

            // With nothing selected, the first contact is chosen, which needs a non-empty list.
            SelectedContact = skypeContacts[selectedControlLocation];
        }

        /// <summary>
        /// Selects the control under the selected control
        /// </summary>
        public void SelectControlUnderTheSelectedContact()
        {
            int selectedControlLocation = 0;

            // If the skypeContact isn't null
            if (selectedContact != null)
            {
                selectedControlLocation = skypeContacts.IndexOf(selectedContact);
                int r = GetRowIndex(selectedContact);
                // Moves down only from a row above the bottom row of the page, and only if a
                // contact exists there. With 5 contacts and 3 columns, index 2 would go to 5,
                // which does not exist, so the selection stays.
                if (r < (noOfRows - 1))
                {
                    if (selectedControlLocation + NoOfColumns < skypeContacts.Count)
                        selectedControlLocation += NoOfColumns;
                }
            }

            SelectedContact = skypeContacts[selectedControlLocation];
        }

        /// <summary>
        /// Selects the next or previouse contact
        /// </summary>
        /// <param name="forward"></param>
        public void SelectNextContact(bool forward)
        {
            // With nothing selected, itemPos stays 0 and the first contact is selected if the list
            // has any.
            int itemPos = 0;
            bool handleSelectPage = false;
            if (selectedContact != null)
            {
                itemPos = skypeContacts.IndexOf(selectedContact);
                if (forward)
                {
                    itemPos++;
                    // Moving past the end of the shown page turns the page when there are several;
                    // on a single page it wraps to the first contact.
                    if(itemPos - currentPageStartIndex >= NoOfItemsPerPage)
                        if (NoOfPages > 1)
                            handleSelectPage = true;
                        else
                            itemPos = 0;
                    // Moving past the last contact wraps to index 0 and, with several pages, turns
                    // the page. Example: 14 contacts with 13 selected, so SelectNextPage goes from
                    // start 12 to 18, wraps to 0 and selects contact 0.
                    if (itemPos >= skypeContacts.Count)
                    {
                        itemPos = 0;
                        if (NoOfPages > 1)
                            handleSelectPage = true;
                    }
                }
                else
                {
                    itemPos--;
                    // Stepping back before the page start turns the page backwards, and
                    // SelectNextPage then selects the last contact of the previous page: from
                    // index 6 on the second page to index 5.
                    if (itemPos < currentPageStartIndex)
                    {
                        handleSelectPage = true;
                    }
                    // Stepping back from index 0 aims at the last contact. With a single page, the
                    // check above has already set the page flag, and SelectNextPage does nothing
                    // with one page, so the selection stays unchanged.
                    if (itemPos < 0)
                    {
                        itemPos = skypeContacts.Count - 1;
                        if (NoOfPages > 1)
                            handleSelectPage = true;
                    }
                }
            }

            // Do neccesairy page handling ot step on contact
            if (handleSelectPage)
            {
                // A page change sets the selection itself, without the SelectedContactChanged
                // event.
                SelectNextPage(forward);
            }
            else
                if(skypeContacts.Count > 0)
                    SelectedContact = skypeContacts[itemPos];
        }

        #region GraphicsPath
        /// <summary>
        /// gets the graphics paths for the image form
        /// </summary>
        /// <param name="fittedImageBounds"></param>
        /// <returns></returns>
        private GraphicsPath GetGraphicsPathForImage(Rectangle fittedImageBounds)
        {
            // Returns a new path that the caller disposes. PaintImage and PaintBorder call this
            // once for the outer edge and once for an inset copy, and the ring between the two
            // outlines becomes the border. If imageForm matches no case, the path stays empty and
            // nothing is filled.
            GraphicsPath framePath = new GraphicsPath();
            // 90 tops give 180 alternating points around the outline, one every 2 degrees.
            int noOfTops = 90; // For jagged circle
            // Inner points sit at 95 percent of the outer radius. For a 138 pixel circle that is
            // 69 outward and Convert.ToInt32(65.55) = 66 inward.
            double bottomDistanceFromCenterInPercent = 0.95; // For jagged circle
            switch (imageForm)
            {
                case SkypeContactsMenuImageFormEnum.Rectangle:
                    // Uses the whole fitted bounds unchanged.
                    framePath.AddRectangle(fittedImageBounds);
                    break;
                // Never taller than wide: the height is cut to the width and the shape centred
                // vertically. Bounds of 100 by 140 give 100 by 100 at y + 20; wider bounds stay as
                // they are.
                case SkypeContactsMenuImageFormEnum.LayingRectangle:
                    int w1 = fittedImageBounds.Width;
                    int h1 = fittedImageBounds.Height;
                    if (w1 < h1)
                        h1 = w1;
                    int x1 = fittedImageBounds.X + ((fittedImageBounds.Width - w1) / 2);
                    int y1 = fittedImageBounds.Y + ((fittedImageBounds.Height - h1) / 2);
                    framePath.AddRectangle(new Rectangle(x1, y1, w1, h1));
                    break;
                // Never wider than tall: bounds of 140 by 100 give 100 by 100 at x + 20; taller
                // bounds stay as they are.
                case SkypeContactsMenuImageFormEnum.StandingRectangle:
                    w1 = fittedImageBounds.Width;
                    h1 = fittedImageBounds.Height;
                    if (w1 > h1)
                        w1 = h1;
                    x1 = fittedImageBounds.X + ((fittedImageBounds.Width - w1) / 2);
                    y1 = fittedImageBounds.Y + ((fittedImageBounds.Height - h1) / 2);
                    framePath.AddRectangle(new Rectangle(x1, y1, w1, h1));
                    break;
                // A square of the shorter side, centred in the bounds.
                case SkypeContactsMenuImageFormEnum.Square:
                    w1 = fittedImageBounds.Width;
                    h1 = fittedImageBounds.Height;
                    if (w1 < h1)
                        h1 = w1;
                    else
                        w1 = h1;
                    x1 = fittedImageBounds.X + ((fittedImageBounds.Width - w1) / 2);
                    y1 = fittedImageBounds.Y + ((fittedImageBounds.Height - h1) / 2);
                    framePath.AddRectangle(new Rectangle(x1, y1, w1, h1));
                    break;
                // A centred square of the shorter side, then a jagged circle around its centre
                // whose tops reach half the side.
                case SkypeContactsMenuImageFormEnum.JaggedCircle:
                    w1 = fittedImageBounds.Width;
                    h1 = fittedImageBounds.Height;
                    if (w1 < h1)
                        h1 = w1;
                    else
                        w1 = h1;
                    x1 = fittedImageBounds.X + ((fittedImageBounds.Width - w1) / 2);
                    y1 = fittedImageBounds.Y + ((fittedImageBounds.Height - h1) / 2);
                    Rectangle fittedImage = new Rectangle(x1, y1, w1, h1);
                    framePath.AddPath(GetJaggedCirclePath(noOfTops, fittedImage.Height / 2, Convert.ToInt32((fittedImage.Height * bottomDistanceFromCenterInPercent) / 2), new Point(fittedImage.Left + (fittedImage.Width / 2), fittedImage.Top + (fittedImage.Height / 2))), true); 
                    break;
                // The jagged outline follows the full bounds as an ellipse, with no squaring.
                case SkypeContactsMenuImageFormEnum.JaggedEllipse:
                    framePath.AddPath(GetJaggedEllipsePath(noOfTops, bottomDistanceFromCenterInPercent, fittedImageBounds), true);
                    break;
                // A centred square with rounded corners. Each corner arc has a bounding box a
                // quarter of the side, so a 100 pixel square gets 25 by 25 arcs. The arcs run
                // clockwise from the top-left (start angles 180, 270, 0 and 90, each sweeping 90
                // degrees) with straight edges between them. GDI+ joins consecutive segments of
                // one figure with lines.
                case SkypeContactsMenuImageFormEnum.RoundedSquare:
                    Rectangle roundedSquare = fittedImageBounds;
                    w1 = roundedSquare.Width;
                    h1 = roundedSquare.Height;
                    if (w1 < h1)
                        h1 = w1;
                    else
                        w1 = h1;
                    x1 = roundedSquare.X + ((roundedSquare.Width - w1) / 2);
                    y1 = roundedSquare.Y + ((roundedSquare.Height - h1) / 2);
                    roundedSquare = new Rectangle(x1, y1, w1, h1);
                    int cornerDistanceFromCenterInPercent = Convert.ToInt32((roundedSquare.Width * 0.25));
                    framePath.AddArc(roundedSquare.X, roundedSquare.Y, cornerDistanceFromCenterInPercent, cornerDistanceFromCenterInPercent, 180, 90);
                    framePath.AddLine(roundedSquare.X + cornerDistanceFromCenterInPercent, roundedSquare.Y, roundedSquare.X + roundedSquare.Width - cornerDistanceFromCenterInPercent, roundedSquare.Y);
                    framePath.AddArc(roundedSquare.X + roundedSquare.Width - cornerDistanceFromCenterInPercent, roundedSquare.Y, cornerDistanceFromCenterInPercent, cornerDistanceFromCenterInPercent, 270, 90);
                    framePath.AddLine(roundedSquare.X + roundedSquare.Width, roundedSquare.Y + cornerDistanceFromCenterInPercent, roundedSquare.X + roundedSquare.Width, roundedSquare.Y + roundedSquare.Height - cornerDistanceFromCenterInPercent);
                    framePath.AddArc(roundedSquare.X + roundedSquare.Width - cornerDistanceFromCenterInPercent, roundedSquare.Y + roundedSquare.Height - cornerDistanceFromCenterInPercent, cornerDistanceFromCenterInPercent, cornerDistanceFromCenterInPercent, 0, 90);
                    framePath.AddLine(roundedSquare.X + roundedSquare.Width - cornerDistanceFromCenterInPercent, roundedSquare.Y + roundedSquare.Height, roundedSquare.X + cornerDistanceFromCenterInPercent, roundedSquare.Y + roundedSquare.Height);
                    framePath.AddArc(roundedSquare.X, roundedSquare.Y + roundedSquare.Height - cornerDistanceFromCenterInPercent, cornerDistanceFromCenterInPercent, cornerDistanceFromCenterInPercent, 90, 90);
                    framePath.AddLine(roundedSquare.X, roundedSquare.Y + roundedSquare.Height - cornerDistanceFromCenterInPercent, roundedSquare.X, roundedSquare.Y + (cornerDistanceFromCenterInPercent / 2));
                    break;
                // The same rounded outline on the bounds as given. The corner size comes from the
                // width alone, so bounds of 100 by 60 get 25 pixel corner arcs.
                case SkypeContactsMenuImageFormEnum.RoundedRectangle:
                    Rectangle roundedRectangle = fittedImageBounds;
                    int cornerDistanceFromCenterInPercentRoundedRectangle = Convert.ToInt32((roundedRectangle.Width * 0.25));
                    framePath.AddArc(roundedRectangle.X, roundedRectangle.Y, cornerDistanceFromCenterInPercentRoundedRectangle, cornerDistanceFromCenterInPercentRoundedRectangle, 180, 90);
                    framePath.AddLine(roundedRectangle.X + cornerDistanceFromCenterInPercentRoundedRectangle, roundedRectangle.Y, roundedRectangle.X + roundedRectangle.Width - cornerDistanceFromCenterInPercentRoundedRectangle, roundedRectangle.Y);
                    framePath.AddArc(roundedRectangle.X + roundedRectangle.Width - cornerDistanceFromCenterInPercentRoundedRectangle, roundedRectangle.Y, cornerDistanceFromCenterInPercentRoundedRectangle, cornerDistanceFromCenterInPercentRoundedRectangle, 270, 90);
                    framePath.AddLine(roundedRectangle.X + roundedRectangle.Width, roundedRectangle.Y + cornerDistanceFromCenterInPercentRoundedRectangle, roundedRectangle.X + roundedRectangle.Width, roundedRectangle.Y + roundedRectangle.Height - cornerDistanceFromCenterInPercentRoundedRectangle);
                    framePath.AddArc(roundedRectangle.X + roundedRectangle.Width - cornerDistanceFromCenterInPercentRoundedRectangle, roundedRectangle.Y + roundedRectangle.Height - cornerDistanceFromCenterInPercentRoundedRectangle, cornerDistanceFromCenterInPercentRoundedRectangle, cornerDistanceFromCenterInPercentRoundedRectangle, 0, 90);
                    framePath.AddLine(roundedRectangle.X + roundedRectangle.Width - cornerDistanceFromCenterInPercentRoundedRectangle, roundedRectangle.Y + roundedRectangle.Height, roundedRectangle.X + cornerDistanceFromCenterInPercentRoundedRectangle, roundedRectangle.Y + roundedRectangle.Height);
                    framePath.AddArc(roundedRectangle.X, roundedRectangle.Y + roundedRectangle.Height - cornerDistanceFromCenterInPercentRoundedRectangle, cornerDistanceFromCenterInPercentRoundedRectangle, cornerDistanceFromCenterInPercentRoundedRectangle, 90, 90);
                    framePath.AddLine(roundedRectangle.X, roundedRectangle.Y + roundedRectangle.Height - cornerDistanceFromCenterInPercentRoundedRectangle, roundedRectangle.X, roundedRectangle.Y + (cornerDistanceFromCenterInPercentRoundedRectangle / 2));
                    break;
                // The height is cut to the width and centred, then rounded with corners a quarter
                // of the width.
                case SkypeContactsMenuImageFormEnum.RoundedLayingRectangle:
                    Rectangle roundedLayingRectangle = fittedImageBounds;
                    w1 = roundedLayingRectangle.Width;
                    h1 = roundedLayingRectangle.Height;
                    if (h1 > w1)
                        h1 = w1;
                    x1 = roundedLayingRectangle.X + ((roundedLayingRectangle.Width - w1) / 2);
                    y1 = roundedLayingRectangle.Y + ((roundedLayingRectangle.Height - h1) / 2);
                    roundedLayingRectangle = new Rectangle(x1, y1, w1, h1);
                    int cornerDistanceFromCenterInPercentRoundedLayingRectangle = Convert.ToInt32((roundedLayingRectangle.Width * 0.25));
                    framePath.AddArc(roundedLayingRectangle.X, roundedLayingRectangle.Y, cornerDistanceFromCenterInPercentRoundedLayingRectangle, cornerDistanceFromCenterInPercentRoundedLayingRectangle, 180, 90);
                    framePath.AddLine(roundedLayingRectangle.X + cornerDistanceFromCenterInPercentRoundedLayingRectangle, roundedLayingRectangle.Y, roundedLayingRectangle.X + roundedLayingRectangle.Width - cornerDistanceFromCenterInPercentRoundedLayingRectangle, roundedLayingRectangle.Y);
                    framePath.AddArc(roundedLayingRectangle.X + roundedLayingRectangle.Width - cornerDistanceFromCenterInPercentRoundedLayingRectangle, roundedLayingRectangle.Y, cornerDistanceFromCenterInPercentRoundedLayingRectangle, cornerDistanceFromCenterInPercentRoundedLayingRectangle, 270, 90);
                    framePath.AddLine(roundedLayingRectangle.X + roundedLayingRectangle.Width, roundedLayingRectangle.Y + cornerDistanceFromCenterInPercentRoundedLayingRectangle, roundedLayingRectangle.X + roundedLayingRectangle.Width, roundedLayingRectangle.Y + roundedLayingRectangle.Height - cornerDistanceFromCenterInPercentRoundedLayingRectangle);
                    framePath.AddArc(roundedLayingRectangle.X + roundedLayingRectangle.Width - cornerDistanceFromCenterInPercentRoundedLayingRectangle, roundedLayingRectangle.Y + roundedLayingRectangle.Height - cornerDistanceFromCenterInPercentRoundedLayingRectangle, cornerDistanceFromCenterInPercentRoundedLayingRectangle, cornerDistanceFromCenterInPercentRoundedLayingRectangle, 0, 90);
                    framePath.AddLine(roundedLayingRectangle.X + roundedLayingRectangle.Width - cornerDistanceFromCenterInPercentRoundedLayingRectangle, roundedLayingRectangle.Y + roundedLayingRectangle.Height, roundedLayingRectangle.X + cornerDistanceFromCenterInPercentRoundedLayingRectangle, roundedLayingRectangle.Y + roundedLayingRectangle.Height);
                    framePath.AddArc(roundedLayingRectangle.X, roundedLayingRectangle.Y + roundedLayingRectangle.Height - cornerDistanceFromCenterInPercentRoundedLayingRectangle, cornerDistanceFromCenterInPercentRoundedLayingRectangle, cornerDistanceFromCenterInPercentRoundedLayingRectangle, 90, 90);
                    framePath.AddLine(roundedLayingRectangle.X, roundedLayingRectangle.Y + roundedLayingRectangle.Height - cornerDistanceFromCenterInPercentRoundedLayingRectangle, roundedLayingRectangle.X, roundedLayingRectangle.Y + (cornerDistanceFromCenterInPercentRoundedLayingRectangle / 2));
                    break;
                // The width is cut to the height and centred, then rounded with corners a quarter
                // of that reduced width.
                case SkypeContactsMenuImageFormEnum.RoundedStandingRectangle:
                    Rectangle roundedStandingRectangle = fittedImageBounds;
                    w1 = roundedStandingRectangle.Width;
                    h1 = roundedStandingRectangle.Height;
                    if (w1 > h1)
                        w1 = h1;
                    x1 = roundedStandingRectangle.X + ((roundedStandingRectangle.Width - w1) / 2);
                    y1 = roundedStandingRectangle.Y + ((roundedStandingRectangle.Height - h1) / 2);
                    roundedStandingRectangle = new Rectangle(x1, y1, w1, h1);
                    int cornerDistanceFromCenterInPercentRoundedStandingRectangle = Convert.ToInt32((roundedStandingRectangle.Width * 0.25));
                    framePath.AddArc(roundedStandingRectangle.X, roundedStandingRectangle.Y, cornerDistanceFromCenterInPercentRoundedStandingRectangle, cornerDistanceFromCenterInPercentRoundedStandingRectangle, 180, 90);
                    framePath.AddLine(roundedStandingRectangle.X + cornerDistanceFromCenterInPercentRoundedStandingRectangle, roundedStandingRectangle.Y, roundedStandingRectangle.X + roundedStandingRectangle.Width - cornerDistanceFromCenterInPercentRoundedStandingRectangle, roundedStandingRectangle.Y);
                    framePath.AddArc(roundedStandingRectangle.X + roundedStandingRectangle.Width - cornerDistanceFromCenterInPercentRoundedStandingRectangle, roundedStandingRectangle.Y, cornerDistanceFromCenterInPercentRoundedStandingRectangle, cornerDistanceFromCenterInPercentRoundedStandingRectangle, 270, 90);
                    framePath.AddLine(roundedStandingRectangle.X + roundedStandingRectangle.Width, roundedStandingRectangle.Y + cornerDistanceFromCenterInPercentRoundedStandingRectangle, roundedStandingRectangle.X + roundedStandingRectangle.Width, roundedStandingRectangle.Y + roundedStandingRectangle.Height - cornerDistanceFromCenterInPercentRoundedStandingRectangle);
                    framePath.AddArc(roundedStandingRectangle.X + roundedStandingRectangle.Width - cornerDistanceFromCenterInPercentRoundedStandingRectangle, roundedStandingRectangle.Y + roundedStandingRectangle.Height - cornerDistanceFromCenterInPercentRoundedStandingRectangle, cornerDistanceFromCenterInPercentRoundedStandingRectangle, cornerDistanceFromCenterInPercentRoundedStandingRectangle, 0, 90);
                    framePath.AddLine(roundedStandingRectangle.X + roundedStandingRectangle.Width - cornerDistanceFromCenterInPercentRoundedStandingRectangle, roundedStandingRectangle.Y + roundedStandingRectangle.Height, roundedStandingRectangle.X + cornerDistanceFromCenterInPercentRoundedStandingRectangle, roundedStandingRectangle.Y + roundedStandingRectangle.Height);
                    framePath.AddArc(roundedStandingRectangle.X, roundedStandingRectangle.Y + roundedStandingRectangle.Height - cornerDistanceFromCenterInPercentRoundedStandingRectangle, cornerDistanceFromCenterInPercentRoundedStandingRectangle, cornerDistanceFromCenterInPercentRoundedStandingRectangle, 90, 90);
                    framePath.AddLine(roundedStandingRectangle.X, roundedStandingRectangle.Y + roundedStandingRectangle.Height - cornerDistanceFromCenterInPercentRoundedStandingRectangle, roundedStandingRectangle.X, roundedStandingRectangle.Y + (cornerDistanceFromCenterInPercentRoundedStandingRectangle / 2));
                    break;
                case SkypeContactsMenuImageFormEnum.Ellipse:
                    // An ellipse that fills the bounds exactly.
                    framePath.AddEllipse(fittedImageBounds);
                    break;
                // The diameter is the shorter side, centred: bounds of 138 by 120 give a 120 pixel
                // circle at x + 9.
                case SkypeContactsMenuImageFormEnum.Circle:
                    w1 = fittedImageBounds.Width;
                    h1 = fittedImageBounds.Height;
                    if (w1 < h1)
                        h1 = w1;
                    else
                        w1 = h1;
                    x1 = fittedImageBounds.X + ((fittedImageBounds.Width - w1) / 2);
                    y1 = fittedImageBounds.Y + ((fittedImageBounds.Height - h1) / 2);
                    framePath.AddEllipse(new Rectangle(x1, y1, w1, h1));
                    break;
                // An ellipse never taller than wide, centred vertically.
                case SkypeContactsMenuImageFormEnum.LayingEllipse:
                    w1 = fittedImageBounds.Width;
                    h1 = fittedImageBounds.Height;
                    if (h1 > w1)
                        h1 = w1;
                    x1 = fittedImageBounds.X + ((fittedImageBounds.Width - w1) / 2);
                    y1 = fittedImageBounds.Y + ((fittedImageBounds.Height - h1) / 2);
                    framePath.AddEllipse(new Rectangle(x1, y1, w1, h1));
                    break;
                // An ellipse never wider than tall, centred horizontally.
                case SkypeContactsMenuImageFormEnum.StandingEllipse:
                    w1 = fittedImageBounds.Width;
                    h1 = fittedImageBounds.Height;
                    if (w1 > h1)
                        w1 = h1;
                    x1 = fittedImageBounds.X + ((fittedImageBounds.Width - w1) / 2);
                    y1 = fittedImageBounds.Y + ((fittedImageBounds.Height - h1) / 2);
                    framePath.AddEllipse(new Rectangle(x1, y1, w1, h1));
                    break;
            }

            // Return the path
            return framePath;
        }

        #endregion

        #region Images

        /// <summary>
        /// Returns the image texture brush
        /// </summary>
        /// <param name="image"></param>
        /// <param name="fittedImageBounds"></param>
        /// <returns></returns>
        private TextureBrush GetImageTextureBrush(Image image, Rectangle fittedImageBounds)
        {
            // Is the image null?
            if (image == null) return null;

            // Resize the image
            Image resizedImage = ResizeImage(image, fittedImageBounds.Size);

            // Create the texure brush and fill it with the omage
            TextureBrush imageTextureBrush = new TextureBrush(resizedImage, new Rectangle(0, 0, resizedImage.Width, resizedImage.Height));

            // Move the brush to its start x and y location
            imageTextureBrush.TranslateTransform(fittedImageBounds.X, fittedImageBounds.Y);

            // Dispose resizedImage
            resizedImage.Dispose();

            // Return the image texture brush
            return imageTextureBrush;
        }

        /// <summary>
        /// Paints the color on the graphics
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="imageSize"></param>
        /// <param name="image"></param>
        /// <param name="borderColor"></param>
        /// <param name="borderThickness"></param>
        private void PaintBorder(Graphics graphics, Size imageSize, Image image, Color borderColor, int borderThickness)
        {
            // Set the anti aliasing mode for better look
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Without a picture nothing is drawn here, not even the border.
            if (image != null)
            {
                // Crop the image to a square to get better looking result
                Image croppedImage = CropToSquareImage(image);

                // Fit image
                Rectangle fittedImageBounds = Utilities.FitImage(new Rectangle(0, 0, imageSize.Width, imageSize.Height), croppedImage, true, 0);

                // Get image path
                GraphicsPath imagePath = GetGraphicsPathForImage(fittedImageBounds);
                // The inner outline is inset by the border thickness on every side: 138 pixel
                // bounds with thickness 5 give 128 pixels starting 5 in. Both outlines go into one
                // path, and GraphicsPath fills with the alternate rule by default, so the filled
                // area is only the ring between them.
                GraphicsPath insideImplicitImagePath = GetGraphicsPathForImage(new Rectangle(fittedImageBounds.X + borderThickness, fittedImageBounds.Y + borderThickness, fittedImageBounds.Width - (borderThickness * 2), fittedImageBounds.Height - (borderThickness * 2)));
                GraphicsPath borderPath = new GraphicsPath();
                borderPath.AddPath(imagePath, false);
                borderPath.AddPath(insideImplicitImagePath, false);

                // The thicker of the two configured borders is the widest ring that any earlier
                // paint can have left on this panel.
                int repaintThickness = SelectedItemBorderThickness;

                if(ItemBorderThickness > SelectedItemBorderThickness)
                    repaintThickness = ItemBorderThickness;

                // Controll if we need to repaint the image
                if (borderThickness < repaintThickness)
                {
                    // When the ring being drawn is thinner than that, for example 5 after an 8
                    // pixel selected border, the band from the edge to 9 pixels in is first
                    // refilled with the picture. That way no part of the wider ring stays visible
                    // inside the new thinner one.
                    GraphicsPath insideExplicitImagePath = GetGraphicsPathForImage(new Rectangle(fittedImageBounds.X + repaintThickness + 1, fittedImageBounds.Y + repaintThickness + 1, fittedImageBounds.Width - (repaintThickness * 2) - 2, fittedImageBounds.Height - (repaintThickness * 2) - 2));
                    repaintThickness--;
                    GraphicsPath repaintPath = new GraphicsPath();
                    repaintPath.AddPath(imagePath, false);
                    repaintPath.AddPath(insideExplicitImagePath, false);
                    // The brush is placed by the same fitted bounds that PaintImage uses, so the
                    // refilled band lines up with the picture already on the panel.
                    TextureBrush repaintBrush = GetImageTextureBrush(croppedImage, fittedImageBounds);
                    if (repaintBrush != null)
                    {
                        graphics.FillPath(repaintBrush, repaintPath);
                    }
                    repaintBrush.Dispose();
                    insideExplicitImagePath.Dispose();
                    repaintPath.Dispose();
                }

                // Fill border
                graphics.FillPath(new SolidBrush(borderColor), borderPath);

                // Dispose the arrays
                croppedImage.Dispose();
                // The paths and the cropped copy are released here; the source image belongs to
                // the contact and is left alone.
                insideImplicitImagePath.Dispose();
                imagePath.Dispose();
                borderPath.Dispose();

                // Colletct garbage
                GC.Collect();
            }
        }

        /// <summary>
        /// Paints the image on the graphics
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="imageSize"></param>
        /// <param name="image"></param>
        /// <param name="borderColor"></param>
        /// <param name="borderThickness"></param>
        private void PaintImage(Graphics graphics, Size imageSize, Image image, Color borderColor, int borderThickness)
        {
            // Set the anti aliasing mode for better look
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // A contact without an image leaves its image panel blank: no picture and no border.
            if (image != null)
            {
                // Crop the image to a square to get better looking result
                Image croppedImage = CropToSquareImage(image);

                // Fit image
                Rectangle fittedImageBounds = Utilities.FitImage(new Rectangle(0, 0, imageSize.Width, imageSize.Height), croppedImage, true, 0);

                // Create brush
                TextureBrush imageBrush = GetImageTextureBrush(croppedImage, fittedImageBounds);

                if (imageBrush != null)
                {
                    // Get image path
                    GraphicsPath imagePath = GetGraphicsPathForImage(fittedImageBounds);
                    // The picture fills only the inset outline, and the border ring then covers
                    // the band outside it. With 138 pixel bounds and a 5 pixel border, the picture
                    // covers the inner 128 pixels.
                    GraphicsPath insideImplicitImagePath = GetGraphicsPathForImage(new Rectangle(fittedImageBounds.X + borderThickness, fittedImageBounds.Y + borderThickness, fittedImageBounds.Width - (borderThickness * 2), fittedImageBounds.Height - (borderThickness * 2)));
                    GraphicsPath borderPath = new GraphicsPath();
                    borderPath.AddPath(imagePath, false);
                    borderPath.AddPath(insideImplicitImagePath, false);

                    // Fill image
                    graphics.FillPath(imageBrush, insideImplicitImagePath);

                    // Fill border
                    graphics.FillPath(new SolidBrush(borderColor), borderPath);

                    // Dispose the arrays
                    imageBrush.Dispose();
                    // Only the copies made here are disposed; the contact keeps its own image.
                    croppedImage.Dispose();
                    insideImplicitImagePath.Dispose();
                    imagePath.Dispose();
                    borderPath.Dispose();

                    // Colletct garbage
                    GC.Collect();
                }
            }
        }

        #endregion

        #region Painting

        /// <summary>
        /// Paints the image onto the panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ContactImagePanel_Paint(object sender, PaintEventArgs e)
        {
            // Get the panel
            Panel contactImagePanel = (Panel)sender;

            // Get the skype contact selected
            ISkypeContact contactContactImagePanel = (ISkypeContact)contactImagePanel.Tag;
            // Runs each time WinForms raises Paint for an image panel, such as after the grid
            // rebuild, and draws the whole picture with the border that fits the current
            // selection.
            if (contactContactImagePanel.Image != null)
            {
                // The color of the borders
                Color contactBorderColor = ItemBorderColor;
                int contactBorderThickness = ItemBorderThickness;

                // if the color is changed to the selected color
                if (contactContactImagePanel == selectedContact)
                {
                    // The selected contact is drawn with the selected colour and thickness, as in
                    // UpdateSelectedContactControls, so a full repaint and a direct border update
                    // look the same.
                    contactBorderColor = SelectedItemBorderColor;
                    contactBorderThickness = SelectedItemBorderThickness;
                }

                // Paint the image
                PaintImage(e.Graphics, contactImagePanel.Size, contactContactImagePanel.Image, contactBorderColor, contactBorderThickness);
            }
        }

        #endregion

        #region Circles

        /// <summary>
        /// Creates a jagged circle path
        /// </summary>
        /// <param name="noOfTops"></param>
        /// <param name="topDistanceFromCenter"></param>
        /// <param name="bottomDistanceFromCenter"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        private GraphicsPath GetJaggedCirclePath(int noOfTops, int topDistanceFromCenter, int bottomDistanceFromCenter, Point center)
        {
            // At least 3 tops (6 points) are needed; fewer throw before any path is made.
            if (noOfTops < 3)
                throw new ArgumentOutOfRangeException("noOfTops", "Value must be greater than 2.");

            GraphicsPath path = new GraphicsPath();

            // Even points lie on the outer radius and form the tops, odd points lie on the inner
            // radius. 90 tops give 180 points, 2 degrees apart.
            int noOfPoints = noOfTops * 2;
            double radiansPrPoint = (2 * Math.PI) / noOfPoints ;
            // Odd points are turned by this extra angle on top of their own step. For 90 tops it
            // is about 0.0003 radians, far below one step, so the inner points stay almost midway
            // between the tops.
            double radiansBetweenConnectingPoints = (radiansPrPoint * Math.PI / 360);

            // Angle 0 is measured from straight up: sin gives x and minus cos gives y. The first
            // top is directly above the centre, and growing angles go clockwise on screen.
            double x = center.X + topDistanceFromCenter * Math.Sin(0 * 0);
            double y = center.Y - topDistanceFromCenter * Math.Cos(0 * 0);

            Point firstPoint = new Point(Convert.ToInt32(x), Convert.ToInt32(y));

            Point p1 = firstPoint;
            Point p2 = new Point();
            // The loop alternates which point it moves. An odd i sets a new inner point p2 and
            // draws from the last top p1; an even i sets a new top p1 and draws from p2, so the
            // lines zigzag top, inner, top all around.
            for (int i = 1; i < noOfPoints; i++)
            {
                if (i % 2 == 0)
                {
                    x = center.X + topDistanceFromCenter * Math.Sin(radiansPrPoint * i);
                    y = center.Y - topDistanceFromCenter * Math.Cos(radiansPrPoint * i);
                    p1 = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                    path.AddLine(p2, p1);
                }
                else
                {
                    x = center.X + bottomDistanceFromCenter * Math.Sin(radiansBetweenConnectingPoints + (radiansPrPoint * i));
                    y = center.Y - bottomDistanceFromCenter * Math.Cos(radiansBetweenConnectingPoints + (radiansPrPoint * i));
                    p2 = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                    path.AddLine(p1, p2);
                }
            }

            // noOfPoints is even, so the last point made is the inner one at i = noOfPoints - 1,
            // and this line closes the zigzag back to the first top.
            path.AddLine(p2, firstPoint);

            return path;
        }

        #endregion

        #region Ellipses
        private GraphicsPath GetJaggedEllipsePath(int noOfTops, double bottomDistanceFromCenterInPercent, Rectangle bounds)
        {
            // At least 2 tops (4 points) are needed here, one fewer than for the jagged circle.
            if (noOfTops < 2)
                throw new ArgumentOutOfRangeException("noOfTops", "Value must be greater than 1.");

            GraphicsPath path = new GraphicsPath();

            int noOfPoints = noOfTops * 2;
            // bounds.Width / 2 is integer division done before the result becomes a double, so odd
            // sizes round down: a width of 137 gives 68.
            double widthRadii = bounds.Width / 2;
            double heightRadii = bounds.Height / 2;

            double radiansPrPoint = (2 * Math.PI) / noOfPoints;
            double radiansBetweenConnectingPoints = (radiansPrPoint * Math.PI / 360);
            // Inner radii are scaled separately on each axis, so the teeth follow the ellipse's
            // shape. Bounds of 138 by 100 at 95 percent give 66 and Convert.ToInt32(47.5) = 48,
            // since halves round to the even number.
            int bottomWidthRadii = Convert.ToInt32(widthRadii * bottomDistanceFromCenterInPercent);
            int bottomHeightRadii = Convert.ToInt32(heightRadii * bottomDistanceFromCenterInPercent);

            Point center = new Point(bounds.Left + Convert.ToInt32(bounds.Width / 2), bounds.Top + Convert.ToInt32(bounds.Height / 2));

            // Angle 0 is the rightmost point: cos gives x and minus sin gives y, so growing angles
            // go counter-clockwise on screen, unlike the jagged circle.
            double x = center.X + widthRadii * Math.Cos(0 * 0);
            double y = center.Y - heightRadii * Math.Sin(0 * 0);

            Point firstPoint = new Point(Convert.ToInt32(x), Convert.ToInt32(y));

            Point p1 = firstPoint;
            Point p2 = new Point();
            for (int i = 1; i < noOfPoints; i++)
            {
                if (i % 2 == 0)
                {
                    x = center.X + widthRadii * Math.Cos(radiansPrPoint * i);
                    y = center.Y - heightRadii * Math.Sin(radiansPrPoint * i);
                    p1 = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                    path.AddLine(p2, p1);
                }
                else
                {
                    x = center.X + bottomWidthRadii * Math.Cos(radiansBetweenConnectingPoints + (radiansPrPoint * i));
                    y = center.Y - bottomHeightRadii * Math.Sin(radiansBetweenConnectingPoints + (radiansPrPoint * i));
                    p2 = new Point(Convert.ToInt32(x), Convert.ToInt32(y));
                    path.AddLine(p1, p2);
                }
            }

            // The last point made is an inner one, so this line closes the outline back to the
            // first top on the right.
            path.AddLine(p2, firstPoint);

            return path;
        }
        #endregion

        #endregion

        #region Contact control

        /// <summary>
        /// Returns the panel that has the skype contact
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        private Panel GetContactPanel(ISkypeContact contact)
        {
            // Go throu the controls
            foreach (Panel panel in pnlContacts.Controls)
                if (panel.Tag == contact)
                    return panel;

            // No panels holds the contact return null
            return null;
        }

        /// <summary>
        /// Is the skype handle equal to the Exit button's skype handel
        /// </summary>
        /// <param name="contact"></param>
        /// <returns></returns>
        public bool IsContactExitButton(ISkypeContact contact)
        {
            // If the contact is null
            if (contact == null)
                return false;

            // If the contact skype handle is the exit button skypehandle
            if (String.Compare(contact.SkypeHandle, ExitButtonSkypeHandle) == 0)
                return true;

            // The skype contact isn't a Exit contact
            return false;
        }

        /// <summary>
        /// Returns the exit button skype contact from the list
        /// </summary>
        /// <returns></returns>
        public ISkypeContact GetExitButtonContactFromList()
        {
            // Go throu the list
            foreach (ISkypeContact contact in skypeContacts)
            {
                // If the contact skype handle is the exit skype handle
                if (String.Compare(contact.SkypeHandle, ExitButtonSkypeHandle) == 0)
                {
                    // The first entry with the exit handle wins. AddExitButtonToContacts adds one
                    // only when this finds none, so this class never puts two in the list.
                    return contact;
                }
            }

            // null when the list holds no exit entry. AddExitButtonToContacts and
            // RemoveExitButtonFromContacts both test for this before acting.
            return null;
        }

        /// <summary>
        /// Add the exit button to the contact list
        /// </summary>
        private void AddExitButtonToContacts()
        {
            // Get the exit button skype contact
            ISkypeContact exitContact = GetExitButtonContactFromList();

            // If the contact isn't in the list
            if (exitContact == null)
                skypeContacts.Add(new SkypeContact("Avsluta", ExitButtonSkypeHandle, Resources.avsluta, Keys.Q));

            // Show or hide the left button
            pbRight.Visible = pbLeft.Visible = skypeContacts.Count > NoOfItemsPerPage;
        }

        /// <summary>
        /// Removes the exit button from the contact list
        /// </summary>
        private void RemoveExitButtonFromContacts()
        {
            // Get the exit button skype contact
            ISkypeContact exitContact = GetExitButtonContactFromList();

            // If the contact isn't null
            if (exitContact != null)
            {
                // remove contact
                skypeContacts.Remove(exitContact);
            }
        }

        /// <summary>
        /// A sub menu item is clicked
        /// </summary>
        /// <param name="sender"></param>
        private void menuItem_MouseClick(object sender, MouseEventArgs e)
        {
            // Select contact
            SelectedContact = (ISkypeContact)((Control)sender).Tag;

            // Controll if the control we clicked on is the exit program skype contact
            bool exitProgram = String.Compare(selectedContact.SkypeHandle, ExitButtonSkypeHandle) == 0;

            // create arguments
            MenuItemClickedEventArgs args = new MenuItemClickedEventArgs(selectedContact, exitProgram, false);
            
            // send that the skype contact is clicked on
            OnMenuItemClicked(args);
        }

        /// <summary>
        /// Updates the GUI if the size is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlContacts_Resize(object sender, EventArgs e)
        {
            // Update the GUI
            UpdateGUI();
        }

        /// <summary>
        /// Crops a image to a format where the axis are equal (that the height and width is the same)
        /// </summary>
        /// <param name="imgToCrop"></param>
        /// <returns></returns>
        private Image CropToSquareImage(Image imgToCrop)
        {
            // A centred square of the shorter side. A 300 by 200 picture gives x = 150 - 100 = 50,
            // y = 0 and 200 by 200; a 200 by 300 picture gives x = 0 and y = 50.
            Rectangle cropRectangle = new Rectangle();
            // Check if the height is grater that the width
            if (imgToCrop.Height > imgToCrop.Width)
            {
                cropRectangle = new Rectangle(0, (imgToCrop.Height / 2) - (imgToCrop.Width / 2), imgToCrop.Width, imgToCrop.Width);
            }
            else
            {
                cropRectangle = new Rectangle((imgToCrop.Width / 2) - (imgToCrop.Height / 2), 0, imgToCrop.Height, imgToCrop.Height);
            }

            // The returned bitmap is new, and the caller disposes it, as PaintImage and
            // PaintBorder do.
            Bitmap croppedImage = new Bitmap(cropRectangle.Width, cropRectangle.Height);
            // Copying the source resolution keeps DrawImage from rescaling, so the crop is copied
            // one pixel to one pixel.
            // A picture without a resolution (0 DPI under Mono) keeps the new bitmap's own.
            if (imgToCrop.HorizontalResolution > 0 && imgToCrop.VerticalResolution > 0)
                croppedImage.SetResolution(imgToCrop.HorizontalResolution, imgToCrop.VerticalResolution);
            Graphics img = Graphics.FromImage(croppedImage);
            img.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Draws the crop rectangle of the source at 0,0 in pixel units, so the new bitmap
            // holds exactly that square of the original.
            img.DrawImage(imgToCrop, 0, 0, cropRectangle, GraphicsUnit.Pixel);

            return croppedImage;
        }

        /// <summary>
        /// Resized the image
        /// </summary>
        /// <param name="imgToResize"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private Image ResizeImage(Image imgToResize, Size size)
        {
            try
            {
                int sourceWidth = imgToResize.Width;
                int sourceHeight = imgToResize.Height;

                float nPercent = 0;
                float nPercentW = 0;
                float nPercentH = 0;

                // Scales by the smaller of the two ratios, so the whole picture fits and keeps its
                // aspect ratio. 200 by 200 into 138 by 138 gives 0.69 and 138 by 138; 200 by 100
                // gives 0.69 and 138 by 69.
                nPercentW = ((float)size.Width / (float)sourceWidth);
                nPercentH = ((float)size.Height / (float)sourceHeight);

                if (nPercentH < nPercentW)
                    nPercent = nPercentH;
                else
                    nPercent = nPercentW;

                // The casts truncate, so a side can end up one pixel short of the target.
                int destWidth = (int)(sourceWidth * nPercent);
                int destHeight = (int)(sourceHeight * nPercent);

                Bitmap b = new Bitmap(destWidth, destHeight);

                Graphics g = Graphics.FromImage((Image)b);

                // HighQualityBicubic is the highest-quality interpolation GDI+ offers when drawing
                // a scaled image.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
                g.Dispose();

                return (Image)b;
            }
            catch (Exception)
            {
                // Any failure, such as a zero target size that makes the Bitmap constructor throw,
                // returns null instead of throwing.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Paints the page dots on the bottom panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlBottom_Paint(object sender, PaintEventArgs e)
        {
            // If we have more than one page
            if (NoOfPages > 1)
            {
                // One dot per page. The current page gets a 20 pixel dot in the selected border
                // colour, the other pages get 15 pixel light grey dots, and 10 pixels separate
                // neighbours.
                int smallDiameter = 15;
                int distance = 10;
                int largeDiameter = 20;
                Color inactive = Color.LightGray;
                Color active = SelectedItemBorderColor;

                // Vi beräknar mittpunkten i pnldots
                int width = largeDiameter + (smallDiameter + distance) * (NoOfPages - 1);
                // The total width is one large dot plus a small dot and a gap for each further
                // page: 3 pages give 20 + 25 * 2 = 70, so on a 576 pixel panel the row starts at
                // 288 - 35 = 253.
                int x = pnlBottom.Width / 2 - width / 2;

                for (int i = 0; i < NoOfPages; i++)
                {
                    SolidBrush dot;
                    int d = 0;
                    if (i == CurrentPageIndex)
                    {
                        dot = new SolidBrush(active);
                        d = largeDiameter;
                    }
                    else
                    {
                        dot = new SolidBrush(inactive);
                        d = smallDiameter;
                    }
                    // Each dot is centred vertically on its own: on a 30 pixel panel the large dot
                    // starts at 5 and a small one at 15 - 7 = 8.
                    int top = pnlBottom.Height / 2 - d / 2;
                    Rectangle r = new Rectangle(x, top, d, d);
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    e.Graphics.FillEllipse(dot, r);
                    // The step uses the diameter just drawn, which keeps the total at the width
                    // computed above wherever the large dot falls.
                    x += distance + d;
                }
            }
        }

        private void ContactsMenu_BackColorChanged(object sender, EventArgs e)
        {
            // The side panels take the control's back colour; the designer sets them to
            // SystemColors.Control at first.
            pnlLeft.BackColor = pnlRight.BackColor = this.BackColor;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Goes to the next page, the same as pbRight_Click.
            SelectNextPage(true);
        }

        private void SelectNextPage(bool forward)
        {
            // With a single page nothing changes: no page move, no new selection and no event.
            if (NoOfPages > 1)
            {
                // Den vy som fortfarande är aktiv
                int oldIndex = CurrentPageIndex;

                int selItemIndex;
                if (forward)
                {
                    // Forward wraps to the first page once the start passes the end: with 14
                    // contacts and 6 per page, 12 + 6 = 18 goes back to 0.
                    currentPageStartIndex += NoOfItemsPerPage;

                    if (currentPageStartIndex >= skypeContacts.Count)
                    {
                        currentPageStartIndex = 0;
                    }
                    // Forward selects the first contact of the new page.
                    selItemIndex = currentPageStartIndex;
                }
                else
                {
                    // Backward selects the contact just before the old page start, which is the
                    // last one of the previous page: start 12 gives index 11 and a new start of 6.
                    selItemIndex = currentPageStartIndex - 1;
                    currentPageStartIndex -= NoOfItemsPerPage;
                    if (currentPageStartIndex < 0)
                    {
                        // From the first page, backward wraps to the last page, start (3 - 1) * 6
                        // = 12 for 14 contacts, and selects the last contact, 13.
                        currentPageStartIndex = (NoOfPages - 1) * NoOfItemsPerPage;
                        selItemIndex = skypeContacts.Count - 1;
                    }
                }

                // Selected contact
                selectedContact = skypeContacts[selItemIndex];
                // The field was set without the setter, so no SelectedContactChanged event is
                // raised. UpdateGUI rebuilds the cells, and their Paint handlers draw the new
                // selection border.
                UpdateGUI();

                // Both page numbers come from the start index, read before and after the move.
                OnPageIndexChanged(new PageIndexChangedEventArgs(oldIndex, CurrentPageIndex));
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            SelectNextPage(false);
        }

        private void pbExit_Click(object sender, EventArgs e)
        {
            // No contact and the exit flag set, the same flag menuItem_MouseClick computes when
            // the exit entry in the grid is clicked.
            MenuItemClickedEventArgs args = new MenuItemClickedEventArgs(null, true, false);
            OnMenuItemClicked(args);
        }

        private void pbExit_Resize(object sender, EventArgs e)
        {

        }

        private void pbSettings_Click(object sender, EventArgs e)
        {
            // No contact and the third flag set instead of the exit flag, which lets handlers tell
            // settings apart from exit.
            MenuItemClickedEventArgs args = new MenuItemClickedEventArgs(null, false, true);
            OnMenuItemClicked(args);
        }

        private void pbSettings_Resize(object sender, EventArgs e)
        {

        }

        private void pbLeft_Click(object sender, EventArgs e)
        {
            // Goes to the previous page, the same as btnPrevious_Click.
            SelectNextPage(false);
        }

        private void pnlLeft_Resize(object sender, EventArgs e)
        {
            // Called for every change in the panel's size, including the docked height, so the
            // buttons follow the control's height too.
            SetLeftPanelComponentSizes();
        }

        private void SetLeftPanelComponentSizes()
        {
            // Both buttons are square, with the spacing on each side: a 50 pixel panel with
            // spacing 4 gives 42 by 42.
            pbLeft.Width = pbLeft.Height = pnlLeft.Width - NextAndPreviousButtonSpacing * 2;
            pbExit.Width = pbExit.Height = pnlLeft.Width - NextAndPreviousButtonSpacing * 2;


            // The exit button sits the spacing above the bottom edge: 490 - 42 - 4 = 444.
            pbExit.Top = pnlLeft.Height - pbExit.Height - NextAndPreviousButtonSpacing;

            // The arrow is centred in the height left above a visible exit button: 490 - 42 = 448,
            // so 224 - 21 = 203. With the exit button hidden it is 245 - 21 = 224.
            int h = pnlLeft.Height;
            if (pbExit.Visible)
                h -= pbExit.Height;
            pbLeft.Top = h / 2 - (pbLeft.Height / 2);
            pbLeft.Left = NextAndPreviousButtonSpacing;

            pbExit.Left = NextAndPreviousButtonSpacing;
        }

        private void pnlRight_Resize(object sender, EventArgs e)
        {
            // Keeps the right panel's buttons laid out whenever its size changes.
            SetRightPanelComponentSizes();
        }

        private void SetRightPanelComponentSizes()
        {
            // Same arithmetic as the left panel, with the settings button in the place of the exit
            // button: 42 by 42 at top 444 for a 50 by 490 panel with spacing 4.
            pbRight.Width = pbRight.Height = pnlRight.Width - NextAndPreviousButtonSpacing * 2;
            pbSettings.Width = pbSettings.Height = pnlRight.Width - NextAndPreviousButtonSpacing * 2;


            pbSettings.Top = pnlRight.Height - pbSettings.Height - NextAndPreviousButtonSpacing;

            int h = pnlRight.Height;
            // The arrow is centred above a visible settings button, or in the full height when
            // that button is hidden.
            if (pbSettings.Visible)
                h -= pbSettings.Height;
            pbRight.Top = h / 2 - (pbRight.Height / 2);
            pbRight.Left = NextAndPreviousButtonSpacing;

            pbSettings.Left = NextAndPreviousButtonSpacing;

        }

        private void pbRight_Click(object sender, EventArgs e)
        {
            // Goes to the next page, the same as btnNext_Click.
            SelectNextPage(true);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }
    }
}
