/*
 * Managed declarations of the SAPI automation (SpeechLib) COM types this library uses: three enums
 * and three interfaces. The interfaces cover a voice, the token collection it returns for voices,
 * and a single token. ComImport and Guid bind each interface to its COM counterpart, and DispId
 * numbers identify the members. TypeIdentifier marks the types for type equivalence, so they can
 * match the same-named types in the SpeechLib type library. Code gets a token list from
 * ISpeechVoice.GetVoices, indexes it with Item, and assigns the chosen token to Voice.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpeechLib
{
    /// <summary>
    /// Twenty-two members with implicit values 0 to 21; SVP_n equals n.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib.SpeechVisemeType")]
    public enum SpeechVisemeType
    {
        SVP_0,
        SVP_1,
        SVP_2,
        SVP_3,
        SVP_4,
        SVP_5,
        SVP_6,
        SVP_7,
        SVP_8,
        SVP_9,
        SVP_10,
        SVP_11,
        SVP_12,
        SVP_13,
        SVP_14,
        SVP_15,
        SVP_16,
        SVP_17,
        SVP_18,
        SVP_19,
        SVP_20,
        SVP_21
    }

    /// <summary>
    /// Bit flags that callers combine with bitwise OR even without [Flags]. Example: SVSFlagsAsync
    /// | SVSFPurgeBeforeSpeak = 1 | 2 = 3.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib.SpeechVoiceSpeakFlags")]
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault,
        /// <summary>
        /// Implicitly 1, following SVSFDefault's 0.
        /// </summary>
        SVSFlagsAsync,
        SVSFPurgeBeforeSpeak = 2,
        SVSFIsFilename = 4,
        SVSFIsXML = 8,
        SVSFIsNotXML = 16,
        SVSFPersistXML = 32,
        SVSFNLPSpeakPunc = 64,
        SVSFParseSapi = 128,
        SVSFParseSsml = 256,
        /// <summary>
        /// Shares the value 0 with SVSFDefault, so setting no parse bit is the same as autodetect.
        /// </summary>
        SVSFParseAutodetect = 0,
        /// <summary>
        /// Equal to SVSFNLPSpeakPunc alone (64), so the mask selects just that bit.
        /// </summary>
        SVSFNLPMask = 64,
        /// <summary>
        /// 384 = 128 + 256, the SVSFParseSapi and SVSFParseSsml bits.
        /// </summary>
        SVSFParseMask = 384,
        /// <summary>
        /// 511 = 1+2+4+8+16+32+64+128+256, every single-bit flag above.
        /// </summary>
        SVSFVoiceMask = 511,
        /// <summary>
        /// -512 is the bitwise complement of 511: every bit outside SVSFVoiceMask.
        /// </summary>
        SVSFUnusedFlags = -512
    }

    /// <summary>
    /// Explicit values 0, 1 and 2; the same type appears in both the viseme and phoneme event data.
    /// </summary>
    [TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib.SpeechVisemeFeature")]
    public enum SpeechVisemeFeature
    {
        SVF_None,
        SVF_Stressed,
        SVF_Emphasis = 2
    }

    [ComImport]
    [Guid("C74A3ADC-B727-4500-A84A-B526721C8B8C")]
    [TypeIdentifier]
    public interface ISpeechObjectToken
    {
        /// <summary>
        /// Locale defaults to 0 when callers omit it.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription([In] int Locale = 0);
    }

    /// <summary>
    /// DefaultMember("Item") makes Item, dispatch id 0, the default member, and IEnumerable lets
    /// callers iterate the tokens with foreach.
    /// </summary>
    [ComImport]
    [DefaultMember("Item")]
    [Guid("9285B776-2E7B-4BC0-B53E-580EB6FA967F")]
    [TypeIdentifier]
    public interface ISpeechObjectTokens : IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes an int index; Count gives how many tokens there are.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        SpObjectToken Item([In] int Index);
    }

    /// <summary>
    /// Only the voice members this library needs are declared: voice token, rate, volume, Speak and
    /// GetVoices.
    /// </summary>
    [ComImport]
    [Guid("269316D8-57BD-11D2-9EEE-00C04F797396")]
    [TypeIdentifier]
    public interface ISpeechVoice
    {
        /// <summary>
        /// Setting this to a token from GetVoices switches the active voice.
        /// </summary>
        [DispId(2)]
        SpObjectToken Voice
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(5)]
        int Rate
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(5)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(6)]
        int Volume
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(6)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Flags default to SVSFDefault (0), so a plain call passes no speak flags.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int Speak([In] [MarshalAs(UnmanagedType.BStr)] string Text, [In] SpeechVoiceSpeakFlags Flags = SpeechVoiceSpeakFlags.SVSFDefault);

        /// <summary>
        /// Both attribute filters default to an empty string.
        /// </summary>
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        ISpeechObjectTokens GetVoices([In] [MarshalAs(UnmanagedType.BStr)] string RequiredAttributes = "", [In] [MarshalAs(UnmanagedType.BStr)] string OptionalAttributes = "");
    }
}
