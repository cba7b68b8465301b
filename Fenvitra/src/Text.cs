/*
 * Splits a string into Section objects in order of appearance: plain runs ended by '.', '?' or
 * '!', bracketed control sections, and "//" and "\\" markers. Each Section is given its start
 * offset in the untrimmed input and the character that follows it. The parameterless navigation
 * methods share one cursor, currentSection, while GetSection, GetPreviousSection and the
 * GetNextSection overload that takes a Section leave it alone. The two speakable-section methods
 * rebuild a sentence from consecutive sections, padding with spaces so each piece sits at its
 * recorded offset.
 */
using System;
using System.Collections;

namespace Fenvitra
{
    /// <summary>
    /// Represents a parsed text
    /// </summary>
	[Serializable()]
    public class Text
    {
        ArrayList sections;
        string text = "";
        char[] sectionSeparators = new char[3] { '.', '?', '!' };
        /// <summary>
        /// Cursor for GetFirstSection, GetLastSection and the parameterless GetNextSection. A value
        /// of -1 means none, so the next GetNextSection call returns the first section.
        /// </summary>
        int currentSection = -1;

        /// <summary>
        /// Create new instance of Text class
        /// </summary>
        /// <param name="text">The text from which Text object is created</param>
        public Text(string text)
        {
            // i marks the start of the pending run not yet emitted, j is the scan index, and k is
            // the length of text before a two-character marker.
            int i, j, k;
            char lastChar = ' ';
            char currentChar = ' ';
            char nextChar = ' ';
            bool controlSection = false;
            Section section = null;
            string newText = "";

            if (text == null) text = "";

            this.text = text.Trim();
            sections = new ArrayList();
            // Only leading spaces are skipped, not tabs, so the first section's offset is that of
            // its first non-space character. The loop runs only on non-blank input, so it cannot
            // run past the end.
            i = 0;
            if (text.Trim().Length != 0)
                while (text[i] == ' ') i++;

            for (j = i; j < text.Length; j++)
            {
                lastChar = currentChar;
                currentChar = text[j];

                // An opening bracket flushes the pending plain text as a section ending in a
                // space, then starts the control section at the bracket. Separators and markers
                // are ignored until the matching ']'.
                if ((currentChar == '[') && (!controlSection))
                {
                    controlSection = true;
                    newText = text.Substring(i, j - i);
                    if ((j > 0) && (newText.Trim() != ""))
                    {
                        section = new Section(newText, ' ', i, false);
                        sections.Add(section);
                    }
                    i = j;
                }
                else if ((currentChar == ']') && (controlSection))
                {
                    controlSection = false;
                    nextChar = ' ';
                    if (j + 1 < text.Length) nextChar = text[j + 1];
                    // The control section includes both brackets, and the character after ']'
                    // becomes its end char. For "[x]." that is '.'; the '.' then reaches the
                    // separator branch with an empty run and adds nothing.
                    section = new Section(text.Substring(i, j - i + 1), nextChar, i, true);
                    if (section.GetSectionText(true) != "")
                        sections.Add(section);
                    i = j + 1;
                }
                else if ((currentChar == '/') && (!controlSection))
                {
                    // lastChar is the previously scanned character, so the second of two adjacent
                    // slashes triggers this. For "ab//c", j is 3 and k is 2, so "ab" is emitted
                    // and the marker gets offset 2. In "///" the third slash pairs with the second
                    // and adds another marker.
                    if (lastChar == currentChar) // "//"
                    {
                        k = j - i - 1;
                        if (k > 0)
                        {
                            newText = text.Substring(i, k);
                            if ((j > 0) && (newText.Trim() != ""))
                            {
                                section = new Section(newText, ' ', i, false);
                                sections.Add(section);
                            }
                        }
                        i = j - 1;
                        nextChar = ' ';
                        if (j + 1 < text.Length) nextChar = text[j + 1];
                        section = new Section("//", nextChar, i, true);
                        sections.Add(section);
                        i = j + 1;
                    }
                }
                else if ((currentChar == '\\') && (!controlSection))
                {
                    if (lastChar == currentChar) // "\\"
                    {
                        k = j - i - 1;
                        if (k > 0)
                        {
                            newText = text.Substring(i, k);
                            if ((j > 0) && (newText.Trim() != ""))
                            {
                                section = new Section(newText, ' ', i, false);
                                sections.Add(section);
                            }
                        }
                        // k + i equals j - 1, the offset of the first backslash, the same value
                        // the slash branch uses.
                        i = k + i;
                        nextChar = ' ';
                        if (j + 1 < text.Length) nextChar = text[j + 1];
                        // The C# literal "\\\\" is two backslash characters.
                        section = new Section("\\\\", nextChar, i, true);
                        sections.Add(section);
                        i = j + 1;
                    }

                }
                else if ((Array.IndexOf(sectionSeparators, currentChar) != -1) && (!controlSection))
                {
                    // The separator is not part of the section text; it is stored as the end char.
                    // Only an exactly empty run is skipped, so "?!" yields one section, but spaces
                    // between two separators still form a section.
                    newText = text.Substring(i, j - i);
                    if (newText != "")
                    {
                        section = new Section(newText, currentChar, i, false);
                        sections.Add(section);
                    }
                    i = j + 1;
                }
            }
            // Text after the last separator or marker becomes a final section ending in a space. A
            // '[' that is never closed also lands here, as a non-control section starting at the
            // bracket.
            if (i < text.Length)
            {
                section = new Section(text.Substring(i), ' ', i, false);
                if (section.GetSectionText(true) != "")
                    sections.Add(section);
            }
        }

