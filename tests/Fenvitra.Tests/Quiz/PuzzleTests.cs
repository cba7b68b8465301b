/*
 * Plays both puzzle forms against a fake speech program. A list file holding a generated picture,
 * a tile count and a closing text is saved, the form is shown, and cover tiles are removed one at
 * a time until the picture is uncovered. The first form talks through WinSpeechService2 and is
 * driven by F5 alone, while the second uses WinSpeechPipeServerService and is driven by clicking
 * tiles. Each step waits for speechDone before the next key or click. A queued dialog answer
 * decides whether play ends or starts again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenvitra.Communication;
using Fenvitra.Puzzle;
using Fenvitra.Tests.Speech;
using Fenvitra.WinSpeech.Communication;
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
                // The list holds the picture, 4 cover tiles and the text spoken at the end.
                string puzzleFile = QuizKit.SaveList(folder + "cat.puz", QuizKit.Png(folder + "cat.png", Color.Orange), 4, "You did it!");
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var ws = new WinSpeechService2(IntPtr.Zero, program.Handle, "", new Strings()))
                {
                    var speak = new SpeakService(ws, new Strings(), "sv");
                    var form = new frmShowPuzzle(new Strings(), "sv", speak, folder, puzzleFile, folder + "none.pzs",
                        folder, folder, folder, folder + "form.dat");
                    form.Show();
                    var tiles = QuizKit.Field<List<Panel>>(form, "coverPanels");
                    // No tiles exist before the first F5.
                    Assert.Empty(tiles);

                    // Confirm covers the picture, then takes away the chosen tile, one beep each time.
                    QuizKit.Key(form, "frmShowPuzzle_KeyUp", Keys.F5);
                    Assert.Equal(4, tiles.Count);
                    bool askedToPlayAgain = false;
                    // Queued before the tiles are taken, so that the play-again question raised at
                    // the end is answered No.
                    QuizKit.Answer<CustomMessageBox>(d => { askedToPlayAgain = true; d.DialogResult = DialogResult.No; });
                    // i is the number of tiles before each press (4, 3, 2, 1), so the tiles left
                    // afterwards are 3, 2, 1, 0.
                    for (int i = 4; i > 0; i--)
                    {
                        Ui.WaitFor(() => ws.speechDone);
                        QuizKit.Key(form, "frmShowPuzzle_KeyUp", Keys.F5);
                        Assert.Equal(i - 1, tiles.Count);
                    }

                    Assert.EndsWith("You did it!", QuizKit.Said(program));
                    Assert.True(askedToPlayAgain);
                    // Answering No closes and disposes the form.
                    Assert.True(form.IsDisposed);
                }
            });
        }

        [Fact]
        public void SolvesTheNewerPuzzleByClickingTheTilesAndPlaysAgain()
        {
            Ui.Run(() =>
            {
                string folder = Ui.TempFolder() + "/";
                string puzzleFile = QuizKit.SaveList(folder + "dog.puz", QuizKit.Png(folder + "dog.png", Color.Brown), 2, "Well played!");
                using (var program = new FakeSpeechProgram { Answer = 0 })
                using (var ws = new WinSpeechPipeServerService(null, program.Handle, "", new Strings()))
                {
                    var form = new frmShowPuzzle2(new Strings(), "sv", ws, folder, puzzleFile, folder + "none.pzs",
                        folder, folder, folder, folder);
                    form.Show();
                    var tiles = QuizKit.Field<List<Panel>>(form, "coverPanels");
                    QuizKit.Key(form, "frmShowPuzzle_KeyUp", Keys.F5);
                    Assert.Equal(2, tiles.Count);

                    // Yes to playing again shows the whole picture, and Confirm covers it anew.
                    QuizKit.Answer<CustomMessageBox2>(d => d.DialogResult = DialogResult.Yes);
                    while (tiles.Count > 0)
                    {
                        Ui.WaitFor(() => ws.speechDone);
                        // Each round clicks the last tile in the list through the private handler,
                        // and the loop stops once the list is empty.
                        QuizKit.Call(form, "pnl_Click", tiles[tiles.Count - 1], EventArgs.Empty);
                    }
                    Assert.EndsWith("Well played!", QuizKit.Said(program));
                    // Yes keeps the form open, unlike No in the other test.
                    Assert.False(form.IsDisposed);
                    QuizKit.Key(form, "frmShowPuzzle_KeyUp", Keys.F5);
                    // F5 after playing again builds both tiles anew.
                    Assert.Equal(2, tiles.Count);
                    form.Close();
                }
            });
        }
    }
}
