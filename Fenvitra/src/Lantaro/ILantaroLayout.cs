/*
 * Contract for Lantaro layout options: layout style, grid size, which navigation buttons show in
 * the grid and navigation window, and message text visibility.
 */
using System.Windows.Forms;

namespace Fenvitra.Lantaro
{
    public interface ILantaroLayout
    {
        LantaroLayoutStyleEnum LayoutStyle { get; set; }
        int NumberOfRowsInGrid { get; set; }
        int NumberOfColumnsInGrid { get; set; }
        bool ShowPreviousButtonInGrid { get; set; }
        bool ShowNextButtonInGrid { get; set; }
        bool ShowHomeButtonInGrid { get; set; }
        bool ShowNavigationWindow { get; set; }
        /// <summary>
        /// Uses DockStyle rather than NavigationWindowAlignmentEnum for docking.
        /// </summary>
        DockStyle NavigationWindowDock { get; set; }
        bool ShowPreviousButtonInNavigationWindow { get; set; }
        bool ShowNextButtonInNavigationWindow { get; set; }
        bool ShowHomeButtonInNavigationWindow { get; set; }
        bool ShowMessageText { get; set; }
    }
}
