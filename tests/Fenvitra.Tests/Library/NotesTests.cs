/*
 * Builds a small note tree, saves it with SaveNotes and loads it into a fresh CustomNoteList,
 * checking names, entry texts, the child note and the collected file paths. The theory runs this
 * once with plain text and once with encryption on. The second test writes a list in an older
 * layout with Utilities.SaveList: a note whose name was encrypted by hand, followed by a bare
 * true. It then checks that LoadNotes reads that flag and gives back the plain name.
 */
using System.Collections;
using System.IO;
using Fenvitra.Notes;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>A note tree (.nts) is saved and loaded, with its texts encrypted in the file when asked.</summary>
    public class NotesTests
    {
        /// <summary>
        /// One root note holds a text, an image and a sound entry, plus one child note with a text
        /// entry, so a single round trip covers every entry kind used here and one nested level.
        /// </summary>
        static CustomNoteList Tree()
        {
            var root = new InfoNote("Resa");
            root.AddInformationEntry(new TextInformationEntry("Biljett", "Tåget går 8.15"));
            root.AddInformationEntry(new ImageInformationEntry("Karta", "Vänster vid kyrkan", "/tmp/karta.png"));
            root.AddInformationEntry(new SoundInformationEntry("Hälsning", "/tmp/hej.wav"));
            var child = new InfoNote("Packlista");
            child.AddInformationEntry(new TextInformationEntry("Kläder", "Jacka"));
            root.Notes.Add(child);
            var list = new CustomNoteList();
            list.Add(root);
            return list;
        }

        /// <summary>
        /// Reads the raw bytes as UTF-8 so a note name can be searched for in the file itself.
        /// </summary>
        static string FileText(string file) => System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(file));

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SavedNotesLoadBack(bool encrypted)
        {
            string file = Path.Combine(Ui.TempFolder(), "notes.nts");
            var saved = Tree();
            saved.UseEncryption = encrypted;
            Assert.True(saved.SaveNotes(file));
            // Saving with encryption must leave the names in memory plain; only the file's copy is
            // encrypted.
            Assert.Equal("Resa", saved.Get(0).Name);   // the list in memory stays readable
            // The expected value flips with the flag: unencrypted, the child's name is found in
            // the file; encrypted, it is not.
            Assert.Equal(!encrypted, FileText(file).Contains("Packlista"));

            var loaded = new CustomNoteList();
            Assert.True(loaded.LoadNotes(file));
            // The flag is read from the file, since a new CustomNoteList is created without it
            // being set.
            Assert.Equal(encrypted, loaded.UseEncryption);
            Assert.Equal(1, loaded.Count);
            var root = (InfoNote)loaded.Get(0);
            Assert.Equal("Resa", root.Name);
            Assert.Equal("Tåget går 8.15", ((TextInformationEntry)root.GetInformationEntry(0)).Info);
            Assert.Equal("Vänster vid kyrkan", ((ImageInformationEntry)root.GetInformationEntry(1)).Info);
            Assert.Equal("Hälsning", root.GetInformationEntry(2).Caption);
            Assert.Equal("Packlista", root.Notes.Get(0).Name);
            Assert.Equal("Jacka", ((TextInformationEntry)((InfoNote)root.Notes.Get(0)).GetInformationEntry(0)).Info);
            // GetFiles collects the image path and then the sound path, in entry order; the text
            // entries add nothing.
            Assert.Equal(new object[] { "/tmp/karta.png", "/tmp/hej.wav" }, Utilities.GetFiles(root).ToArray());
        }

        [Fact]
        public void AnOlderFileWithOnlyTheEncryptionFlagIsDecrypted()
        {
            string file = Path.Combine(Ui.TempFolder(), "old.nts");
            // The name is encrypted here by the test, and the list holds only the note and true,
            // with nothing else describing the file.
            var note = new InfoNote(Marking.EncryptString("Gammal", Marking.LICENSESTRING));
            var old = new ArrayList { note, true };
            Utilities.SaveList(file, ref old);

            var loaded = new CustomNoteList();
            Assert.True(loaded.LoadNotes(file));
            Assert.True(loaded.UseEncryption);
            Assert.Equal("Gammal", loaded.Get(0).Name);
        }
    }
}
