using System;

namespace Fenvitra.Play
{
	/// <summary>
	/// One task of a play list (.ply): a picture, a sound and a message.
	/// </summary>
	[Serializable]
	public class PlayTask
	{
		private string imageFilename = "";
		private string soundFilename = "";
		private string message = "";

		public string ImageFilename { get { return imageFilename; } set { imageFilename = value; } }
		public string SoundFilename { get { return soundFilename; } set { soundFilename = value; } }
		public string Message { get { return message; } set { message = value; } }
	}
}
