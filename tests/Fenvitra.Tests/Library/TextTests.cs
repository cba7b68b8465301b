/*
 * Sections walks a Text from GetFirstSection through GetNextSection until it gets null and
 * collects every section. The first test checks how one string is split into sentences, bracketed
 * sound markers and voice-change markers, each with its section type. The second test checks which
 * sound file paths GetFiles builds from markers. The third test checks that a FootnoteText keeps a
 * bracketed number it has no footnote for.
 */
using System.Collections.Generic;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>Text splits a text into sentences and [file] / voice markers (Section).</summary>
    public class TextTests
    {
        static List<Section> Sections(Text text)
        {
            var sections = new List<Section>();
            for (Section s = text.GetFirstSection(); s != null; s = text.GetNextSection(s))
                sections.Add(s);
            return sections;
        }

        [Fact]
        public void SplitsSentencesAndMarkers()
        {
            // The input has two sentences, a [hund] marker, a sentence, a [³sång] marker, a // and
            // a \\\\ voice change, and an unpunctuated tail.
            var sections = Sections(new Text("Hej du. Vad gör du?[hund]Titta![³sång] //Röst två.\\\\ slut"));

            // Markers lose their brackets, // and \\\\ come back as sections of their own, and the
            // tail "slut" is returned with a final period.
            Assert.Equal(new[] { "Hej du.", "Vad gör du?", "hund", "Titta!", "sång", "//", "Röst två.", "\\\\", "slut." },
                sections.ConvertAll(s => s.GetSectionText()).ToArray());
            Assert.Equal(new[]
            {
                Section.SpecialSectionType.stNormal, Section.SpecialSectionType.stNormal, Section.SpecialSectionType.stWaveFile,
                Section.SpecialSectionType.stNormal, Section.SpecialSectionType.stMP3File, Section.SpecialSectionType.stChangeToVoice2,
                Section.SpecialSectionType.stNormal, Section.SpecialSectionType.stChangeToVoice1, Section.SpecialSectionType.stNormal
            }, sections.ConvertAll(s => s.SectionType).ToArray());
            // With false, the marker text keeps its brackets and gets a period: "[hund].".
            Assert.Equal("[hund].", sections[2].GetSectionText(false));
        }

        [Fact]
        public void TheSoundFilesATextNamesAreFound()
        {
            // The default folders are static, so they are set before GetFiles. A bare name gets
            // the wav folder and .wav, a ³ name gets the mp3 folder and .mp3, and a name with its
            // own folder keeps it and gets .wav.
            Utilities.DefaultWavPath = @"C:\ljud";
            Utilities.DefaultMP3Path = @"C:\musik";
            var files = Utilities.GetFiles(new Text("Lyssna [hund] och [³sång]. Sedan [D:\\egna\\katt]."));
            Assert.Equal(new object[] { @"C:\ljud\hund.wav", @"C:\musik\sång.mp3", @"D:\egna\katt.wav" }, files.ToArray());
        }

        [Fact]
        public void AFootnoteTextKeepsAReferenceToAFootnoteItDoesNotHave()
        {
            // A reference to a footnote the list does not have is kept as it is.
            var text = new Fenvitra.TextCreator.FootnoteText(new Text("Lyssna."), "", "", "", "", "");
            // With all footnote arguments empty, setting a text that refers to [7] returns it
            // unchanged.
            text.Text = "Lyssna [7] nu.";
            Assert.Equal("Lyssna [7] nu.", text.Text);
        }
    }
}
