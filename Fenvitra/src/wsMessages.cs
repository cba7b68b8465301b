/*
 * Defines numbered message codes for the speech service, in separate ranges: text messages from 0,
 * program messages from 100, outgoing messages from 200, and debug codes at 300–303. Members
 * without a value count up from the one before, so wsIn_Word is 3, wsInPgm_SpeakNumber is 102 and
 * wsOut_SpeechDone is 201.
 */
using System.Runtime.InteropServices;
using Fenvitra.Communication;

namespace Fenvitra
{
    public class wsMessages
    {
        /// <summary>
        /// The base values keep each group apart; a group overlaps the next only if it grows past
        /// 100 members.
        /// </summary>
        private const int inMessagesText = 0;
		private const int inMessagesProgram = 100;
		private const int outMessages = 200;

        public wsMessages()
        {
        }


        public enum mMessages
        {
            // Text messages
            wsIn_Char = inMessagesText,
            wsIn_SoundMale,
            wsIn_SoundFemale,
            wsIn_Word,
            wsIn_Sentence,
            wsIn_Edit,
            wsIn_MoveChar,
            wsIn_MoveWord,
            wsIn_MoveBlockWord,
            wsIn_MoveRow,
            wsIn_MoveSentence,
            wsIn_MovePositionSentence,
            wsIn_MoveBlockSentence,
            /// <summary>
            /// wsIn_Move is 13, the last text code.
            /// </summary>
            wsIn_Move,

            // Program messages
            wsInPgm_SpeakMessage = inMessagesProgram,
            wsInPgm_SpeakMenu,
            wsInPgm_SpeakNumber,
            wsInPgm_QuitAllSpeech,
            wsInPgm_CloseProgram,
            wsInPgm_ChangeToVoiceOne,
            wsInPgm_ChangeToVoiceTwo,
            wsInPgm_ShowProgram,
            wsInPgm_LoadSettings,
            wsInPgm_SpeakAllways,
            wsInPgm_SpeakAllwaysMove,
            wsInPgm_SpeakDate,
            /// <summary>
            /// wsInPgm_HideTrayIcon is 112, the last program code.
            /// </summary>
            wsInPgm_HideTrayIcon,

            // Out messages
            wsOut_SpeechPosition = outMessages,
            wsOut_SpeechDone,
            wsOut_VoiceOneActive,
            wsOut_VoiceTwoActive,
            wsOut_SpeechVolume,
            /// <summary>
            /// wsOut_SpeechSpeed is 205.
            /// </summary>
            wsOut_SpeechSpeed,

            // Debug
            wsTestString = 300,
            wsTestInt = 301,
            wsTestBool = 302,
            wsTestObject = 303,
        }
    }
}
