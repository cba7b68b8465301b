/*
 * Shows an on-screen keyboard on which the user builds a key sequence for each of five switches,
 * then turns each sequence into a "+"-joined list of numeric key codes. The constructor pairs the
 * five text boxes and labels into arrays, creates 98 KeyboardButton objects placed by DrawButton,
 * and localizes captions through the ResourceManager it is given. The state that ties it together
 * is selectedSwitch: focusing a switch box sets it, through a label click or the Shown event as
 * well, and each key click appends that key's sendData to the selected box's Text and its code to
 * its Tag. OK runs TranslateSwitchTextToValue, which rebuilds every Tag from the Text alone,
 * before closing; callers then read results through GetSwitchValue and GetSwitchText.
 */
#pragma warning disable 1591

using System;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

namespace Fenvitra.SwitchSend
{
  public partial class frmKeyboard : Form
  {
    /// <summary>
    /// One button per keyType member, indexed by the member's numeric value; DrawKeyboard replaces
    /// the whole array each time it runs.
    /// </summary>
    private KeyboardButton[] btnKeys;
    /// <summary>
    /// Index 0–4 of the switch box that key clicks write into; it starts at 0 and is changed only
    /// by txtSwitch_Enter.
    /// </summary>
    private int selectedSwitch;
    /// <summary>
    /// Position i here and in lblSwitches belongs to switch i+1, so the Enter and MouseClick
    /// handlers can turn a sender into an index by comparing references.
    /// </summary>
    private TextBox[] txtSwitches;
    private Label[] lblSwitches;
    private System.Resources.ResourceManager resources;
    /// <summary>
    /// Characters whose code is lowered by 32 during translation; å, ä and ö are listed too, but
    /// specialAlfa is tested first, so the shift only ever applies to a–z.
    /// </summary>
    private string lowerCaseAlfa = "abcdefghijklmnopqrstuvwxyzåäö";
    /// <summary>
    /// Tested before lowerCaseAlfa, so these six letters get fixed codes whatever their case, and
    /// upper- and lowercase give the same code.
    /// </summary>
    private string specialAlfa = "åäöÅÄÖ";
    

    /// <summary>
    /// The steps run in a set order: InitializeComponent must create the controls before the arrays
    /// can hold them and before DrawKeyboard sizes keys from pnlKeyboard. SetStrings needs the
    /// stored ResourceManager and the already-sized panels.
    /// </summary>
    public frmKeyboard(System.Resources.ResourceManager resources)
    {
      this.resources = resources;
      this.InitializeComponent();
      this.txtSwitches = new TextBox[5];
      this.txtSwitches[0] = (this.txtSwitch1);
      this.txtSwitches[1] = (this.txtSwitch2);
      this.txtSwitches[2] = (this.txtSwitch3);
      this.txtSwitches[3] = (this.txtSwitch4);
      this.txtSwitches[4] = (this.txtSwitch5);
      this.lblSwitches = new Label[5];
      this.lblSwitches[0] = (this.lblSwitch1);
      this.lblSwitches[1] = (this.lblSwitch2);
      this.lblSwitches[2] = (this.lblSwitch3);
      this.lblSwitches[3] = (this.lblSwitch4);
      this.lblSwitches[4] = (this.lblSwitch5);
      this.selectedSwitch = 0;
      this.DrawKeyboard();
      SetStrings();
	}

    /// <summary>
    /// If a resource key is missing, GetString returns null and the concatenation then yields just
    /// " 1:" and so on, so the labels still show their numbers.
    /// </summary>
    private void SetStrings()
    {
      Text = resources.GetString("s_ChooseKey");

      lblSwitch1.Text = resources.GetString("s_Switch") + " 1:";
      lblSwitch2.Text = resources.GetString("s_Switch") + " 2:";
      lblSwitch3.Text = resources.GetString("s_Switch") + " 3:";
      lblSwitch4.Text = resources.GetString("s_Switch") + " 4:";
      lblSwitch5.Text = resources.GetString("s_Switch") + " 5:";
			
			// The labels are AutoSize, so their width follows the localized text, and the boxes
			// take the rest of the row. Example: panel 892, button panel 93, label 65 gives 892 −
			// 93 − 65 − 8 = 726.
			txtSwitch5.Width = txtSwitch4.Width = txtSwitch3.Width = txtSwitch2.Width = txtSwitch1.Width = pnlSwitches.Width - pnlButtons.Width - lblSwitch1.Width - 8;
			// Puts every box just right of the first label; with a label at Left 5 and width 65
			// the boxes start at 70.
			txtSwitch1.Left = lblSwitch1.Left + lblSwitch1.Width;
			txtSwitch5.Left = txtSwitch4.Left = txtSwitch3.Left = txtSwitch2.Left = txtSwitch1.Left;

			btnCancel.Text = resources.GetString("s_U_Cancel");
			btnOK.Text = resources.GetString("s_U_OK");
    }

