/*
 * Edits, stores and prints envelope addresses, with speech, recorded sounds or braille input
 * echoing each key. Saved addresses are loaded into the sorted combo box when the form is built
 * and written back to the same file when it closes. Picking an entry copies its text into the rich
 * text box, and the menu saves, deletes or prints that text on a C4, C5 or C6 envelope. Printing
 * first fills textLeftToPrint in PrintEnvelope; the PrintPage handler then draws that text centred
 * on one landscape page. The KeyDown, KeyPress and KeyUp handlers run in that order for each key,
 * sharing numkeyPressed and the speech service's busy state to decide whether a key is spoken,
 * played, edited or swallowed.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Collections.Generic;
using System.Resources;
using Fenvitra.WinSpeech.Communication;
using Fenvitra;
using Fenvitra.WinSpeech.Enums;
using WMPLib;

namespace Fenvitra.Printing
{
    /// <summary>
    /// Of the settings passed to the constructor, only brailleEnabled changes afterward, through
    /// ToggleKeyboard; the other mutable fields are numkeyPressed, lastSelectedMenuItem and the
    /// print buffer.
    /// </summary>
    public class frmPrintEnvelope : Form
    {
        /// <summary>
        /// The setter keeps the Save menu item in step with the flag: Save is enabled only while
        /// the text box holds unsaved changes, so setting true disables it and setting false
        /// enables it.
        /// </summary>
        public bool AdressSaved
        {
            get { return adressSaved; }
            set { adressSaved = value; mnuSave.Enabled = !adressSaved; }
        }
        /// <summary>
        /// Starts true, matching the designer, which creates mnuSave disabled.
        /// </summary>
        private bool adressSaved = true;

        /// <summary>
        /// A single PrintDocument serves every print; its PrintPage handler is attached once in the
        /// constructor, so later prints only change its page and printer settings.
        /// </summary>
        private PrintDocument printDocument = new PrintDocument();
        /// <summary>
        /// Hands the address text from PrintEnvelope to printDocument_PrintPage; PrintEnvelope
        /// replaces it with a fresh builder before each print.
        /// </summary>
        private StringBuilder textLeftToPrint = new StringBuilder();
        private int printPageNumber = 1;

        private Fenvitra.WinSpeech.Communication.WinSpeechPipeServerService
                            wsService;
        /// <summary>
        /// Read by the constructor through Utilities.LoadList and written by the FormClosing
        /// handler through Utilities.SaveList.
        /// </summary>
        private string AddressesFilename;
        private SpeakService2 speakService;
        private List<Macro> macros = new List<Macro>();
        /// <summary>
        /// File names are appended straight to this prefix, as in FemaleSoundPath + "k_a.wav" or
        /// FemaleSoundPath + "65.wav", so the prefix has to end with a path separator.
        /// </summary>
        private string FemaleSoundPath;
        private string MaleSoundPath;
        private string PrinterName;
        private string WavFilePath;
        private string MP3FilePath;
        /// <summary>
        /// Only passed on to Utilities.GetDateString when F10 or F11 speaks or inserts the date.
        /// </summary>
        private string SamiRecordedSoundsPath;
        /// <summary>
        /// When false, F2 switches to the first voice and does nothing more; no sound-file chooser
        /// opens.
        /// </summary>
        private bool userGetSounds = false;
        /// <summary>
        /// Says whether braille input is available at all; ToggleKeyboard does nothing without it.
        /// </summary>
        private bool useBraille = false;
        private bool useNumbersBraille = false;
        /// <summary>
        /// The braille key handling in KeyDown, KeyPress and KeyUp runs only while both useBraille
        /// and this flag are true; F4 flips this flag through ToggleKeyboard.
        /// </summary>
        private bool brailleEnabled = false;
        private bool useDigitalTime = false;
        /// <summary>
        /// Set in KeyDown when speak-number mode is on and the key is a numpad digit or numpad
        /// operator. KeyPress, which runs next for the same key, swallows the character that key
        /// produces and clears the flag, so the numpad acts as a command pad instead of typing.
        /// </summary>
        private bool numkeyPressed = false;

        /// <summary>
        /// Remembers the last item MenuItemPaint moved the mouse pointer to, so repeated paints of
        /// the same selected item do not move it again.
        /// </summary>
        ToolStripMenuItem lastSelectedMenuItem = null;


        ResourceManager resources;
        string language;

        BrailleService braille;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbAdresses;
        private System.Windows.Forms.RichTextBox RTBAdress;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintC4;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintC5;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintC6;
        private AxWMPLib.AxWindowsMediaPlayer wmPlayer;


        /// <summary>
        /// One saved address: the name shown in the combo box and the full text placed in the
        /// editor. Instances travel boxed in the ArrayList given to Utilities.LoadList and
        /// Utilities.SaveList.
        /// </summary>
        [Serializable]
        private struct Adress
        {
            private string name;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            private string adress;
            public string FullAdress
            {
                get { return adress; }
                set { adress = value; }
            }
            /// <summary>
            /// The name is whatever mnuSave_Click passes, which is the first line of the address
            /// text.
            /// </summary>
            public Adress(string name, string adress)
            {
                this.name = name;
                this.adress = adress;
            }
            /// <summary>
            /// The combo box shows this text, and because the designer sets Sorted it is also the
            /// sort key, so entries are ordered by their first line.
            /// </summary>
            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>
        /// Order matters here. SpeakService2 is built over the same wsService that the key handlers
        /// query. InitializeComponent must run before CheckPaperKindSupported, which sets the
        /// Enabled state of menu items it creates. The combo box is filled before SetStrings
        /// replaces the designer texts with resource strings for the chosen language.
        /// </summary>
        public frmPrintEnvelope(ResourceManager resources, string language, WinSpeechPipeServerService wsService, List<Macro> macros,
            string wavFilePath, string femaleSoundPath, string maleSoundPath, string mP3FilePath, string printerName, string samiRecordedSoundsPath,
            bool userGetSounds, bool useBraille, bool useNumbersBraille, bool useDigitalTime, bool brailleEnabled, BrailleService braille, string addressesFilename) 
        {
            this.resources = resources;
            this.language = language;
            this.wsService = wsService;
            this.macros = macros;
            this.WavFilePath = wavFilePath;
            this.MP3FilePath = mP3FilePath;
            this.PrinterName = printerName;
            this.AddressesFilename = addressesFilename;
            this.FemaleSoundPath = femaleSoundPath;
            this.MaleSoundPath = maleSoundPath;
            this.SamiRecordedSoundsPath = samiRecordedSoundsPath;
            this.userGetSounds = userGetSounds;
            this.useBraille = useBraille;
            this.useNumbersBraille = useNumbersBraille;
            this.braille = braille;
            this.useDigitalTime = useDigitalTime;
            this.brailleEnabled = brailleEnabled;
            speakService = new SpeakService2(wsService, resources, language);
            InitializeComponent();
            // Attached only here, so the handler runs once per page for every later call to
            // printDocument.Print.
            printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
            // Disables all three envelope items first, then enables those the configured printer
            // can feed.
            CheckPaperKindSupported();
            ArrayList al = new ArrayList();
            // LoadList fills al through the ref parameter.
            Utilities.LoadList(addressesFilename, ref al);
            // Each element is unboxed as Adress, so any other object in the loaded list throws
            // InvalidCastException and stops the constructor.
            foreach (Adress a in al)
                cbAdresses.Items.Add(a);
            SetStrings();
        }

        /// <summary>
        /// Every visible caption comes from the ResourceManager passed in; a key missing from the
        /// resources yields a null caption.
        /// </summary>
        public void SetStrings()
        {
            this.Text = resources.GetString("s_PrintEnvelope");
            mnuFile.Text = resources.GetString("s_U_File");
            mnuNew.Text = resources.GetString("s_U_New");
            mnuSave.Text = resources.GetString("s_U_Save");
            mnuDelete.Text = resources.GetString("s_U_Del");
            mnuPrint.Text = resources.GetString("s_U_Print");
            mnuPrintC4.Text = resources.GetString("s_C4Envelope");
            mnuPrintC5.Text = resources.GetString("s_C5Envelope");
            mnuPrintC6.Text = resources.GetString("s_C6Envelope");
            mnuExit.Text = resources.GetString("s_U_Stop");
            btnOK.Text = resources.GetString("s_OK");
        }

        /// <summary>
        /// All three envelope items start disabled and each is enabled only when a paper size of
        /// that PaperKind is listed by the printer named in PrinterName. If that name is not a
        /// valid printer, every one stays disabled.
        /// </summary>
        private bool CheckPaperKindSupported()
        {
            mnuPrintC6.Enabled =
            mnuPrintC5.Enabled =
            mnuPrintC4.Enabled = false;
            bool supported = false;
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            settings.PrinterName = PrinterName;
            if (settings.IsValid)
            {
                foreach (PaperSize size in settings.PaperSizes)
                {
                    // Drivers can report paper kinds whose numeric value is not a member of
                    // PaperKind; those sizes are skipped here.
                    if (System.Enum.IsDefined(size.Kind.GetType(), size.Kind))
                    {
                        if (PaperKind.C4Envelope == size.Kind) mnuPrintC4.Enabled = true;
                        if (PaperKind.C5Envelope == size.Kind) mnuPrintC5.Enabled = true;
                        if (PaperKind.C6Envelope == size.Kind) mnuPrintC6.Enabled = true;
                    }
                }
            }
            return supported;
        }

        /// <summary>
        /// Blank or whitespace-only text prints nothing. Otherwise the text is copied into
        /// textLeftToPrint, the printer's sizes are searched for the requested kind, and only if
        /// one is found is the page set to that size in landscape and printed. An invalid printer
        /// or a missing size returns without any message.
        /// </summary>
        private void PrintEnvelope(PaperKind paperKind)
        {
            if (RTBAdress.Text.Trim() != "")
            {
                // Reset before each print together with the buffer below.
                this.printPageNumber = 1;
                this.textLeftToPrint = new StringBuilder();
                this.textLeftToPrint.Append(RTBAdress.Text);
                System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
                settings.PrinterName = PrinterName;
                if (settings.IsValid)
                {
                    PaperSize curPaper = null;
                    foreach (PaperSize size in settings.PaperSizes)
                    {
                        if (System.Enum.IsDefined(size.Kind.GetType(), size.Kind))
                        {
                            // Later matches overwrite earlier ones, so if the driver lists the
                            // same kind twice, the last entry is used.
                            if (paperKind == size.Kind)
                                curPaper = size;
                        }
                    }
                    if (curPaper != null)
                    {    
                        PageSettings p = new PageSettings();
                        p.PrinterSettings = settings;
                        p.PaperSize = curPaper;
                        p.Landscape = true;
                        // Both the page settings and the printer settings are replaced on each
                        // print, so choosing another envelope size does not depend on the previous
                        // one.
                        printDocument.DefaultPageSettings = p;
                        printDocument.PrinterSettings = settings;
                        // Print raises PrintPage, which draws the text from textLeftToPrint.
                        printDocument.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the whole text on a single page, since HasMorePages is left false. The printable
        /// area is the page bounds minus the four margins. A box 10 units larger than the measured
        /// text is centred in that area. Example: bounds X 0 and width 900 with left and right
        /// margins of 100 give an area of X 100, width 700. Text measured 289.6 wide rounds to 290,
        /// plus 10 gives 300, so x = 350 - 150 + 100 = 300.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            string text = textLeftToPrint.ToString();
            System.Drawing.Font font = new System.Drawing.Font("Arial", 14, FontStyle.Regular);
            SizeF estimatedSize = e.Graphics.MeasureString(text, font);
            // Rectangle is a struct, so shrinking this copy leaves e.PageSettings.Bounds
            // unchanged.
            Rectangle m_Margins = e.PageSettings.Bounds;
            m_Margins.Height -= e.PageSettings.Margins.Top;
            m_Margins.Height -= e.PageSettings.Margins.Bottom;
            m_Margins.Width -= e.PageSettings.Margins.Left;
            m_Margins.Width -= e.PageSettings.Margins.Right;
            m_Margins.X += e.PageSettings.Margins.Left;
            m_Margins.Y += e.PageSettings.Margins.Top;
            // Convert.ToInt32 rounds the measured float to the nearest integer; the extra 10
            // leaves slack around the text.
            int width = Convert.ToInt32(estimatedSize.Width) + 10;
            int height = Convert.ToInt32(estimatedSize.Height) + 10;
            // Integer division truncates odd sizes (301 / 2 gives 150). Text wider than the area
            // yields an x left of the margin.
            int x = Convert.ToInt32((m_Margins.Width / 2) - (width / 2)) + m_Margins.X;
            int y = Convert.ToInt32((m_Margins.Height / 2) - (height / 2)) + m_Margins.Y;
            Rectangle newBounds = new Rectangle(x, y, width, height);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            // The rectangle fits the measured text, so nothing is cut off; unclipped, Mono also prints it (libgdiplus places text
            // ignoring the page unit, outside the clip of this rectangle).
            sf.FormatFlags = StringFormatFlags.NoClip;
            e.Graphics.DrawString(text, font, Brushes.Black, newBounds, sf);
        }

        /// <summary>
        /// The C4, C5 and C6 items differ only in the PaperKind handed to PrintEnvelope.
        /// </summary>
        private void mnuPrintC4_Click(object sender, EventArgs e)
        {
            PrintEnvelope(PaperKind.C4Envelope);
        }

        private void mnuPrintC5_Click(object sender, EventArgs e)
        {
            PrintEnvelope(PaperKind.C5Envelope);
        }

        private void mnuPrintC6_Click(object sender, EventArgs e)
        {
            PrintEnvelope(PaperKind.C6Envelope);
        }

        /// <summary>
        /// Setting SelectedIndex to -1 raises SelectedIndexChanged, which disables Delete and
        /// Print. Clear can raise TextChanged, which marks the text unsaved, so AdressSaved is
        /// reset to true only after both.
        /// </summary>
        private void mnuNew_Click(object sender, EventArgs e)
        {
            cbAdresses.SelectedIndex = -1;
            RTBAdress.Clear();
            AdressSaved = true;
        }

        /// <summary>
        /// The first line of the text becomes the display name. Any selected entry is removed and
        /// the new one added, so saving an edited entry replaces it and the sorted list re-sorts
        /// it. Selecting the new item raises SelectedIndexChanged, which writes FullAdress back
        /// into the text box, so AdressSaved is set last, after that handler has run.
        /// </summary>
        private void mnuSave_Click(object sender, EventArgs e)
        {
            if (RTBAdress.Text.Trim() != "")
            {
                // Lines[0] can be empty: text "\nMain St" passes the Trim test, yet its first line
                // is "", giving the entry an empty name.
                string name = RTBAdress.Lines[0];
                Adress newAdress = new Adress(name, RTBAdress.Text);
                if (cbAdresses.SelectedItem != null)
                    cbAdresses.Items.Remove(cbAdresses.SelectedItem);
                cbAdresses.Items.Add(newAdress);
                cbAdresses.SelectedItem = newAdress;
                AdressSaved = true;
            }
        }

        /// <summary>
        /// Only the list entry goes; the text box keeps its text, and the list change reaches the
        /// file only when the form closes.
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            if (cbAdresses.SelectedIndex > -1)
            {
                cbAdresses.Items.Remove(cbAdresses.SelectedItem);
            }
        }

        /// <summary>
        /// Delete and Print are enabled only while an entry is selected. Loading FullAdress into
        /// the text box raises TextChanged, which re-evaluates Print from the text and marks the
        /// text unsaved.
        /// </summary>
        private void cbAdresses_SelectedIndexChanged(object sender, EventArgs e)
        {
            mnuDelete.Enabled =
            mnuPrint.Enabled = cbAdresses.SelectedItem != null;
            if (cbAdresses.SelectedItem != null)
            {
                RTBAdress.Text = ((Adress)cbAdresses.SelectedItem).FullAdress;
            }
        }

        /// <summary>
        /// Print follows whether the text is non-blank, overriding the value set from the
        /// selection. Every change, including text loaded from the list, sets AdressSaved to false
        /// and so enables Save.
        /// </summary>
        private void RTBAdress_TextChanged(object sender, EventArgs e)
        {
            mnuPrint.Enabled = RTBAdress.Text.Trim() != "";
            AdressSaved = false;
        }

        /// <summary>
        /// Every combo box entry is written back in its sorted order, whatever AdressSaved says;
        /// text still in the editor that was never saved is not added.
        /// </summary>
        private void frmPrintEnvelope_FormClosing(object sender, FormClosingEventArgs e)
        {
            ArrayList al = new ArrayList();
            foreach (Adress a in cbAdresses.Items)
                al.Add(a);
            Utilities.SaveList(AddressesFilename, ref al);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, so the list is written here as well.
            Close();
        }

        #region events

        /// <summary>
        /// Runs first for each key. In braille mode, special keys pass untouched, braille input
        /// keys go to braille.KeyDown, and all other keys are marked handled, but the method
        /// carries on. Next it records numkeyPressed and applies the speech gate: while speech is
        /// still running, the key is swallowed unless breaking is allowed, the key is Ctrl, or it
        /// is the numpad divide key in number mode. Finally Delete and Backspace announce the
        /// character about to be removed, read before the control removes it.
        /// </summary>
        private void RTBAdress_KeyDown(object sender, KeyEventArgs e)
        {
            if (useBraille && brailleEnabled)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                    // do nothing
                }
                else if (braille.IsInputChar(e.KeyCode))
                    braille.KeyDown(e.KeyCode);
                else
                    e.Handled = true;
            }
            RichTextBox e1 = (RichTextBox)sender;

            // KeyPress for this same key reads the flag, so it must be set before the early return
            // below.
            numkeyPressed = wsService.settings.inSpeakNumber &&
                ((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) || e.KeyCode == Keys.Multiply ||
                 e.KeyCode == Keys.Add || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Divide);

            // speechDone false means the speech service is still talking.
            if (!wsService.speechDone)
            {
                if (wsService.settings.allowBreakSpeech || e.KeyCode == Keys.ControlKey)
                {
                    wsService.StopAll();
                }
                else if (e.KeyCode == Keys.Divide && wsService.settings.inSpeakNumber)
                {
                    wsService.StopAll();
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                // Speech that has finished is stopped anyway, so every key that gets past the gate
                // starts from silence.
                wsService.StopAll();
            }

            string str;
            int num;
            switch (e.KeyCode)
            {
                // Delete removes the character at the caret, so that character is announced. With
                // the caret at the end there is nothing to remove, and the handler returns; in the
                // nl-BE path this happens after the fixed sound has already started.
                case Keys.Delete:
                    {
                        str = "";

                        // For nl-BE, recorded files are played instead of speech: a fixed file,
                        // then a file named after the character code of the uppercased character,
                        // appended to the playlist so it plays after the first. Example: 'e'
                        // becomes 'E', code 69, so the path is FemaleSoundPath + "69.wav". Without
                        // inSoundF the male path is used, whether or not inSoundM is set.
                        if (language == "nl-BE")
                        {
                            if (wsService.settings.inSoundF)
                            {
                                str = FemaleSoundPath + "8.wav";
                                // Stopping before setting URL keeps a previous sound from
                                // overlapping the new one.
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = str;
                                wmPlayer.Ctlcontrols.play();
                                if (e1.SelectionStart == e1.TextLength)
                                    return;

                                num = (int)Char.ToUpper(e1.Text[e1.SelectionStart]);
                                str = FemaleSoundPath + num + ".wav";

                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(str));
                            }
                            else
                            {
                                str = MaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = str;
                                wmPlayer.Ctlcontrols.play();
                                if (e1.SelectionStart == e1.TextLength)
                                    return;

                                num = (int)Char.ToUpper(e1.Text[e1.SelectionStart]);
                                str = MaleSoundPath + num + ".wav";

                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(str));
                            }
                        }
                        else
                        {
                            // Outside nl-BE the announcement is a resource prefix followed by a
                            // spoken name for space, period, exclamation or question mark, or else
                            // the character itself.
                            str = resources.GetString("s_Del") + " ";
                            if (e1.SelectionStart == e1.TextLength)
                                return;
                            string text = e1.Text[e1.SelectionStart].ToString();
                            // While text is selected, a fixed word replaces the single character
                            // in the announcement.
                            if (e1.SelectionLength > 0)
                                text = "Stycke";
                            if (text == " ") str += resources.GetString("s_Space");
                            else if (text == ".") str += resources.GetString("s_Period");
                            else if (text == "!") str += resources.GetString("s_Emark");
                            else if (text == "?") str += resources.GetString("s_QMark");
                            else str += text;
                            // Spoken only when speech output and edit echo are both switched on.
                            if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                                speakService.Speak(str, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_EDIT, BeepStyle.NoBeep);
                        }
                        break;
                    }
                // Backspace removes the character before the caret; with the caret at 0 there is
                // nothing to announce, and the handler returns.
                case Keys.Back:
                    {
                        str = "";
                        if (language == "nl-BE")
                        {
                            if (wsService.settings.inSoundF)
                            {
                                str = FemaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = str;
                                wmPlayer.Ctlcontrols.play();
                                if (e1.SelectionStart - 1 < 0)
                                    return;
                                num = (int)Char.ToUpper(e1.Text[e1.SelectionStart - 1]);
                                str = FemaleSoundPath + num + ".wav";

                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(str));
                            }
                            else
                            {
                                str = MaleSoundPath + "8.wav";
                                wmPlayer.Ctlcontrols.stop();
                                wmPlayer.URL = str;
                                wmPlayer.Ctlcontrols.play();
                                if (e1.SelectionStart - 1 < 0)
                                    return;
                                num = (int)Char.ToUpper(e1.Text[e1.SelectionStart - 1]);
                                str = MaleSoundPath + num + ".wav";

                                wmPlayer.currentPlaylist.appendItem(wmPlayer.newMedia(str));
                            }
                            // In the nl-BE path the handler performs the deletion itself: it
                            // removes the character before the caret and restores the caret,
                            // because replacing Text moves it. Example: "abc" with the caret at 2
                            // plays "66.wav" for 'B', leaves "ac", and puts the caret at 1.
                            // SuppressKeyPress keeps the control from deleting a second character.
                            num = (int)(e1.SelectionStart - 1);
                            e1.Text = e1.Text.Remove(num, 1);
                            e1.SelectionStart = num;

                            e.SuppressKeyPress = true;
                        }
                        else
                        {
                            // Outside nl-BE the control performs the deletion itself after this
                            // announcement.
                            str = resources.GetString("s_BackSpace") + " ";
                            if (e1.SelectionStart - 1 < 0)
                                return;
                            string text = e1.Text[e1.SelectionStart - 1].ToString();
                            if (text == " ") str += resources.GetString("s_Space");
                            else if (text == ".") str += resources.GetString("s_Period");
                            else if (text == "!") str += resources.GetString("s_Emark");
                            else if (text == "?") str += resources.GetString("s_QMark");
                            else str += text;
                            if (wsService.settings.ActiveSpeech && wsService.settings.inEdit)
                                speakService.Speak(str, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_EDIT, BeepStyle.NoBeep);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// In braille mode, typed characters are blocked, since braille characters are inserted in
        /// KeyUp; only space and, with useNumbersBraille, the number characters
        /// braille.IsNumberChar accepts get through. Otherwise the key is swallowed while speech
        /// runs and cannot be broken, sentence marks are inserted and the sentence spoken, numpad
        /// output in number mode is swallowed, and letters, digits and arithmetic signs are echoed
        /// as speech or sound.
        /// </summary>
        private void RTBAdress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (useBraille && brailleEnabled)
            {
                if (useNumbersBraille && braille.IsNumberChar(e.KeyChar))
                    return;
                if (e.KeyChar != ' ') e.Handled = true;
            }
            else
            {
                RichTextBox e1 = (RichTextBox)sender;
                if (!wsService.speechDone)
                {
                    if (!wsService.settings.allowBreakSpeech)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                Text text = new Text("");
                int st;
                switch (e.KeyChar)
                {
                    // These signs from the numpad act as commands in KeyUp when number mode is on,
                    // so the character is swallowed once and the flag cleared.
                    case '*':
                    case '+':
                    case '-':
                    case '/':
                        if (numkeyPressed)
                        {
                            e.Handled = true;
                            numkeyPressed = false;
                            return;
                        }
                        break;
                    // The mark is inserted by hand at the caret and the key marked handled so the
                    // control does not insert it again. The last section of the text up to the
                    // caret is then spoken. Example: "Hello world" with the caret at 11 becomes
                    // "Hello world.", the caret moves to 12, and the section is taken from "Hello
                    // world.".
                    case '.':
                    case '!':
                    case '?':
                        e.Handled = true;
                        st = e1.SelectionStart;

                        e1.Text = e1.Text.Insert(st, e.KeyChar.ToString());
                        // Setting Text through code clears Modified, so it is set back to true
                        // here.
                        e1.Modified = true;
                        e1.SelectionStart = st + 1;
                        st++;
                        text = new Text(e1.Text.Substring(0, e1.SelectionStart).Trim());
                        Section section = text.GetLastSection();
                        if (wsService.settings.ActiveSpeech && wsService.settings.inSentence && section != null)
                            speakService.Speak(section.GetSectionText(), WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_SENTENCE, BeepStyle.NoBeep);
                        return;
                    // A comma breaks out to the general path, where it is neither a letter, digit
                    // nor arithmetic sign and so returns without any echo.
                    case ',':
                        break;
                }
                string str;
                string str2;
                int num;
                // A digit typed on the numpad in number mode is a command, so it is not inserted.
                if (Char.IsDigit(e.KeyChar) && numkeyPressed)
                {
                    e.Handled = true;
                    numkeyPressed = false;
                }
                else
                {
                    str = "+-*/";
                    // Only letters and digits while speech is active, or one of + - * / at any
                    // time, go on to be echoed. Example: ',' returns here, and 'a' returns too
                    // when ActiveSpeech is off.
                    if (!(Char.IsLetterOrDigit(e.KeyChar) && wsService.settings.ActiveSpeech))
                        if (str.IndexOf(e.KeyChar) == -1)
                            return;

                    // In character mode the control inserts the character itself and the handler
                    // only speaks it; an uppercase letter is prefixed with a resource word, and
                    // the whole string is uppercased.
                    if (wsService.settings.inChar)
                    {
                        str2 = "";
                        if (Char.IsUpper(e.KeyChar))
                            str2 = resources.GetString("s_Big") + " ";
                        str2 = str2 + e.KeyChar.ToString();

                        speakService.Speak(str2.ToUpper(), WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_CHARACTER, BeepStyle.NoBeep);
                    }
                    else
                    {
                        // In sound mode the handler inserts the character itself, replacing any
                        // selection, refreshes so it shows before the sound plays, and marks the
                        // key handled so it is not inserted twice. Example: 'a' plays
                        // FemaleSoundPath + "k_a.wav", or "65.wav" for nl-BE. With neither sound
                        // mode set, the control inserts the character and nothing is played.
                        if (wsService.settings.inSoundF)
                        {
                            e1.SelectedText = e.KeyChar.ToString();
                            e1.Refresh();
                            e.Handled = true;
                            str = FemaleSoundPath + "k_" + e.KeyChar + ".wav";
                            if (language == "nl-BE")
                            {
                                num = (int)Char.ToUpper(e.KeyChar);
                                str = FemaleSoundPath + num + ".wav";
                            }

                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = str;
                            wmPlayer.Ctlcontrols.play();
                        }
                        else if (wsService.settings.inSoundM)
                        {
                            e1.SelectedText = e.KeyChar.ToString();
                            e1.Refresh();
                            e.Handled = true;
                            str = MaleSoundPath + "m_" + e.KeyChar + ".wav";
                            if (language == "nl-BE")
                            {
                                num = (int)Char.ToUpper(e.KeyChar);
                                str = MaleSoundPath + num + ".wav";
                            }
                            wmPlayer.Ctlcontrols.stop();
                            wmPlayer.URL = str;
                            wmPlayer.Ctlcontrols.play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs last for each key, after the control has moved the caret or changed the text. In
        /// braille mode a composed character is inserted and echoed first, and the key is marked
        /// handled. Then, unless speech is running and cannot be broken, Ctrl keys read lines,
        /// words or sentences, Shift keys do nothing, and plain keys run commands: navigation
        /// readouts, numpad commands, time and date, macros, sound tags and voice markers.
        /// </summary>
        private void RTBAdress_KeyUp(object sender, KeyEventArgs e)
        {
            if (useBraille && brailleEnabled)
            {
                if (braille.IsSpecialKey(e.KeyCode))
                {
                    // do nothing
                }
                else if (braille.IsInputChar(e.KeyCode))
                {
                    // braille.KeyUp returns '\0' while no character is complete; nothing is
                    // inserted in that case.
                    char ch = braille.KeyUp(e.KeyCode);
                    if (ch != '\0')
                    {
                        // The character replaces the selection: the selected range is removed, the
                        // character inserted at its start, and the caret placed after it. Example:
                        // "abcd" with start 1 and length 2 becomes "ad", then "axd", with the
                        // caret at 2.
                        int selection_start = ((TextBoxBase)sender).SelectionStart;

                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Remove(selection_start, ((TextBoxBase)sender).SelectionLength);
                        ((TextBoxBase)sender).Text = ((TextBoxBase)sender).Text.Insert(selection_start, ch.ToString());
                        ((TextBoxBase)sender).SelectionStart = selection_start + 1;

                        switch (ch)
                        {
                            case '.':
                            case '!':
                            case '?':
                                Text text = new Text(((RichTextBox)sender).Text.Substring(0, ((RichTextBox)sender).SelectionStart).Trim());
                                Section section = text.GetLastSection();
                                // This path speaks through wsService directly, not through
                                // speakService, unlike the typed-sentence case in KeyPress.
                                if (wsService.settings.ActiveSpeech && wsService.settings.inSentence && section != null)
                                    wsService.Speak(section.GetSectionText(), WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_SENTENCE, BeepStyle.NoBeep);
                                return;
                            default:
                                // Characters other than letters and sentence marks, such as
                                // digits, are inserted silently and return here.
                                if (Char.IsLetter(ch) && wsService.settings.ActiveSpeech)
                                {
                                    if (wsService.settings.inChar)
                                    {
                                        wsService.Speak(ch.ToString(), WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_CHARACTER, BeepStyle.NoBeep);
                                    }
                                    else
                                    {
                                        string text2;
                                        if (wsService.settings.inSoundF)
                                        {
                                            text2 = FemaleSoundPath + "k_" + ch + ".wav";
                                            if (language == "nl-BE")
                                            {
                                                int num = (int)Char.ToUpper(ch);
                                                text2 = FemaleSoundPath + num + ".wav";
                                            }

                                            wmPlayer.Ctlcontrols.stop();
                                            wmPlayer.URL = text2;
                                            wmPlayer.Ctlcontrols.play();
                                        }
                                        else if (wsService.settings.inSoundM)
                                        {
                                            text2 = MaleSoundPath + "m_" + ch + ".wav";
                                            if (language == "nl-BE")
                                            {
                                                int num = (int)Char.ToUpper(ch);
                                                text2 = MaleSoundPath + num + ".wav";
                                            }
                                            wmPlayer.Ctlcontrols.stop();
                                            wmPlayer.URL = text2;
                                            wmPlayer.Ctlcontrols.play();
                                        }
                                    }
                                }
                                else
                                    return;
                                break;
                        }
                    }
                }
                // Every key in braille mode is marked handled, whether or not it produced a
                // character.
                e.Handled = true;
            }            
            // While speech runs and may not be broken, no command below runs.
            if (!wsService.speechDone && !wsService.settings.allowBreakSpeech)
                return;

            // Ctrl combinations read after the control has already moved the caret by line or by
            // word.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    // Switches to the first voice before reading the whole line the caret is now
                    // on, but only when row reading is enabled.
                    case Keys.Up:
                    case Keys.Down:
                        ChangeVoice(true);
                        string text = Utilities.GetLine((RichTextBox)sender);
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow)
                            speakService.Speak(text, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_ROW, BeepStyle.NoBeep, true);
                        break;
                    // Reads the word starting at the caret: the first section of the text from the
                    // caret gives the word length. With the caret at the end, the resource
                    // end-of-text string is parsed instead. In block-word mode the word is
                    // selected for the Speak call and the selection is cleared right after it,
                    // without waiting for speech to finish.
                    case Keys.Left:
                    case Keys.Right:
                        if (((RichTextBox)sender).SelectionStart == ((RichTextBox)sender).TextLength)
                            text = resources.GetString("s_TxtEnd1");
                        else
                            text = ((RichTextBox)sender).Text.Substring(((RichTextBox)sender).SelectionStart);
                        Text t = new Text(text);
                        Section section = t.GetNextSection();
                        if (section == null)
                            return;
                        int wl = section.getWordLength();
                        // Keeps the Substring below within the text. Example: at the end of the
                        // text the length comes from the end-of-text string, and any positive
                        // length overruns the zero characters left, so nothing is spoken.
                        if (((RichTextBox)sender).SelectionStart + wl > ((RichTextBox)sender).Text.Length)
                            break;
                        Text t2 = new Text(((RichTextBox)sender).Text.Substring(((RichTextBox)sender).SelectionStart,
                                   wl));
                        WinSpeechMessageTypeEnums mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_MOVEWORD;
                        if (wsService.settings.inMoveBlockWord)
                        {
                            mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_BLOCKWORD;
                            ((RichTextBox)sender).SelectionLength = wl;
                        }
                        else
                            ((RichTextBox)sender).SelectionLength = 0;
                        if (wsService.settings.ActiveSpeech)
                            wsService.Speak(((RichTextBox)sender).Text.Substring(((RichTextBox)sender).SelectionStart,
                                                                wl), mType, BeepStyle.NoBeep);
                        ((RichTextBox)sender).SelectionLength = 0;
                        break;
                    // Reads the sentence from the caret, choosing the message type in priority
                    // order: block sentence, then move sentence, then plain read.
                    case Keys.F8:
                        WinSpeechMessageTypeEnums mType2 = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_READSENTENCE;
                        if (wsService.settings.inMoveBlockSentence)
                            mType2 = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_BLOCKSENTENCE;
                        else if (wsService.settings.inMoveSentence)
                            mType2 = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_MOVESENTENCE;
                        if (wsService.settings.ActiveSpeech)
                        {
                            speakService.SpeakText((RichTextBox)sender, ((RichTextBox)sender).SelectionStart, mType2, BeepStyle.FirstInList, true);
                        }
                        break;
                }
            }
            else if (e.Shift)
            {
            }
            else
            {
                // Plain keys, with neither Ctrl nor Shift held.
                string text;
                Text t;
                Section section;
                int wl;
                Text t2;
                Text text2;
                WinSpeechMessageTypeEnums mType;
                string str;
                switch (e.KeyCode)
                {
                    // F4 toggles between the braille and the normal keyboard; without useBraille,
                    // ToggleKeyboard returns at once.
                    case Keys.F4:
                        ToggleKeyboard();
                        break;
                    case Keys.F9:
                        speakService.SpeakTime(useDigitalTime);
                        break;
                    // F10 only speaks the date. F11 also inserts the date, built with the second
                    // argument true and followed by a period, at the caret, replacing any
                    // selection, before the spoken date follows.
                    case Keys.F10:
                    case Keys.F11:
                        string formatLexNumber = "";
                        formatLexNumber = Utilities.GetDateString(DateTime.Now, false, resources, language, SamiRecordedSoundsPath);
                        if (e.KeyCode == Keys.F11)
                        {
                            ((RichTextBox)sender).SelectedText = Utilities.GetDateString(DateTime.Now, true, resources, language, SamiRecordedSoundsPath) + ".";
                        }
                        ((RichTextBox)sender).Focus();
                        speakService.Speak(formatLexNumber, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_TEXT, BeepStyle.NoBeep);
                        break;
                    // Same line readout as Ctrl+Up and Ctrl+Down.
                    case Keys.Up:
                    case Keys.Down:
                        ChangeVoice(true);
                        text = Utilities.GetLine((RichTextBox)sender);
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow)
                            speakService.Speak(text, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_ROW, BeepStyle.NoBeep, true);
                        break;
                    // Speaks the character now at the caret, or the end-of-text string at the end.
                    // Left and Right rely on the control's own caret move; NumPad1 and NumPad3
                    // work only in number mode and move the caret one place back or forward
                    // themselves, while NumPad2 just reads in place. Space, backslash and colon
                    // are spoken by resource names.
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                        if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
                            if (!wsService.settings.inSpeakNumber)
                                return;
                        // At the start of the text NumPad1 leaves the caret where it is and reads
                        // the first character.
                        if (e.KeyCode == Keys.NumPad1 && ((RichTextBox)sender).SelectionStart > 0)
                            ((RichTextBox)sender).SelectionStart -= 1;
                        else if (e.KeyCode == Keys.NumPad3)
                            ((RichTextBox)sender).SelectionStart += 1;
                        if (((RichTextBox)sender).SelectionStart == ((RichTextBox)sender).TextLength)
                            text = resources.GetString("s_TxtEnd1");
                        else
                            text = ((RichTextBox)sender).Text[((RichTextBox)sender).SelectionStart].ToString();
                        if (text == " ") text = resources.GetString("s_Space");
                        else if (text == "\\") text = resources.GetString("s_Slash");
                        else if (text == ":") text = resources.GetString("s_Kolon");
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveChar)
                            wsService.Speak(text, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_SPELLWORD, BeepStyle.NoBeep);
                        break;
                    // Numpad multiply reads the sentence from the caret, like Ctrl+F8, but only in
                    // number mode.
                    case Keys.Multiply:
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_READSENTENCE;
                        if (wsService.settings.inMoveBlockSentence)
                            mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_BLOCKSENTENCE;
                        else if (wsService.settings.inMoveSentence)
                            mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_MOVESENTENCE;
                        if (wsService.settings.ActiveSpeech)
                        {
                            speakService.SpeakText((RichTextBox)sender, ((RichTextBox)sender).SelectionStart, mType, BeepStyle.FirstInList, true);
                        }
                        break;
                    // Numpad subtract moves the caret to the start of the current sentence: just
                    // after the last sentence mark before the character preceding the caret.
                    // Example: "One. Two three" with the caret at 14 searches "One. Two thre",
                    // finds '.' at 3, and puts the caret at 4. Without any mark the search gives
                    // -1 + 1, so the caret goes to 0. At position 0 only the start-of-text message
                    // is spoken.
                    case Keys.Subtract:
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        if ((RTBAdress.SelectionStart) <= 0)
                        {
                            speakService.Speak(resources.GetString("s_TextStart"), WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_TEXT, BeepStyle.FirstInList);
                            break;
                        }
                        char[] delimiters = new char[] { '.', '!', '?' };
                        int i = RTBAdress.Text.Substring(0, RTBAdress.SelectionStart - 1).LastIndexOfAny(delimiters) + 1;
                        if (i == -1)
                            RTBAdress.SelectionStart = 0;
                        else
                            RTBAdress.SelectionStart = i;
                        speakService.Speak(resources.GetString("s_MoveBack"), WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_TEXT, BeepStyle.FirstInList);
                        break;
                    // F7 hands over to speakService.SpeakLatest.
                    case Keys.F7:
                        speakService.SpeakLatest();
                        break;
                    // Numpad add, only in number mode, and F8 read the sentence from the caret
                    // with the same message-type choice as Ctrl+F8. At the end of the text the
                    // end-of-text string is spoken instead.
                    case Keys.Add:
                    case Keys.F8:
                        if (e.KeyCode == Keys.Add)
                            if (!wsService.settings.inSpeakNumber)
                                return;
                        if (((RichTextBox)sender).SelectionStart == ((RichTextBox)sender).TextLength)
                        {
                            speakService.Speak(resources.GetString("s_TxtEnd1"), WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_TEXT, BeepStyle.FirstInList);
                        }
                        else
                        {
                            mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_READSENTENCE;
                            if (wsService.settings.inMoveBlockSentence)
                                mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_BLOCKSENTENCE;
                            else if (wsService.settings.inMoveSentence)
                                mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_MOVESENTENCE;
                            speakService.SpeakText(RTBAdress, RTBAdress.SelectionStart, mType, BeepStyle.FirstInList, false);
                        }
                        break;
                    // Runs after the space or newline has been inserted. For nl-BE a fixed
                    // recorded file plays and nothing else happens. Otherwise the word just
                    // finished is found: text up to the caret is trimmed, and if it ends with a
                    // sentence mark nothing is spoken; else it is split on marks, spaces and
                    // newlines and the last piece is the word. Example: "Dear mr " with the caret
                    // at 8 gives the word "mr".
                    case Keys.Return:
                    case Keys.Space:
                        {
                            str = "";
                            if (language == "nl-BE")
                            {
                                if (wsService.settings.inSoundF)
                                {
                                    str = FemaleSoundPath + "32.wav";
                                    wmPlayer.Ctlcontrols.stop();
                                    wmPlayer.URL = str;
                                    wmPlayer.Ctlcontrols.play();
                                }
                                else
                                {
                                    str = MaleSoundPath + "32.wav";
                                    wmPlayer.Ctlcontrols.stop();
                                    wmPlayer.URL = str;
                                    wmPlayer.Ctlcontrols.play();
                                }
                                break;
                            }

                            str = RTBAdress.Text.Substring(0, RTBAdress.SelectionStart).Trim();
                            if (str.Length == 0)
                                return;
                            char[] chArray3 = new char[] { '.', '?', '!' };
                            if (Array.IndexOf(chArray3, str[str.Length - 1]) != -1)
                                return;
                            char[] chArray4 = new char[] { '.', '?', '!', ' ', '\n' };
                            string[] stArray = str.Split(chArray4);
                            string word = stArray[stArray.Length - 1];

                            // A matching macro removes the word and the one character typed after
                            // it. Example: caret 8 and "mr" give start 8 - 2 - 1 = 5, so "Dear mr
                            // " becomes "Dear ". With FeedBackSpeechAndText the description and a
                            // space are inserted there; with description "mister" the text becomes
                            // "Dear mister " and the caret 12. The description is spoken in either
                            // case when speech is on.
                            Macro m = GetMacro(word);
                            if (m != null)
                            {
                                int selection_start = RTBAdress.SelectionStart - word.Length - 1;
                                RTBAdress.Text = RTBAdress.Text.Remove(selection_start, word.Length + 1);
                                RTBAdress.SelectionStart = selection_start;
                                if (m.FeedBackSpeechAndText)
                                {
                                    RTBAdress.Text = RTBAdress.Text.Insert(selection_start, m.Description + " ");
                                    RTBAdress.SelectionStart = selection_start + m.Description.Length + 1;
                                }
                                if (wsService.settings.ActiveSpeech)
                                    speakService.Speak(m.Description, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_COMAND, BeepStyle.NoBeep);
                            }
                            else
                            {
                                // Without a macro, the word is spoken only when word echo and
                                // speech output are both on.
                                if (wsService.settings.inWord)
                                {
                                    text2 = new Text(stArray[stArray.Length - 1]);
                                    if (wsService.settings.ActiveSpeech)
                                        speakService.Speak(word, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_WORD, BeepStyle.NoBeep);
                                }
                            }
                            break;
                        }
                    // F2 switches to the first voice; with userGetSounds a chooser asks for WAV
                    // (Yes) or MP3 (No), and a browser rooted at the matching folder picks a file.
                    // A tag made of the directory, passed through GetShortDirectory with a
                    // trailing backslash ensured, and the file name without extension, in
                    // brackets, is inserted at the caret. MP3 tags carry an extra "³" after the
                    // opening bracket.
                    case Keys.F2:
                        {
                            ChangeVoice(true);
                            if (userGetSounds)
                            {
                                frmChooseWAVOrMP32 frmCW = new frmChooseWAVOrMP32(resources, wsService, speakService, WavFilePath, MP3FilePath);
                                DialogResult result = frmCW.ShowDialog();
                                if (result == DialogResult.Yes)
                                {
                                    frmEasyBrowser2 frmB = new frmEasyBrowser2(resources, language, wsService, WavFilePath);
                                    frmB.Extension = "*.wav";
                                    if (frmB.ShowDialog() == DialogResult.OK)
                                    {
                                        if (frmB.Filename != "")
                                        {
                                            int st = RTBAdress.SelectionStart;
                                            FileInfo fi = new FileInfo(frmB.Filename);
                                            string file = fi.DirectoryName;
                                            if (fi.DirectoryName[fi.DirectoryName.Length - 1] != '\\')
                                                file += "\\";
                                            file = Utilities.GetShortDirectory(file, WavFilePath);
                                            // The part of the file name before its last dot
                                            // becomes the tag text, so "bell.wav" contributes
                                            // "bell".
                                            string tag = "[" + file + fi.Name.Substring(0, fi.Name.LastIndexOf('.')) + "]";
                                            RTBAdress.Text = RTBAdress.Text.Insert(st, tag);
                                            RTBAdress.SelectionStart = st + tag.Length;
                                        }
                                    }
                                }
                                else if (result == DialogResult.No)
                                {
                                    frmEasyBrowser2 frmB = new frmEasyBrowser2(resources, language, wsService, MP3FilePath);
                                    frmB.Extension = "*.mp3";
                                    if (frmB.ShowDialog() == DialogResult.OK)
                                    {
                                        if (frmB.Filename != "")
                                        {
                                            int st = RTBAdress.SelectionStart;
                                            FileInfo fi = new FileInfo(frmB.Filename);
                                            string file = fi.DirectoryName;
                                            if (fi.DirectoryName[fi.DirectoryName.Length - 1] != '\\')
                                                file += "\\";
                                            file = Utilities.GetShortDirectory(file, MP3FilePath);
                                            string tag = "[³" + file + fi.Name.Substring(0, fi.Name.LastIndexOf('.')) + "]";
                                            RTBAdress.Text = RTBAdress.Text.Insert(st, tag);
                                            RTBAdress.SelectionStart = st + tag.Length;
                                        }
                                    }
                                }

                            }
                            break;
                        }
                    // F12 switches voice and inserts a two-character marker at the caret: from the
                    // second voice back to the first inserts two backslashes (the literal "\\\\"),
                    // and from the first to a configured second voice inserts "//". Both markers
                    // are two characters long, matching the caret advance of 2.
                    case Keys.F12:
                        {
                            string text3 = "";
                            if (wsService.SecondVoiceActive)
                            {
                                ChangeVoice(true);
                                text3 = "\\\\";
                            }
                            else if (wsService.settings.voice2.Trim() != "")
                            {
                                ChangeVoice(false);
                                text3 = "//";
                            }
                            int st = RTBAdress.SelectionStart;
                            RTBAdress.Text = RTBAdress.Text.Insert(st, text3);
                            RTBAdress.SelectionStart = st + 2;
                            break;
                        }
                    // Numpad 0, in number mode, spells the word around the caret. The start is
                    // just after the last space before the caret; the end is the next space at or
                    // after the caret, or the text end. Example: "big house" with the caret at 6
                    // gives start 4 and end 9, so "house" is spoken as "h o u s e ".
                    case Keys.NumPad0:
                        {
                            if (!wsService.settings.inSpeakNumber)
                                return;
                            int a1 = ((RichTextBox)sender).Text.Substring(0, ((RichTextBox)sender).SelectionStart).LastIndexOf(' ') + 1;
                            if (a1 == -1)
                                a1 = 0;
                            int a = ((RichTextBox)sender).Text.Substring(((RichTextBox)sender).SelectionStart).IndexOf(' ');
                            if (a == -1)
                                a = ((RichTextBox)sender).Text.Length;
                            else
                                a += ((RichTextBox)sender).SelectionStart;
                            string wordText = ((RichTextBox)sender).Text.Substring(a1, a - a1);
                            string spelled = "";
                            for (int c = 0; c < wordText.Length; c++)
                                spelled += wordText[c] + " ";
                            speakService.Speak(spelled, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_TEXT, BeepStyle.FirstInList);
                            break;
                        }
                    // In number mode NumPad4 jumps to the previous word start, NumPad6 past the
                    // next space, and NumPad5 stays put; the word at the new caret is then read as
                    // for Ctrl+Left and Ctrl+Right.
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        if (e.KeyCode == Keys.NumPad4)
                        {
                            // When the caret already sits at a word start, the loop steps back one
                            // more word. Example: "one two three" with the caret at 8 first gives
                            // 8, equal to the caret, then searches "one two" and lands on 4.
                            int st = RTBAdress.Text.Substring(0, RTBAdress.SelectionStart).LastIndexOf(' ') + 1;
                            if (st == -1)
                                st = 0;
                            while (st == RTBAdress.SelectionStart && st != 0)
                            {
                                st = RTBAdress.Text.Substring(0, st - 1).LastIndexOf(' ') + 1;
                                if (st == -1)
                                    st = 0;
                            }
                            RTBAdress.SelectionStart = st;
                        }
                        else if (e.KeyCode == Keys.NumPad6)
                        {
                            // Example: "one two" with the caret at 0 finds the space at 3 and
                            // moves the caret to 4, the start of "two". Without a further space
                            // the caret goes to the text end.
                            int st = RTBAdress.Text.Substring(RTBAdress.SelectionStart).IndexOf(' ');
                            if (st == -1)
                                st = RTBAdress.Text.Length;
                            else
                                st += RTBAdress.SelectionStart + 1;
                            RTBAdress.SelectionStart = st;
                        }
                        if (((RichTextBox)sender).SelectionStart == ((RichTextBox)sender).TextLength)
                            text = resources.GetString("s_TxtEnd1");
                        else
                            text = ((RichTextBox)sender).Text.Substring(((RichTextBox)sender).SelectionStart);
                        t = new Text(text);
                        section = t.GetNextSection();
                        if (section == null)
                            return;
                        wl = section.getWordLength();
                        if (((RichTextBox)sender).SelectionStart + wl > ((RichTextBox)sender).Text.Length)
                            break;
                        t2 = new Text(((RichTextBox)sender).Text.Substring(((RichTextBox)sender).SelectionStart,
                                   wl));
                        mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_MOVEWORD;
                        if (wsService.settings.inMoveBlockWord)
                        {
                            mType = WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_BLOCKWORD;
                            ((RichTextBox)sender).SelectionLength = wl;
                        }
                        else
                            ((RichTextBox)sender).SelectionLength = 0;
                        if (wsService.settings.ActiveSpeech)
                            wsService.Speak(((RichTextBox)sender).Text.Substring(((RichTextBox)sender).SelectionStart,
                                                                wl), mType, BeepStyle.NoBeep);
                        // Unlike the Ctrl+arrow path, this waits for speech to end before clearing
                        // a block selection, so the word stays highlighted while spoken. DoEvents
                        // keeps the form pumping messages meanwhile, so other handlers can run
                        // during the wait.
                        while (!wsService.speechDone)
                            Application.DoEvents();
                        ((RichTextBox)sender).SelectionLength = 0;
                        break;
                    // In number mode NumPad8 reads the current line, NumPad7 the part left of the
                    // caret, and NumPad9 the part right of it, using the first voice.
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                        if (!wsService.settings.inSpeakNumber)
                            return;
                        ChangeVoice(true);
                        text = Utilities.GetLine((RichTextBox)sender);
                        if (e.KeyCode == Keys.NumPad7)
                            text = Utilities.GetLineLeftOfIndex((RichTextBox)sender,
                                                            ((RichTextBox)sender).SelectionStart);
                        else if (e.KeyCode == Keys.NumPad9)
                            text = Utilities.GetLineRightOfIndex((RichTextBox)sender,
                                                            ((RichTextBox)sender).SelectionStart);
                        if (wsService.settings.ActiveSpeech && wsService.settings.inMoveRow)
                            wsService.Speak(text, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_ROW, BeepStyle.NoBeep, true);
                        break;
                    // These keys are listed but do nothing in KeyUp; any earlier handling in
                    // KeyDown or by the control still applies.
                    case Keys.PageUp:
                        break;
                    case Keys.PageDown:
                        break;
                    case Keys.End:
                        break;
                    case Keys.Home:
                        break;
                    case Keys.Separator:
                        break;
                    case Keys.Decimal:
                        break;
                    case Keys.Divide:
                        break;
                    case Keys.F1:
                        break;
                    case Keys.F3:
                        break;
                    case Keys.F5:
                        break;
                    case Keys.F6:
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// When a menu item is painted as selected, for example after keyboard navigation, the
        /// mouse pointer is moved onto it once. lastSelectedMenuItem stops repeated paints of the
        /// same item from moving the pointer again.
        /// </summary>
        private void MenuItemPaint(object sender, PaintEventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Selected)
            {
                if (!Object.ReferenceEquals(item, lastSelectedMenuItem))
                {
                    lastSelectedMenuItem = item;
                    Point point = GetLocationInMenu(item);
                    Cursor.Position = point;
                }
            }
        }

        /// <summary>
        /// Estimates a point on the item. For top-level items, x starts at the image scaling width
        /// and adds the widths of the visible items before it, and y is half the item height below
        /// the menu bar; the form's location is then added. Example: with a scaling width of 16,
        /// the Print item gets x = 16 + 37 (the width of File) plus the form's X. Drop-down items
        /// instead add the heights of the visible items above them and the drop-down's location. An
        /// item with no owner yields (5, 5).
        /// </summary>
        public System.Drawing.Point GetLocationInMenu(ToolStripMenuItem item)
        {
            if (item.Owner == null)
                return new System.Drawing.Point(5, 5);
            int x = mnuMain.ImageScalingSize.Width;
            int y = item.Height / 2;
            ToolStripItem current;
            if (Object.ReferenceEquals(item.Owner, mnuMain))
            {
                y += (mnuMain.Location.Y + mnuMain.Height);
                foreach (var obj in mnuMain.Items)
                {
                    current = (ToolStripItem)obj;
                    if (Object.ReferenceEquals(current, item))
                    {
                        break;
                    }
                    if (current.Visible)
                        x += current.Width;
                }
                x += Location.X;
                y += Location.Y;

                return new System.Drawing.Point(x, y);
            }
            else
            {
                foreach (var obj in item.Owner.Items)
                {
                    current = (ToolStripItem)obj;
                    if (Object.ReferenceEquals(current, item))
                    {
                        break;
                    }
                    if (current.Visible)
                        y += current.Height;
                }
                x += item.Owner.Location.X;
                y += item.Owner.Location.Y;

                return new System.Drawing.Point(x, y);
            }
        }

        /// <summary>
        /// Entering or pressing a menu item with the mouse cuts off speech still running.
        /// </summary>
        private void MenuItemEnter(object sender, EventArgs e)
        {
            if (!wsService.speechDone)
                wsService.StopAll();
        }

        private void MenuItemDown(object sender, MouseEventArgs e)
        {
            if (!wsService.speechDone)
                wsService.StopAll();
        }

        /// <summary>
        /// The service is asked to change only when it is not already on the requested voice, so
        /// repeated calls leave it alone.
        /// </summary>
        public void ChangeVoice(bool changeToVoiceOne)
        {
            if (changeToVoiceOne)
            {
                if (wsService.SecondVoiceActive)
                    wsService.ChangeVoice(1);
            }
            else
            {
                if (!wsService.SecondVoiceActive)
                    wsService.ChangeVoice(2);
            }
        }

        /// <summary>
        /// Flips braille input and announces the new mode: the braille resource string when braille
        /// is now on, the keyboard string otherwise.
        /// </summary>
        public void ToggleKeyboard()
        {
            if (!useBraille)
                return;
            brailleEnabled = !brailleEnabled;
            string text = resources.GetString("s_BrdKey");
            if (brailleEnabled)
                text = resources.GetString("s_BrdBraille");
            speakService.Speak(text, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_TEXT, BeepStyle.NoBeep);
        }

        /// <summary>
        /// Compares names case-insensitively through ToUpper and returns the first match in list
        /// order, or null when no macro matches.
        /// </summary>
        public Macro GetMacro(string word)
        {
            foreach (Macro m in macros)
                if (m.Name.ToUpper() == word.ToUpper())
                    return m;
            return null;
        }

        /// <summary>
        /// Stops speech or a playing sound before speaking the hovered item's caption, so hover
        /// readouts do not overlap.
        /// </summary>
        private void MenuItemHover(object sender, EventArgs e)
        {
            if (!wsService.speechDone || wmPlayer.playState == WMPPlayState.wmppsPlaying)
            {
                wsService.StopAll();
                wmPlayer.Ctlcontrols.stop();
            }
            ToolStripMenuItem i = (ToolStripMenuItem)sender;
            speakService.Speak(i.Text, WinSpeechMessageTypeEnums.MSG_TYPE_PLAY_HOVER, BeepStyle.FirstInList);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Save, Delete and the Print menu all start disabled until the text or selection handlers
        /// enable them, while CheckPaperKindSupported controls the three envelope items. The media
        /// player control stays hidden and is used only for sound. KeyPreview is on, but the key
        /// handlers are attached to the text box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintEnvelope));
            this.cbAdresses = new System.Windows.Forms.ComboBox();
            this.RTBAdress = new System.Windows.Forms.RichTextBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintC4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintC5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrintC6 = new System.Windows.Forms.ToolStripMenuItem();
            this.wmPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.pnlBottom.SuspendLayout();
            this.mnuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // cbAdresses
            // 
            this.cbAdresses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAdresses.FormattingEnabled = true;
            this.cbAdresses.Location = new System.Drawing.Point(17, 29);
            this.cbAdresses.Margin = new System.Windows.Forms.Padding(5);
            this.cbAdresses.Name = "cbAdresses";
            this.cbAdresses.Size = new System.Drawing.Size(537, 32);
            this.cbAdresses.Sorted = true;
            this.cbAdresses.TabIndex = 0;
            this.cbAdresses.SelectedIndexChanged += new System.EventHandler(this.cbAdresses_SelectedIndexChanged);
            // 
            // RTBAdress
            // 
            this.RTBAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RTBAdress.Location = new System.Drawing.Point(17, 69);
            this.RTBAdress.Name = "RTBAdress";
            this.RTBAdress.Size = new System.Drawing.Size(537, 177);
            this.RTBAdress.TabIndex = 1;
            this.RTBAdress.Text = "";
            this.RTBAdress.TextChanged += new System.EventHandler(this.RTBAdress_TextChanged);
            this.RTBAdress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RTBAdress_KeyDown);
            this.RTBAdress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RTBAdress_KeyPress);
            this.RTBAdress.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RTBAdress_KeyUp);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlBottom.Location = new System.Drawing.Point(0, 252);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(568, 37);
            this.pnlBottom.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(411, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(143, 31);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuPrint});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(568, 24);
            this.mnuMain.TabIndex = 3;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuSave,
            this.mnuDelete,
            this.toolStripSeparator1,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(107, 22);
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            this.mnuNew.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItemDown);
            this.mnuNew.MouseEnter += new System.EventHandler(this.MenuItemEnter);
            this.mnuNew.MouseHover += new System.EventHandler(this.MenuItemHover);
            this.mnuNew.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuItemPaint);
            // 
            // mnuSave
            // 
            this.mnuSave.Enabled = false;
            this.mnuSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(107, 22);
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            this.mnuSave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItemDown);
            this.mnuSave.MouseEnter += new System.EventHandler(this.MenuItemEnter);
            this.mnuSave.MouseHover += new System.EventHandler(this.MenuItemHover);
            this.mnuSave.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuItemPaint);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Enabled = false;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(107, 22);
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            this.mnuDelete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItemDown);
            this.mnuDelete.MouseEnter += new System.EventHandler(this.MenuItemEnter);
            this.mnuDelete.MouseHover += new System.EventHandler(this.MenuItemHover);
            this.mnuDelete.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuItemPaint);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(104, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(107, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            this.mnuExit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItemDown);
            this.mnuExit.MouseEnter += new System.EventHandler(this.MenuItemEnter);
            this.mnuExit.MouseHover += new System.EventHandler(this.MenuItemHover);
            this.mnuExit.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuItemPaint);
            // 
            // mnuPrint
            // 
            this.mnuPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPrintC4,
            this.mnuPrintC5,
            this.mnuPrintC6});
            this.mnuPrint.Enabled = false;
            this.mnuPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Size = new System.Drawing.Size(44, 20);
            this.mnuPrint.Text = "&Print";
            // 
            // mnuPrintC4
            // 
            this.mnuPrintC4.Name = "mnuPrintC4";
            this.mnuPrintC4.Size = new System.Drawing.Size(132, 22);
            this.mnuPrintC4.Text = "C4 - kuvert";
            this.mnuPrintC4.Click += new System.EventHandler(this.mnuPrintC4_Click);
            this.mnuPrintC4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItemDown);
            this.mnuPrintC4.MouseEnter += new System.EventHandler(this.MenuItemEnter);
            this.mnuPrintC4.MouseHover += new System.EventHandler(this.MenuItemHover);
            this.mnuPrintC4.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuItemPaint);
            // 
            // mnuPrintC5
            // 
            this.mnuPrintC5.Name = "mnuPrintC5";
            this.mnuPrintC5.Size = new System.Drawing.Size(132, 22);
            this.mnuPrintC5.Text = "C5 - kuvert";
            this.mnuPrintC5.Click += new System.EventHandler(this.mnuPrintC5_Click);
            this.mnuPrintC5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItemDown);
            this.mnuPrintC5.MouseEnter += new System.EventHandler(this.MenuItemEnter);
            this.mnuPrintC5.MouseHover += new System.EventHandler(this.MenuItemHover);
            this.mnuPrintC5.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuItemPaint);
            // 
            // mnuPrintC6
            // 
            this.mnuPrintC6.Name = "mnuPrintC6";
            this.mnuPrintC6.Size = new System.Drawing.Size(132, 22);
            this.mnuPrintC6.Text = "C6 - kuvert";
            this.mnuPrintC6.Click += new System.EventHandler(this.mnuPrintC6_Click);
            this.mnuPrintC6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MenuItemDown);
            this.mnuPrintC6.MouseEnter += new System.EventHandler(this.MenuItemEnter);
            this.mnuPrintC6.MouseHover += new System.EventHandler(this.MenuItemHover);
            this.mnuPrintC6.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuItemPaint);
            // 
            // wmPlayer
            // 
            this.wmPlayer.Enabled = true;
            this.wmPlayer.Location = new System.Drawing.Point(0, 0);
            this.wmPlayer.Name = "wmPlayer";
            this.wmPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(componentResources.GetObject("wmPlayer.OcxState")));
            this.wmPlayer.Size = new System.Drawing.Size(75, 23);
            this.wmPlayer.TabIndex = 4;
            this.wmPlayer.Visible = false;
            // 
            // frmPrintEnvelope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 289);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.RTBAdress);
            this.Controls.Add(this.cbAdresses);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.wmPlayer);
            this.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuMain;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frmPrintEnvelope";
            this.Text = "frmPrintEnvelope";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrintEnvelope_FormClosing);
            this.pnlBottom.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wmPlayer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
