/*
 * Tests that create the library's controls and check their behaviour. ShowOnForm builds a control,
 * docks it on a 640x480 form, shows the form and asserts that the control is visible and has a
 * handle. Other tests drive LantaroGrid paging and deletion, the time rules of DaySchedule, a
 * simulated mouse drag, drawing and printing, the splash screen's self-closing, and loading
 * embedded pictures. Where a member is not public, the test reaches it through reflection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Fenvitra.Lantaro;
using Fenvitra.Tests.Calendar;
using Fenvitra.UserControls;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>The library's controls are created (with their embedded pictures) and shown under X.</summary>
    public class ControlsTests
    {
        /// <summary>
        /// The factory runs inside the Ui.Run delegate, so the control is created in the same call
        /// that shows it.
        /// </summary>
        static void ShowOnForm(Func<Control> create, bool fill = true)
        {
            Ui.Run(() =>
            {
                Control control = create();
                using (var form = new Form { Size = new Size(640, 480) })
                {
                    // TimeLine passes false here so that docking does not overwrite the height it
                    // set.
                    if (fill) control.Dock = DockStyle.Fill;
                    form.Controls.Add(control);
                    form.Show();
                    // The 100 ms pump lets the form create handles and lay out before the
                    // assertion.
                    Ui.Pump(100);
                    Assert.True(control.Visible && control.IsHandleCreated);
                    form.Close();
                }
            });
        }

        [Fact]
        public void NavigationWindowShows() => ShowOnForm(() => new NavigationWindow());

        [Fact]
        public void LantaroGridShowsItsItems()
        {
            ShowOnForm(() =>
            {
                var grid = new LantaroGrid();
                var image = new Bitmap(20, 20);
                grid.AddItem(new LantaroGridItem("ett", image, null));
                grid.AddItem(new LantaroGridItem("två", image, null));
                return grid;
            });
        }

        [Fact]
        public void AnItemAddedToAResizedGridTakesTheFirstFreeCell()
        {
            Ui.Run(() =>
            {
                // A 2x2 page holds four cells. The first item takes cell 0 and the other three
                // cells are blank, so the panel's count stays 4.
                var grid = new LantaroGrid { ColumnCount = 2, RowCount = 2 };
                var first = new LantaroGridItem("ett", new Bitmap(20, 20), null);
                grid.AddItem(first);
                var panel = (TableLayoutPanel)first.Parent;
                Assert.Equal(0, panel.Controls.IndexOf(first));
                Assert.Equal(4, panel.Controls.Count);

                // Also once that item is deleted and the page holds only blank cells.
                grid.DeleteItem(first);
                // After the delete the page holds only blanks, and the new item must still land in
                // cell 0 rather than after them.
                var second = new LantaroGridItem("två", new Bitmap(20, 20), null);
                grid.AddItem(second);
                Assert.Equal(0, panel.Controls.IndexOf(second));
                Assert.Equal(4, panel.Controls.Count);
            });
        }

        [Fact]
        public void DeletingItemsOnThePagePullsInTheNextOnesInOrder()
        {
            Ui.Run(() =>
            {
                // Two cells per page and four items give two pages, with items 2 and 3 on the
                // second.
                var grid = new LantaroGrid { ColumnCount = 2, RowCount = 1 };
                var items = new LantaroGridItem[4];
                for (int i = 0; i < items.Length; i++)
                    grid.AddItem(items[i] = new LantaroGridItem("sak " + i, new Bitmap(20, 20), null));
                var panel = (TableLayoutPanel)items[0].Parent;
                grid.DeleteItem(items[0]);
                grid.DeleteItem(items[1]);
                // Deleting both items on the first page leaves the panel holding items 2 and 3, in
                // that order and nothing else.
                Assert.Equal(new Control[] { items[2], items[3] }, panel.Controls.Cast<Control>());
            });
        }

        [Fact]
        public void AGridClearedOnALaterPageShowsNewItemsFromItsFirstCellWithNothingSelected()
        {
            Ui.Run(() =>
            {
                var grid = new LantaroGrid { ColumnCount = 2, RowCount = 1 };
                for (int i = 0; i < 4; i++)
                    grid.AddItem(new LantaroGridItem("sak " + i, new Bitmap(20, 20), null));
                // Index 3 is on the second page: at 2 cells per page it is page 1.
                grid.SelectedIndex = 3;
                grid.Clear();
                var item = new LantaroGridItem("ny", new Bitmap(20, 20), null);
                grid.AddItem(item);
                // After Clear, the new item starts at cell 0 of the panel and the selection is not
                // carried over.
                Assert.Equal(0, ((TableLayoutPanel)item.Parent).Controls.IndexOf(item));
                Assert.Null(grid.SelectedItem);
            });
        }

        [Fact]
        public void TheNavigationWindowTakesItsSizeAsAWidthWhenDockedAtTheSide()
        {
            Ui.Run(() =>
            {
                var grid = new LantaroGrid { NavigationWindowDock = DockStyle.Left };
                // With a Left dock, NavigationWindowSize is applied as the window's width.
                Assert.Equal(grid.NavigationWindowSize, grid.Controls.Find("navigationWindow", true).Single().Width);
            });
        }

        [Fact]
        public void ATaskEndingAtMidnightIsFoundAllEvening()
        {
            Ui.Run(() =>
            {
                var schedule = new DaySchedule();
                // The end (today 00:00) comes before the start (22:00). The assertion on endTime
                // shows that AddTask moves the end to tomorrow's midnight.
                var task = new TimeTableTask(DateTime.Today.AddHours(22), DateTime.Today, "Natt", "");
                schedule.AddTask(task);
                Assert.Same(task, schedule.GetTaskFromTime(DateTime.Today.AddHours(23)));
                Assert.Same(task, schedule.GetTaskFromTime(DateTime.Today.AddHours(23.5)));
                Assert.Equal(DateTime.Today.AddDays(1), task.endTime);
                // 23:00 on the next day is outside the 22:00 to 24:00 span, so no task is found
                // then.
                Assert.Null(schedule.GetTaskFromTime(DateTime.Today.AddDays(1).AddHours(23)));
            });
        }

        [Fact]
        public void ASpanOverlappingATaskToItsEndOrUpToMidnightIsNotFree()
        {
            Ui.Run(() =>
            {
                var schedule = new DaySchedule();
                schedule.AddTask(new TimeTableTask(DateTime.Today.AddHours(21), DateTime.Today.AddHours(22), "Kväll", ""));
                // Each span overlaps 21:00 to 22:00: the first ends at the task's end, and the
                // second runs on to midnight.
                Assert.False(schedule.IsValidTimespan(DateTime.Today.AddHours(20), DateTime.Today.AddHours(22), null));
                Assert.False(schedule.IsValidTimespan(DateTime.Today.AddHours(20), DateTime.Today.AddDays(1), null));
                // A span that starts exactly at the task's end is free, so the end counts as
                // exclusive.
                Assert.True(schedule.IsValidTimespan(DateTime.Today.AddHours(22), DateTime.Today.AddDays(1), null));
            });
        }

        [Fact]
        public void ADragEndingJustBeforeATaskSelectsNoPartOfIt()
        {
            Ui.Run(() =>
            {
                var schedule = new DaySchedule { Dock = DockStyle.Fill };
                schedule.AddTask(new TimeTableTask(DateTime.Today.AddHours(10.25), DateTime.Today.AddHours(11), "Matte", ""));
                string selected = null;
                schedule.SelectionChanged += (sender, e) => selected = e.StartTime.ToString("HH:mm") + "-" + e.EndTime.ToString("HH:mm");
                using (var form = new Form { Size = new Size(300, 600) })
                {
                    form.Controls.Add(schedule);
                    form.Show();
                    Ui.Pump(100);
                    // The day runs from 8 to 17: y for 09:10, then for 10:05, in the timeline's pixels.
                    float perMinute = Screens.Get<int>(schedule, "TimelineHeight") / (9 * 60f);
                    PictureBox image = Screens.Get<PictureBox>(schedule, "pbImage");
                    // OnMouseDown, OnMouseMove and OnMouseUp are protected on Control, so they are
                    // invoked on the picture box by reflection, all at x 10.
                    foreach (var step in new[] { Tuple.Create("OnMouseDown", 70), Tuple.Create("OnMouseMove", 125), Tuple.Create("OnMouseUp", 125) })
                        typeof(Control).GetMethod(step.Item1, BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(image, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, (int)Math.Ceiling(step.Item2 * perMinute), 0) });
                    form.Close();
                }
                // The drag reaches 10:05, yet the reported selection is 09:00 to 09:30.
                Assert.Equal("09:00-09:30", selected);
            });
        }

        [Fact]
        public void ThePrintedDayShowsItsTasksUnderTheirHoursAndATaskLongerThanAPageEnds()
        {
            Ui.Run(() =>
            {
                var schedule = new DaySchedule();
                // 300 lines of "Sal 1" make the description taller than one page.
                schedule.AddTask(new TimeTableTask(DateTime.Today.AddHours(9), DateTime.Today.AddHours(10), "Matte", string.Join("\n", Enumerable.Repeat("Sal 1", 300))));

                // The day runs from 8 to 17, and the page is divided into 24 hours: 09:00 to 10:00 is the first hour row.
                using (var page = new Bitmap(200, 480))
                using (Graphics g = Graphics.FromImage(page))
                {
                    // DrawDay is private and is given the graphics, the width, the height and an
                    // empty string. At 480 / 24 = 20 pixels per row, the point at y 25 must be
                    // light gray.
                    typeof(DaySchedule).GetMethod("DrawDay", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(schedule, new object[] { g, 200f, 480f, "" });
                    Assert.Equal(Color.LightGray.ToArgb(), page.GetPixel(100, 25).ToArgb());
                }

                // Going back one second lets a PDF written in the same second still count as new.
                DateTime before = DateTime.Now.AddSeconds(-1);
                schedule.Print();
                string output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"), text = null;
                // The loop polls for up to 60 seconds for a new PDF in the profile's PDF folder
                // whose extracted text contains the task's room.
                Ui.WaitFor(() => Directory.Exists(output) && (text = Directory.GetFiles(output, "*.pdf").Where(p => File.GetLastWriteTime(p) > before).Select(Ui.PdfText).FirstOrDefault(t => t.Contains("Sal 1"))) != null, 60000);
                // Exactly two form feeds are expected in the text, even though the description
                // would run over more pages.
                Assert.Equal(2, text.Count(c => c == '\f'));
            });
        }

        [Fact]
        public void BasicButtonShows() => ShowOnForm(() => new Fenvitra.Buttons.BasicButton { Text = "OK", Image = new Bitmap(10, 10) });

        [Fact]
        public void AnalogueClockShows() => ShowOnForm(() => new AnalogueClock());

        [Fact]
        public void DayScheduleShowsATask()
        {
            ShowOnForm(() =>
            {
                var schedule = new DaySchedule();
                schedule.AddTask(new TimeTableTask(DateTime.Today.AddHours(9), DateTime.Today.AddHours(10), "Matte", "Sal 1"));
                return schedule;
            });
        }

        [Fact]
        public void TimeLineShows() => ShowOnForm(() =>
        {
            // It gives itself the height of its hour labels and bar when painted; Mono repaints a
            // picture box on each resize, so it starts at that height.
            var line = new Fenvitra.TimeTable.TimeLine();
            using (Graphics g = line.CreateGraphics())
                line.Height = Convert.ToInt32(g.MeasureString("1", line.Font).Height) + 25;
            // The false argument below leaves Dock unchanged, so the height set here is kept.
            return line;
        }, false);

        [Fact]
        public void FileBrowserShows() => ShowOnForm(() => new FileBrowser());

        [Fact]
        public void FontAndBackgroundColorGroupBoxShows() => ShowOnForm(() => new FontAndBackgroundColorGroupBox());

        [Fact]
        public void SplashScreenClosesItselfAfterTheDelay()
        {
            Ui.Run(() =>
            {
                using (var splash = new SplashScreen())
                {
                    DateTime start = DateTime.Now;
                    // ShowDialog returns on its own after the given delay, and the test bounds the
                    // wait at 10 seconds.
                    splash.ShowDialog("Laddar", 300);
                    Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(10));
                    Assert.Equal("Laddar", splash.Caption);
                    // After closing, the progress value is expected to stand at its maximum.
                    Assert.Equal(splash.Maximum, splash.Value);
                }
            });
        }

        [Fact]
        public void ThePicturesOfTheLibraryLoad()
        {
            // The pictures are looked up in the resource set compiled into the same assembly as
            // Utilities, by names that may contain spaces.
            var manager = new ResourceManager("Fenvitra.Properties.Resources", typeof(Utilities).Assembly);
            var back = (Bitmap)manager.GetObject("Back 100x100");
            Assert.Equal(new Size(100, 100), back.Size);
            Assert.IsType<Bitmap>(manager.GetObject("Winspeech"));
        }
    }
}
