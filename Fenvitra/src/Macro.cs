using System;

namespace Fenvitra
{
	/// <summary>
	/// A typed abbreviation (Name) that stands for a text (Description); stored in .mac lists.
	/// </summary>
	[Serializable]
	public class Macro
	{
		private string name = "";
		private string description = "";
		private bool feedBackSpeechAndText = true;

		public string Name { get { return name; } set { name = value; } }
		public string Description { get { return description; } set { description = value; } }
		/// <summary>
		/// True when the text is written in place of the abbreviation as well as spoken.
		/// </summary>
		public bool FeedBackSpeechAndText { get { return feedBackSpeechAndText; } set { feedBackSpeechAndText = value; } }
	}
}
