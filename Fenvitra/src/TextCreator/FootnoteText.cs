/*
 * Builds a footnoted copy of a Text. The constructor stores five static default folders, then
 * UpdateFootnoteText walks the sections: plain and voice-change sections are kept as text, and
 * each file-reference section is replaced by a numbered marker while a Footnote holding its full
 * path is recorded. The Text property returns that marked-up string, or, when TextExpanded is true
 * (the default), the output of GetExpandedText. GetExpandedText reparses the markers and turns
 * each one back into a bracketed file reference shortened against the matching default folder.
 * Case-insensitive lookups map footnote names to filenames and filenames back to footnotes.
 */
using System;
using System.Collections.Generic;

namespace Fenvitra.TextCreator
{
    public class FootnoteText
    {
        /// <summary>
        /// These are static, so every constructor call overwrites them for all instances, and
        /// GetExpandedText uses whichever values were set last.
        /// </summary>
        public static string DefaultMP3Path = "", DefaultWAVPath = "", DefaultPicturebookPath = "", DefaultQuestionsPath = "", DefaultSocialStoriesPath = "";
        /// <summary>
        /// Filled by UpdateFootnoteText in section order; each footnote is named by its index at
        /// creation, so the names run "0", "1", "2" and so on.
        /// </summary>
        public List<Footnote> footNotes = new List<Footnote>();

        private Text fenvitraText = new Text("");
        ///<summary>
        ///The associated fenvitraText
        ///</summary>
        public Text FenvitraText { get { return fenvitraText; } }
        private string text = "";
        ///<summary>
        ///Gets the footnote text
        ///</summary>
        public string Text { get { if (TextExpanded) return GetExpandedText(); else return text; } set { text = value; } }
        private bool textExpanded = true;
        ///<summary>
        ///Gets or sets whether the text should expanded or not.
        ///</summary>
        public bool TextExpanded { get { return textExpanded; } set { textExpanded = value; } }

        public FootnoteText(Text text, string defaultWAVPath, string defaultMP3Path, string defaultPicturebookPath, string defaultQuestionsPath, string defaultSocialStoriesPath)
        {
            fenvitraText = text;
            DefaultMP3Path = defaultMP3Path;
            DefaultPicturebookPath = defaultPicturebookPath;
            DefaultQuestionsPath = defaultQuestionsPath;
            DefaultWAVPath = defaultWAVPath;
            DefaultSocialStoriesPath = defaultSocialStoriesPath;
            // Must run after the default paths are assigned, because it uses them to complete
            // relative file references.
            UpdateFootnoteText();
        }

        /// <summary>
        /// Compares names ignoring case and returns the first match's filename, or "" when none
        /// matches; GetExpandedText treats "" as an unknown marker.
        /// </summary>
        private string GetFootnoteFilename(string footnoteName)
        {
            foreach (Footnote f in footNotes)
                if (string.Compare(f.Name, footnoteName, true) == 0)
                    return f.Filename;
            return "";
        }

