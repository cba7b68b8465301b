/*
 * Represents one node of a serializable tree of memory card groups, where each group holds an
 * ordered list of cards and an ordered list of named child groups and keeps a reference to its
 * parent. AddGroup sets the child's Parent to this group and RemoveGroup clears it, so ToString
 * can walk upward to build a backslash-separated path. Cards and child groups are looked up by
 * position or by reference, and child groups also by case-insensitive name.
 */
using System;
using System.Collections;

namespace Fenvitra {
	[Serializable()]

	
	public class MemoryCardsGroup {
		private MemoryCardsGroup parent = null;
		
		public MemoryCardsGroup Parent {
			get { return this.parent; }
			set { this.parent = value; }
		}
		
		private string name = "";
		
		public string Name {
			get { return this.name; }
			set { this.name = value; }
		}
		
		ArrayList cards = new ArrayList();
		
		public int CardCount {
			get {
				return cards.Count;
			}
		}
		
		ArrayList groups = new ArrayList();
		
		public int GroupCount {
			get {
				return groups.Count;
			}
		}
		
		string imageFilePath = "";
		
		public string ImageFilePath {
			get { return this.imageFilePath; }
			set { this.imageFilePath = value; }
		}
		
		/// <summary>
		/// Loads the image from disk on every access; a missing file or any load failure yields
		/// null.
		/// </summary>
		public System.Drawing.Image Image  {
			get {
				try {
					if(System.IO.File.Exists(imageFilePath))
						return System.Drawing.Image.FromFile(imageFilePath);
				} catch { }
				
				return null;
			}
		}
		
		public int IndexOf(MemoryCard card) {
			return this.cards.IndexOf(card);
		}

		/// <summary>
		/// Builds the path from the ancestors but stops before the root. For example, Dogs under
		/// Animals under root R gives Animals\Dogs.
		/// </summary>
		public override string ToString()
		{
			string tmp = this.Name;
			MemoryCardsGroup m = Parent;
			while(m != null && m.parent != null) {
				tmp = tmp.Insert(0,m.name + @"\");
				m = m.Parent;
			}
			return tmp;
		}
		
		public void Replace(MemoryCard oldCard, MemoryCard newCard) {
			int index = this.cards.IndexOf(oldCard);
			if(index != -1) {
				cards[index] = newCard;
			}
		}
		
		public void Replace(MemoryCardsGroup oldGroup, MemoryCardsGroup newGroup) {
			int index = this.groups.IndexOf(oldGroup);
			if(index != -1) {
				groups[index] = newGroup;
			}
		}
		
		public MemoryCardsGroup(string name, MemoryCardsGroup parent) {
			this.name = name;
			this.parent = parent;
		}
		
		public MemoryCardsGroup(string name, MemoryCardsGroup parent, string imagefile) {
			this.name = name;
			this.parent = parent;
			this.imageFilePath = imagefile;
		}

		/// <summary>
		/// A card whose image and sound paths both match an existing card is silently ignored.
		/// </summary>
		public void AddCard(MemoryCard card) {
			foreach(MemoryCard c in cards)
				if(c.ImageFilePath == card.ImageFilePath
				   && c.SoundFilePath == card.SoundFilePath)
					return;
			
			cards.Add(card);
		}
		
		public void RemoveCard(MemoryCard card) {
			cards.Remove(card);
		}

		public MemoryCard GetCard(int index) {
			if(index >= 0 && index < cards.Count)
				return (MemoryCard)cards[index];
			
			return null;
		}
		
		public void AddGroup(MemoryCardsGroup group) {
			// Child names must be unique ignoring case; on a clash, neither the list nor the
			// group's Parent changes.
			if(GetGroup(group.Name) == null) {
				groups.Add(group);
				group.Parent = this;
			}
		}
		
		public void RemoveGroup(MemoryCardsGroup group) {
			group.Parent = null;
			groups.Remove(group);
		}

		public MemoryCardsGroup GetGroup(int index) {
			if(index >= 0 && index < groups.Count)
				return (MemoryCardsGroup)groups[index];
			
			return null;
		}
		
		public MemoryCardsGroup GetGroup(string name) {
			for(int i = 0; i < groups.Count; i++)
				if(String.Compare(((MemoryCardsGroup)groups[i]).Name, name, true) == 0)
					return (MemoryCardsGroup)groups[i];
			return null;
		}
	}
}
