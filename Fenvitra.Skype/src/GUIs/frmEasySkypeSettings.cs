/*
 * Lets the user edit an IEasySkypeSettings object directly. The right grid is bound to the
 * settings themselves, and the list holds the same contact objects as settings.SkypeContacts. The
 * middle grid is bound to whichever contact is selected in the list. Adding and removing change
 * the list box and the settings' list together, and since nothing is copied, every change is live
 * as soon as it is made.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Fenvitra.Skype.General;
using Fenvitra.Skype.Interfaces.General;
using Fenvitra.Skype.Interfaces.Settings;

namespace Fenvitra.Skype.GUIs
{
  /// <summary>
  /// Edits the settings in place: the contacts (name, Skype handle, picture, shortcut) are added,
  /// changed and removed in a list with a property grid, the other settings in a second grid. The
  /// caller saves them on OK and reads them back on Cancel.
  /// </summary>
  public class frmEasySkypeSettings : Form
  {
    /// <summary>
    /// This is the object being edited; it is changed in place.
    /// </summary>
    private IEasySkypeSettings pgmSettings;
    private ListBox lstContacts;
    private PropertyGrid pgContact;
    private PropertyGrid pgSettings;

    public frmEasySkypeSettings(IEasySkypeSettings settings)
    {
      this.pgmSettings = settings;
      this.Text = "Inställningar";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.ClientSize = new Size(900, 560);
      this.TopMost = true;

      lstContacts = new ListBox();
      lstContacts.Name = "lstContacts";
      lstContacts.IntegralHeight = false;
      lstContacts.Location = new Point(10, 10);
      lstContacts.Size = new Size(200, 460);
      lstContacts.SelectedIndexChanged += lstContacts_SelectedIndexChanged;

      Button btnAdd = NewButton("btnAdd", "Lägg till", new Point(10, 480));
      btnAdd.Click += btnAdd_Click;
      Button btnRemove = NewButton("btnRemove", "Ta bort", new Point(115, 480));
      btnRemove.Click += btnRemove_Click;

      pgContact = new PropertyGrid();
      pgContact.Name = "pgContact";
      pgContact.Location = new Point(220, 10);
      pgContact.Size = new Size(320, 500);
      pgContact.PropertyValueChanged += pgContact_PropertyValueChanged;

      pgSettings = new PropertyGrid();
      pgSettings.Name = "pgSettings";
      pgSettings.Location = new Point(550, 10);
      pgSettings.Size = new Size(340, 500);
      pgSettings.SelectedObject = settings;

      Button btnOK = NewButton("btnOK", "Spara", new Point(690, 520));
      // With DialogResult set, either button closes the modal dialog and ShowDialog returns that
      // result. Escape acts as Cancel through CancelButton.
      btnOK.DialogResult = DialogResult.OK;
      Button btnCancel = NewButton("btnCancel", "Avbryt", new Point(795, 520));
      btnCancel.DialogResult = DialogResult.Cancel;
      this.CancelButton = btnCancel;

      this.Controls.AddRange(new Control[] { lstContacts, btnAdd, btnRemove, pgContact, pgSettings, btnOK, btnCancel });

      foreach (ISkypeContact contact in settings.SkypeContacts)
        lstContacts.Items.Add(contact);
      // Selecting the first contact raises SelectedIndexChanged, so the contact grid opens showing
      // it; pgContact has to exist before this line. An empty list leaves the grid blank.
      if (lstContacts.Items.Count > 0)
        lstContacts.SelectedIndex = 0;
    }

    private static Button NewButton(string name, string text, Point location)
    {
      Button button = new Button();
      button.Name = name;
      button.Text = text;
      button.Location = location;
      button.Size = new Size(95, 30);
      return button;
    }

    private void lstContacts_SelectedIndexChanged(object sender, EventArgs e)
    {
      pgContact.SelectedObject = lstContacts.SelectedItem;
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
      ISkypeContact contact = new SkypeContact("Ny kontakt", "");
      pgmSettings.SkypeContacts.Add(contact);
      // Items.Add returns the new index, and selecting it puts the new contact in the grid, ready
      // to fill in.
      lstContacts.SelectedIndex = lstContacts.Items.Add(contact);
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
      int index = lstContacts.SelectedIndex;
      if (index < 0)
        return;
      pgmSettings.SkypeContacts.Remove((ISkypeContact)lstContacts.SelectedItem);
      lstContacts.Items.RemoveAt(index);
      // The item after the removed one moves into its place, and when the last one was removed,
      // the one before it is taken. With three contacts, removing index 2 leaves two and selects
      // index 1. With no contacts left there is nothing to select, so the grid is cleared
      // directly.
      if (lstContacts.Items.Count > 0)
        lstContacts.SelectedIndex = Math.Min(index, lstContacts.Items.Count - 1);
      else
        pgContact.SelectedObject = null;
    }

    /// <summary>
    /// A renamed contact shows its new name in the list.
    /// </summary>
    private void pgContact_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      int index = lstContacts.SelectedIndex;
      // Setting an item to itself makes the list box fetch its text again, which it does not do
      // when only a property of the object changes.
      if (index >= 0)
        lstContacts.Items[index] = lstContacts.Items[index];
    }
  }
}