    /// <summary>
    /// The declaration order sets each key's button index (0–97), so it must stay in step with
    /// buttonKeyCount, with the font ranges in DrawKeyboard (3–11), and with the offset 61 used for
    /// the q–p row in DrawButton.
    /// </summary>
    public enum keyType
    {
      Scroll, printS, Pause,
      ArrowLeft, ArrowRight, ArrowDown, ArrowUp,
      NumDivide,
      BackSpace, Tab, Return, Shift, Ins, Del, Home, End, PgUp, PgDn,
      F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, NumLock,
      Num0, Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9,
      NumMinus, NumPlus, NumMultiplicate, NumComma, Ctrl, Alt,
      Caps, Esc, Space, paragraf,
      k0, k1, k2, k3, k4, k5, k6, k7, k8, k9, q, w, e, r, t, y, u, i, o, p,
      aa, circumflex, a, b, c, d, f, g, h, j, k, l, m, n, s, v, x, z, ae, oe,
      comma, dot, minus, apostrophe, plus, closeQuote, lesserThen
    };
    /// <summary>
    /// Rebuilds every key from scratch, so dX and dY are recomputed from the panel's current size
    /// each time.
    /// </summary>
    public void DrawKeyboard()
    {
      // Clear only detaches the old buttons; the loop below disposes each one and then its Font,
      // which was created for that button alone.
      pnlKeyboard.Controls.Clear();
      if (this.btnKeys != null)
        foreach (KeyboardButton oldKey in this.btnKeys)
          if (oldKey != null)
          {
            Font oldFont = oldKey.Font;
            oldKey.Dispose();
            oldFont.Dispose();
          }
    	// Must equal the number of keyType members, because each index is cast to keyType and
    	// handed to DrawButton.
    	const int buttonKeyCount = 98;

      this.btnKeys = new KeyboardButton[buttonKeyCount];
      const int startIndex = 0;
      for (int buttonIndex = startIndex; buttonIndex < buttonKeyCount; buttonIndex++)
      {
      	this.btnKeys[buttonIndex] = new KeyboardButton();
				this.pnlKeyboard.Controls.Add(btnKeys[buttonIndex]);
        this.btnKeys[buttonIndex].Click += new System.EventHandler(keyboardButtonClick);
				// Indices 3–11 are the arrow keys, NumDivide, BackSpace, Tab, Return and Shift,
				// whose captions are drawn with symbol fonts; every other key gets a plain 8-point
				// bold font.
				if ((buttonIndex>=3) && (buttonIndex<=9))
					this.btnKeys[buttonIndex].Font = new Font("Symbol", 15f, FontStyle.Bold);
				else if (buttonIndex == 10)
					this.btnKeys[buttonIndex].Font = new Font("Symbol", 18f, FontStyle.Bold);
				else if (buttonIndex==11)
					this.btnKeys[buttonIndex].Font = new Font("Wingdings", 15f, FontStyle.Bold);
				else
					this.btnKeys[buttonIndex].Font = new Font("MSSans Serif", 8f, FontStyle.Bold);
				// Runs after the button is added to the panel and given its Click handler, and
				// sets its caption, Tag, sendData, location and size.
				this.DrawButton((keyType) buttonIndex);
			}
    }

    private void frmKeyboard_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Seeds each box with the Text and Tag of the matching caller label, so key clicks append to
    /// the existing sequence; a null label throws when its Text is read.
    /// </summary>
    public void SetSwitchValues(Label lbl1, Label lbl2, Label lbl3, Label lbl4, Label lbl5)
    {
      this.txtSwitch1.Text = lbl1.Text;
      this.txtSwitch1.Tag = lbl1.Tag;

      this.txtSwitch2.Text = lbl2.Text;
      this.txtSwitch2.Tag = lbl2.Tag;

      this.txtSwitch3.Text = lbl3.Text;
      this.txtSwitch3.Tag = lbl3.Tag;

      this.txtSwitch4.Text = lbl4.Text;
      this.txtSwitch4.Tag = lbl4.Tag;

      this.txtSwitch5.Text = lbl5.Text;
      this.txtSwitch5.Tag = lbl5.Tag;
    }

    /// <summary>
    /// Casts Tag to string; after OK this is the code list built by TranslateSwitchTextToValue,
    /// such as "1+17+67". Before that it is whatever Tag the box last received. Valid indexes are
    /// 0–4.
    /// </summary>
    public string GetSwitchValue(int index)
    {
      return (string) this.txtSwitches[index].Tag;
    }

    /// <summary>
    /// Returns the readable sequence as typed, for example "{CTRL}+c".
    /// </summary>
    public string GetSwitchText(int index)
    {
      return txtSwitches[index].Text;
    }

    /// <summary>
    /// Example for the selected box with Text "" and Tag "1": Ctrl gives Text "{CTRL}" and Tag
    /// "1+17". C then finds a trailing '}', adds "+", and gives Text "{CTRL}+c" and Tag "1+17+67".
    /// A plain character after a plain character gets no separator.
    /// </summary>
    private void keyboardButtonClick(object sender, EventArgs e)
    {
      // Work is done on whichever box selectedSwitch points at, which is box 0 until another box
      // gains focus.
      string currentSwitchText = this.txtSwitches[this.selectedSwitch].Text;
      if (currentSwitchText != "")
      {
        // Om föregående tecken är '}' skall textbox-texten länkas med ett '+'-tecken
        if (currentSwitchText.LastIndexOf('}') == (currentSwitchText.Length - 1))
          this.txtSwitches[this.selectedSwitch].Text = (this.txtSwitches[this.selectedSwitch].Text + "+");
        // Om sendDat innehåller '{' skall det slutgiltiga stränginnehället länkas med '+'-tecken
        else if (((KeyboardButton) sender).sendData.IndexOf("{") != -1)
          this.txtSwitches[this.selectedSwitch].Text = (this.txtSwitches[this.selectedSwitch].Text + "+");
      }
      // textbox-strängen skall länkas med det aktuella knappens tecken
      this.txtSwitches[this.selectedSwitch].Tag = (this.txtSwitches[this.selectedSwitch].Tag + "+" + ((KeyboardButton)sender).Tag.ToString());
      // sendData is the token that goes into the readable text; the numeric code came from the
      // button's Tag on the line before, and a null Tag on the box simply concatenates as empty.
      this.txtSwitches[this.selectedSwitch].Text = (this.txtSwitches[this.selectedSwitch].Text + ((KeyboardButton) sender).sendData);
    }


