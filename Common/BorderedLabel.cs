/*
 * Shows read-only text centred inside a one-pixel dark grey border; the constructor makes an inner
 * TextBlock the border's child, and Text reads and writes that TextBlock's text directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MultiDiePlugin.Common
{
    /// <summary>
    /// A read-only text inside a thin border.
    /// </summary>
    public class BorderedLabel : Border
    {
        private readonly TextBlock _textBlock = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };

        public BorderedLabel()
        {
            BorderBrush = Brushes.DarkGray;
            BorderThickness = new Thickness(1);
            Child = _textBlock;
        }

        public string Text
        {
            get => _textBlock.Text;
            set => _textBlock.Text = value;
        }
    }
}
