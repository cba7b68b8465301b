using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using Fenvitra.WinSpeech.Communication;
using Fenvitra.WinSpeech.Enums;

namespace Fenvitra.TrueFalse
{
	/// <summary>
	/// The end of a game: speaks the question (or plays SamiTextFilename, the recorded question for
	/// languages without a voice) and answers Yes or No, by the buttons or by F5 (Yes) and F2/Esc
	/// (No); F4 moves between the buttons and F3 repeats.
	/// </summary>
	public class frmGameOver : System.Windows.Forms.Form
	{
		private WinSpeechPipeServerService wsService;
		private SpeakService2 speakService;
		private Label lblText;
		private Button btnYes;
		private Button btnNo;

		public string SamiTextFilename = "";

		public frmGameOver(ResourceManager resources, WinSpeechPipeServerService wsService, string samiRecordedSoundsPath, string language)
		{
			this.wsService = wsService;
			speakService = new SpeakService2(wsService, resources, language);

			lblText = new Label();
			lblText.Dock = DockStyle.Fill;
			lblText.TextAlign = ContentAlignment.MiddleCenter;
			btnYes = new Button();
			btnYes.SetBounds(40, 110, 140, 40);
			btnYes.DialogResult = DialogResult.Yes;
			btnYes.Text = resources.GetString("s_Yes");
			btnNo = new Button();
			btnNo.SetBounds(220, 110, 140, 40);
			btnNo.DialogResult = DialogResult.No;
			btnNo.Text = resources.GetString("s_No");
			Panel pnlText = new Panel();
			pnlText.SetBounds(0, 0, 400, 100);
			pnlText.Controls.Add(lblText);

			ClientSize = new Size(400, 160);
			Controls.AddRange(new Control[] { pnlText, btnYes, btnNo });
			Font = new Font("Arial", 14.25F);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			KeyPreview = true;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = resources.GetString("s_GameOver");
			Shown += new EventHandler(frmGameOver_Shown);
			KeyUp += new KeyEventHandler(frmGameOver_KeyUp);
		}

		public DialogResult ShowDialog(string text)
		{
			lblText.Text = text;
			return base.ShowDialog();
		}

		private void frmGameOver_Shown(object sender, EventArgs e)
		{
			btnYes.Focus();
			string speakText = lblText.Text;
			if (SamiTextFilename != "") speakText = SamiTextFilename;
			speakService.Speak(speakText, WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, Fenvitra.BeepStyle.FirstInList, true);
		}

		private void frmGameOver_KeyUp(object sender, KeyEventArgs e)
		{
			if (!wsService.speechDone) wsService.StopAll();
			switch (e.KeyCode)
			{
				case Keys.F5:
					DialogResult = (ActiveControl == btnNo) ? DialogResult.No : DialogResult.Yes;
					break;
				case Keys.F2:
				case Keys.Escape:
					DialogResult = DialogResult.No;
					break;
				case Keys.F3:
					speakService.SpeakLatest();
					break;
				case Keys.F4:
					Button next = (ActiveControl == btnYes) ? btnNo : btnYes;
					next.Focus();
					speakService.Speak(next.Text, WinSpeechMessageTypeEnums.SpeakLogAllButHomeAndConfirm, Fenvitra.BeepStyle.FirstInList);
					break;
			}
		}
	}
}
