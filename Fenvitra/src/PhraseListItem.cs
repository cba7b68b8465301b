using System;

namespace Fenvitra
{
	/// <summary>
	/// An entry of a PhraseList: its phrase's Text (also its ToString(), which lists show);
	/// Parent is the item that owns the list it was added to.
	/// </summary>
	[Serializable]
	public class PhraseListItem
	{
		private string text = "";
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public override string ToString()
		{
			return text;
		}

		private PhraseListItem parent = null;
		public PhraseListItem Parent
		{
			get { return parent; }
			set { parent = value; }
		}
	}
}
