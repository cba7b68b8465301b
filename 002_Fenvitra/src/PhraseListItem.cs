using System;

namespace Fenvitra
{
	/// <summary>
	/// An entry of a PhraseList; Parent is the item that owns the list it was added to.
	/// </summary>
	[Serializable]
	public class PhraseListItem
	{
		private PhraseListItem parent = null;
		public PhraseListItem Parent
		{
			get { return parent; }
			set { parent = value; }
		}
	}
}
