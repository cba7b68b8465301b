/*
 * Holds an ordered list of notes together with user, password-verification and encryption options,
 * and saves or loads them through the shared list utilities. On save, the three options are
 * appended to the same list as the notes, the list is written, and the options are taken off
 * again. When encryption is on, each note tree is encrypted before the write and decrypted after,
 * so the notes in memory stay readable. Loading reverses this by peeling option values off the end
 * of the loaded list, then decrypting the notes if the flag is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Fenvitra.Notes;

namespace Fenvitra.Notes
{
	/// <summary>
	/// Summary description for CustomNoteList.
	/// </summary>
	[Serializable]
	public class CustomNoteList : IEnumerable
	{
		/// <summary>
		/// Marked optional so serialized data without these fields still deserializes.
		/// </summary>
		[OptionalField]
		private List<User> users = null;

		[OptionalField]
		private bool usePasswordVerification = false;

		[OptionalField]
		private bool useEncryption = false;

		/// <summary>
		/// Holds the CustomNote objects; while SaveNotes runs it also holds the three option
		/// values.
		/// </summary>
		private ArrayList notes = new ArrayList();

        public List<User> Users
        {
            set { users = value; }
            get { return users; }
        }

		public bool UsePasswordVerification
		{
			set{usePasswordVerification = value;}
			get{return usePasswordVerification;}
		}

		public bool UseEncryption
		{
			set{useEncryption = value;}
			get{return useEncryption;}
		}

        /// <summary>
        /// Notes are yielded by index rather than through the ArrayList enumerator, so changing the
        /// list during enumeration shifts what comes back instead of throwing.
        /// </summary>
        public IEnumerator GetEnumerator()
		{
			for(int i=0;i<notes.Count;i++)
			{
				yield return notes[i];				
			}
		}

		public void Add(CustomNote note)
		{
			notes.Add(note);
		}

		public void AddRange(CustomNoteList newNotes)
		{
			foreach(CustomNote note in newNotes)
				notes.Add(note);
		}

		public void Clear()
		{
			notes.Clear();
		}

		/// <summary>
		/// An out-of-range index gives null, while Insert and RemoveAt pass bad indexes straight to
		/// ArrayList, which throws.
		/// </summary>
		public CustomNote Get(int index)
		{
			if(index >= 0 && index < notes.Count)
				return (CustomNote)notes[index];
			return null;
		}

		public void Insert(int index, CustomNote note)
		{
			notes.Insert(index, note);
		}

		public int IndexOf(CustomNote note)
		{
			return notes.IndexOf(note);
		}

		public void Remove(CustomNote note)
		{
			notes.Remove(note);
		}

		public void RemoveAt(int index)
		{
			notes.RemoveAt(index);
		}

		public int Count
		{
			get{return notes.Count;}
		}

		/// <summary>
		/// Works in place: it encrypts the note's name and, for info notes, each entry, then
		/// recurses into child notes so the whole tree changes. Text and image entries have both
		/// caption and info encrypted, video and sound entries only the caption, and other formats
		/// are left as they are.
		/// </summary>
		private void EncryptNote(CustomNote noteToEncrypt)
		{
            noteToEncrypt.Name = Marking.EncryptString(noteToEncrypt.Name, Marking.LICENSESTRING);
			if(noteToEncrypt is InfoNote)
			{
				for(int i=0;i<((InfoNote)noteToEncrypt).InformationEntryCount;i++)
				{
					InformationEntry entry = ((InfoNote)noteToEncrypt).GetInformationEntry(i);
					switch(entry.Format)
					{
						case InformationFormat.Text:
						case InformationFormat.Image:
							((TextInformationEntry)entry).Caption = Marking.EncryptString(((TextInformationEntry)entry).Caption, Marking.LICENSESTRING);						
							((TextInformationEntry)entry).Info = Marking.EncryptString(((TextInformationEntry)entry).Info, Marking.LICENSESTRING);
							break;
						case InformationFormat.Video:
						case InformationFormat.Sound:
							entry.Caption = Marking.EncryptString(entry.Caption, Marking.LICENSESTRING);						
							break;
					}					
				}
			}
			for(int j=0;j<noteToEncrypt.Notes.Count;j++)
			{
				EncryptNote(noteToEncrypt.Notes.Get(j));
			}
		}
		
		/// <summary>
		/// Inverse of EncryptNote, with the same fields per format and the same recursion; the two
		/// must cover the same fields for saved text to round-trip.
		/// </summary>
		public void DecryptNote(CustomNote noteToDecrypt)
		{
            noteToDecrypt.Name = Marking.DecryptString(noteToDecrypt.Name, Marking.LICENSESTRING);
			if(noteToDecrypt is InfoNote)
			{
				for(int i=0;i<((InfoNote)noteToDecrypt).InformationEntryCount;i++)
				{
					InformationEntry entry = ((InfoNote)noteToDecrypt).GetInformationEntry(i);
					switch(entry.Format)
					{
						case InformationFormat.Text:
						case InformationFormat.Image:
							((TextInformationEntry)entry).Caption = Marking.DecryptString(((TextInformationEntry)entry).Caption, Marking.LICENSESTRING);						
							((TextInformationEntry)entry).Info = Marking.DecryptString(((TextInformationEntry)entry).Info, Marking.LICENSESTRING);
							break;
						case InformationFormat.Video:
						case InformationFormat.Sound:
							entry.Caption = Marking.DecryptString(entry.Caption, Marking.LICENSESTRING);						
							break;
					}					
				}
			}
			for(int j=0;j<noteToDecrypt.Notes.Count;j++)
			{
				DecryptNote(noteToDecrypt.Notes.Get(j));
			}
		}

		public bool SaveNotes(string filename)
		{
			if(useEncryption)
			{
				foreach(object n in notes)
				{
					EncryptNote((CustomNote)n);
				}
			}
			// The options follow the notes in this order: encryption flag, password flag, users.
			// LoadNotes reads them from the end in reverse.
			notes.Add(useEncryption);
			notes.Add(usePasswordVerification);
			notes.Add(users);			
			bool success = Utilities.SaveList(filename, ref notes);
			// Remove takes the first element equal to the value. Because the notes are CustomNote
			// objects, these calls hit the appended values. When both flags are equal they may
			// come off in either slot, which leaves the same notes.
			notes.Remove(users);
			notes.Remove(usePasswordVerification);
			notes.Remove(useEncryption);
			// EncryptNote changed the notes in place, so decrypting them here restores the
			// readable text.
			if(useEncryption)
			{
				foreach(object n in notes)
				{
					DecryptNote((CustomNote)n);
				}
			}

			return success;
		}

		public bool LoadNotes(string filename)
		{
			// On success, notes holds the loaded list, including any trailing option values.
			if(Utilities.LoadList(filename, ref notes))
			{
				if(notes.Count > 0)
				{
                    // A bool in last place is taken as the encryption flag alone, and nothing else
                    // is read.
                    if (notes[notes.Count - 1] is bool)
                    {
                        this.useEncryption = (bool)notes[notes.Count - 1];
                        notes.RemoveAt(notes.Count - 1);
                    }
                    else
                    {
                        // Otherwise the last item may be users, a single User or null, and is
                        // removed; a lone User is dropped, not kept. The two bools before it are
                        // then read as the password flag and the encryption flag. Example: [note,
                        // true, false, null] drops null, sets password false, then encryption
                        // true.
                        if (notes.Count > 1)
                        {
                            if (notes[notes.Count - 1] is List<User>)
                            {
                                this.users = (List<User>)notes[notes.Count - 1];
                                notes.RemoveAt(notes.Count - 1);
                            }
                            else if (notes[notes.Count - 1] is User)
                            { notes.RemoveAt(notes.Count - 1); }
                            else if (notes[notes.Count - 1] == null)
                            { notes.RemoveAt(notes.Count - 1); }

                            if (notes[notes.Count - 1] is bool)
                            {
                                this.usePasswordVerification = (bool)notes[notes.Count - 1];
                                notes.RemoveAt(notes.Count - 1);
                            }

                            if (notes[notes.Count - 1] is bool)
                            {
                                this.useEncryption = (bool)notes[notes.Count - 1];
                                notes.RemoveAt(notes.Count - 1);
                            }
                        }
                    }
                    // Decryption runs only on what is left after the options are removed.
                    if (useEncryption)
                    {
                        foreach (CustomNote note in notes)
                            DecryptNote(note);
                    }
				}
				// True whenever the file loaded, even if the list was empty.
				return true;
			}
			return false;
		}
	}
}
