/*
 * Contract through which a host drives a multi-die control: it subscribes to die click and
 * description-change events, reaches each die through the indexer by number, places VisualElement
 * in its own layout, and adds legend entries of text and colour.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MultiDiePlugin.Common
{
    /// <summary>
    /// What a host reaches a multi-die control through.
    /// </summary>
    public interface IMultiDie
    {
        event DieClickedHandler DieClicked;
        event DieDescriptionChangedHandler DieDescriptionChanged;

        int DieCount { get; }

        FrameworkElement VisualElement { get; }

        bool UseLabelForDescription { get; set; }

        IDieUnit this[int dieNumber] { get; }

        IList<int> GetInvalidDieIds(IList<int> ids);

        IDictionary<int, string> GetDiesDescriptions();

        void AddLegend(string text, Color color);

        void AddLegendBunch(IDictionary<string, Color> legendBunch);

        void ResetToDefault();
    }
}
