// Stand-in for Chilkat.EmailBundle (a commercial mail component): a list of mails fetched by MailMan.
using System.Collections.Generic;

namespace Chilkat
{
    public class EmailBundle
    {
        private readonly List<Email> emails = new List<Email>();

        internal void Add(Email email)
        {
            emails.Add(email);
        }

        public int MessageCount
        {
            get { return emails.Count; }
        }

        public Email GetEmail(int index)
        {
            return index >= 0 && index < emails.Count ? emails[index] : null;
        }

        /// <summary>Sorts by the mails' dates: oldest first when ascending, newest first otherwise.</summary>
        public void SortByDate(bool ascending)
        {
            emails.Sort((a, b) => ascending ? a.EmailDate.CompareTo(b.EmailDate) : b.EmailDate.CompareTo(a.EmailDate));
        }
    }
}
