/*
 * Contract of the speech service used by the rest of the program. Callers pick a voice, start
 * speech through the Speak overloads, stop it, and read the settings and talking state. They
 * follow progress through five events, whose delegates below pass the raw ISPVoice_* argument
 * interfaces. The Speak overloads form two parallel families, one without links and one ending in
 * a List<IFenvitraSentenceLink>. Their parameters mirror the SpeakOptions constructors.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Interfaces.TTSEventArgs;
using Fenvitra.TextToSpeech.Interfaces.General;

namespace Fenvitra.TextToSpeech.Interfaces
{
    public interface ITTSService
    {
        /// <summary>
        /// Settable as a property, separately from SetVoice and from the per-call voiceName
        /// arguments.
        /// </summary>
        string ActiveVoiceName { get; set; }
        void Speak(string textToSpeak);
        void Speak(string textToSpeak, bool speakAll);
        void Speak(string textToSpeak, BeepStyles beepStyle);
        void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll);
        void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, string voiceName);
        /// <summary>
        /// The TextBoxBase overloads take a Windows Forms text box in place of a string, so the
        /// text comes from a control.
        /// </summary>
        void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll);
        void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, string voiceName);
        /// <summary>
        /// Takes all four parameters bundled in one ISpeakOptions object instead of separate
        /// arguments.
        /// </summary>
        void Speak(ISpeakOptions speakOptions);

        /// <summary>
        /// From here, each overload repeats one above it with a trailing list of sentence links.
        /// </summary>
        void Speak(string textToSpeak, List<IFenvitraSentenceLink> links);
        void Speak(string textToSpeak, bool speakAll, List<IFenvitraSentenceLink> links);
        void Speak(string textToSpeak, BeepStyles beepStyle, List<IFenvitraSentenceLink> links);
        void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, List<IFenvitraSentenceLink> links);
        void Speak(string textToSpeak, BeepStyles beepStyle, bool speakAll, string voiceName, List<IFenvitraSentenceLink> links);
        void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, List<IFenvitraSentenceLink> links);
        void Speak(TextBoxBase textBox, BeepStyles beepStyle, bool speakAll, string voiceName, List<IFenvitraSentenceLink> links);
        void Speak(ISpeakOptions speakOptions, List<IFenvitraSentenceLink> links);
        
        void SetVoice(string voiceName);
        void StopSpeech();
        void SpeakLatest();
        /// <summary>
        /// Settings is a full ITextToSpeechSettings, so it reaches persistence through its
        /// TTSDataAccess as well.
        /// </summary>
        ITextToSpeechSettings Settings { get; set; }
        /// <summary>
        /// Read-only, unlike the other state exposed here.
        /// </summary>
        bool IsTalking { get; }
        List<string> GetVoiceNames();
        /// <summary>
        /// Each event's arguments match one SpeechLib voice event delegate; SpeakCompleted pairs
        /// with the end-stream delegate.
        /// </summary>
        event WordSpokenEventHandler WordSpoken;
        event VisemeReachedEventHandler VisemeReached;
        event VoiceChangeEventHandler VoiceChange;
        event PhonemeReachedEventHandler PhonemeReached;
        event SpeakCompletedEventHandler SpeakCompleted;
    }
    #region Delegator.SpeechSynthesis
    // These are our delegates for the exposed events
    public delegate void WordSpokenEventHandler(object sender, ISPVoice_WordSpokenEventArgs e);
    public delegate void VisemeReachedEventHandler(object sender, ISPVoice_VisemeReachedEventArgs e);
    public delegate void VoiceChangeEventHandler(object sender, ISPVoice_VoiceChangedEventArgs e);
    public delegate void PhonemeReachedEventHandler(object sender, ISPVoice_PhonemeReachedEventArgs e);
    public delegate void SpeakCompletedEventHandler(object sender, ISPVoice_SpeakCompletedEventArgs e);
    #endregion
}
