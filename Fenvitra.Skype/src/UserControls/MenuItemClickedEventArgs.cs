using System;
using Fenvitra.Skype.Interfaces.General;

namespace Fenvitra.Skype.UserControls
{
    /// <summary>
    /// Event args used in a MenuItemClickedEvent
    /// </summary>
    public class MenuItemClickedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Set only by the constructor and read-only afterwards, so every handler sees the same
        /// value.
        /// </summary>
        private ISkypeContact clickedContact;
        /// <summary>
        /// The contact that was clicked on.
        /// </summary>
        public ISkypeContact ClickedContact
        {
            get { return clickedContact; }
        }

        /// <summary>
        /// The false initializer never survives; the constructor always overwrites it.
        /// </summary>
        private bool exitButtonClicked = false;
        /// <summary>
        /// Has the user clicked the exit button?
        /// </summary>
        public bool ExitButtonClicked
        {
            get { return exitButtonClicked; }
        }

        private bool settingsButtonClicked = false;
        /// <summary>
        /// Has the easy skype settings button been clicked?
        /// </summary>
        public bool SettingsButtonClicked
        {
            get { return settingsButtonClicked; }
        }

        #endregion

        /// <summary>
        /// Constructor setting which contact or button was clicked.
        /// </summary>
        /// <param name="clickedContact">The contact that was clicked. If none, null.</param>
        /// <param name="exitButtonClicked">Was the exit button clicked</param>
        /// <param name="settingsButtonClicked">Was the settings button clicked?</param>
        public MenuItemClickedEventArgs(ISkypeContact clickedContact, bool exitButtonClicked, bool settingsButtonClicked)
        {
            // Nothing checks that only one of the three is set; any combination, including a null
            // contact with both flags false, is stored as given.
            this.clickedContact = clickedContact;
            this.exitButtonClicked = exitButtonClicked;
            this.settingsButtonClicked = settingsButtonClicked;
        }
    }
}
