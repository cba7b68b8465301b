/*
 * Handler type for menu item clicks, with details in MenuItemClickedEventArgs.
 */
using System.Windows.Forms;


namespace Fenvitra.Skype.UserControls
{
    public delegate void MenuItemClickedHandler(object sender, MenuItemClickedEventArgs e);
}