        /// <summary>
        /// Pads all sections by the padding parameter
        /// </summary>
        /// <param name="padding">Number of spaces with wich sentences should be padded</param>
        public void PadSections(int padding)
        {
            // Delegates to Section.Pad for each section in order.
            foreach (Section section in sections)
                section.Pad(padding);
        }

        /// <summary>
        /// Returns the complete text
        /// </summary>
        public string GetFullText()
        {
            // Returns the trimmed text, while section offsets count from the untrimmed input, so
            // leading whitespace makes the two differ.
            return text;
        }

        /// <summary>
        /// Returns the last section or NULL
        /// </summary>
        /// <returns>The last section or NULL</returns>
        public Section GetLastSection()
        {
            if (sections.Count == 0)
                return null;
            // Moves the shared cursor to the end, so a following parameterless GetNextSection
            // returns null and resets it.
            currentSection = sections.Count - 1;
            return (Section)(sections[currentSection]);
        }

        /// <summary>
        /// Returns a string of the last speakable section
        /// </summary>
        public string GetLastSpeakableSection()
        {
            // Starts from the last section and walks backward, prepending earlier sections until
            // one ends in '.', '!' or '?'; that section belongs to the previous sentence and is
            // left out. The cursor is not moved.
            if (sections.Count == 0) return "";
            string sectionEndings = ".!?";
            Section section = (Section)sections[sections.Count - 1];
            string res = "";
            string sectionText = "";
            int pad = 0;
            switch (section.GetSpecialSectionType())
            {
                case Section.SpecialSectionType.stMP3File:
                    sectionText = section.GetSectionText(false);
                    break;
                case Section.SpecialSectionType.stWaveFile:
                    sectionText = section.GetSectionText(false);
                    break;
                default:
                    sectionText = section.GetSectionText(true);
                    break;
            }
            pad = section.Position;
            res = sectionText;
            if (sections.Count == 1) return res;
            for (int i = sections.Count - 2; i >= 0; i--)
            {
                section = (Section)sections[i];
                if (sectionEndings.IndexOf(section.EndChar) != -1) return res;
                switch (section.GetSpecialSectionType())
                {
                    case Section.SpecialSectionType.stWaveFile:
                    case Section.SpecialSectionType.stPictureBookFile:
                    case Section.SpecialSectionType.stQuestionFile:
                    case Section.SpecialSectionType.stMP3File:
                    case Section.SpecialSectionType.stSocialStory:
                        sectionText = section.GetSectionTextNoDot(false);
                        break;
                    default:
                        sectionText = section.GetSectionTextNoDot();
                        break;
                }
                // Appends enough spaces to fill the gap between this section's end and the next
                // piece's offset. With Position 0, Length 5 and a following Position of 7, two
                // spaces are added.
                sectionText = sectionText.PadRight(sectionText.Length + (pad - section.Position - section.Length));
                pad = section.Position;
                res = res.Insert(0, sectionText);
            }
            return res;
        }

        /// <summary>
        /// Returns the first Section or NULL
        /// </summary>
        /// <returns>The first Section or NULL</returns>
        public Section GetFirstSection()
        {
            if (sections.Count == 0)
            {
                currentSection = -1;
                return null;
            }
            else
            {
                currentSection = 0;
                return (Section)(sections[currentSection]);
            }
        }

