/*
 * A WPF user control that draws one die: its dependency properties supply fill and label brushes,
 * label and description text, diameter and center to the XAML bindings, since the constructor
 * makes the control its own DataContext. Several CLR setters also write straight into named XAML
 * elements (pBorder, borderedLabel, descrContainer, tbKey). The fill is derived from a highlight
 * colour, or from a background colour when the highlight is Transparent. Changes to the colour key
 * and edits in the description text box are reported through internal events, and ResetControl
 * clears state without raising the description event.
 */
using MultiDiePlugin.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MultiDiePlugin.DALVOVIA
{
    /// <summary>
    /// Handlers receive the previous key, the new key and the control that changed.
    /// </summary>
    internal delegate void DieColorKeyChangedHandler(string oldKey, string newKey, DieControl dieCtrl);

    public partial class DieControl : UserControl, IDieUnit
    {
        /// <summary>
        /// Default diameter, used for DieDiameter, DieCenter (100 / 2 = 50) and the lower
        /// description offset in PlaceDescriptionOnTop.
        /// </summary>
        private const double diam = 100d;

        /// <summary>
        /// Stays WhiteSmoke until HighlightColor or DieBackground is set, because UpdateDieColor is
        /// not run at construction.
        /// </summary>
        public static readonly DependencyProperty DieColorProperty =
            DependencyProperty.RegisterAttached(
                "DieColor",
                typeof(Brush),
                typeof(DieControl),
                new PropertyMetadata(new SolidColorBrush(Colors.WhiteSmoke)));

        public static readonly DependencyProperty DieLabelColorProperty =
            DependencyProperty.RegisterAttached(
                "DieLabelColor",
                typeof(Brush),
                typeof(DieControl),
                new PropertyMetadata(new SolidColorBrush(Colors.White)));

        public static readonly DependencyProperty LabelProperty =
        DependencyProperty.RegisterAttached(
                "Label",
                typeof(string),
                typeof(DieControl),
                new PropertyMetadata(""));

        /// <summary>
        /// Registered under the name "Description", which is what XAML sees.
        /// </summary>
        public static readonly DependencyProperty DieDescriptionProperty =
        DependencyProperty.RegisterAttached(
                "Description",
                typeof(string),
                typeof(DieControl),
                new PropertyMetadata(""));

        public static readonly DependencyProperty DieDiameterProperty =
        DependencyProperty.RegisterAttached(
                "DieDiameter",
                typeof(double),
                typeof(DieControl),
                new PropertyMetadata(diam));

        /// <summary>
        /// The DieDiameter wrapper keeps this at half the diameter, but a binding or direct
        /// SetValue on DieDiameter goes around the wrapper and leaves the center unchanged.
        /// </summary>
        public static readonly DependencyProperty DieCenterProperty =
        DependencyProperty.RegisterAttached(
                "DieCenter",
                typeof(double),
                typeof(DieControl),
                new PropertyMetadata(diam / 2d));

        /// <summary>
        /// No metadata is given, so the default is false.
        /// </summary>
        public static readonly DependencyProperty PlaceDescriptionOnTopProperty =
        DependencyProperty.RegisterAttached(
                "PlaceDescriptionOnTop",
                typeof(bool),
                typeof(DieControl));


        internal event DieColorKeyChangedHandler DieColorKeyChanged;
        internal event DieDescriptionChangedHandler DieDescriptionChanged;

        public Brush DieColor
        {
            get { return (Brush)GetValue(DieColorProperty); }
            set { SetValue(DieColorProperty, value); }
        }

        /// <summary>
        /// Path markup parsed into pBorder; null is stored but keeps the previous geometry, and the
        /// field is set before Geometry.Parse can throw on bad markup.
        /// </summary>
        public string Contur
        {
            get => _contur;
            set
            {
                _contur = value;
                if (value != null)
                    pBorder.Data = Geometry.Parse(value);
            }
        }

        public Brush DieLabelColor
        {
            get { return (Brush)GetValue(DieLabelColorProperty); }
            set { SetValue(DieLabelColorProperty, value); }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DieDescriptionProperty); }
            set
            {
                SetValue(DieDescriptionProperty, value);
                borderedLabel.Text = value;
            }
        }

        public double DieDiameter
        {
            get { return (double)GetValue(DieDiameterProperty); }
            set
            {
                SetValue(DieDiameterProperty, value);
                // Example: diameter 80 gives center 40.
                DieCenter = value / 2d;

            }
        }

        public double DieCenter
        {
            get { return (double)GetValue(DieCenterProperty); }
            protected set { SetValue(DieCenterProperty, value); }
        }

        public bool PlaceDescriptionOnTop
        {
            get => (bool)GetValue(PlaceDescriptionOnTopProperty);
            set
            {
                SetValue(PlaceDescriptionOnTopProperty, value);
                if (value)
                {
                    // Each true assignment moves the first child to the end again, so with two
                    // children setting true twice brings back the original order.
                    Canvas.SetTop(descrContainer, -50);

                    var el = descrContainer.Children[0];
                    descrContainer.Children.RemoveAt(0);
                    descrContainer.Children.Add(el);
                }
                else
                {
                    // Uses the constant, not the current DieDiameter: 100 - 25 = 75. The child
                    // order is not restored.
                    Canvas.SetTop(descrContainer, diam - 25);
                }
            }
        }

        public int DieId { get; internal set; }

        [System.ComponentModel.Description("Specifies color key with which tooth image is colored")]
        public string ColorKey
        {
            get => _colorKey;

            set
            {
                // Raised before the field changes and even when the key is the same, so handlers
                // reading ColorKey still see the old key.
                OnDieColorKeyChanged(_colorKey, value);
                _colorKey = value;

                // Both null and "" hide the key text block.
                if (!string.IsNullOrEmpty(_colorKey))
                {
                    tbKey.Text = _colorKey;
                    tbKey.Visibility = Visibility.Visible;
                }
                else
                {
                    tbKey.Text = "";
                    tbKey.Visibility = Visibility.Collapsed;
                }
            }
        }

        private Color _highlightColor = Colors.Transparent;

        public Color HighlightColor
        {
            get => _highlightColor;
            set
            {
                _highlightColor = value;
                UpdateDieColor();
            }
        }

        private void UpdateDieColor()
        {
            // Transparent acts as "no highlight"; each update assigns a new brush.
            if (HighlightColor == Colors.Transparent)
                DieColor = new SolidColorBrush(DieBackground);
            else
                DieColor = new SolidColorBrush(HighlightColor);
        }

        private Color _dieBackground = Colors.LightGray;

        public Color DieBackground
        {
            get => _dieBackground;
            set
            {
                _dieBackground = value;
                UpdateDieColor();
            }
        }

        public DieControl()
        {
            this.DataContext = this;
            // DataContext is set first so bindings resolve against this control as soon as the
            // XAML loads.
            InitializeComponent();

            // Must follow InitializeComponent because the setter uses descrContainer and
            // borderedLabel.
            UseLabelForDescription = false;
        }

        internal void ResetControl()
        {
            // This still raises DieColorKeyChanged with the old key and "".
            ColorKey = "";
            // The handler is detached while the description is cleared so no DieDescriptionChanged
            // comes from text changes during the reset.
            tbDieDescription.TextChanged -= tbDieDescription_TextChanged;
            Description = "";
            tbDieDescription.TextChanged += tbDieDescription_TextChanged;
            ToolTip = null;
        }
        private void tbDieDescription_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Sends the text box's current text, not the Description property.
            DieDescriptionChanged?.Invoke(tbDieDescription.Text, this);
        }
        protected void OnDieColorKeyChanged(string oldKey, string newKey)
        {
            DieColorKeyChanged?.Invoke(oldKey, newKey, this);
        }

        /// <summary>
        /// Forwards to the FrameworkElement ToolTip.
        /// </summary>
        object IDieUnit.ToolTip
        {
            get => ToolTip;
            set => ToolTip = value;
        }

        private bool _useLabelForDescription;
        public bool UseLabelForDescription
        {
            get => _useLabelForDescription;
            set
            {
                _useLabelForDescription = value;

                // Exactly one of the two description views is visible at a time.
                descrContainer.Visibility = value ?
                    Visibility.Collapsed :
                    Visibility.Visible;

                borderedLabel.Visibility = value ?
                    Visibility.Visible :
                    Visibility.Collapsed;
            }
        }
        private string _contur, _colorKey;

    }
}
