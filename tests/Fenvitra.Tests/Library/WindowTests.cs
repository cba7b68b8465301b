/*
 * The tests check two Utilities helpers on real windows. One restores a minimized form and brings
 * it to the front. The other moves the mouse pointer to the centre of a control.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Fenvitra.Tests.Library
{
    /// <summary>Utilities' window helpers that the program calls: bring a window to the front, point at a control.</summary>
    public class WindowTests
    {
        [Fact]
        public void AMinimizedFormIsBroughtBackToTheFront()
        {
            Ui.Run(() =>
            {
                using (var back = new Form { Text = "bakom" })
                using (var front = new Form { Text = "framför" })
                {
                    back.Show();
                    front.Show();
                    // Pump lets the show and minimize messages be handled before the next step
                    // reads the window's state.
                    Ui.Pump(200);
                    back.WindowState = FormWindowState.Minimized;
                    Ui.Pump(200);

                    Utilities.BringFormToFront(back.Handle);
                    // Restoring the window and changing the foreground window happen through
                    // window messages, so both are polled with a 5 s limit.
                    Ui.WaitFor(() => back.WindowState == FormWindowState.Normal, 5000);
                    Ui.WaitFor(() => Utilities.GetForegroundWindowHandle() == back.Handle, 5000);
                    front.Close();
                    back.Close();
                }
            });
        }

        [Fact]
        public void TheMousePointerIsMovedToTheMiddleOfAControl()
        {
            Ui.Run(() =>
            {
                // Manual start position makes the form use the given Location.
                using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(50, 60), Size = new Size(300, 200) })
                {
                    var button = new Button { Location = new Point(20, 30), Size = new Size(100, 40) };
                    form.Controls.Add(button);
                    form.Show();
                    Ui.Pump(200);
                    Utilities.MoveMouseCursor(button);
                    // The button sits at (20, 30) and is 100 by 40, so its centre is (20 + 50, 30
                    // + 20) = (70, 50) in client coordinates. PointToScreen converts that point to
                    // screen coordinates, taking in the form's border and title bar.
                    Assert.Equal(form.PointToScreen(new Point(70, 50)), Cursor.Position);
                    form.Close();
                }
            });
        }
    }
}