        /// <summary>
        /// Returns a string containing the first speakable section
        /// </summary>
        public string GetFirstSpeakableSection()
        {
            // Builds forward from the first section, stopping after the first section whose end
            // char is '.', '!' or '?'. Each piece is left-padded so it starts at its recorded
            // Position relative to res.Length. For example, input "   Hi." puts three spaces
            // before the text. The cursor is not moved.
            if (sections.Count == 0) return "";
            string sectionEndings = ".!?";
            Section section = (Section)sections[0];
            string res = "";
            string sectionText = "";
            int pad = 0;
            switch (section.GetSpecialSectionType())
            {
                case Section.SpecialSectionType.stMP3File:
                    sectionText = "["+ (char)179 + section.GetSectionText(true) + "]";
                    break;
                // A first section of this type, social-story or question type is returned on its
                // own, wrapped in brackets with its marker character.
                case Section.SpecialSectionType.stPictureBookFile:
                    sectionText = "[" + (char)185 + section.GetSectionText(true) + "]";
                    pad = section.Position - res.Length;
                    sectionText = sectionText.PadLeft(sectionText.Length + pad);
                    res += sectionText;
                    return res;
                case Section.SpecialSectionType.stSocialStory:
                    sectionText = "[" + (char)170 + section.GetSectionText(true) + "]";
                    pad = section.Position - res.Length;
                    sectionText = sectionText.PadLeft(sectionText.Length + pad);
                    res += sectionText;
                    return res;
                case Section.SpecialSectionType.stQuestionFile:
                    sectionText = "[" + (char)178 + section.GetSectionText(true) + "]";
                    pad = section.Position - res.Length;
                    sectionText = sectionText.PadLeft(sectionText.Length + pad);
                    res += sectionText;
                    return res;
                case Section.SpecialSectionType.stWaveFile:
                    sectionText = "[" + section.GetSectionText(true) + "]";
                    break;
                default:
                    sectionText = section.GetSectionText(true);
                    break;
            }
            pad = section.Position - res.Length;
            sectionText = sectionText.PadLeft(sectionText.Length + pad);
            res = sectionText;
            // A first section that already ends a sentence is returned alone.
            if (sectionEndings.IndexOf(section.EndChar) != -1) return res;
            for (int i = 1; i < sections.Count; i++)
            {
                section = (Section)sections[i];
                switch (section.GetSpecialSectionType())
                {
                    case Section.SpecialSectionType.stMP3File:
                        sectionText = "[" + (char)179 + section.GetSectionText(true) + "]";
                        break;
                    // Social-story, picture-book and question sections end the sentence before
                    // them and are not included.
                    case Section.SpecialSectionType.stSocialStory:
                        return res;
                    case Section.SpecialSectionType.stPictureBookFile:
                        return res;
                    case Section.SpecialSectionType.stQuestionFile:
                        return res;
                    case Section.SpecialSectionType.stWaveFile:
                        sectionText = "[" + section.GetSectionText(true) + "]";
                        break;
                    default:
                        sectionText = section.GetSectionTextNoDot();
                        break;
                }
                // res.Length is where the next piece would start, so the difference up to the
                // section's Position becomes leading spaces.
                pad = section.Position - res.Length;
                sectionText = sectionText.PadLeft(sectionText.Length + pad);
                res += sectionText;
                if (sectionEndings.IndexOf(section.EndChar) != -1) return res;
            }
            return res;
        }

        /// <summary>
        /// Returns the next Section or NULL
        /// </summary>
        /// <returns>The next Section or NULL</returns>
        public Section GetNextSection()
        {
            // Advances the shared cursor. After the last section it returns null and resets to -1,
            // so the following call starts again at the first section.
            if (sections.Count == 0)
            {
                currentSection = -1;
                return null;
            }
            if (currentSection == sections.Count - 1)
            {
                currentSection = -1;
                return null;
            }
            currentSection++;
            return (Section)(sections[currentSection]);
        }

        /// <summary>
        /// Returns a section with a defined index
        /// </summary>
        /// <param name="index">Index of section to be returned</param>
        /// <returns>Section on index if exists, NULL otherwise</returns>
        public Section GetSection(int index)
        {
            // Index lookup only; the cursor is untouched.
            if ((index < 0) || (index >= sections.Count)) return null;
            return (Section)(sections[index]);
        }

        /// <summary>
        /// Returns the previous Section or NULL
        /// If the current section is the first one then NULL is returned 
        /// </summary>
        /// <param name="currentSection">The current section</param>
        /// <returns>The previous Section or NULL</returns>
        public Section GetPreviousSection(Section currentSection)
        {
            if (currentSection == null) return null;
            // The parameter shadows the cursor field, which is not changed. A section not in the
            // list gives IndexOf -1, so i is -2 and null is returned.
            int i = sections.IndexOf(currentSection) - 1;
            if (i < 0) return null;
            return (Section)(sections[i]);

        }

        public Section GetNextSection(Section currentSection)
        {
            // Does not use or move the cursor. A section not in the list gives IndexOf -1, so i is
            // 0 and the first section is returned.
            int i = sections.IndexOf(currentSection) + 1;
            if (i == sections.Count) return null;
            return (Section)(sections[i]);
        }

        public int IndexOf(Section section)
        {
            // Returns -1 when the section is not in the list.
            return sections.IndexOf(section);
        }

    }
}