    /// <summary>
    /// sendData holds the text a click appends, either a literal character or a brace token such as
    /// "{F1}". The inherited Tag holds the numeric code for the same key.
    /// </summary>
    public class KeyboardButton : Button
    {
      public string sendData;
      public KeyboardButton()
      {
      }
    }

    /// <summary>
    /// Places one key on a grid of dX by dY cells measured from an 8-pixel border. Row 0 is the
    /// function row; each later row r sits at r·dY + dY/2, leaving half a row of gap. Cases that
    /// change dX or dY widen or lengthen that key, because the last two statements use them as its
    /// size.
    /// </summary>
    public void DrawButton(keyType theKey)
    {
      int theIndex = (int) theKey;
			const int borderX = 8;
			const int borderY = 8;
			// dY divides by a double (6.5 rows), while dX is integer division over 23 columns. For
			// an 892×270 panel: dY = 254 / 6.5 ≈ 39.08, rounded to 39, and dX = 876 / 23 = 38.
			int dY = System.Convert.ToInt32((pnlKeyboard.Height-2*borderY) / 6.5);
			int dX = System.Convert.ToInt32((pnlKeyboard.Width - 2 * borderX) / 23);
			// Uses the smaller step for both, so keys stay square; in the example both become 38.
			if (dY < dX) dX = dY;
			else dY = dX;
			// Each case offsets from this corner; a key with no offset, such as Esc, stays at (8,
			// 8).
			int x = borderX;
			int y = borderY;
			switch (theKey)
			{
				// Every case sets three things: Text as the caption, Tag as the numeric code that
				// translation also gives for this key, and sendData as the text a click appends.
				case keyType.Esc:
					btnKeys[theIndex].Text = "Esc";
					btnKeys[theIndex].Tag = 27;
					btnKeys[theIndex].sendData = "{ESC}";
					break;
				case keyType.F1:
					x += 2 * dX;
					btnKeys[theIndex].Text = "F1";
					btnKeys[theIndex].Tag = 112;
					btnKeys[theIndex].sendData = "{F1}";
					break;
				case keyType.F2:
					x += 3 * dX;
					btnKeys[theIndex].Text = "F2";
					btnKeys[theIndex].Tag = 113;
					btnKeys[theIndex].sendData = "{F2}";
					break;
				case keyType.F3:
					x += 4 * dX;
					btnKeys[theIndex].Text = "F3";
					btnKeys[theIndex].Tag = 114;
					btnKeys[theIndex].sendData = "{F3}";
					break;
				case keyType.F4:
					x += 5 * dX;
					btnKeys[theIndex].Text = "F4";
					btnKeys[theIndex].Tag = 115;
					btnKeys[theIndex].sendData = "{F4}";
					break;
				case keyType.F5:
					// The added dX/2 leaves a half-key gap between key groups; with dX 38, F5 sits
					// at x = 8 + 228 + 19 = 255.
					x += 6 * dX + dX/2;
					btnKeys[theIndex].Text = "F5";
					btnKeys[theIndex].Tag = 116;
					btnKeys[theIndex].sendData = "{F5}";
					break;
				case keyType.F6:
					x += 7 * dX + dX/2;
					btnKeys[theIndex].Text = "F6";
					btnKeys[theIndex].Tag = 117;
					btnKeys[theIndex].sendData = "{F6}";
					break;
				case keyType.F7:
					x += 8 * dX + dX/2;
					btnKeys[theIndex].Text = "F7";
					btnKeys[theIndex].Tag = 118;
					btnKeys[theIndex].sendData = "{F7}";
					break;
				case keyType.F8:
					x += 9 * dX + dX/2;
					btnKeys[theIndex].Text = "F8";
					btnKeys[theIndex].Tag = 119;
					btnKeys[theIndex].sendData = "{F8}";
					break;
				case keyType.F9:
					x += 11 * dX;
					btnKeys[theIndex].Text = "F9";
					btnKeys[theIndex].Tag = 120;
					btnKeys[theIndex].sendData = "{F9}";
					break;
				case keyType.F10:
					x += 12 * dX;
					btnKeys[theIndex].Text = "F10";
					btnKeys[theIndex].Tag = 121;
					btnKeys[theIndex].sendData = "{F10}";
					break;
				case keyType.F11:
					x += 13 * dX;
					btnKeys[theIndex].Text = "F11";
					btnKeys[theIndex].Tag = 122;
					btnKeys[theIndex].sendData = "{F11}";
					break;
				case keyType.F12:
					x += 14 * dX;
					btnKeys[theIndex].Text = "F12";
					btnKeys[theIndex].Tag = 123;
					btnKeys[theIndex].sendData = "{F12}";
					break;
				case keyType.printS:
					x += 15 * dX + dX/2;
					btnKeys[theIndex].Text = "Prnt Scr";
					btnKeys[theIndex].Tag = 44;
					btnKeys[theIndex].sendData = "{PRTSC}";
					break;
				case keyType.Scroll:
					x += 16 * dX + dX/2;
					btnKeys[theIndex].Text = "Scrl Lck";
					btnKeys[theIndex].Tag = 145;
					btnKeys[theIndex].sendData = "{SCROLLLOCK}";
					break;
				case keyType.Pause:
					x += 17 * dX + dX/2;
					btnKeys[theIndex].Text = "Pse Brk";
					btnKeys[theIndex].Tag = 19;
					btnKeys[theIndex].sendData = "{BREAK}";
					break;
					//rad1
				case keyType.paragraf:
					// First row below the function row: y = 8 + 38 + 19 = 65 with dY 38.
					y += dY + dY/2;
					btnKeys[theIndex].Text = "§";
					btnKeys[theIndex].Tag = 220;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k1:
					y += dY + dY/2;
					x += dX;
					btnKeys[theIndex].Text = "1";
					btnKeys[theIndex].Tag = 49;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k2:
					y += dY + dY/2;
					x += 2 * dX;
					btnKeys[theIndex].Text = "2";
					btnKeys[theIndex].Tag = 50;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k3:
					y += dY + dY/2;
					x += 3 * dX;
					btnKeys[theIndex].Text = "3";
					btnKeys[theIndex].Tag = 51;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k4:
					y += dY + dY/2;
					x += 4 * dX;
					btnKeys[theIndex].Text = "4";
					btnKeys[theIndex].Tag = 52;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k5:
					y += dY + dY/2;
					x += 5 * dX;
					btnKeys[theIndex].Text = "5";
					btnKeys[theIndex].Tag = 53;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k6:
					y += dY + dY/2;
					x += 6 * dX;
					btnKeys[theIndex].Text = "6";
					btnKeys[theIndex].Tag = 55;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k7:
					y += dY + dY/2;
					x += 7 * dX;
					btnKeys[theIndex].Text = "7";
					btnKeys[theIndex].Tag = 55;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k8:
					y += dY + dY/2;
					x += 8 * dX;
					btnKeys[theIndex].Text = "8";
					btnKeys[theIndex].Tag = 56;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k9:
					y += dY + dY/2;
					x += 9 * dX;
					btnKeys[theIndex].Text = "9";
					btnKeys[theIndex].Tag = 57;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.k0:
					y += dY + dY/2;
					x += 10 * dX;
					btnKeys[theIndex].Text = "0";
					btnKeys[theIndex].Tag = 48;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.plus:
					y += dY + dY/2;
					x += 11 * dX;
					btnKeys[theIndex].Text = "+";
					btnKeys[theIndex].Tag = 187;
					btnKeys[theIndex].sendData = "{ADD}";
					break;
				case keyType.closeQuote:
					y += dY + dY/2;
					x += 12 * dX;
					btnKeys[theIndex].Text = "´";
					btnKeys[theIndex].Tag = 219;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.BackSpace:
					y += dY + dY/2;
					x += 13 * dX;
					// Doubling dX here doubles the width that the closing Size uses, so this key
					// is two cells wide.
					dX = 2 * dX;
					btnKeys[theIndex].Text = "¬";
					btnKeys[theIndex].Tag = 8;
					btnKeys[theIndex].sendData = "{BACKSPACE}";
					break;
				case keyType.Ins:
					y += dY + dY/2;
					x += 15 * dX + dX/2;
					btnKeys[theIndex].Text = "Ins";
					btnKeys[theIndex].Tag = 45;
					btnKeys[theIndex].sendData = "{INSERT}";
					break;
				case keyType.Home:
					y += dY + dY/2;
					x += 16 * dX + dX/2;
					btnKeys[theIndex].Text = "Home";
					btnKeys[theIndex].Tag = 36;
					btnKeys[theIndex].sendData = "{HOME}";
					break;
				case keyType.PgUp:
					y += dY + dY/2;
					x += 17 * dX + dX/2;
					btnKeys[theIndex].Text = "PgUp";
					btnKeys[theIndex].Tag = 33;
					btnKeys[theIndex].sendData = "{PGUP}";
					break;
				case keyType.NumLock:
					y += dY + dY/2;
					x += 19 * dX;
					btnKeys[theIndex].Text = "Nm Lck";
					btnKeys[theIndex].Tag = 144;
					btnKeys[theIndex].sendData = "{NUMLOCK}";
					break;
				case keyType.NumDivide:
					y += dY + dY/2;
					x += 20 * dX;
					btnKeys[theIndex].Text = "¸";
					btnKeys[theIndex].Tag = 111;
					btnKeys[theIndex].sendData = "{DIVIDE}";
					break;
				case keyType.NumMultiplicate:
					y += dY + dY/2;
					x += 21 * dX;
					btnKeys[theIndex].Text = "x";
					btnKeys[theIndex].Tag = 106;
					btnKeys[theIndex].sendData = "{MULTIPLY}";
					break;
				case keyType.NumMinus:
					y += dY + dY/2;
					x += 22 * dX;
					btnKeys[theIndex].Text = "-";
					btnKeys[theIndex].Tag = 109;
					btnKeys[theIndex].sendData = "{SUBTRACT}";
					break;
					//rad 2					
				case keyType.Tab:
					// Tab is 1.5 cells wide; Convert.ToInt32 rounds to even at .5, so 38 × 1.5 =
					// 57.
					y += 2 * dY + dY/2;
					dX = System.Convert.ToInt32(dX*1.5);
					btnKeys[theIndex].Text = "®½";
					btnKeys[theIndex].Tag = 9;
					btnKeys[theIndex].sendData = "{TAB}";
					break;
				case keyType.q:
				case keyType.w:
				case keyType.e:
				case keyType.r:
				case keyType.t:
				case keyType.y:
				case keyType.u:
				case keyType.i:
				case keyType.o:
				case keyType.p:
					y += 2 * dY + dY/2;
					// q has index 61 and p has 70, so theIndex − 61 gives columns 0–9 after the
					// 1.5-cell Tab. Example: e (63) at 8 + 57 + 76 = 141. The Tag is the uppercase
					// character code, and sendData the lowercase letter.
					x += System.Convert.ToInt32(dX*1.5)+(theIndex-61)*dX;
					btnKeys[theIndex].Text = theKey.ToString().ToUpper();
					btnKeys[theIndex].Tag = ((int) btnKeys[theIndex].Text[0]);
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text.ToLower();
					break;
				case keyType.aa:
					y += 2 * dY + dY/2;
					x += 10 * dX + System.Convert.ToInt32(dX*1.5);
					btnKeys[theIndex].Text = "Å";
					btnKeys[theIndex].Tag = 221;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text.ToLower();
					break;
				case keyType.circumflex:
					y += 2 * dY + dY/2;
					x += 11 * dX + System.Convert.ToInt32(dX*1.5);
					btnKeys[theIndex].Text = "¨"; 
					btnKeys[theIndex].Tag = 186;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.Return:
					y += 2 * dY + dY/2;
					// Return spans two rows and is 1.2 cells wide: with dX 38, x = 8 + 456 + 68 =
					// 532, width 46 and height 76.
					x += 12 * dX + System.Convert.ToInt32(dX*1.8);
					dX = System.Convert.ToInt32(dX*1.2);
					dY = 2*dY;
					btnKeys[theIndex].Location = new System.Drawing.Point(367, 69);
					btnKeys[theIndex].Size = new System.Drawing.Size(31, 52);
					btnKeys[theIndex].Text = "¿";
					btnKeys[theIndex].Tag = 13;
					btnKeys[theIndex].sendData = "{ENTER}";
					break;
				case keyType.Del:
					y += 2 * dY + dY/2;
					// Starts half a cell after Return's right edge, using the same rounded 1.8 and
					// 1.2 widths.
					x += 12 * dX + System.Convert.ToInt32(dX*1.8)+System.Convert.ToInt32(dX*1.2)+dX/2;
					btnKeys[theIndex].Location = new System.Drawing.Point(413, 69);
					btnKeys[theIndex].Size = new System.Drawing.Size(26, 26);
					btnKeys[theIndex].Text = "Del";
					btnKeys[theIndex].Tag = 46;
					btnKeys[theIndex].sendData = "{DELETE}";
					break;
				case keyType.End:
					y += 2 * dY + dY/2;
					x += 13 * dX + System.Convert.ToInt32(dX*1.8)+System.Convert.ToInt32(dX*1.2)+dX/2;
					btnKeys[theIndex].Text = "End";
					btnKeys[theIndex].Tag = 35;
					btnKeys[theIndex].sendData = "{END}";
					break;
				case keyType.PgDn:
					y += 2 * dY + dY/2;
					x += 14 * dX + System.Convert.ToInt32(dX*1.8)+System.Convert.ToInt32(dX*1.2)+dX/2;
					btnKeys[theIndex].Text = "PgDn";
					btnKeys[theIndex].Tag = 34;
					btnKeys[theIndex].sendData = "{PGDN}";
					break;
				case keyType.Num7:
					y += 2 * dY + dY/2;
					x += 19 * dX;
					btnKeys[theIndex].Text = "7";
					btnKeys[theIndex].Tag = 103;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.Num8:
					y += 2 * dY + dY/2;
					x += 20 * dX;
					btnKeys[theIndex].Text = "8";
					btnKeys[theIndex].Tag = 104;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.Num9:
					y += 2 * dY + dY/2;
					x += 21 * dX;
					btnKeys[theIndex].Text = "9";
					btnKeys[theIndex].Tag = 105;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.NumPlus:
					y += 2 * dY + dY/2;
					x += 22 * dX;
					// A tall key: doubling dY makes it reach into the next row.
					dY = 2*dY;
					btnKeys[theIndex].Text = "+";
					btnKeys[theIndex].Tag = 107;
					btnKeys[theIndex].sendData = "{ADD}";
					break;
					//rad 3
				case keyType.Caps:
					y += 3 * dY + dY/2;
					// 1.8 cells wide; the same rounded width is the left offset of the a–l row, so
					// those keys line up after it.
					dX = System.Convert.ToInt32(dX*1.8);
					btnKeys[theIndex].Location = new System.Drawing.Point(8, 95);
					btnKeys[theIndex].Size = new System.Drawing.Size(47, 26);
					btnKeys[theIndex].Text = "Caps Lock";
					btnKeys[theIndex].Tag = 20;
					btnKeys[theIndex].sendData = "{CAPSLOCK}";
					break;
				case keyType.a:
				case keyType.s:
				case keyType.d:
				case keyType.f:
				case keyType.g:
				case keyType.h:
				case keyType.j:
				case keyType.k:
				case keyType.l:
					y += 3 * dY + dY/2;
					// The position in "asdfghjkl" gives the column, because enum order is
					// alphabetical and not keyboard order. Example: d is column 2, at 8 + 68 + 76
					// = 152.
					x += System.Convert.ToInt32(dX*1.8)+"asdfghjkl".IndexOf(theKey.ToString())*dX;
					btnKeys[theIndex].Text = theKey.ToString().ToUpper();
					btnKeys[theIndex].Tag = ((int) btnKeys[theIndex].Text[0]);
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text.ToLower();
					break;
				case keyType.oe:
					y += 3 * dY + dY/2;
					x += 9 * dX + System.Convert.ToInt32(dX*1.8);
					btnKeys[theIndex].Text = "Ö";
					btnKeys[theIndex].Tag = 192;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text.ToLower();
					break;
				case keyType.ae:
					y += 3 * dY + dY/2;
					x += 10 * dX + System.Convert.ToInt32(dX*1.8);
					btnKeys[theIndex].Text = "Ä";
					btnKeys[theIndex].Tag = 222;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text.ToLower();
					break;
				case keyType.apostrophe:
					y += 3 * dY + dY/2;
					x += 11 * dX + System.Convert.ToInt32(dX*1.8);
					btnKeys[theIndex].Text = "'";
					btnKeys[theIndex].Tag = 191;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.Num4:
					y += 3 * dY + dY/2;
					x += 19 * dX;
					btnKeys[theIndex].Text = "4";
					btnKeys[theIndex].Tag = 100;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.Num5:
					y += 3 * dY + dY/2;
					x += 20 * dX;
					btnKeys[theIndex].Text = "5";
					btnKeys[theIndex].Tag = 101;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.Num6:
					y += 3 * dY + dY/2;
					x += 21 * dX;
					btnKeys[theIndex].Text = "6";
					btnKeys[theIndex].Tag = 102;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
					//rad 4
				case keyType.Shift:
					y += 4 * dY + dY/2;
					// Shift's width is its own cell plus 1.46 cells: 38 + 55 = 93.
					dX += System.Convert.ToInt32(dX*1.46);
					btnKeys[theIndex].Text = "ñ";
					btnKeys[theIndex].Tag = 16;
					btnKeys[theIndex].sendData = "{SHIFT}";
					break;
				case keyType.lesserThen:
					y += 4 * dY + dY/2;
					x += System.Convert.ToInt32(dX*1.46);
					btnKeys[theIndex].Text = "<";
					btnKeys[theIndex].Tag = 226;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.z:
				case keyType.x:
				case keyType.c:
				case keyType.v:
				case keyType.b:
				case keyType.n:
				case keyType.m:
					y += 4 * dY + dY/2;
					// z–m start one cell after the 1.46-cell offset, so z sits at 8 + 55 + 38 =
					// 101; the position in "zxcvbnm" gives the rest.
					x += System.Convert.ToInt32(dX*1.46)+("zxcvbnm".IndexOf(theKey.ToString())+1)*dX;
					btnKeys[theIndex].Text = theKey.ToString().ToUpper();
					btnKeys[theIndex].Tag = ((int) btnKeys[theIndex].Text[0]);
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text.ToLower();
					break;
				case keyType.comma:
					y += 4 * dY + dY/2;
					x += 8 * dX + System.Convert.ToInt32(dX*1.46);
					btnKeys[theIndex].Text = ",";
					btnKeys[theIndex].Tag = 188;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.dot:
					y += 4 * dY + dY/2;
					x += 9 * dX + System.Convert.ToInt32(dX*1.46);
					btnKeys[theIndex].Text = ".";
					btnKeys[theIndex].Tag = 190;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.minus:
					y += 4 * dY + dY/2;
					x += 10 * dX + System.Convert.ToInt32(dX*1.46);
					btnKeys[theIndex].Text = "-";
					btnKeys[theIndex].Tag = 189;
					btnKeys[theIndex].sendData = "{SUBTRACT}";
					break;
				case keyType.ArrowUp:
					y += 4 * dY + dY/2;
					x += 16 * dX + dX/2;
					btnKeys[theIndex].Text = "\u00AD";
					btnKeys[theIndex].Tag = 37;
					btnKeys[theIndex].sendData = "{UP}";
					break;
				case keyType.Num1:
					y += 4 * dY + dY/2;
					x += 19 * dX;
					btnKeys[theIndex].Text = "1";
					btnKeys[theIndex].Tag = 97;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.Num2:
					y += 4 * dY + dY/2;
					x += 20 * dX;
					btnKeys[theIndex].Text = "2";
					btnKeys[theIndex].Tag = 98;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.Num3:
					y += 4 * dY + dY/2;
					x += 21 * dX;
					btnKeys[theIndex].Text = "3";
					btnKeys[theIndex].Tag = 99;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
					//rad 5
				case keyType.Ctrl:
					y += 5 * dY + dY/2;
					// Ctrl is 1.5 cells (57 wide); Alt and Space use this same width as part of
					// their left offset.
					dX = System.Convert.ToInt32(dX*1.5);
					btnKeys[theIndex].Location = new System.Drawing.Point(8, 147);
					btnKeys[theIndex].Size = new System.Drawing.Size(46, 26);
					btnKeys[theIndex].Text = "Ctrl";
					btnKeys[theIndex].Tag = 17;
					btnKeys[theIndex].sendData = "{CTRL}";
					break;
				case keyType.Alt:
					y += 5 * dY + dY/2;
					// Alt sits after Ctrl and a 1.46-cell gap: 8 + 57 + 55 = 120, and it is 55
					// wide.
					x += System.Convert.ToInt32(dX*1.5)+System.Convert.ToInt32(dX*1.46);
					dX = System.Convert.ToInt32(dX*1.46);
					btnKeys[theIndex].Text = "Alt";
					btnKeys[theIndex].Tag = 18;
					btnKeys[theIndex].sendData = "{ALT}";
					break;
				case keyType.Space:
					y += 5 * dY + dY/2;
					// Space sits after Ctrl and two 1.46-cell steps (8 + 57 + 110 = 175) and is
					// round(38 × 5.46) = 207 wide.
					x += System.Convert.ToInt32(dX*1.5)+2*System.Convert.ToInt32(dX*1.46);
					dX = System.Convert.ToInt32(dX*5.46);
					btnKeys[theIndex].Text = "Space";
					btnKeys[theIndex].Tag = 32;
					btnKeys[theIndex].sendData = "{SPACE}";
					break;
				case keyType.ArrowLeft:
					y += 5 * dY + dY/2;
					x += 15 * dX + dX/2;
					btnKeys[theIndex].Text = "¬";
					btnKeys[theIndex].Tag = 37;
					btnKeys[theIndex].sendData = "{LEFT}";
					break;
				case keyType.ArrowDown:
					y += 5 * dY + dY/2;
					x += 16 * dX + dX/2;
					btnKeys[theIndex].Text = "¯";
					btnKeys[theIndex].Tag = 40;
					btnKeys[theIndex].sendData = "{DOWN}";
					break;
				case keyType.ArrowRight:
					y += 5 * dY + dY/2;
					x += 17 * dX + dX/2;
					btnKeys[theIndex].Text = "®";
					btnKeys[theIndex].Tag = 39;
					btnKeys[theIndex].sendData = "{RIGHT}";
					break;
				case keyType.Num0:
					y += 5 * dY + dY/2;
					x += 19 * dX;
					// Num0 is two cells wide; the next key, NumComma, is placed at column 21 on
					// its own.
					dX = 2*dX;
					btnKeys[theIndex].Text = "0";
					btnKeys[theIndex].Tag = 96;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
				case keyType.NumComma:
					y += 5 * dY + dY/2;
					x += 21 * dX;
					btnKeys[theIndex].Text = ",";
					btnKeys[theIndex].Tag = 110;
					btnKeys[theIndex].sendData = btnKeys[theIndex].Text;
					break;
			}
			// Runs after the switch and uses the case's x, y and possibly changed dX and dY, so
			// these two statements decide where each key finally sits and how big it is.
			btnKeys[theIndex].Location = new System.Drawing.Point(x, y);
			btnKeys[theIndex].Size = new System.Drawing.Size(dX, dY); 
		}

