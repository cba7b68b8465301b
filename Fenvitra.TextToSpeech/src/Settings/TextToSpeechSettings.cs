/*
 * Holds the speech options as plain properties, converts them to and from a flat byte array, and
 * saves or loads them through an injected ITTSDataAccess. GetBytes writes the fields in a fixed
 * order: booleans as one byte, integers and the enum as four bytes, and strings as a four-byte
 * byte count followed by UTF-16 text. SetFromBytes must read them in exactly that order. The file
 * methods all require the data-access object, which the parameterless constructor leaves null
 * until TTSDataAccess is set. LoadFromFile fills a temporary instance through the data access and
 * then copies its values onto this one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Fenvitra.TextToSpeech.Enums;
using Fenvitra.TextToSpeech.Interfaces;

namespace Fenvitra.TextToSpeech.Settings
{
    [Serializable]
    public class TextToSpeechSettings : ITextToSpeechSettings
    {
        /// <summary>
        /// Only the file methods below use it; GetBytes and SetFromBytes never touch it, and
        /// LoadFromFile does not copy it.
        /// </summary>
        private ITTSDataAccess ttsDataAccess;
        public ITTSDataAccess TTSDataAccess
        {
            get { return ttsDataAccess; }
            set { ttsDataAccess = value; }
        }

        /// <summary>
        /// Stored as given with no range check; GetBytes writes it as four bytes and SetFromBytes
        /// restores it unchanged. Speed below behaves the same way.
        /// </summary>
        private int volume = 100;
        public int Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        private int speed = 100;
        public int Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        private bool activeSpeech = true;
        public bool ActiveSpeech
        {
            get { return activeSpeech; }
            set { activeSpeech = value; }
        }

        private string defaultVoice = "";
        public string DefaultVoice
        {
            get { return defaultVoice; }
            set { defaultVoice = value; }
        }

        private InputCharOutputSettingsEnum inputCharOutput = InputCharOutputSettingsEnum.TextToSpeech;
        public InputCharOutputSettingsEnum InputCharOutput
        {
            get { return inputCharOutput; }
            set { inputCharOutput = value; }
        }

        private bool speakInputEdit = true;
        public bool SpeakInputEdit
        {
            get { return speakInputEdit; }
            set { speakInputEdit = value; }
        }

        private bool useNumPadNavigation = true;
        public bool UseNumPadNavigation
        {
            get { return useNumPadNavigation; }
            set { useNumPadNavigation = value; }
        }

        private bool speechInMenu = true;
        public bool SpeechInMenu
        {
            get { return speechInMenu; }
            set { speechInMenu = value; }
        }

        private bool playSpeechCompletedSound = true;
        public bool PlaySpeechCompletedSound
        {
            get { return playSpeechCompletedSound; }
            set { playSpeechCompletedSound = value; }
        }

        private bool allowBreakSpeech = true;
        public bool AllowBreakSpeech
        {
            get { return allowBreakSpeech; }
            set { allowBreakSpeech = value; }
        }

        private string wavPath = "";
        public string WAVPath
        {
            get { return wavPath; }
            set { wavPath = value; }
        }

        private string mp3Path = "";
        public string MP3Path
        {
            get { return mp3Path; }
            set { mp3Path = value; }
        }

        /// <summary>
        /// The setter and LoadFromFile replace the whole list. GetBytes needs it non-null because
        /// it reads Voices.Count, and SetFromBytes clears and refills this same list.
        /// </summary>
        private List<string> voices = new List<string>();
        public List<string> Voices
        {
            get { return voices; }
            set { voices = value; }
        }

        private bool speakInputSentence = true;
        public bool SpeakInputSentence
        {
            get { return speakInputSentence; }
            set { speakInputSentence = value; }
        }

        private bool speakInputWord = true;
        public bool SpeakInputWord
        {
            get { return speakInputWord; }
            set { speakInputWord = value; }
        }

        private bool speakMoveChar = true;
        public bool SpeakMoveChar
        {
            get { return speakMoveChar; }
            set { speakMoveChar = value; }
        }

        private bool speakMoveWord = true;
        public bool SpeakMoveWord
        {
            get { return speakMoveWord; }
            set { speakMoveWord = value; }
        }

        private bool speakMoveBlockWord = false;
        public bool SpeakMoveBlockWord
        {
            get { return speakMoveBlockWord; }
            set { speakMoveBlockWord = value; }
        }

        private bool speakMoveRow = true;
        public bool SpeakMoveRow
        {
            get { return speakMoveRow; }
            set { speakMoveRow = value; }
        }

        private bool speakMoveSentence = true;
        public bool SpeakMoveSentence
        {
            get { return speakMoveSentence; }
            set { speakMoveSentence = value; }
        }

        private bool speakMovePositionSentence = false;
        public bool SpeakMovePositionSentence
        {
            get { return speakMovePositionSentence; }
            set { speakMovePositionSentence = value; }
        }

        private bool speakMoveBlockSentence = false;
        public bool SpeakMoveBlockSentence
        {
            get { return speakMoveBlockSentence; }
            set { speakMoveBlockSentence = value; }
        }


        /*  Constructor for serialization use */
        public TextToSpeechSettings()
            : this(null)
        {
        }

        /// <summary>
        /// Both constructors end here; with null, SaveToFile, LoadFromFile, FileExists and
        /// FileDoesNotExist throw NullReferenceException until TTSDataAccess is assigned.
        /// </summary>
        public TextToSpeechSettings(ITTSDataAccess ttsDataAccess)
        {
            this.ttsDataAccess = ttsDataAccess;
        }

        /// <summary>
        /// Encoding.Unicode is UTF-16 little-endian, so each char becomes two bytes; a null string
        /// throws ArgumentNullException, which makes non-null DefaultVoice, WAVPath, MP3Path and
        /// voice names a precondition of GetBytes.
        /// </summary>
        private byte[] GetBytesFromString(string str)
        {
            return Encoding.Unicode.GetBytes(str);
        }

        /// <summary>
        /// Builds the serialized form in two passes: first each value becomes its own small array
        /// and the total size is summed, then the pieces are copied into one buffer. BitConverter
        /// uses the machine's byte order, so the result round-trips through SetFromBytes on
        /// machines with the same endianness.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] bActiveSpeech = BitConverter.GetBytes(ActiveSpeech);
            byte[] bAllowBreakSpeech = BitConverter.GetBytes(AllowBreakSpeech);
            byte[] bPlaySpeechCompletedSound = BitConverter.GetBytes(PlaySpeechCompletedSound);
            // The enum goes out as its underlying int, four bytes.
            byte[] bInputCharOutput = BitConverter.GetBytes((int)InputCharOutput);
            byte[] bUseNumPadNavigation = BitConverter.GetBytes(UseNumPadNavigation);
            byte[] bSpeakInputEdit = BitConverter.GetBytes(SpeakInputEdit);
            byte[] bSpeechInMenu = BitConverter.GetBytes(SpeechInMenu);
            byte[] bSpeed = BitConverter.GetBytes(Speed);
            byte[] bVolume = BitConverter.GetBytes(Volume);
            // String length prefixes count bytes, not characters: a three-character voice name
            // gives a six-byte string and a prefix holding 6.
            byte[] bDefaultVoice = GetBytesFromString(defaultVoice);
            byte[] bDefaultVoiceLength = BitConverter.GetBytes(bDefaultVoice.Length);
            byte[] bWavPath = GetBytesFromString(wavPath);
            byte[] bWavPathLength = BitConverter.GetBytes(bWavPath.Length);
            byte[] bMp3Path = GetBytesFromString(mp3Path);
            byte[] bMp3PathLength = BitConverter.GetBytes(bMp3Path.Length);
            byte[] bVoicesCount = BitConverter.GetBytes(Voices.Count);

            byte[] bSpeakInputSentence = BitConverter.GetBytes(SpeakInputSentence);
            byte[] bSpeakInputWord = BitConverter.GetBytes(SpeakInputWord);
            byte[] bSpeakMoveChar = BitConverter.GetBytes(SpeakMoveChar);
            byte[] bSpeakMoveWord = BitConverter.GetBytes(SpeakMoveWord);
            byte[] bSpeakMoveBlockWord = BitConverter.GetBytes(SpeakMoveBlockWord);
            byte[] bSpeakMoveRow = BitConverter.GetBytes(SpeakMoveRow);
            byte[] bSpeakMoveSentence = BitConverter.GetBytes(SpeakMoveSentence);
            byte[] bSpeakMovePositionSentence = BitConverter.GetBytes(SpeakMovePositionSentence);
            byte[] bSpeakMoveBlockSentence = BitConverter.GetBytes(SpeakMoveBlockSentence);

            // Sums every piece except the voice names; the order of the terms does not matter.
            // With defaults (empty strings, no voices) that is 15 one-byte flags plus 7 four-byte
            // ints: 15 + 28 = 43 bytes.
            int lenght = bActiveSpeech.Length
                        + bAllowBreakSpeech.Length
                        + bPlaySpeechCompletedSound.Length
                        + bInputCharOutput.Length
                        + bUseNumPadNavigation.Length
                        + bSpeakInputEdit.Length
                        + bSpeechInMenu.Length
                        + bSpeed.Length
                        + bVolume.Length
                        + bDefaultVoice.Length
                        + bDefaultVoiceLength.Length
                        + bWavPath.Length
                        + bWavPathLength.Length
                        + bMp3Path.Length
                        + bMp3PathLength.Length
                        + bSpeakInputSentence.Length
                        + bSpeakInputWord.Length
                        + bSpeakMoveChar.Length
                        + bSpeakMoveWord.Length
                        + bSpeakMoveBlockWord.Length
                        + bSpeakMoveRow.Length
                        + bSpeakMoveSentence.Length
                        + bSpeakMovePositionSentence.Length
                        + bSpeakMoveBlockSentence.Length
                        + bVoicesCount.Length;

            // Each voice adds a four-byte prefix and its text, both kept in order in bVoicesList;
            // a three-character name adds 4 + 6 = 10 bytes, so the defaults plus one such voice
            // total 53.
            List<byte[]> bVoicesList = new List<byte[]>();
            foreach (string str in Voices)
            {
                byte[] bstr = GetBytesFromString(str);
                byte[] bstrLength = BitConverter.GetBytes(bstr.Length);
                lenght += bstrLength.Length + bstr.Length;
                bVoicesList.Add(bstrLength);
                bVoicesList.Add(bstr);
            }

            byte[] bytes = new byte[lenght];
            int index = 0;

            // The copy order below differs from the order in which the pieces were built, and it
            // is this copy order that defines the format. SetFromBytes reads field by field in the
            // same sequence, so any change here must be mirrored there.
            Buffer.BlockCopy(bActiveSpeech, 0, bytes, index, bActiveSpeech.Length);
            index += bActiveSpeech.Length;
            Buffer.BlockCopy(bAllowBreakSpeech, 0, bytes, index, bAllowBreakSpeech.Length);
            index += bAllowBreakSpeech.Length;
            Buffer.BlockCopy(bPlaySpeechCompletedSound, 0, bytes, index, bPlaySpeechCompletedSound.Length);
            index += bPlaySpeechCompletedSound.Length;
            Buffer.BlockCopy(bInputCharOutput, 0, bytes, index, bInputCharOutput.Length);
            index += bInputCharOutput.Length;
            Buffer.BlockCopy(bSpeechInMenu, 0, bytes, index, bSpeechInMenu.Length);
            index += bSpeechInMenu.Length;
            Buffer.BlockCopy(bSpeed, 0, bytes, index, bSpeed.Length);
            index += bSpeed.Length;
            Buffer.BlockCopy(bVolume, 0, bytes, index, bVolume.Length);
            index += bVolume.Length;
            Buffer.BlockCopy(bDefaultVoiceLength, 0, bytes, index, bDefaultVoiceLength.Length);
            index += bDefaultVoiceLength.Length;
            Buffer.BlockCopy(bDefaultVoice, 0, bytes, index, bDefaultVoice.Length);
            index += bDefaultVoice.Length;
            Buffer.BlockCopy(bUseNumPadNavigation, 0, bytes, index, bUseNumPadNavigation.Length);
            index += bUseNumPadNavigation.Length;
            Buffer.BlockCopy(bSpeakInputEdit, 0, bytes, index, bSpeakInputEdit.Length);
            index += bSpeakInputEdit.Length;
            Buffer.BlockCopy(bVoicesCount, 0, bytes, index, bVoicesCount.Length);
            index += bVoicesCount.Length;
            // Prefix and text alternate because they were added in pairs, which is what the read
            // loop in SetFromBytes expects.
            foreach (byte[] bstr in bVoicesList)
            {
                Buffer.BlockCopy(bstr, 0, bytes, index, bstr.Length);
                index += bstr.Length;
            }
            // The paths follow the voice list, each as prefix then text.
            Buffer.BlockCopy(bWavPathLength, 0, bytes, index, bWavPathLength.Length);
            index += bWavPathLength.Length;
            Buffer.BlockCopy(bWavPath, 0, bytes, index, bWavPath.Length);
            index += bWavPath.Length;
            Buffer.BlockCopy(bMp3PathLength, 0, bytes, index, bMp3PathLength.Length);
            index += bMp3PathLength.Length;
            Buffer.BlockCopy(bMp3Path, 0, bytes, index, bMp3Path.Length);
            index += bMp3Path.Length;
            // The nine speak flags close the buffer; SetFromBytes reads them last inside its
            // second try block, so arrays that end before them still load.
            Buffer.BlockCopy(bSpeakInputSentence, 0, bytes, index, bSpeakInputSentence.Length);
            index += bSpeakInputSentence.Length;
            Buffer.BlockCopy(bSpeakInputWord, 0, bytes, index, bSpeakInputWord.Length);
            index += bSpeakInputWord.Length;
            Buffer.BlockCopy(bSpeakMoveChar, 0, bytes, index, bSpeakMoveChar.Length);
            index += bSpeakMoveChar.Length;
            Buffer.BlockCopy(bSpeakMoveWord, 0, bytes, index, bSpeakMoveWord.Length);
            index += bSpeakMoveWord.Length;
            Buffer.BlockCopy(bSpeakMoveBlockWord, 0, bytes, index, bSpeakMoveBlockWord.Length);
            index += bSpeakMoveBlockWord.Length;
            Buffer.BlockCopy(bSpeakMoveRow, 0, bytes, index, bSpeakMoveRow.Length);
            index += bSpeakMoveRow.Length;
            Buffer.BlockCopy(bSpeakMoveSentence, 0, bytes, index, bSpeakMoveSentence.Length);
            index += bSpeakMoveSentence.Length;
            Buffer.BlockCopy(bSpeakMovePositionSentence, 0, bytes, index, bSpeakMovePositionSentence.Length);
            index += bSpeakMovePositionSentence.Length;
            Buffer.BlockCopy(bSpeakMoveBlockSentence, 0, bytes, index, bSpeakMoveBlockSentence.Length);
            index += bSpeakMoveBlockSentence.Length;

            // Here index equals lenght, since every piece counted in the sum has been copied
            // exactly once.
            return bytes;
        }

        /// <summary>
        /// Reads the layout written by GetBytes, advancing index by the fixed size of each field:
        /// one for a bool, four for an int, and the stored byte count for a string. The opening
        /// fields are unguarded, so an array too short for them throws out of this method, and the
        /// properties read before that point stay changed.
        /// </summary>
        public void SetFromBytes(byte[] bytes)
        {
            int index = 0;

            #region Basic
            // ToBoolean reads a single byte and yields true for any non-zero value.
            ActiveSpeech = BitConverter.ToBoolean(bytes, index);
            index++;

            AllowBreakSpeech = BitConverter.ToBoolean(bytes, index);
            index++;

            PlaySpeechCompletedSound = BitConverter.ToBoolean(bytes, index);
            index++;

            // The int is cast back without checking that it names a defined member.
            InputCharOutput = (InputCharOutputSettingsEnum)BitConverter.ToInt32(bytes, index);
            index += 4;

            SpeechInMenu = BitConverter.ToBoolean(bytes, index);
            index++;

            Speed = BitConverter.ToInt32(bytes, index);
            index += 4;

            Volume = BitConverter.ToInt32(bytes, index);
            index += 4;

            // len is the UTF-16 byte count written by GetBytes; a negative value, or one reaching
            // past the end of the array, makes GetString throw.
            int len = BitConverter.ToInt32(bytes, index);
            index += 4;
            DefaultVoice = Encoding.Unicode.GetString(bytes, index, len);
            index += len;

            UseNumPadNavigation = BitConverter.ToBoolean(bytes, index);
            index++;

            SpeakInputEdit = BitConverter.ToBoolean(bytes, index);
            index++;

            // Failures from here to the end of the voice list are swallowed. If the array ends
            // right after SpeakInputEdit, Voices is left empty because it was cleared first, and
            // the next block then fails at the same index and keeps its fields' current values.
            try
            {
                Voices.Clear();
                int voicesCount = BitConverter.ToInt32(bytes, index);
                index += 4;
                // A count of zero or less adds no names; each pass reads a four-byte byte count
                // and then that many bytes of text.
                for (int i = 0; i < voicesCount; i++)
                {
                    int lenVoice = BitConverter.ToInt32(bytes, index);
                    index += 4;
                    string voice = Encoding.Unicode.GetString(bytes, index, lenVoice);
                    index += lenVoice;
                    Voices.Add(voice);
                }
            }
            catch
            {
            }
            #endregion

            #region Speech Settings
            // A separate guard for the paths and the nine trailing flags: if the array ends
            // partway, fields already read keep their new values and the rest keep their previous
            // ones.
            try
            {
                int wavPathLenght = BitConverter.ToInt32(bytes, index);
                index += 4;
                WAVPath = Encoding.Unicode.GetString(bytes, index, wavPathLenght);
                index += wavPathLenght;

                int mp3PathLenght = BitConverter.ToInt32(bytes, index);
                index += 4;
                MP3Path = Encoding.Unicode.GetString(bytes, index, mp3PathLenght);
                index += mp3PathLenght;

                SpeakInputSentence = BitConverter.ToBoolean(bytes, index);
                index++;

                SpeakInputWord = BitConverter.ToBoolean(bytes, index);
                index++;

                SpeakMoveChar = BitConverter.ToBoolean(bytes, index);
                index++;

                SpeakMoveWord = BitConverter.ToBoolean(bytes, index);
                index++;

                SpeakMoveBlockWord = BitConverter.ToBoolean(bytes, index);
                index++;

                SpeakMoveRow = BitConverter.ToBoolean(bytes, index);
                index++;

                SpeakMoveSentence = BitConverter.ToBoolean(bytes, index);
                index++;

                SpeakMovePositionSentence = BitConverter.ToBoolean(bytes, index);
                index++;

                SpeakMoveBlockSentence = BitConverter.ToBoolean(bytes, index);
                index++;
            }
            catch
            {
            }
            #endregion

        }

        /// <summary>
        /// Refuses to run without a data-access object. Unless overwrite is true, it throws
        /// IOException when the name already exists; otherwise it hands this whole instance to
        /// SaveTTSSettings to write.
        /// </summary>
        public void SaveToFile(string filename, bool overwrite)
        {
            if (ttsDataAccess == null)
                throw new NullReferenceException("DataAccess is not implemented!");

            // The existence check goes through FileExists, so the same data-access object that
            // will write the file answers it.
            if (!overwrite)
                if (FileExists(filename))
                    throw new IOException("Filename allready exists: " + filename);

            ttsDataAccess.SaveTTSSettings(filename, this);
        }

        /// <summary>
        /// Requires the data-access object and an existing file, the latter checked through
        /// FileDoesNotExist, and throws FileNotFoundException when the file is missing.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (ttsDataAccess == null)
                throw new NullReferenceException("abcDataAccess is not implemented!");

            if (FileDoesNotExist(filename))
                throw new FileNotFoundException("File does not exist: " + filename);

            // Loading into a fresh instance that shares this data access means this object changes
            // only after LoadTTSSettings returns; if that call throws, nothing here has been
            // altered.
            ITextToSpeechSettings newSettings = new TextToSpeechSettings(ttsDataAccess);
            ttsDataAccess.LoadTTSSettings(filename, newSettings);
            if (newSettings != null)
            {
                // Every persisted property is copied across; TTSDataAccess is not, so this
                // instance keeps its own.
                ActiveSpeech = newSettings.ActiveSpeech;
                AllowBreakSpeech = newSettings.AllowBreakSpeech;
                PlaySpeechCompletedSound = newSettings.PlaySpeechCompletedSound;
                InputCharOutput = newSettings.InputCharOutput;
                SpeakInputEdit = newSettings.SpeakInputEdit;
                UseNumPadNavigation = newSettings.UseNumPadNavigation;
                SpeechInMenu = newSettings.SpeechInMenu;
                Speed = newSettings.Speed;
                DefaultVoice = newSettings.DefaultVoice;
                Volume = newSettings.Volume;
                // Voices takes the loaded list object itself, not a copy of its items.
                Voices = newSettings.Voices;

                WAVPath = newSettings.WAVPath;
                MP3Path = newSettings.MP3Path;
                SpeakInputSentence = newSettings.SpeakInputSentence;
                SpeakInputWord = newSettings.SpeakInputWord;
                SpeakMoveChar = newSettings.SpeakMoveChar;
                SpeakMoveWord = newSettings.SpeakMoveWord;
                SpeakMoveBlockWord = newSettings.SpeakMoveBlockWord;
                SpeakMoveRow = newSettings.SpeakMoveRow;
                SpeakMoveSentence = newSettings.SpeakMoveSentence;
                SpeakMovePositionSentence = newSettings.SpeakMovePositionSentence;
                SpeakMoveBlockSentence = newSettings.SpeakMoveBlockSentence;

            }

        }

        /// <summary>
        /// Both existence helpers demand the data-access object and defer the answer to its
        /// FileExists.
        /// </summary>
        public bool FileExists(string filename)
        {
            if (ttsDataAccess == null)
                throw new NullReferenceException("abcDataAccess is not implemented!");

            return ttsDataAccess.FileExists(filename);
        }

        /// <summary>
        /// Plain negation of the data access's FileExists, used by LoadFromFile as its precondition
        /// check.
        /// </summary>
        public bool FileDoesNotExist(string filename)
        {
            if (ttsDataAccess == null)
                throw new NullReferenceException("abcDataAccess is not implemented!");

            return !ttsDataAccess.FileExists(filename);
        }


    }
}
