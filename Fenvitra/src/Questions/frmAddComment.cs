using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Fenvitra.Questions
{
	/// <summary>
	/// The list of comments that answers can carry, kept in the comments file. New adds the name and
	/// text as a comment (or changes the comment of that name), Delete removes the chosen one, and
	/// OK hands the chosen comment back in SelectedComment.
	/// </summary>
	public class frmAddComment : System.Windows.Forms.Form
	{
		private ListBox lbComments;
		private TextBox txtName;
		private TextBox txtText;
		private Button btnNew;
		private Button btnDelete;
		private Button btnOK;
		private Button btnCancel;

		private ArrayList comments = new ArrayList();
		private string commentsFilename;
		private string formSettingsPath;

		public QuestionComment SelectedComment
		{
			get { return (QuestionComment)lbComments.SelectedItem; }
		}

		public frmAddComment(ResourceManager resources, string language, string wavFilePath, string mP3FilePath, string formSettingsPath, string audioRecorderPath, string commentsFilename)
		{
			this.commentsFilename = commentsFilename;
			this.formSettingsPath = formSettingsPath;
			// Controls exist only after this call, so captions are set after it.
			InitializeComponent();

			Text = resources.GetString("s_Cmt");
			btnNew.Text = resources.GetString("s_U_NewComment");
			btnDelete.Text = resources.GetString("s_Del2");
			btnOK.Text = resources.GetString("s_U_OK");
			btnCancel.Text = resources.GetString("s_U_Cancel");

			Utilities.LoadList(commentsFilename, ref comments);
			FillList();
		}

		private void InitializeComponent()
		{
			lbComments = new ListBox();
			txtName = new TextBox();
			txtText = new TextBox();
			btnNew = new Button();
			btnDelete = new Button();
			btnOK = new Button();
			btnCancel = new Button();

			lbComments.SetBounds(8, 8, 200, 230);
			lbComments.SelectedIndexChanged += new EventHandler(lbComments_SelectedIndexChanged);
			txtName.SetBounds(216, 8, 260, 20);
			txtText.SetBounds(216, 36, 260, 130);
			txtText.Multiline = true;
			btnNew.SetBounds(216, 174, 126, 28);
			btnNew.Click += new EventHandler(btnNew_Click);
			btnDelete.SetBounds(350, 174, 126, 28);
			btnDelete.Click += new EventHandler(btnDelete_Click);
			btnOK.SetBounds(216, 210, 126, 28);
			btnOK.DialogResult = DialogResult.OK;
			btnCancel.SetBounds(350, 210, 126, 28);
			btnCancel.DialogResult = DialogResult.Cancel;

			ClientSize = new Size(484, 246);
			Controls.AddRange(new Control[] { lbComments, txtName, txtText, btnNew, btnDelete, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "frmAddComment";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Shown += new EventHandler(frmAddComment_Shown);
			FormClosing += new FormClosingEventHandler(frmAddComment_FormClosing);
		}

		public QuestionComment[] GetComments()
		{
			return (QuestionComment[])comments.ToArray(typeof(QuestionComment));
		}

		/// <summary>
		/// Adds the comment, or replaces the text of the comment with the same name (names are
		/// compared without case), and saves the list.
		/// </summary>
		public void AddComment(QuestionComment comment)
		{
			int i = IndexOfName(comment.Name);
			if (i == -1) comments.Add(comment);
			else comments[i] = comment;
			Utilities.SaveList(commentsFilename, ref comments);
			FillList();
			// Selecting the new entry fires SelectedIndexChanged, which refills the name and text
			// boxes.
			lbComments.SelectedItem = comment;
		}

		private int IndexOfName(string name)
		{
			for (int i = 0; i < comments.Count; i++)
				if (String.Compare(((QuestionComment)comments[i]).Name, name, true) == 0) return i;
			return -1;
		}

		private void FillList()
		{
			lbComments.BeginUpdate();
			lbComments.Items.Clear();
			foreach (QuestionComment comment in comments) lbComments.Items.Add(comment);
			lbComments.EndUpdate();
		}

		private void lbComments_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Null while the list is being cleared or nothing is chosen; the boxes then keep their
			// text.
			if (SelectedComment == null) return;
			txtName.Text = SelectedComment.Name;
			txtText.Text = SelectedComment.Text;
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			// A blank or whitespace-only name adds nothing. The name is stored trimmed and the
			// text as typed.
			if (txtName.Text.Trim() == "") return;
			AddComment(new QuestionComment(txtName.Text.Trim(), txtText.Text));
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (SelectedComment == null) return;
			// FillList clears the selection, so the boxes are emptied here by hand.
			comments.Remove(SelectedComment);
			Utilities.SaveList(commentsFilename, ref comments);
			FillList();
			txtName.Clear();
			txtText.Clear();
		}

		private void frmAddComment_Shown(object sender, EventArgs e)
		{
			// Load and save use the same file, formSettingsPath + "QuestionfrmAddComment.dat". The
			// path is joined as is, so it must end in a separator.
			Utilities.LoadFormSettings(formSettingsPath + "Question" + Name + ".dat", this);
		}

		private void frmAddComment_FormClosing(object sender, FormClosingEventArgs e)
		{
			Utilities.SaveFormSettings(formSettingsPath + "Question" + Name + ".dat", this);
		}
	}
}