    /// <summary>
    /// Moves the highlight from the old selection to the focused box and its label, then makes that
    /// box the target for key clicks. The Shown event and label clicks reach here through Focus.
    /// </summary>
    private void txtSwitch_Enter(object sender, EventArgs e)
    {
      int i = -1;
      for (int j = 0; j < this.txtSwitches.Length; j++)
      {
        if (sender == this.txtSwitches[j])
        {
          i = j;
          break;
        }
      }
      // A sender that is not one of the five boxes leaves the selection and highlight unchanged.
      if (i < 0) return;
      // The old pair goes back to the panel colour before the new pair is coloured, so only one
      // switch stays highlighted, even when old and new are the same.
      this.lblSwitches[this.selectedSwitch].BackColor = this.pnlSwitches.BackColor;
      this.txtSwitches[this.selectedSwitch].BackColor = this.pnlSwitches.BackColor;
      this.lblSwitches[i].BackColor = Color.Goldenrod;
      this.txtSwitches[i].BackColor = Color.Goldenrod;
      this.selectedSwitch = i;
    }

    /// <summary>
    /// Maps the clicked label to its box by array position and focuses it; the box's Enter handler
    /// then does the selecting.
    /// </summary>
    private void lblSwitch_MouseClick(object sender, MouseEventArgs e)
    {
      int i = -1;
      for (int j = 0; j < this.lblSwitches.Length; j++)
      {
        if (sender == this.lblSwitches[j])
        {
          i = j;
          break;
        }
      }
      if (i < 0) return;
      // Focus goes through txtSwitch_Enter, which is what actually updates selectedSwitch.
      this.txtSwitches[i].Focus();
    }

