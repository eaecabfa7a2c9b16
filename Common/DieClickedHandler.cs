/*
 * Callback type for IMultiDie.DieClicked, handed the clicked die's number and label.
 */
namespace MultiDiePlugin.Common
{
    public delegate void DieClickedHandler(DieEventArgs e);
}
