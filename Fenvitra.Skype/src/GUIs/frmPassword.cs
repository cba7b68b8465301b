/*
 * A small modal dialog with a masked text box. The static Check method shows it, waits for it to
 * close, and compares what was typed with the expected password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fenvitra.Skype.GUIs
{
  /// <summary>
  /// Asks for the settings password (IEasySkypeSettings.Password, used when UsePassword is set).
  /// </summary>
  public class frmPassword : Form
  {
    private TextBox txtPassword;
    private Button btnOK;
    private Button btnCancel;

    public frmPassword()
    {
      this.Text = "Lösenord";
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.ClientSize = new Size(300, 110);
      this.TopMost = true;
      Label lblPassword = new Label();
      lblPassword.Text = "Skriv lösenordet:";
      lblPassword.Location = new Point(10, 10);
      lblPassword.Size = new Size(280, 20);
      txtPassword = new TextBox();
      txtPassword.Name = "txtPassword";
      txtPassword.PasswordChar = '*';
      txtPassword.Location = new Point(10, 35);
      txtPassword.Size = new Size(280, 24);
      btnOK = new Button();
      btnOK.Name = "btnOK";
      btnOK.Text = "OK";
      btnOK.DialogResult = DialogResult.OK;
      btnOK.Location = new Point(10, 70);
      btnCancel = new Button();
      btnCancel.Name = "btnCancel";
      btnCancel.Text = "Avbryt";
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new Point(215, 70);
      this.Controls.AddRange(new Control[] { lblPassword, txtPassword, btnOK, btnCancel });
      // Enter presses OK and Escape presses Cancel, so the dialog works from the keyboard alone.
      this.AcceptButton = btnOK;
      this.CancelButton = btnCancel;
    }

    /// <summary>
    /// True when the user types the password and accepts.
    /// </summary>
    public static bool Check(IWin32Window owner, string password)
    {
      // Because of &&, the typed text is read only when OK closed the dialog; Cancel, Escape or
      // closing the window gives false. The comparison is exact and case sensitive, and it runs
      // inside the using block, before the form is disposed.
      using (frmPassword form = new frmPassword())
        return form.ShowDialog(owner) == DialogResult.OK && form.txtPassword.Text == password;
    }
  }
}
