/*
 * Checks BrailleService as a chord keyboard. KeyDown collects dot keys, and KeyUp returns '\0'
 * until the last key of a chord is released; then it returns the character of all the dots held.
 * Sign chords, such as the capital and number signs, return '\0' and change how following chords
 * are read.
 */
using System.Windows.Forms;
using Xunit;

namespace Fenvitra.Tests.Speech
{
    public class BrailleServiceTests
    {
        [Fact]
        public void AChordOfDotKeysTypesItsCharacterWhenTheLastKeyComesUp()
        {
            var braille = new BrailleService();
            // F is dot 1 and D is dot 2, so the chord gives b, dots 1-2.
            braille.KeyDown(Keys.F);
            braille.KeyDown(Keys.D);
            Assert.Equal('\0', braille.KeyUp(Keys.F));
            Assert.Equal('b', braille.KeyUp(Keys.D));
            // Dots 2-4-6 are ö in Swedish braille; dot 6 alone makes the next letter a capital.
            braille.KeyDown(Keys.D); braille.KeyDown(Keys.J); braille.KeyDown(Keys.L);
            braille.KeyUp(Keys.D); braille.KeyUp(Keys.J);
            Assert.Equal('ö', braille.KeyUp(Keys.L));
            braille.KeyDown(Keys.L);
            Assert.Equal('\0', braille.KeyUp(Keys.L));
            braille.KeyDown(Keys.F);
            Assert.Equal('A', braille.KeyUp(Keys.F));
            braille.KeyDown(Keys.F);
            Assert.Equal('a', braille.KeyUp(Keys.F));

            // Only dot keys count as input characters; arrows and function keys are special keys.
            Assert.True(braille.IsInputChar(Keys.K));
            Assert.False(braille.IsInputChar(Keys.A));
            Assert.True(braille.IsSpecialKey(Keys.Left));
            Assert.True(braille.IsSpecialKey(Keys.F3));
            Assert.False(braille.IsSpecialKey(Keys.F));
        }

        [Fact]
        public void TheNumberSignMakesTheLettersAToJDigitsUntilAnotherChord()
        {
            var braille = new BrailleService();
            // S, J, K, L are dots 3-4-5-6, the number sign.
            Keys[] numberSign = { Keys.S, Keys.J, Keys.K, Keys.L };
            foreach (Keys key in numberSign) braille.KeyDown(key);
            foreach (Keys key in numberSign) Assert.Equal('\0', braille.KeyUp(key));
            braille.KeyDown(Keys.F);
            // In number mode a (dot 1) reads as 1. Below, D J K (dots 2-4-5), which is j, reads as
            // 0.
            Assert.Equal('1', braille.KeyUp(Keys.F));
            braille.KeyDown(Keys.D); braille.KeyDown(Keys.J); braille.KeyDown(Keys.K);
            braille.KeyUp(Keys.D); braille.KeyUp(Keys.J);
            Assert.Equal('0', braille.KeyUp(Keys.K));
            // k (dots 1-3) is no digit: it ends the number, and a is a letter again.
            braille.KeyDown(Keys.F); braille.KeyDown(Keys.S);
            braille.KeyUp(Keys.F);
            Assert.Equal('k', braille.KeyUp(Keys.S));
            braille.KeyDown(Keys.F);
            Assert.Equal('a', braille.KeyUp(Keys.F));

            Assert.True(braille.IsNumberChar('7'));
            Assert.False(braille.IsNumberChar('a'));
        }
    }
}
