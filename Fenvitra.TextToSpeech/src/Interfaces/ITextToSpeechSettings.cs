/*
 * Every user-tunable speech preference: volume, speed, voice choices, output paths, and which
 * typing or cursor moves get spoken. It persists in two ways: as a byte array through GetBytes and
 * SetFromBytes, or as a file through the Save, Load and Exists members.
 */
using System.Collections.Generic;
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Interfaces;

namespace Fenvitra.TextToSpeech.Interfaces
{
    public interface ITextToSpeechSettings
    {
        /// <summary>
        /// ITTSDataAccess's Save and Load methods take an ITextToSpeechSettings, so settings and
        /// data access can refer to each other.
        /// </summary>
        ITTSDataAccess TTSDataAccess { get; set; }

        List<string> Voices { get; set; }
        int Volume { get; set; }
        int Speed { get; set; }
        bool ActiveSpeech { get; set; }
        InputCharOutputSettingsEnum InputCharOutput { get; set; }
        bool SpeakInputWord { get; set; }
        bool SpeakInputSentence { get; set; }
        bool SpeakInputEdit { get; set; }
        bool SpeakMoveChar { get; set; }
        bool SpeakMoveWord { get; set; }
        bool SpeakMoveBlockWord { get; set; }
        bool SpeakMoveRow { get; set; }
        bool SpeakMoveSentence { get; set; }
        bool SpeakMovePositionSentence { get; set; }
        bool SpeakMoveBlockSentence { get; set; }
        bool UseNumPadNavigation { get; set; }
        bool SpeechInMenu { get; set; }
        bool PlaySpeechCompletedSound { get; set; }
        bool AllowBreakSpeech { get; set; }
        string DefaultVoice { get; set; }
        string WAVPath { get; set; }
        string MP3Path { get; set; }

        /// <summary>
        /// GetBytes and SetFromBytes form a pair; bytes from one feed the other.
        /// </summary>
        byte[] GetBytes();
        void SetFromBytes(byte[] bytes);
        /// <summary>
        /// Callers choose through overwrite whether an existing file may be replaced.
        /// </summary>
        void SaveToFile(string filename, bool overwrite);
        void LoadFromFile(string filename);
        bool FileExists(string filename);
        /// <summary>
        /// Declared separately from FileExists, as its counterpart.
        /// </summary>
        bool FileDoesNotExist(string filename);
    }
}
