/*
 * RoundTrip sets the three base values (back colour, font colour, font) on a settings object,
 * saves it, loads a new instance of the same type and checks those values. It returns the loaded
 * object so each caller can check the values its own program adds after the base ones. A second
 * test writes a positional list in the older Picturebook layout with Utilities.SaveList and loads
 * it. A third test loads a file that does not exist.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fenvitra.Bright;
using Fenvitra.Lantaro;
using Fenvitra.Notes;
using Fenvitra.Parrot;
using Fenvitra.Picturebook;
using Fenvitra.TextCreator;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>The programs' settings go to a file and back through ProgramSettings' positional list.</summary>
    public class SettingsTests
    {
        /// <summary>
        /// The new() constraint lets the loaded copy be a fresh object of the same settings type,
        /// so nothing comes across from the saved instance except through the file.
        /// </summary>
        static T RoundTrip<T>(T saved) where T : ProgramSettings, new()
        {
            saved.BackColor = Color.Navy;
            saved.FontColor = Color.Yellow;
            saved.Font = new Font("Arial", 20, FontStyle.Bold);
            string file = Path.Combine(Ui.TempFolder(), "settings.dat");
            Assert.True(saved.SaveSettings(file));
            var loaded = new T();
            Assert.True(loaded.LoadSettings(file));
            // ToArgb compares only the colour value, so a colour rebuilt from the file matches the
            // named Color.Navy.
            Assert.Equal(Color.Navy.ToArgb(), loaded.BackColor.ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), loaded.FontColor.ToArgb());
            Assert.Equal(20, loaded.Font.Size);
            return loaded;
        }

        [Fact]
        public void EachProgramReadsBackItsOwnValuesAfterTheBase()
        {
            // Each line below saves one program's settings with its own values set and checks one
            // of them after loading.
            Assert.Equal(1.5, RoundTrip(new ParrotSettings { SpeedFactor = 1.5, KeyUp = Keys.F9, ShowNavigationWindow = true }).SpeedFactor);
            Assert.Equal("brev.txt", RoundTrip(new BrightLightSettings { TextFilename = "brev.txt", CloseComputerSetting = ProgramSettings.CloseSetting.cpsConfirmClose }).TextFilename);
            var notes = RoundTrip(new NotesSettings { ActiveFilename = "mina.nts", Users = new List<User> { new User("anna", "hemligt") } });
            Assert.Equal("mina.nts", notes.ActiveFilename);
            // The user list comes back with its password readable as it was set.
            Assert.Equal("hemligt", notes.Users[0].Password);
            var book = RoundTrip(new PicturebookSettings(Color.White, new Font("Arial", 8), Color.Black) { KeyForward = Keys.Space, ShowMessagePanel = true });
            Assert.Equal(Keys.Space, book.KeyForward);
            // After loading, the print settings list is expected to hold exactly one entry.
            Assert.Equal(1, book.PictureBookPrintSettingsList.Count);
            Assert.Equal(Keys.F7, RoundTrip(new TextViewerSettings { KeyConfirm = Keys.F7 }).KeyConfirm);
        }

        [Fact]
        public void PicturebookSettingsSavedBeforeTheBraillePrinterLoad()
        {
            // The list as it was saved before the braille printer entry: the audio recorder follows the printer.
            var list = new System.Collections.ArrayList { Color.Navy, new Font("Arial", 20), Color.Yellow,
                true, "bok.pbo", false, "PDF", "inspelare.exe", Keys.F9, Keys.F2, Keys.F3, Keys.F4, Keys.F5 };
            // Thirteen items: the three base values, then true, the book file, false, the printer
            // name, the recorder path and five keys. The loader must read the recorder path
            // straight after the printer and then take F9 as KeyUp and F5, the last item, as
            // KeyConfirm.
            string file = Path.Combine(Ui.TempFolder(), "settings.dat");
            Assert.True(Utilities.SaveList(file, ref list));
            var book = new PicturebookSettings();
            Assert.True(book.LoadSettings(file));
            Assert.Equal("PDF", book.PrinterName);
            Assert.Equal("inspelare.exe", book.AudioRecorderPath);
            Assert.Equal(Keys.F9, book.KeyUp);
            Assert.Equal(Keys.F5, book.KeyConfirm);
        }

        [Fact]
        public void AMissingFileLeavesTheSettingsAsTheyWere()
        {
            var settings = new ParrotSettings { SpeedFactor = 2 };
            // LoadSettings reports false for a missing file, and SpeedFactor keeps the 2 set
            // before the call.
            Assert.False(settings.LoadSettings(Path.Combine(Ui.TempFolder(), "none.dat")));
            Assert.Equal(2, settings.SpeedFactor);
        }
    }
}
