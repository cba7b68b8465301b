/*
 * Contract for settings objects holding colors and a font, saved to and loaded from a file.
 */
using System.Drawing;

namespace Fenvitra
{
    public interface ISettings
    {
        Color BackColor { get; set; }
        Color ForeColor { get; set; }
        Font Font { get; set; }
        void SaveToFile(string filename, bool overwriteExistingFile);
        void LoadFile(string filename);
    }
}
