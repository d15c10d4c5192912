/*
 * Callback type that takes a StateChangedEventArgs and returns nothing.
 */
namespace OutlookSyncDb.Forms
{
    public delegate void ProcessChangedDelegate(StateChangedEventArgs e);
}
