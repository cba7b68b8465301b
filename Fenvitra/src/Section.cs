/*
 * Holds one fragment of text with its closing punctuation and starting position, and sorts
 * fragments flagged as special into voice-change or file-reference kinds by their marker
 * characters. The constructor skips leading characters outside a fixed set, moving the position
 * along, and records each word's length once. getWordLength steps through those lengths with a
 * cursor kept between calls, and the GetSectionText methods strip markers or add punctuation when
 * the text is read back.
 */
using System;

using System.Collections;

namespace Fenvitra
{
    [Serializable]
    public class Section
    {
        public enum SpecialSectionType { stWaveFile, stPictureBookFile, stQuestionFile, stMP3File, stNormal, stChangeToVoice1, stChangeToVoice2, stSocialStory };
        /// <summary>
        /// Cursor into wordLength; only getWordLength moves it, and it returns to 0 after the last
        /// word.
        /// </summary>
        private int currentWord=0;
        public bool specialSection;
        private SpecialSectionType type;
        private string text;
        private char endChar;
        private int position;
        private ArrayList wordLength = new ArrayList();
        private bool useSecondVoice = false;

        public char EndChar
        {
            get { return endChar; }
        }

        public bool UseSecondVoice
        {
            get { return useSecondVoice; }
            set { useSecondVoice = value; }
        }

        public int Length
        {
            get { return text.Length; }
        }

        public int Position
        {
            get { return position; }
        }

        public SpecialSectionType SectionType
        {
            get { return type; }
        }

        public Section(string text, char endChar, int position, bool specialSection)
        {
            this.text = text;
            string s = "?.!";
            this.endChar = endChar;
            // Only '?', '.' and '!' are kept; any other end character becomes a space, which
            // GetSectionText reads as no end and replaces with '.'.
            if (s.IndexOf(endChar) == -1) this.endChar = ' ';
            this.position = position;
            type = SpecialSectionType.stNormal;
            this.specialSection = specialSection;
            if (specialSection)
            {
                // Trimmed text of exactly two slashes or two backslashes marks a voice change;
                // other special text is typed by its second character, so it needs at least two.
                if(text.Trim()=="//")
                {
                    type = SpecialSectionType.stChangeToVoice2;
                }
                else if (text.Trim() == "\\\\")
                {
                    type = SpecialSectionType.stChangeToVoice1;
                }
                else
                {
                    switch (text[1])
                {
                    case '¹':
                        type = SpecialSectionType.stPictureBookFile;
                        break;
                    case '²':
                        type = SpecialSectionType.stQuestionFile;
                        break;
                    case '³':
                        type = SpecialSectionType.stMP3File;
                        break;
                    case 'ª':
                        type = SpecialSectionType.stSocialStory;
                        break;
                    default:
                        type = SpecialSectionType.stWaveFile;
                        break;
                    }
                }
            }

            // Skip all leading characters that are not in the search string, moving the position along

            string searchString = "£€1234567890ÁČŽĐŦŠŊABCDEFGHIJKLMNOPQRSTUVWXYZÅÄÖÆØ[]/\\ª¹²³+-*";
            // Comparison is in upper case, so lowercase letters stop the skip. Each skipped
            // character adds one to position: "  (Hi" gives position +3 and text "Hi"; text with
            // no stopping character leaves an empty remainder. Empty text fails, as text[0] is
            // read first.
            int start = 0;
            char c = Char.ToUpper(text[start]);
            while (searchString.IndexOf(c) == -1)
            {
                start++;
                this.position++;
                if (start >= text.Length)
                {
                    break;
                }
                c = Char.ToUpper(text[start]);
            }
            // Below, only spaces split words, so a tab stays inside one, while Trim drops a '\r'
            // left by "\r\n" from the length.
            this.text = text.Substring(start);

            // Replace all line breaks with spaces.

            this.text = this.text.Replace('\n', ' ');

            // Build the word length list.
            foreach (string s2 in this.text.Split(' '))
            {
                // Keep the length (remove spaces from the left and right)
                int l = s2.Trim().Length;

                // Add it if it is greater than 0
                if (l > 0) wordLength.Add(l);
            }
        }  

        /// <summary>
        /// Shifts the reported position by padding.
        /// </summary>
        public void Pad(int padding)
        {
            position += padding;
        }

