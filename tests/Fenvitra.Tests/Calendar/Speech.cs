using System;

namespace Fenvitra.Tests.Calendar
{
    /// <summary>The speech services the calendar screens are handed: one of each for the run, created on the UI thread.</summary>
    static class Speech
    {
        static Fenvitra.Communication.WinSpeechService2 speech;

        /// <summary>The speech service the v1 screens are handed, one for the run, created on the UI thread.</summary>
        public static Fenvitra.Communication.WinSpeechService2 Service
        {
            get { return speech ?? (speech = new Fenvitra.Communication.WinSpeechService2(IntPtr.Zero, IntPtr.Zero)); }
        }

        static Fenvitra.WinSpeech.Communication.WinSpeechPipeServerService pipeSpeech;

        /// <summary>The speech service the v2 screens are handed.</summary>
        public static Fenvitra.WinSpeech.Communication.WinSpeechPipeServerService Pipe
        {
            get { return pipeSpeech ?? (pipeSpeech = new Fenvitra.WinSpeech.Communication.WinSpeechPipeServerService(null, IntPtr.Zero, "", new KeyStrings())); }
        }
    }
}
