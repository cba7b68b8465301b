using System;
using Fenvitra.Skype.Interfaces.General;

namespace Fenvitra.Skype.UserControls
{
    /// <summary>
    /// The event args used in the SelectedContactChanged event
    /// </summary>
    public class SelectedContactChangedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Both fields are set only by the constructor and have no setters, so these args never
        /// change after construction.
        /// </summary>
        private ISkypeContact previousSelectedContact;
        /// <summary>
        /// The contact selected before the contact was changed.
        /// </summary>
        public ISkypeContact PreviousSelectedContact
        {
            get { return previousSelectedContact; }
        }

        private ISkypeContact selectedContact;
        /// <summary>
        /// The contact selected after the contact was changed.
        /// </summary>
        public ISkypeContact SelectedContact
        {
            get { return selectedContact; }
        }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="previousSelectedContact">The contact selected before the change</param>
        /// <param name="selectedContact">The contact selected after the change</param>
        public SelectedContactChangedEventArgs(ISkypeContact previousSelectedContact, ISkypeContact selectedContact)
        {
            // Stored as given: either contact may be null, and nothing checks that the two differ.
            this.previousSelectedContact = previousSelectedContact;
            this.selectedContact = selectedContact;
        }
    }
}