        /// <summary>
        /// Splits the text GetSectionText(true) gives from startIndex on . ! ? space and comma.
        /// Normal sections return the first token, e.g. "Hello world." from 6 gives 5; other types
        /// add 2, plus a space and the second token when present, so "ding dong" gives 4+1+4+2=11.
        /// </summary>
        public int getNextWordLength(int startIndex)
        {
            char[] sep = new char[] {'.', '!', '?', ' ', ','};
            if (startIndex >= GetSectionText(true).Length) return 0;

            string[] st = GetSectionText(true).Substring(startIndex).Split(sep);
            if (SectionType == SpecialSectionType.stNormal)
            {
                if (st.Length > 0) return st[0].Length;
            }
            else
            {
                    if (st.Length > 1) return st[0].Length + 1 + st[1].Length + 2; // One space in between
                    if (st.Length > 0) return st[0].Length + 2;
            }
            return 0;
        }
        /// <summary>
        /// Normal and voice-change sections return the next stored length, plus 2 for special ones,
        /// and advance the cursor; past the last word they return 0 and rewind, so the words can be
        /// walked again. File types return Length plus 2 on every call.
        /// </summary>
        public int getWordLength()
        {
            int wl = 0;
                if (type == SpecialSectionType.stChangeToVoice1 || type == SpecialSectionType.stChangeToVoice2 || type ==SpecialSectionType.stNormal)
            {
                if (wordLength.Count == 0) return 0;

                if (currentWord >= wordLength.Count)
                {
                    currentWord = 0;
                    return 0;
                }

                wl = (int)wordLength[currentWord];
                if (specialSection) wl += 2;
                currentWord++;
                return wl;
            }
            else
            {
                wl = this.Length + 2;
                return wl;
            }
        }

        public SpecialSectionType GetSpecialSectionType()
        {
            return type;
        }

        /// <summary>
        /// Returns this section's text.
        /// </summary>
        public string GetSectionText()
        {
            return GetSectionText(true);
        }

        /// <summary>
        /// Returns this section's text.
        /// </summary>
        public string GetSectionText(bool removeFileCharacters)
        {
            string ret = text;
            // With removal on, a wave file drops its first and last character, other file types
            // their first two and last, and voice changes stay whole. Otherwise the end character
            // or '.' is appended, and blank text becomes one space.
            if (removeFileCharacters && specialSection)
            {
                if (this.type == SpecialSectionType.stWaveFile) ret = text.Substring(1, text.Length - 2);
                else if (this.type == SpecialSectionType.stMP3File) ret = text.Substring(2, text.Length - 3);
                else if (this.type == SpecialSectionType.stQuestionFile) ret = text.Substring(2, text.Length - 3);
                else if (this.type == SpecialSectionType.stPictureBookFile) ret = text.Substring(2, text.Length - 3);
                else if (this.type == SpecialSectionType.stSocialStory) ret = text.Substring(2, text.Length - 3);
                else
                    ret = text;
            }
            else
            {
                if (text.Trim() == "") ret = " ";
                else if (endChar == ' ') ret = text + '.';
                else ret = text + endChar;
            }

            return ret;
        }

        /// <summary>
        /// Returns this section's text without adding a '.' when it has no end character.
        /// </summary>
        public string GetSectionTextNoDot()
        {
            return GetSectionTextNoDot(true);
        }

        /// <summary>
        /// Returns this section's text without adding a '.' when it has no end character.
        /// </summary>
        public string GetSectionTextNoDot(bool removeFileCharacters)
        {
            // Unlike GetSectionText, voice changes take the end character, nothing is appended
            // when it is a space, and blank text is kept as is.
            if (removeFileCharacters && specialSection)
            {
                if (this.type == SpecialSectionType.stWaveFile) return text.Substring(1, text.Length - 2);
                else if(this.type==SpecialSectionType.stChangeToVoice1 || this.type==SpecialSectionType.stChangeToVoice2)
                {
                    if (endChar == ' ') return text;
                    else return text+endChar;
                }else return text.Substring(2, text.Length - 3);
            }
            else
            {
                if (endChar == ' ') return text;
                else return text + endChar;
            }
        }
    }
}
