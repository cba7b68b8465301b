/*
 * Declares delegate types for tree selection, selection changes, item dragging and task selection,
 * each taking a sender and an event-arguments object.
 */
using System.Windows.Forms;

namespace Fenvitra
{
    /// <summary>
    /// Same parameters as the standard TreeView after-select handler.
    /// </summary>
    public delegate void AfterSelect(object sender, TreeViewEventArgs e);

    public delegate void BeforeSelectionChangedHandler(object sender, BeforeSelectionChangedEventArgs e);

    public delegate void ItemDrag(object sender, ItemDragEventArgs e);

    public delegate void SelectionChangedHandler(object sender, SelectionChangedEventArgs e);

    public delegate void TaskSelectedHandler(object sender, TaskSelectedEventArgs e);
}