        public string GetExpandedText()
        {
            string ans = "";
            // Reparses the marked-up string, so a marker such as "[0]" comes back as a
            // file-reference section whose text is the footnote name "0".
            Text textClass = new Text(text);
            Section s = textClass.GetFirstSection();
            while (s != null)
            {
                switch (s.SectionType)
                {
                    case Section.SpecialSectionType.stNormal:
                    case Section.SpecialSectionType.stChangeToVoice1:
                    case Section.SpecialSectionType.stChangeToVoice2:
                        // Uses the same choice as UpdateFootnoteText: GetSectionTextNoDot when the
                        // section ends with a space, and GetSectionText otherwise.
                        if (s.EndChar == ' ')
                            ans += s.GetSectionTextNoDot();
                        else ans += s.GetSectionText();
                        break;
                    case Section.SpecialSectionType.stWaveFile:
                    case Section.SpecialSectionType.stPictureBookFile:
                    case Section.SpecialSectionType.stQuestionFile:
                    case Section.SpecialSectionType.stMP3File:
                    case Section.SpecialSectionType.stSocialStory:
                        string filename = GetFootnoteFilename(s.GetSectionText(true));
                        if (filename == "")
                        {
                            // An unknown name is left as literal bracketed text followed by the
                            // section's end character.
                            ans += "[" + s.GetSectionText(true) + "]" + s.EndChar;
                            break;
                        }
                        System.IO.FileInfo fileinfo = new System.IO.FileInfo(filename);
                        string directory = fileinfo.DirectoryName;
                        // DirectoryName for a root such as "C:\" already ends in a backslash,
                        // while other folders do not; this makes sure there is exactly one
                        // trailing backslash before the file name is appended.
                        if (fileinfo.DirectoryName[fileinfo.DirectoryName.Length - 1] != '\\')
                            directory += "\\";
                        // Each extension is shortened against its own default folder, and its
                        // extension is removed at the last dot, so "bell.wav" becomes "bell". The
                        // mp3, qfi, pbo and ssf forms put a mark right after "[", while wav has
                        // none. With any other extension, filename stays the full path,
                        // unbracketed.
                        if (string.Compare(fileinfo.Extension, ".mp3", true) == 0)
                        {
                            directory = Utilities.GetShortDirectory(directory, DefaultMP3Path);
                            filename = "[³" + directory + fileinfo.Name.Substring(0, fileinfo.Name.LastIndexOf('.')) + "]";
                        }
                        else if (string.Compare(fileinfo.Extension, ".wav", true) == 0)
                        {
                            directory = Utilities.GetShortDirectory(directory, DefaultWAVPath);
                            filename = "[" + directory + fileinfo.Name.Substring(0, fileinfo.Name.LastIndexOf('.')) + "]";
                        }
                        else if (string.Compare(fileinfo.Extension, ".qfi", true) == 0)
                        {
                            directory = Utilities.GetShortDirectory(directory, DefaultQuestionsPath);
                            filename = "[²" + directory + fileinfo.Name.Substring(0, fileinfo.Name.LastIndexOf('.')) + "]";
                        }
                        else if (string.Compare(fileinfo.Extension, ".pbo", true) == 0)
                        {
                            directory = Utilities.GetShortDirectory(directory, DefaultPicturebookPath);
                            filename = "[¹" + directory + fileinfo.Name.Substring(0, fileinfo.Name.LastIndexOf('.')) + "]";
                        }
                        else if (string.Compare(fileinfo.Extension, ".ssf", true) == 0)
                        {
                            directory = Utilities.GetShortDirectory(directory, DefaultSocialStoriesPath);
                            filename = "[ª" + directory + fileinfo.Name.Substring(0, fileinfo.Name.LastIndexOf('.')) + "]";
                        }
                        ans += filename + s.EndChar;
                        break;
                }
                s = textClass.GetNextSection(s);
            }
            return ans;
        }

        /// <summary>
        /// This is the reverse of GetFootnoteFilename: it matches the full path ignoring case and
        /// returns null when no footnote has it.
        /// </summary>
        public Footnote GetFootnoteFromFilename(string filename)
        {
            foreach (Footnote f in footNotes)
                if (String.Compare(filename, f.Filename, true) == 0)
                    return f;
            return null;
        }

        private void UpdateFootnoteText()
        {
            // Only appends to the text field, which starts as "", and is called only from the
            // constructor.
            Section s = fenvitraText.GetFirstSection();
            while (s != null)
            {
                switch (s.SectionType)
                {
                    case Section.SpecialSectionType.stNormal:
                    case Section.SpecialSectionType.stChangeToVoice1:
                    case Section.SpecialSectionType.stChangeToVoice2:
                        if (s.EndChar == ' ')
                            text += s.GetSectionTextNoDot();
                        else text += s.GetSectionText();
                        break;
                    case Section.SpecialSectionType.stWaveFile:
                    case Section.SpecialSectionType.stPictureBookFile:
                    case Section.SpecialSectionType.stQuestionFile:
                    case Section.SpecialSectionType.stMP3File:
                    case Section.SpecialSectionType.stSocialStory:
                        string filename = s.GetSectionText(true);
                        // A reference without a colon is treated as relative and gets its type's
                        // default folder and extension. For example, an MP3 section "song" with
                        // DefaultMP3Path "C:\Music\" becomes "C:\Music\song.mp3". A reference with
                        // a drive colon is kept unchanged.
                        if (filename.IndexOf(':') == -1)
                        {
                            if (s.SectionType == Section.SpecialSectionType.stMP3File)
                                filename = DefaultMP3Path + filename + ".mp3";
                            else if (s.SectionType == Section.SpecialSectionType.stPictureBookFile)
                                filename = DefaultPicturebookPath + filename + ".pbo";
                            else if (s.SectionType == Section.SpecialSectionType.stQuestionFile)
                                filename = DefaultQuestionsPath + filename + ".qfi";
                            else if (s.SectionType == Section.SpecialSectionType.stWaveFile)
                                filename = DefaultWAVPath + filename + ".wav";
                            else if (s.SectionType == Section.SpecialSectionType.stSocialStory)
                                filename = DefaultSocialStoriesPath + filename + ".ssf";
                        }
                        // The name is the current count, so the first reference becomes footnote
                        // "0" and is written as "[0]" plus the section's end character.
                        Footnote f = new Footnote(filename,footNotes.Count.ToString());
                        footNotes.Add(f);
                        text += "[" + f.Name + "]" + s.EndChar;
                        break;
                }
                s = fenvitraText.GetNextSection(s);
            }
        }
    }
}
