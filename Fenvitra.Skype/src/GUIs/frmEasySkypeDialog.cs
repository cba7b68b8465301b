/*
 * Shows a borderless, topmost Skype call dialog for one contact and reports the user's choice
 * through SkypeDialogResult once the form closes. The constructor only stores the contact, event
 * kind, settings and Skype object. All layout waits for the Shown event: SetForm picks a screen,
 * applies colors and fonts from settings, sizes the form for the event kind, adds a relabelled
 * copy of the contact to the menu and may move the mouse cursor onto a button. Button clicks and
 * keys set the result and close the form, and closing can put the cursor back where it was. Two
 * timers run meanwhile: one keeps pulling the window to the front, the other animates dots for
 * outgoing calls or toggles the contact selection for incoming calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using SKYPE4COMLib;

using Fenvitra.Skype.Enums;
using Fenvitra.Skype.General;
using Fenvitra.Skype.Interfaces.Settings;
using Fenvitra.Skype.Settings;
using Fenvitra.Skype.Interfaces.General;
using Fenvitra.Skype.Properties;


namespace Fenvitra.Skype.GUIs
{
  public partial class frmEasySkypeDialog : Form
  {
    /// <summary>
    /// Selects the branch taken in SetForm, in both click handlers and in tmrStatus_Tick;
    /// NotDefined matches none of them, so no event-specific layout is applied.
    /// </summary>
    private SkypeEventEnum skypeEvent = SkypeEventEnum.NotDefined;
    public SkypeEventEnum SkypeEvent
    {
      get { return skypeEvent; }
      set { skypeEvent = value; }
    }

    /// <summary>
    /// The caller reads this after the form closes; it stays NotDefined when the form closes
    /// without a mapped choice, such as clicking answer during an outgoing call.
    /// </summary>
    private SkypeDialogResultEnum skypeDialogResult = SkypeDialogResultEnum.NotDefined;
    public SkypeDialogResultEnum SkypeDialogResult
    {
      get { return skypeDialogResult; }
      set { skypeDialogResult = value; }
    }

    private ISkypeContact contact = null;
    public ISkypeContact Contact
    {
      get { return contact; }
      set { contact = value; }
    }

    /// <summary>
    /// Read throughout SetForm; a default EasySkypeSettings replaces it when the caller passes
    /// null.
    /// </summary>
    IEasySkypeSettings pgmSettings = null;
    SKYPE4COMLib.Skype skype = null;

    public frmEasySkypeDialog(ISkypeContact contact, SkypeEventEnum skypeEvent, IEasySkypeSettings settings, SKYPE4COMLib.Skype skype)
    {
      this.contact = contact;
      this.skypeEvent = skypeEvent;
      this.pgmSettings = settings;
      this.skype = skype;

      // Controls must exist before SetForm touches them; the null fallback can come after this
      // call because the designer code never reads the settings.
      InitializeComponent();
      if (this.pgmSettings == null)
        this.pgmSettings = new EasySkypeSettings();
    }

    private void SetOutputScreenToSecondary()
    {
      foreach (Screen screen in Screen.AllScreens)
      {
        if (screen.Primary == false)
        {
          Bounds = screen.Bounds;
          break;
        }
      }
    }

    /// <summary>
    /// Point.Empty means no position is saved, so a cursor actually at the screen origin (0,0)
    /// counts as unsaved and is captured again on the next call.
    /// </summary>
    Point oldMouseCursorPosition = Point.Empty;
    /// <summary>
    /// Set only by the ...ThenBack options; FormClosing checks it to decide whether to restore the
    /// cursor.
    /// </summary>
    bool moveBackMouseCursorToOldPosition = false;
    /// <summary>
    /// Saves the cursor position on the first call, then either restores it and clears both state
    /// fields (moveBack) or centres the cursor on a button; Answer and Ok share the answer button,
    /// and NotDefined matches no case, so it only records the position.
    /// </summary>
    private void MoveMouseCursor(MousePositioningEnum mousePositioningOption, bool moveBack)
    {
      if (oldMouseCursorPosition == Point.Empty)
        oldMouseCursorPosition = Cursor.Position;

      if (moveBack)
      {
        Cursor.Position = oldMouseCursorPosition;
        oldMouseCursorPosition = Point.Empty;
        moveBackMouseCursorToOldPosition = false;
        return;
      }

      switch (mousePositioningOption)
      {
        case MousePositioningEnum.MoveToAnswer:
        case MousePositioningEnum.MoveToOk:
          {
            // Location is relative to pnlBottom, so the centre is computed in parent coordinates
            // and then converted: pbAnswer at (10,10) with size 100x100 gives (60,60) inside
            // pnlBottom.
            Cursor.Position = this.pbAnswer.Parent.PointToScreen(new Point(this.pbAnswer.Location.X + (this.pbAnswer.Width / 2), this.pbAnswer.Location.Y + (this.pbAnswer.Height / 2)));
            break;
          }
        case MousePositioningEnum.MoveToAnswerThenBack:
        case MousePositioningEnum.MoveToOkThenBack:
          {
            Cursor.Position = this.pbAnswer.Parent.PointToScreen(new Point(this.pbAnswer.Location.X + (this.pbAnswer.Width / 2), this.pbAnswer.Location.Y + (this.pbAnswer.Height / 2)));
            moveBackMouseCursorToOldPosition = true;
            break;
          }
        case MousePositioningEnum.MoveToCancel:
          {
            // pbCancel has the same parent, pnlBottom, so converting through pbAnswer.Parent gives
            // the correct screen point.
            Cursor.Position = this.pbAnswer.Parent.PointToScreen(new Point(this.pbCancel.Location.X + (this.pbCancel.Width / 2), this.pbCancel.Location.Y + (this.pbCancel.Height / 2)));
            break;
          }
        case MousePositioningEnum.MoveToCancelThenBack:
          {
            Cursor.Position = this.pbAnswer.Parent.PointToScreen(new Point(this.pbCancel.Location.X + (this.pbCancel.Width / 2), this.pbCancel.Location.Y + (this.pbCancel.Height / 2)));
            moveBackMouseCursorToOldPosition = true;
            break;
          }
      }
    }

    /// <summary>
    /// Fallback values only; SetForm overwrites both from the settings before they are used.
    /// </summary>
    int preferredHeightWhenCallActive = 190;
    int preferredWidthWhenCallActive = 522;
    private void SetForm()
    {
      Screen screen = Screen.PrimaryScreen;

      // Takes the first non-primary screen; with a single monitor the primary screen stays
      // selected.
      if (this.pgmSettings.ShowOnSecondaryScreen)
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
      
      preferredHeightWhenCallActive = this.pgmSettings.PreferredDialogHeightWhenCallActive;
      preferredWidthWhenCallActive = this.pgmSettings.PreferredDialogWidthWhenCallActive;

      contactsMenu1.ForeColor = this.pgmSettings.ForeColor;
      contactsMenu1.BackColor = this.pgmSettings.BackColor;
      contactsMenu1.Font = this.pgmSettings.Font;
      contactsMenu1.ItemBorderColor = this.pgmSettings.ItemBorderColor;
      contactsMenu1.ItemBorderThickness = this.pgmSettings.ItemBorderThickness;
      contactsMenu1.SelectedItemBorderThickness = this.pgmSettings.SelectedItemBorderThickness;
      contactsMenu1.SelectedItemBorderColor = this.pgmSettings.SelectedItemBorderColor;
      this.BackColor = this.pgmSettings.BackColor;
      this.pnlControls.BackColor = this.pgmSettings.BackColor;
      this.pnlBottom.BackColor = this.pgmSettings.BackColor;

      int x = screen.WorkingArea.Left;
      int y = screen.WorkingArea.Top;
      // Placing the form on the chosen screen's working area first makes a later maximize happen
      // on that screen.
      this.Location = new Point(x, y);

      string name = "";
      MousePositioningEnum mousePositioningOption = MousePositioningEnum.NotDefined;
      // Fixed gap reserved between the two buttons when the bottom panel width is computed.
      int maxTextWidth = 100;
      switch (this.skypeEvent)
      {
        case SkypeEventEnum.IncommingCall:
          name = this.contact.Name + " ringer...";
          this.pbAnswer.Visible = true;
          this.panel1.Visible = false;
          this.tmrStatus.Enabled = true;
          this.WindowState = FormWindowState.Maximized;
          mousePositioningOption = this.pgmSettings.MousePositioningOnIncommingCall;
          break;
        case SkypeEventEnum.OutgoingCall:
          name = "Ringer till " + this.contact.Name;
          this.pbAnswer.Visible = false;
          this.panel1.Visible = true;
          // Restarts the dot animation with no dot lit.
          noOfDotsVisible = 0;
          this.tmrStatus.Enabled = true;
          this.WindowState = FormWindowState.Maximized;
          mousePositioningOption = this.pgmSettings.MousePositioningOnOutgoingCall;
          break;
        case SkypeEventEnum.CallInProgress:
          this.contactsMenu1.Visible = false;
          this.pbAnswer.Visible = false;
          this.panel1.Visible = false;
          this.pnlBottom.Dock = DockStyle.Fill;
          this.Width = preferredWidthWhenCallActive;
          // Makes the cancel button a square that fills the preferred height minus padding: with
          // 190 and padding 6+6 it is 178x178, and the form becomes 6+6+178 = 190 high.
          this.pbCancel.Height = preferredHeightWhenCallActive - this.pnlBottom.Padding.Top - this.pnlBottom.Padding.Bottom;
          this.pbCancel.Width = pbCancel.Height;
          // pnlBottom is docked to fill, so its width follows the new form width and the button is
          // centred within it.
          this.pbCancel.Left = (this.pnlBottom.Width - this.pbCancel.Width) / 2;
          this.pbCancel.Top = this.pnlBottom.Padding.Top;
          this.Height =  this.pnlBottom.Padding.Top + this.pnlBottom.Padding.Bottom + this.pbCancel.Height;
          
          x = screen.WorkingArea.Left + (screen.WorkingArea.Width - this.Width) / 2;
          // Centres the form horizontally and puts its bottom edge at 99% of the working area
          // height: a working area of 1080 starting at 0 with a 190 form gives y = 1069 - 190 =
          // 879.
          y = screen.WorkingArea.Top + (screen.WorkingArea.Height * 99) / 100 - this.Height;
          this.Location = new Point(x, y);
          this.TopMost = true;
          this.Refresh(); 
          mousePositioningOption = this.pgmSettings.MousePositioningOnCallInProgress;
          break;
      }
      // Only the incoming and outgoing cases maximize the form, so this sizing applies just to
      // them.
      if (WindowState == FormWindowState.Maximized)
      {
        this.pnlBottom.Height = this.pgmSettings.PreferredDialogButtonHeight + this.pnlBottom.Padding.Top + this.pnlBottom.Padding.Bottom;
        // Two buttons plus padding plus the text gap, but never narrower than the contact menu:
        // buttons 100 wide give 200 + 6 + 6 + 100 = 312.
        this.pnlBottom.Width = this.pgmSettings.PreferredDialogButtonWidth * 2 + this.pnlBottom.Padding.Left + this.pnlBottom.Padding.Right + maxTextWidth;
        if (pnlBottom.Width < contactsMenu1.Width)
          pnlBottom.Width = contactsMenu1.Width;
        // The answer button, the cancel button and the dot panel share one size; the answer button
        // and dot panel keep their designer position at the left, and the cancel button moves to
        // the right edge.
        this.pbAnswer.Size = this.pbCancel.Size = this.panel1.Size = new Size(this.pgmSettings.PreferredDialogButtonWidth, this.pgmSettings.PreferredDialogButtonHeight);
        this.pbCancel.Left = this.pnlBottom.Width - this.pnlBottom.Padding.Right - this.pbCancel.Width;
        
        // Centres the menu and bottom panel as one block, with the bottom panel directly under the
        // menu.
        this.contactsMenu1.Location = new Point((this.Width - this.contactsMenu1.Width) / 2, (this.Height - this.contactsMenu1.Height - pnlBottom.Height) / 2);
        this.pnlBottom.Top = this.contactsMenu1.Top + this.contactsMenu1.Height;
        this.pnlBottom.Left = (this.Width - this.pnlBottom.Width) / 2;
      }
      // The menu shows a new contact whose name is the event text, keeping the handle, image and
      // shortcut; for CallInProgress the name stays empty.
      ISkypeContact newContact = new SkypeContact(name, this.contact.SkypeHandle, this.contact.Image, this.contact.ShortCut) ;
      this.contactsMenu1.AddContact(newContact);

      // Runs last so the buttons already have their final positions when the cursor is placed.
      MoveMouseCursor(mousePositioningOption, false);
    }

    /// <summary>
    /// Only an incoming call sets a result here; the form closes in every case.
    /// </summary>
    private void btnAnswer_Click(object sender, EventArgs e)
    {
      switch (this.skypeEvent)
      {
        case SkypeEventEnum.IncommingCall: this.SkypeDialogResult = SkypeDialogResultEnum.AnswerIncommingCall; break;
        case SkypeEventEnum.OutgoingCall: 
          {
            break;
          }
      }
      this.Close();
    }
    
    private void CancelCurrentCall()
    {
    }

    private void WriteToTextFile(string filename, string textToWrite)
    {
      File.AppendAllText(filename, textToWrite);
    }

    private string textFileName = "output.txt";
    /// <summary>
    /// Maps each event kind to its abort or end result; an undefined event closes the form without
    /// changing the result.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      switch (this.skypeEvent)
      {
        case SkypeEventEnum.IncommingCall: SkypeDialogResult = SkypeDialogResultEnum.AbortIncommingCall; break;
        case SkypeEventEnum.OutgoingCall: SkypeDialogResult = SkypeDialogResultEnum.AbortOutgoingCall; break;
        case SkypeEventEnum.CallInProgress:
          {
            SkypeDialogResult = SkypeDialogResultEnum.EndCall;
            break;
          }
      }
      this.Close();
    }

    /// <summary>
    /// Buttons switch to their framed image on hover; any other control wired to this handler gets
    /// a silver background instead.
    /// </summary>
    private void pb_MouseEnter(object sender, EventArgs e)
    {
      if (sender == this.pbAnswer)
        this.pbAnswer.Image = Resources.svara_med_ram;
      else if (sender == this.pbCancel)
        this.pbCancel.Image = Resources.lägga_på_v2_med_ram;
      else
        ((Control)sender).BackColor = Color.Silver;
    }

    private void pb_MouseLeave(object sender, EventArgs e)
    {
      if (sender == this.pbAnswer)
        this.pbAnswer.Image = Resources.svara_v2;
      else if (sender == this.pbCancel)
        this.pbCancel.Image = Resources.lägga_på_v22;
      else
        ((Control)sender).BackColor = this.pnlBottom.BackColor;
    }

    /// <summary>
    /// KeyPreview lets the form see these keys even when a child has focus; Return answers only
    /// while the answer button is visible (incoming calls) and cancels otherwise.
    /// </summary>
    private void frmDialog_KeyUp(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Escape: btnCancel_Click(this.pbCancel, new EventArgs()); break;
        case Keys.Space: btnCancel_Click(this.pbCancel, new EventArgs()); break;
        case Keys.Return:
          if (this.pbAnswer.Visible)
            btnAnswer_Click(this.pbAnswer, new EventArgs());
          else
            btnCancel_Click(this.pbCancel, new EventArgs());
          break;
      }
    }

    /// <summary>
    /// Enabled from the designer, every 500 ms it forces the window to the front and refocuses it
    /// so key presses keep reaching KeyUp.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      frmEasySkypeContacts.ActivateWindow(this.Handle);
      this.Focus();
    }

    private void button1_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Set while the dot panel is being painted; tmrStatus skips advancing the animation while it
    /// is true.
    /// </summary>
    bool updating = false;
    /// <summary>
    /// Fills the panel with one circle in brush; the timer draws the dots on top, so a repaint
    /// covers them until the next tick.
    /// </summary>
    private void panel1_Paint(object sender, PaintEventArgs e)
    {
      this.updating = true;
      e.Graphics.FillEllipse(brush, new Rectangle(0,0, this.panel1.Width, this.panel1.Height));
      updating = false;
    }
    Brush brush = Brushes.DeepSkyBlue;
    Brush brush2 = Brushes.White; 

    int noOfDots = 4;
    /// <summary>
    /// Centres a row of noOfDots circles, lighting the first noOfDotsVisible in brush2: 4 dots of
    /// 20 with gaps of 5 span 95, so in a 100x100 panel the first dot sits at (50-47, 50-10) = (3,
    /// 40).
    /// </summary>
    private void DrawDots(Graphics g)
    {
      updating = true;
      int dotDia = 20;
      int dotDistanceBetweenDots = 5;
      int totalWidth = dotDia * noOfDots + (noOfDots-1) * dotDistanceBetweenDots;
      int firstX = panel1.Width / 2 - totalWidth/2;
      int firstY = panel1.Height / 2 - dotDia/2;

      Rectangle r = new Rectangle(firstX, firstY, dotDia, dotDia);

      for (int i = 0; i < noOfDots; i++)
      {
        if (i < this.noOfDotsVisible)
          g.FillEllipse(this.brush2, r);
        else
          g.FillEllipse(this.brush, r);

        r.Location = new Point(r.Left + dotDia + dotDistanceBetweenDots, r.Top);
      }
      this.updating = false;
    }
    int noOfDotsVisible = 0;
    private void tmrStatus_Tick(object sender, EventArgs e)
    {
      switch (this.skypeEvent)
      {
        case SkypeEventEnum.OutgoingCall: 
          if (!updating)
          {
            // Cycles through 0..noOfDots, so 4 dots give five states, from none lit to all lit,
            // then back to none.
            noOfDotsVisible++;
            if (noOfDotsVisible > noOfDots)
              noOfDotsVisible = 0;
            // Draws at once on a Graphics from CreateGraphics instead of waiting for a Paint
            // event.
            this.DrawDots(this.panel1.CreateGraphics());
          }
          return;
        case SkypeEventEnum.IncommingCall:
          break;
        default:
          return;
      }

      // For incoming calls each tick alternates between clearing the selection and calling
      // SelectNextContact, so the single item switches between its normal and selected border.
      if (this.contactsMenu1.SelectedContact != null)
      {
        this.contactsMenu1.SelectedContact = null;
      }
      else
      {
        this.contactsMenu1.SelectNextContact(true);
      }      
    }

    private void frmEasySkypeDialog_Shown(object sender, EventArgs e)
    {
      // Layout runs here rather than in the constructor, once the form is shown with its handle
      // and real size.
      SetForm();
    }

    private void frmEasySkypeDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Restores the cursor only when a ...ThenBack option moved it.
      if (moveBackMouseCursorToOldPosition)
        MoveMouseCursor(MousePositioningEnum.NotDefined, true);
    }
  }
}
