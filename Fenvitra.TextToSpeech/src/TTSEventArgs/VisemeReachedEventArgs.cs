using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;

namespace Fenvitra.TextToSpeech.TTSEventArgs
{
    /// <summary>
    /// Klass: VisemeReachedEventArgs
    /// Beskrivning: Händelseeventklass för visemer
    /// </summary>
    public class VisemeReachedEventArgs : System.EventArgs, IVisemeReachedEventArgs
    {
        /// <summary>
        /// Set only by the constructor; this type exposes no setters.
        /// </summary>
        private int viseme;
        /// <summary>
        /// Egenskap: Viseme int
        /// Beskrivning: Viseme (int)
        /// Typ: TextToSpeech
        /// </summary>
        public int Viseme
        {
            get
            {
                return viseme;
            }
        }

        private int nextViseme;
        /// <summary>
        /// Egenskap: NextViseme int
        /// Beskrivning: NextViseme (int)
        /// Typ: TextToSpeech
        /// </summary>
        public int NextViseme
        {
            get
            {
                return nextViseme;
            }
        }

        /// <summary>
        /// Metod: VisemeReachedEventArgs (konstruktor)
        /// Beskrivning: Gör ett VisemeReachedEventArgs objekt redo att användas
        /// Parameterlista: 
        /// Typ: TextToSpeech
        /// Postconditions: Objekt redo att användas
        /// </summary>
        public VisemeReachedEventArgs(int viseme, int nextViseme)
        {
            this.viseme = viseme;
            this.nextViseme = nextViseme;
        }
    } // class
} // ns
