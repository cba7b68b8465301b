/*
 * Lets the user pick one phrase from a phrase list shown in a list box. The constructor copies
 * each item in, and selecting a row stops any running speech and speaks the row. OK, Enter or a
 * double-click stores the selected row's text and closes with OK.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Communication;

namespace Fenvitra.Mail
{
    /// <summary>
    /// Lets the user pick one phrase of a phrase list (each item's text is its ToString()); the
    /// row is spoken when it is selected, and OK or Enter closes with the phrase in Phrase.
    /// </summary>
    public class frmPhraseList : Form
    {
        private ResourceManager resources;
        private string language;
        private WinSpeechService2 wsService;
        private PhraseList phraseList;
        private bool editable;
        private string phrase = "";

        private ListBox lbPhrases;
        private Button btnOK;
        private Button btnCancel;

        public frmPhraseList(ResourceManager resources, string language, WinSpeechService2 wsService, PhraseList phraseList, bool editable)
        {
            this.resources = resources;
            this.language = language;
            this.wsService = wsService;
            this.phraseList = phraseList;
            this.editable = editable;
            InitializeComponent();
            Text = resources.GetString("s_Phraselist");
            btnOK.Text = resources.GetString("s_U_OK");
            btnCancel.Text = resources.GetString("s_U_Cancel");
            for (int i = 0; i < phraseList.Count; i++)
                lbPhrases.Items.Add(phraseList.Get(i));
            // SelectedIndexChanged is wired up in InitializeComponent above, so selecting row 0
            // here already speaks the first phrase before the window shows. An empty list leaves
            // nothing selected, and OK then does nothing.
            if (lbPhrases.Items.Count > 0)
                lbPhrases.SelectedIndex = 0;
        }

        /// <summary>The chosen phrase; "" until OK.</summary>
        public string Phrase
        {
            get { return phrase; }
        }

        private void lbPhrases_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (wsService != null && lbPhrases.SelectedItem != null)
            {
                wsService.StopAll();
                wsService.Speak(lbPhrases.SelectedItem.ToString(), wsMessages.mMessages.wsInPgm_SpeakMessage, BeepStyle.FirstInList);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no row selected the dialog stays open and Phrase keeps its old value.
            if (lbPhrases.SelectedItem == null)
                return;
            phrase = lbPhrases.SelectedItem.ToString();
            // Setting DialogResult ends the modal ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbPhrases = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lbPhrases.Dock = DockStyle.Fill;
            this.lbPhrases.Name = "lbPhrases";
            this.lbPhrases.SelectedIndexChanged += new EventHandler(this.lbPhrases_SelectedIndexChanged);
            this.lbPhrases.DoubleClick += new EventHandler(this.btnOK_Click);
            this.btnOK.Dock = DockStyle.Bottom;
            this.btnOK.Height = 50;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Dock = DockStyle.Bottom;
            this.btnCancel.Height = 50;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(500, 500);
            this.Controls.Add(this.lbPhrases);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Name = "frmPhraseList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
