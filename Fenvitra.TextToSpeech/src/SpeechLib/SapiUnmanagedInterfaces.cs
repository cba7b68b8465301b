/*
 * SpeechLib event delegates for a voice's start, end, phoneme, viseme, voice-change and word
 * events. MarshalAs(Struct) carries each StreamPosition as a COM VARIANT in an object, and the
 * voice token arrives as a COM interface. Their parameter lists line up with the ISPVoice_*
 * event-argument interfaces, so a handler can copy them across one for one.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpeechLib
{
    /// <summary>
    /// StreamNumber and StreamPosition match ISPVoice_SpeakCompletedEventArgs.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib._ISpeechVoiceEvents_EndStreamEventHandler")]
    public delegate void _ISpeechVoiceEvents_EndStreamEventHandler([In] int StreamNumber, [In] [MarshalAs(UnmanagedType.Struct)] object StreamPosition);

    /// <summary>
    /// Same six values, in the same order, as ISPVoice_PhonemeReachedEventArgs; phone ids are
    /// shorts.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib._ISpeechVoiceEvents_PhonemeEventHandler")]
    public delegate void _ISpeechVoiceEvents_PhonemeEventHandler([In] int StreamNumber, [In] [MarshalAs(UnmanagedType.Struct)] object StreamPosition, [In] int Duration, [In] short NextPhoneId, [In] SpeechVisemeFeature Feature, [In] short CurrentPhoneId);

    /// <summary>
    /// No ISPVoice_* argument interface or ITTSService event here matches the start of a stream.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib._ISpeechVoiceEvents_StartStreamEventHandler")]
    public delegate void _ISpeechVoiceEvents_StartStreamEventHandler([In] int StreamNumber, [In] [MarshalAs(UnmanagedType.Struct)] object StreamPosition);

    /// <summary>
    /// Viseme ids are typed SpeechVisemeType, matching ISPVoice_VisemeReachedEventArgs.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib._ISpeechVoiceEvents_VisemeEventHandler")]
    public delegate void _ISpeechVoiceEvents_VisemeEventHandler([In] int StreamNumber, [In] [MarshalAs(UnmanagedType.Struct)] object StreamPosition, [In] int Duration, [In] SpeechVisemeType NextVisemeId, [In] SpeechVisemeFeature Feature, [In] SpeechVisemeType CurrentVisemeId);

    /// <summary>
    /// The three parameters map one for one to the SPVoice_VoiceChangedEventArgs constructor.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib._ISpeechVoiceEvents_VoiceChangeEventHandler")]
    public delegate void _ISpeechVoiceEvents_VoiceChangeEventHandler([In] int StreamNumber, [In] [MarshalAs(UnmanagedType.Struct)] object StreamPosition, [In] [MarshalAs(UnmanagedType.Interface)] SpObjectToken VoiceObjectToken);

    /// <summary>
    /// CharacterPosition and Length match ISPVoice_WordSpokenEventArgs.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib._ISpeechVoiceEvents_WordEventHandler")]
    public delegate void _ISpeechVoiceEvents_WordEventHandler([In] int StreamNumber, [In] [MarshalAs(UnmanagedType.Struct)] object StreamPosition, [In] int CharacterPosition, [In] int Length);
}
