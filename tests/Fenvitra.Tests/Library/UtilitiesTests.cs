/*
 * Tests for the static helpers of Utilities. They cover fitting a picture into bounds, writing
 * lists and settings objects to files and reading them back, packing and extracting an archive,
 * saving and restoring a window's place and size, telling a time or date in words or as recorded
 * sound files, and shortening a path below a parent folder. Each file test works in its own temp
 * folder from Ui.TempFolder; language texts come from Strings, which returns the key for any name
 * it lacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Calendar;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>Utilities' file, picture, text and settings helpers that the library and the program call.</summary>
    public class UtilitiesTests
    {
        [Fact]
        public void FitImageKeepsThePicturesShapeInsideTheBounds()
        {
            var wide = new Bitmap(200, 100);
            // The inner area is the bounds less a margin of 10, which is 80x80 at (15,15). A 2:1
            // picture fills the width at 80x40 and is centred vertically at 15 + (80 - 40) / 2 =
            // 35.
            Assert.Equal(new Rectangle(15, 35, 80, 40), Utilities.FitImage(new Rectangle(5, 5, 100, 100), wide, true, 10));
            Assert.Equal(new Rectangle(10, 10, 80, 40), Utilities.FitImage(new Rectangle(0, 0, 100, 100), wide, true, 10, ContentAlignment.TopLeft, false));
            // With false, a small picture keeps its 20x10 size and is centred at ((100 - 20) / 2,
            // (100 - 10) / 2) = (40, 45).
            Assert.Equal(new Rectangle(40, 45, 20, 10), Utilities.FitImage(new Rectangle(0, 0, 100, 100), new Bitmap(20, 10), false, 0));
            // Even with false, a 300x300 picture larger than the bounds is shrunk to 100x100.
            Assert.Equal(new Rectangle(0, 0, 100, 100), Utilities.FitImage(new Rectangle(0, 0, 100, 100), new Bitmap(300, 300), false, 0));
            Assert.Equal(Rectangle.Empty, Utilities.FitImage(new Rectangle(0, 0, 100, 100), null, true, 0));
        }

        [Fact]
        public void ListsAndCalendarSettingsGoToAFileAndBack()
        {
            string folder = Ui.TempFolder();
            var list = new ArrayList { "ett", 2, Color.Red };
            // The list mixes a string, an int and a Color, and all three must come back equal.
            Assert.True(Utilities.SaveList(Path.Combine(folder, "list.dat"), ref list));
            var read = new ArrayList();
            Assert.True(Utilities.LoadList(Path.Combine(folder, "list.dat"), ref read));
            Assert.Equal(list.ToArray(), read.ToArray());
            // A missing file makes LoadList return false.
            Assert.False(Utilities.LoadList(Path.Combine(folder, "none.dat"), ref read));
            // A list holding a type that the library does not write is not read.
            var other = new ArrayList { new Hashtable() };
            Assert.True(Utilities.SaveList(Path.Combine(folder, "other.dat"), ref other));
            // The save succeeds, but loading a list that holds a Hashtable is expected to fail.
            Assert.False(Utilities.LoadList(Path.Combine(folder, "other.dat"), ref read));

            var settings = new CalendarSettings { SpeakYear = true, HoverColor = Color.Orange };
            Assert.True(Utilities.SaveSettings(settings, Path.Combine(folder, "CalendarSettings.dat")));
            CalendarSettings loaded = null;
            Assert.True(Utilities.LoadSettings(Path.Combine(folder, "CalendarSettings.dat"), ref loaded));
            Assert.True(loaded.SpeakYear);
            Assert.Equal(Color.Orange, loaded.HoverColor);
        }

        [Fact]
        public void AnArchiveIsExtractedIntoItsFolderOnly()
        {
            string folder = Ui.TempFolder();
            string entries = Path.Combine(folder, "entries.dat");
            // Each entry is a path, a date and a length separated by ";##;", followed by its
            // content. The second path climbs one level above the destination.
            File.WriteAllText(entries, "\\Bilder\\katt.txt;##;2024-01-01;##;4\nkatt\n\\..\\ute.txt;##;2024-01-01;##;3\nute\n");
            Utilities.Compress(entries, Path.Combine(folder, "bok.pbz"));
            string destination = Path.Combine(folder, "ut", "bok");
            // The arguments are the archive, the working folder and the destination folder.
            Utilities.DecompressArchive(Path.Combine(folder, "bok.pbz"), folder, destination);
            Assert.Equal("katt", File.ReadAllText(Path.Combine(destination, "Bilder", "katt.txt")));
            // The climbing entry must not be written next to the destination, in "ut".
            Assert.False(File.Exists(Path.Combine(folder, "ut", "ute.txt")));
        }

        [Fact]
        public void AWindowsPlaceAndSizeAreSavedAndRestored()
        {
            // The forms subfolder is not created by the test before the save.
            string file = Path.Combine(Ui.TempFolder(), "forms", "frm.dat");
            Ui.Run(() =>
            {
                using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(30, 40), Size = new Size(300, 200) })
                {
                    form.Show();
                    Assert.True(Utilities.SaveFormSettings(file, form));
                    form.Close();
                }
                using (var form = new Form { StartPosition = FormStartPosition.Manual })
                {
                    form.Show();
                    Assert.True(Utilities.LoadFormSettings(file, form));
                    Assert.Equal(new Size(300, 200), form.Size);
                    Assert.Equal(new Point(30, 40), form.Location);
                    form.Close();
                }
            });
            // The file starts with the window state, then x;y;width;height.
            Assert.StartsWith("Normal;30;40;300;200", File.ReadAllText(file));
        }

        [Theory]
        [InlineData(14, 0, "Klockan är två")]
        [InlineData(13, 45, "Klockan är kvart i två")]
        [InlineData(9, 10, "Klockan är tio över nio")]
        [InlineData(9, 40, "Klockan är tjugo i tio")]
        [InlineData(0, 20, "Klockan är tjugo över tolv")]
        [InlineData(12, 30, "Klockan är halv ett")]
        public void TheTimeIsToldInWords(int hour, int minute, string expected)
        {
            // Only the words these cases need are listed. Quarters and halves name the next hour:
            // 13:45 is "kvart i två" and 12:30 is "halv ett". 9:40 is told as twenty before ten,
            // and hour 0 is said as "tolv".
            var strings = new Strings(new Dictionary<string, string>
            {
                ["s_TimeIs"] = "Klockan är", ["s_kvai"] = "kvart i", ["s_kvao"] = "kvart över", ["s_halv"] = "halv",
                ["s_minso"] = " över", ["s_minsi"] = " i", ["s_ett"] = "ett", ["s_12"] = "tolv",
                ["s_2"] = "två", ["s_9"] = "nio", ["s_10"] = "tio", ["s_20"] = "tjugo",
            });
            // An empty sound folder makes the result text rather than file references.
            Assert.Equal(expected, Utilities.GetTimeStr(new DateTime(2024, 1, 1, hour, minute, 0), strings, "sv-SE", ""));
        }

        [Fact]
        public void TheDateIsToldInWords()
        {
            var strings = new Strings(new Dictionary<string, string>
            {
                ["s_day7"] = "söndag", ["s_day1"] = "Montag", ["s_1a"] = "första", ["s_31a"] = "trettioförsta", ["s_mon03"] = "mars", ["s_mon12"] = "Dezember",
            });
            Assert.Equal("söndag första mars 2026", Utilities.GetDateString(new DateTime(2026, 3, 1), false, strings, "sv-SE", ""));
            // With false the day is spelled out ("första"); with true it is given in digits.
            Assert.Equal("söndag 1 mars 2026", Utilities.GetDateString(new DateTime(2026, 3, 1), true, strings, "sv-SE", ""));
            // With "de", a comma follows the weekday and a period follows the day.
            Assert.Equal("Montag, trettioförsta. Dezember 2029", Utilities.GetDateString(new DateTime(2029, 12, 31), false, strings, "de", ""));
        }

        [Theory]
        [InlineData(13, 10, "s_1")]
        [InlineData(12, 10, "s_12")]
        [InlineData(12, 40, "s_1")]
        [InlineData(15, 10, "s_3")]
        public void TheRecordedTimeEndsWithTheHour(int hour, int minute, string hourFile)
        {
            // Empty .wav files named by key stand in for recordings; with null strings, each word
            // comes back as a bracketed path.
            string folder = Ui.TempFolder() + "/";
            foreach (string name in new[] { "s_TimeIs", "s_10", "s_20", "s_minso", "s_minsi", "s_1", "s_3", "s_4", "s_12" })
                File.WriteAllText(folder + name + ".wav", "");
            // The hour file follows the half-hour rule: 12:40 ends with s_1, while 12:10 ends with
            // s_12.
            string said = Utilities.GetTimeStr(new DateTime(2024, 1, 1, hour, minute, 0), null, "nl-BE", folder);
            Assert.StartsWith("[" + folder + "s_TimeIs.wav]", said);
            Assert.EndsWith("[" + folder + hourFile + ".wav]", said);
        }

        [Fact]
        public void AShortDirectoryIsThePathBelowItsParent()
        {
            // The parent is matched regardless of case, and the remainder after it is returned.
            Assert.Equal(@"ljud\hund.wav", Utilities.GetShortDirectory(@"C:\Lantaro\ljud\hund.wav", @"c:\lantaro\"));
            // A path under a different drive is returned unchanged.
            Assert.Equal(@"D:\annat\hund.wav", Utilities.GetShortDirectory(@"D:\annat\hund.wav", @"C:\Lantaro\"));
            // A path shorter than the parent is returned unchanged.
            Assert.Equal("kort", Utilities.GetShortDirectory("kort", @"C:\mycket\längre\"));
        }
    }
}
