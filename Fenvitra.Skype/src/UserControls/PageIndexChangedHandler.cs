/*
 * Handler type for a change of menu page, with PageIndexChangedEventArgs.
 */
using System.Windows.Forms;


namespace Fenvitra.Skype.UserControls
{
    public delegate void PageIndexChangedHandler(object sender, PageIndexChangedEventArgs e);

}
