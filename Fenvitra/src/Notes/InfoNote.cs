using System;
using System.Collections;

namespace Fenvitra.Notes
{
	/// <summary>
	/// A note of the note tree that holds information entries (text, image, sound, video).
	/// </summary>
	[Serializable]
	public class InfoNote : CustomNote
	{
		private ArrayList entries = new ArrayList();

		public InfoNote()
		{
		}

		public InfoNote(string name) : base(name)
		{
		}

		public int InformationEntryCount
		{
			get { return entries.Count; }
		}

		public InformationEntry GetInformationEntry(int index)
		{
			return (InformationEntry)entries[index];
		}

		public void AddInformationEntry(InformationEntry entry)
		{
			entries.Add(entry);
		}
	}
}
