/*
 * Keeps a named, ordered list of entries in an ArrayList with an optional parent link, so an entry
 * may be a Contact or a nested ContactList.
 */
using System;
using System.Collections;
namespace Fenvitra.Mail
{
	[Serializable()]
	public class ContactList
	{
		ArrayList contacts = new ArrayList();
		private string name = null;
		private ContactList parentList = null;

		public string Name
		{
			get{return name;}
			set{name = value;}
		}
		public ArrayList Contacts
		{
			get{return contacts;}
		}
		public ContactList ParentList
		{
			get{return parentList;}
			set{parentList = value;}
		}
		public ContactList(string name)
		{
			this.name = name;
		}
		public void AddToList(Contact contact)
		{
			contacts.Add(contact);
		}	
		public void InsertIntoList(int index, Contact contact)
		{
			// An out-of-range index such as -1 or Count+1 puts the contact at the front instead of
			// throwing, while index equal to Count appends.
			if(index < 0 || index > contacts.Count)
				index = 0;
			contacts.Insert(index, contact);
		}	
		public void RemoveFromList(object obj)
		{
			// A removed sublist has its parent link cleared, and Remove drops only the first equal
			// entry and does nothing if none matches.
			if(obj is ContactList)
				((ContactList)obj).parentList = null;

			contacts.Remove(obj);
		}
		public int Count
		{
			get{return contacts.Count;}
		}
		public object Get(int index)
		{
			// An out-of-range index returns null instead of throwing.
			if(index >= 0 && index < contacts.Count)
			{
				return contacts[index];
			}
			else return null;
		}
	}
}
