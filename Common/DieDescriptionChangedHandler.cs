/*
 * Callback for IMultiDie.DieDescriptionChanged, given the new text and the die unit.
 */
namespace MultiDiePlugin.Common
{
    public delegate void DieDescriptionChangedHandler(string newText, IDieUnit dieUnit);
}
