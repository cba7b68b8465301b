using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Puzzle;
using Fenvitra.Tests.Speech;
using Xunit;

namespace Fenvitra.Tests.Quiz
{
    public class PuzzleTests
    {
        [Fact]
        public void SolvesAPuzzleTileByTileAndEndsWhenNotPlayedAgain()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                string puzzleFile = QuizKit.SaveList(folder + "cat.puz", QuizKit.Png(folder + "cat.png", Color.Orange), 4, "You did it!");
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var ws = new WinSpeechService2(IntPtr.Zero, program.Handle, "", new Strings()))
                {
                    var speak = new SpeakService(ws, new Strings(), "sv");
                    var form = new frmShowPuzzle(new Strings(), "sv", speak, folder, puzzleFile, folder + "none.pzs",
                        folder, folder, folder, folder + "form.dat");
                    form.Show();
                    var tiles = QuizKit.Field<List<Panel>>(form, "coverPanels");
                    Assert.Empty(tiles);

                    // Confirm covers the picture, then takes away the chosen tile, one beep each time.
                    QuizKit.Key(form, "frmShowPuzzle_KeyUp", Keys.F5);
                    Assert.Equal(4, tiles.Count);
                    bool askedToPlayAgain = false;
                    QuizKit.Answer<CustomMessageBox>(d => { askedToPlayAgain = true; d.DialogResult = DialogResult.No; });
                    for (int i = 4; i > 0; i--)
                    {
                        Ui.WaitFor(() => ws.speechDone);
                        QuizKit.Key(form, "frmShowPuzzle_KeyUp", Keys.F5);
                        Assert.Equal(i - 1, tiles.Count);
                    }

                    Assert.EndsWith("You did it!", QuizKit.Said(program));
                    Assert.True(askedToPlayAgain);
                    Assert.True(form.IsDisposed);
                }
            });
        }
    }
}
