// Stand-in for the external speech program Winspeech.exe: only its window titled "Winspeech", which the screens look for, and which takes no message.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Winspeech
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Form window = new Form();
			window.Text = "Winspeech";
			window.ShowInTaskbar = false;
			window.StartPosition = FormStartPosition.Manual;
			window.Location = new Point(0, 0);
			window.Size = new Size(200, 80);
			Application.Run(window);
		}
	}
}