    private void frmKeyboard_Activated(object sender, EventArgs e)
    {
    }

    private void frmKeyboard_VisibleChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Rebuilding keeps key size and placement proportional to the panel's new dimensions.
    /// </summary>
    private void pnlKeyboard_Resize(object sender, EventArgs e)
    {
      this.DrawKeyboard();
    }

    /// <summary>
    /// Rebuilds each Tag from Text alone, discarding codes gathered during clicks. The result
    /// starts with the switch number 1–5, followed by "+code" for each key. Example: "{CTRL}+c" in
    /// box 0 gives "1+17+67".
    /// </summary>
    private void TranslateSwitchTextToValue()
    {
      for (int i = 0; i < 5; i++)
      {
        // The first element names the switch, one-based, ahead of any key codes.
        string str = Convert.ToString(i+1);
        string text = this.txtSwitches[i].Text;
        // Characters are walked one at a time; a brace token moves k to its closing brace, so the
        // loop's k++ resumes just after it.
        for (int k=0; k < text.Length; k++)
        {
          // Brace tokens are matched as whole strings, so "{F1}" and "{F10}" are told apart by
          // their full text.
          if (text[k] == '{')
          {
            // IndexOf on the tail gives a relative position, and adding k makes it absolute; with
            // no '}' the result is −1 + k.
            int ind1 = text.Substring(k).IndexOf('}')+k;
            // An unterminated '{' takes the rest of the text as its token, which then matches no
            // case and adds nothing.
            if (ind1 < k) ind1 = text.Length - 1;
            string command = text.Substring(k,ind1-k+1);
            // Several tokens share a code, so the same key can be written in either spelling. A
            // token that matches no case adds nothing to str.
            switch (command)
            {
              case "{SHIFT}":
                str = str + "+16";
                break;
              case "{ALT}":
                str = str + "+18";
                break;
              case "{CTRL}":
                str = str + "+17";
                break;
              case "{SPACE}":
              case "{BLANK}":
                str = str + "+32";
                break;
              case "{VNSTER}":
              case "{LEFT}":
                str = str + "+37";
                break;
              case "{UPP}":
              case "{UP}":
                str = str + "+38";
                break;
              case "{HGER}":
              case "{RIGHT}":
                str = str + "+39";
                break;
              case "{NER}":
              case "{DOWN}":
                str = str + "+40";
                break;
              case "{RADERA}":
              case "{BACKSPACE}":
                str = str + "+8";
                break;
              case "{F1}":
                str = str + "+112";
                break;
              case "{F2}":
                str = str + "+113";
                break;
              case "{F3}":
                str = str + "+114";
                break;
              case "{F4}":
                str = str + "+115";
                break;
              case "{F5}":
                str = str + "+116";
                break;
              case "{F6}":
                str = str + "+117";
                break;
              case "{F7}":
                str = str + "+118";
                break;
              case "{F8}":
                str = str + "+119";
                break;
              case "{F9}":
                str = str + "+120";
                break;
              case "{F10}":
                str = str + "+121";
                break;
              case "{F11}":
                str = str + "+122";
                break;
              case "{F12}":
                str = str + "+123";
                break;
              case "{ESC}":
                str = str + "+27";
                break;
              case "{PRTSC}":
                str = str + "+44";
                break;
              case "{SCROLLLOCK}":
                str = str + "+145";
                break;
              case "{BREAK}":
                str = str + "+19";
                break;
              case "{INSERT}":
                str = str + "+45";
                break;
              case "{HOME}":
                str = str + "+36";
                break;
              case "{PGUP}":
                str = str + "+33";
                break;
              case "{PGDN}":
                str = str + "+34";
                break;
              case "{END}":
                str = str + "+35";
                break;
              case "{DELETE}":
                str = str + "+46";
                break;
              case "{NUMLOCK}":
                str = str + "+144";
                break;
              case "{DIVIDE}":
                str = str + "+111";
                break;
              case "{MULTIPLY}":
                str = str + "+106";
                break;
              case "{SUBTRACT}":
                str = str + "+109";
                break;
              case "{ADD}":
                str = str + "+107";
                break;
              case "{ENTER}":
                str = str + "+13";
                break;
              case "{CAPSLOCK}":
                str = str + "+20";
                break;
              case "{TAB}":
                str = str + "+9";
                break;
            }
            // Skips past the whole token; a '+' placed after it is then skipped by the branch
            // below.
            k = ind1;
          } 
          else if (text[k] != '+')
          {
            // The character's UTF-16 code; it is used as is unless one of the branches below
            // replaces it.
            int ind = Convert.ToInt32(text[k]);
            // Checked first, so å/ä/ö never fall into the lowercase branch and its −32 shift.
            if (this.specialAlfa.IndexOf(text[k]) != -1)
            {
              switch (text[k])
              {
                case 'Å':
                case 'å':
                  str = str + "+221";
                  break;
                case 'Ä':
                case 'ä':
                  str = str + "+222";
                  break;
                case 'Ö':
                case 'ö':
                  str = str + "+192";
                  break;
              }
            } 
            else if (".,'<§´¨".IndexOf(text[k]) != -1)
            {
              // Punctuation keys send the code their button carries (the main keys, drawn after
              // the number pad's ','): their character codes are other keys ('.' 46 = Delete,
              // ',' 44 = Print Screen, ''' 39 = Right arrow).
              string key = text[k].ToString();
              // Tag holds a boxed int, so the concatenation adds its decimal value. Each of the
              // seven listed characters is the sendData of some button, so a match is found.
              str = str + "+" + Array.FindLast(this.btnKeys, b => b.sendData == key).Tag;
            }
            else if (this.lowerCaseAlfa.IndexOf(text[k]) != -1)
            {
              // Lowercase a–z map to their uppercase codes, so 'c' (99) gives 67, the same code
              // the C button carries; uppercase letters and digits keep their own codes.
              ind = ind - 32;
              str = str + "+" + ind;
            }             
            else
              str = str + "+" + ind;
          }
        }
        // Replaces whatever Tag the box had, including anything copied in by SetSwitchValues, with
        // the string list.
        this.txtSwitches[i].Tag = str;
      }
    }

    /// <summary>
    /// Cancel carries no handler, so only OK refreshes the Tags before the dialog closes.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      // Must come before DialogResult is set, since setting it ends a modal dialog and callers
      // then read the Tags.
      TranslateSwitchTextToValue();
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void txtSwitch3_TextChanged(object sender, EventArgs e)
    {
		
    }

    /// <summary>
    /// Focusing the first box runs txtSwitch_Enter, which highlights switch 1 to match the initial
    /// selectedSwitch of 0.
    /// </summary>
    private void frmKeyboard_Shown(object sender, EventArgs e)
    {
      this.txtSwitches[0].Focus();
    }
  }
}
