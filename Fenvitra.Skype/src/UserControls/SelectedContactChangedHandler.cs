/*
 * Handler type for a change of selected contact, with SelectedContactChangedEventArgs.
 */
namespace Fenvitra.Skype.UserControls
{
    public delegate void SelectedContactChangedHandler(object sender, SelectedContactChangedEventArgs e);
}
