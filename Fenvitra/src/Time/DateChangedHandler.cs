/*
 * Handler signature for date change events carrying old and new dates.
 */
namespace Fenvitra.Time
{
    public delegate void DateChangedHandler(object sender, DateChangedEventArgs e);
}
