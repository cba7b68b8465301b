using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fenvitra
{
	/// <summary>
	/// Typing braille on an ordinary keyboard: the six keys F, D, S (dots 1, 2, 3) and J, K, L
	/// (dots 4, 5, 6) are pressed together as a chord, and the character comes when the last of
	/// them is let go. Swedish braille: dot 6 alone makes the next letter a capital, dots 3-4-5-6
	/// (the number sign) makes the letters a to j the digits 1 to 0 until another chord comes.
	/// Special keys (space, editing, arrows, function keys, modifiers) are typed as usual.
	/// </summary>
	public class BrailleService
	{
		private const int capitalSign = 0x20;	// dot 6
		private const int numberSign = 0x3C;	// dots 3, 4, 5, 6

		private static readonly Dictionary<Keys, int> dotKeys = new Dictionary<Keys, int>
		{
			{ Keys.F, 0x01 }, { Keys.D, 0x02 }, { Keys.S, 0x04 },
			{ Keys.J, 0x08 }, { Keys.K, 0x10 }, { Keys.L, 0x20 }
		};

		private static readonly Dictionary<int, char> characters = new Dictionary<int, char>();

		static BrailleService()
		{
			// Each character with its dots, 1 to 6.
			string[] cells =
			{
				"a1", "b12", "c14", "d145", "e15", "f124", "g1245", "h125", "i24", "j245",
				"k13", "l123", "m134", "n1345", "o135", "p1234", "q12345", "r1235", "s234", "t2345",
				"u136", "v1236", "w2456", "x1346", "y13456", "z1356", "å16", "ä345", "ö246",
				",2", ".3", ";23", ":25", "?26", "!235", "-36"
			};
			foreach (string cell in cells)
			{
				int dots = 0;
				for (int i = 1; i < cell.Length; i++) dots |= 1 << (cell[i] - '1');
				characters[dots] = cell[0];
			}
		}

		private static readonly Keys[] specialKeys =
		{
			Keys.Space, Keys.Enter, Keys.Back, Keys.Delete, Keys.Insert, Keys.Tab, Keys.Escape,
			Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.Home, Keys.End, Keys.PageUp, Keys.PageDown,
			Keys.ShiftKey, Keys.ControlKey, Keys.Menu, Keys.LWin, Keys.RWin, Keys.Apps,
			Keys.CapsLock, Keys.NumLock
		};

		private readonly List<Keys> pressed = new List<Keys>();
		private int chord;
		private bool capital;
		private bool numbers;
		private bool useNumberChars;

		/// <summary>When set, the number keys of the keyboard type their digits as usual.</summary>
		public bool UseNumberChars
		{
			get { return useNumberChars; }
			set { useNumberChars = value; }
		}

		public bool IsSpecialKey(Keys key)
		{
			return Array.IndexOf(specialKeys, key) != -1 || (key >= Keys.F1 && key <= Keys.F24);
		}

		/// <summary>True for the six dot keys.</summary>
		public bool IsInputChar(Keys key)
		{
			return dotKeys.ContainsKey(key);
		}

		public bool IsNumberChar(char c)
		{
			return c >= '0' && c <= '9';
		}

		/// <summary>A dot key went down: its dot joins the chord.</summary>
		public void KeyDown(Keys key)
		{
			int dot;
			if (!dotKeys.TryGetValue(key, out dot)) return;
			if (!pressed.Contains(key)) pressed.Add(key);
			chord |= dot;
		}

		/// <summary>
		/// A dot key came up: when it was the last one down, returns the chord's character, else
		/// (and for a sign or an unknown chord) '\0'.
		/// </summary>
		public char KeyUp(Keys key)
		{
			if (!pressed.Remove(key) || pressed.Count > 0) return '\0';
			int dots = chord;
			chord = 0;
			if (dots == numberSign)
			{
				numbers = true;
				return '\0';
			}
			if (dots == capitalSign)
			{
				capital = true;
				return '\0';
			}
			char c;
			if (!characters.TryGetValue(dots, out c))
			{
				numbers = false;
				capital = false;
				return '\0';
			}
			if (numbers && c >= 'a' && c <= 'j') return c == 'j' ? '0' : (char)('1' + (c - 'a'));
			numbers = false;
			if (capital)
			{
				capital = false;
				return char.ToUpper(c);
			}
			return c;
		}
	}
}
