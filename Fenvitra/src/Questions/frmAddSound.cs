using System;
using System.Resources;
using System.Windows.Forms;

using Fenvitra.Dialogs;
using Fenvitra.TextToSpeech.Interfaces;

namespace Fenvitra.Questions
{
	/// <summary>
	/// Adds a sound to a text: the WAV-or-MP3 question (Yes is WAV, No is MP3), then the sound file
	/// of that kind, chosen in its folder. Filename holds the chosen file.
	/// </summary>
	public class frmAddSound : WavOrMP3Dialog
	{
		private ResourceManager resources;
		private string initialDirectory;
		private string filter;
		private string mP3FilePath;

		private string filename = "";
		public string Filename
		{
			get { return filename; }
		}

		public frmAddSound(ResourceManager resources, string language, ITTSService ttsService, string initialDirectory, string filter, string wavFilePath, string mP3FilePath)
			: base(resources, ttsService, wavFilePath, mP3FilePath)
		{
			this.resources = resources;
			this.initialDirectory = initialDirectory;
			this.filter = filter;
			this.mP3FilePath = mP3FilePath;
		}

		public new DialogResult ShowDialog()
		{
			DialogResult kind = base.ShowDialog();
			if (kind != DialogResult.Yes && kind != DialogResult.No) return DialogResult.Cancel;

			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				if (kind == DialogResult.Yes)
				{
					ofd.InitialDirectory = initialDirectory;
					ofd.Filter = filter;
				}
				else
				{
					ofd.InitialDirectory = mP3FilePath;
					ofd.Filter = resources.GetString("s_FormatMP3");
				}
				DialogResult result = ofd.ShowDialog();
				if (result == DialogResult.OK) filename = ofd.FileName;
				return result;
			}
		}
	}
}
