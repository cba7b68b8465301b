/*
 * Keeps an ordered list of phrase items that all point back to one owner item, forming one level
 * of a phrase tree. It saves or loads that list through the shared list utilities.
 */
using System;
using System.Collections;

namespace Fenvitra
{
	/// <summary>
	/// Summary description for PhraseList.
	/// </summary>
	[Serializable]
	public class PhraseList
	{
		private ArrayList items = new ArrayList();
		private PhraseListItem owner = null;

		public PhraseList():this(null)
		{
		}
	
		public PhraseList(PhraseListItem owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Add and Insert set the item's Parent to this list's owner. Changing Owner later does not
		/// update items already added.
		/// </summary>
		public void Add(PhraseListItem newItem)
		{		
			newItem.Parent = owner;
			items.Add(newItem);
		}

		public void Insert(int index, PhraseListItem item)
		{
			item.Parent = owner;
			items.Insert(index, item);
		}

		public void Remove(PhraseListItem item)
		{
			items.Remove(item);
		}

		public void Clear()
		{
			items.Clear();
		}

		public PhraseListItem Get(int index)
		{
			if( index >= 0 && index < items.Count)
				return (PhraseListItem)items[index];
			return null;
		}

		public int Count
		{
			get{return items.Count;}
		}

		public PhraseListItem Owner
		{
			get{return owner;}
			set{owner = value;}
		}

		/// <summary>
		/// Only the items are written; the owner is not part of the saved list.
		/// </summary>
		public bool SavePhraseList(string filename)
		{
			return (Utilities.SaveList(filename, ref items));
		}

		public bool LoadPhraseList(string filename)
		{
			return (Utilities.LoadList(filename, ref items));
		}
	}
}
