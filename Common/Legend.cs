using System.Collections.Generic;
using System.Windows.Media;

namespace MultiDiePlugin.Common
{
    /// <summary>
    /// Colours by key text; dies whose colour key is in it are filled with its colour.
    /// </summary>
    public class Legend
    {
        public Dictionary<string, Color> LegendPair { get; } = new Dictionary<string, Color>();

        /// <summary>
        /// Throws ArgumentException when the text is already in the legend.
        /// </summary>
        public void AddLegend(string text, Color color)
        {
            LegendPair.Add(text, color);
        }
    }
}
