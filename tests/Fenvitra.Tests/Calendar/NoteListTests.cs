/*
 * Saves an encrypted note list holding one information note and reads it back. It then rewrites
 * the saved file in the older layout and checks that it still loads with the same name, caption
 * and text. Load asserts that loading succeeds and that exactly one note comes back.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Fenvitra.Notes;
using Xunit;

namespace Fenvitra.Tests.Calendar
{
    public class NoteListTests
    {
        static CustomNote Load(string file)
        {
            var list = new CustomNoteList();
            Assert.True(list.LoadNotes(file));
            return Assert.Single(list.Cast<CustomNote>());
        }

        [Fact]
        public void EncryptedNotesAreReadAgainFromTheNewAndTheOlderFileFormat()
        {
            string folder = Ui.TempFolder();
            var notes = new CustomNoteList { UseEncryption = true };
            var shopping = new InfoNote("Shopping");
            shopping.AddInformationEntry(new TextInformationEntry("Milk", "two litres"));
            notes.Add(shopping);
            string file = Path.Combine(folder, "new.nts");
            Assert.True(notes.SaveNotes(file));
            // Saving must leave the note in memory unchanged, with its name still readable.
            Assert.Equal("Shopping", shopping.Name);

            var loaded = (InfoNote)Load(file);
            Assert.Equal("Shopping", loaded.Name);
            Assert.Equal("two litres", ((TextInformationEntry)loaded.GetInformationEntry(0)).Info);

            // The older format ends with the encryption flag alone (no password flag, no users).
            var stored = new ArrayList();
            Assert.True(Utilities.LoadList(file, ref stored));
            // The saved list's last two items are dropped, so the encryption flag ends it; the
            // next assertion checks that flag before the shorter list is written.
            stored.RemoveRange(stored.Count - 2, 2);
            Assert.Equal(true, stored[stored.Count - 1]);
            string older = Path.Combine(folder, "older.nts");
            Assert.True(Utilities.SaveList(older, ref stored));

            loaded = (InfoNote)Load(older);
            Assert.Equal("Shopping", loaded.Name);
            Assert.Equal("Milk", loaded.GetInformationEntry(0).Caption);
            Assert.Equal("two litres", ((TextInformationEntry)loaded.GetInformationEntry(0)).Info);
        }
    }
}
