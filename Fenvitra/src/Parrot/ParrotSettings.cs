/*
 * Holds the Parrot settings on top of the base ProgramSettings: a speed factor, five command keys,
 * a language and a navigation-window flag. The settings travel as an ArrayList: GetSettingsList
 * appends these values after whatever the base returns, and SetSettingsFromList reads them back by
 * position, so both methods must keep the same order.
 */
using System;

using System.Collections;
using Fenvitra.Lantaro;
using System.Windows.Forms;
using System.Drawing;

namespace Fenvitra.Parrot
{
    public class ParrotSettings : ProgramSettings
    {

        private double speedFactor = 1.2;
        public double SpeedFactor
        {
            get { return speedFactor; }
            set { speedFactor = value; }
        }

        private Keys keyUp = Keys.F1;
        public Keys KeyUp
        {
            get { return keyUp; }
            set { keyUp = value; }
        }

        private Keys keyDown = Keys.F2;
        public Keys KeyDown
        {
            get { return keyDown; }
            set { keyDown = value; }
        }

        private Keys keyRepeat = Keys.F3;
        public Keys KeyRepeat
        {
            get { return keyRepeat; }
            set { keyRepeat = value; }
        }

        private Keys keyForward = Keys.F4;
        public Keys KeyForward
        {
            get { return keyForward; }
            set { keyForward = value; }
        }

        private Keys keyConfirm = Keys.F5;
        public Keys KeyConfirm
        {
            get { return keyConfirm; }
            set { keyConfirm = value; }
        }

        /// <summary>
        /// Stays null until set; a null is stored in the list as is and reads back as null, since
        /// casting null to a class type succeeds.
        /// </summary>
        private ProgramLanguage language = null;
        public ProgramLanguage Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Written last, so a list with only seven values leaves this at its default of false.
        /// </summary>
        private bool showNavigationWindow = false;
        public bool ShowNavigationWindow
        {
            get { return showNavigationWindow; }
            set { showNavigationWindow = value; }
        }

        public ParrotSettings()
            : base()
        {
           
        }

        /// <summary>
        /// Only the colors and font go to the base; every field declared here keeps its default.
        /// </summary>
        public ParrotSettings(Color backgroundColor, Font font, Color fontColor)
            : base(backgroundColor, font, fontColor)
        {

        }

        /// <summary>
        /// Changing the order or count of these appends requires the same change to the indices in
        /// SetSettingsFromList.
        /// </summary>
        protected override ArrayList GetSettingsList()
        {
            ArrayList list = base.GetSettingsList();
            list.Add(speedFactor);
            list.Add(keyUp);
            list.Add(keyDown);
            list.Add(keyRepeat);
            list.Add(keyForward);
            list.Add(keyConfirm);
            list.Add(language);
            list.Add(showNavigationWindow);
            return list;
        }

        protected override void SetSettingsFromList(ArrayList list)
        {
            try
            {
                base.SetSettingsFromList(list);
                // Each cast unboxes; a stored value of another type, such as an int where a double
                // is expected, throws InvalidCastException, which the catch passes on to the
                // caller.
                speedFactor = (double)list[0];
                keyUp = (Keys)list[1];
                keyDown = (Keys)list[2];
                keyRepeat = (Keys)list[3];
                keyForward = (Keys)list[4];
                keyConfirm = (Keys)list[5];
                language = (ProgramLanguage)list[6];
                // prüfen weil sonst inkonsistent bei einer neuen Datei die länger ist 
                if (list.Count > 7)
                    showNavigationWindow = (bool)list[7];

            }
            catch (Exception exc)
            {
                throw (exc);
            }
        }
    }
}
