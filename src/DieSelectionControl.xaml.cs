/*
 * Drives a fixed set of die controls declared in XAML as bDie1 to bDie7. The constructor gives
 * each die its outline, canvas position and a 101-based id, and subscribes to its click, color-key
 * and description events. Clicks on a die's outline shape and edits to its description are raised
 * again as this control's own events. Color-key changes are counted per key in _usedColorKeys and
 * turned into a highlight color taken from the legend. Dies are found by name through FindName, so
 * every loop over 1..DieCount needs a matching named element. Resizing scales the whole container
 * evenly against a 1222-unit design width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Media.Effects;

using MultiDiePlugin.Common;

namespace MultiDiePlugin.DALVOVIA
{
  /// <summary>
  /// Interaction logic for DieSelectionControl.xaml
  /// </summary>
  public partial class DieSelectionControl : UserControl, IMultiDie
  {

    #region constants

    /// <summary>
    /// Design width the container is laid out for; AjustMultiDieSize divides the smaller side of
    /// the available size by it.
    /// </summary>
    private const double WIDTH = 1222.0;
    private const double HEIGHT = 1006.0;
    #endregion

    #region Events
    public event DieClickedHandler DieClicked;
    public event DieDescriptionChangedHandler DieDescriptionChanged;
    #endregion

    #region Memberes
   
    // IMultiDie
    public static readonly DependencyProperty DieCountProperty = DependencyProperty.RegisterAttached("DieCount", typeof(int), typeof(DieSelectionControl), new PropertyMetadata(7));

    #region Properties
    /// <summary>
    /// Defaults to 7 through the property metadata, which matches the seven entries in dieData. The
    /// setter clears dieContainer only when this CLR property is assigned; a binding or style that
    /// sets DieCountProperty directly goes through SetValue and skips that step.
    /// </summary>
    public int DieCount
    {
      get { return (int)GetValue(DieCountProperty); }
      set
      {
        SetValue(DieCountProperty, value);
        UpdateDieLayout();
      }
    }
    public static readonly DependencyProperty MultiDieBackgroundProperty = DependencyProperty.RegisterAttached("MultiDieBackground", typeof(Brush), typeof(DieSelectionControl), new PropertyMetadata(new SolidColorBrush(Colors.LightGray)));

    public Brush MultiDieBackground
    {
      get { return (Brush)GetValue(MultiDieBackgroundProperty); }
      set
      {
        SetValue(MultiDieBackgroundProperty, value);
      }
    }


    public static readonly DependencyProperty MultiDieBorderColorProperty = DependencyProperty.RegisterAttached("MultiDieBorderColor", typeof(Brush), typeof(DieSelectionControl), new PropertyMetadata(new SolidColorBrush(Colors.Black)));

    public Brush MultiDieBorderColor
    {
      get { return (Brush)GetValue(MultiDieBorderColorProperty); }
      set
      {
        SetValue(MultiDieBorderColorProperty, value);
      }
    }

    public static readonly DependencyProperty DieColorProperty = DependencyProperty.RegisterAttached("DieColor", typeof(Color), typeof(DieSelectionControl));

    /// <summary>
    /// Pushes the color to every die from 1 to DieCount, so each bDieN must already exist or
    /// GetDieById returns null and the loop fails; this is why the constructor sets it only after
    /// InitializeComponent.
    /// </summary>
    public Color DieColor
    {
      get { return (Color)GetValue(DieColorProperty); }
      set
      {
        SetValue(DieColorProperty, value);

        for (int dieNumber = 1; dieNumber <= DieCount; dieNumber++)
        {
          DieControl child = GetDieById(dieNumber);
          child.DieBackground = value;
        }
      }
    }

    /// <summary>
    /// Backed by the ButtonDiameter resource, which must hold a double for the cast to succeed;
    /// setting a radius of 30 stores a diameter of 60.
    /// </summary>
    public double DieRadius
    {
      get
      {
        return (double)this.Resources["ButtonDiameter"] / 2.0;
      }
      set
      {
        this.Resources["ButtonDiameter"] = value * 2.0;
      }
    }

    #region Memberes
    private Legend Legend { get; set; }
    #endregion
    #endregion



    #region public Methodes

    /// <summary>
    /// Accepts both plain numbers and the 101-based DieIds by keeping only the last two digits: 3
    /// and 103 both give die 3, while 0, 108 or a negative number give null.
    /// </summary>
    public IDieUnit this[int dieNumber]
    {
      get
      {
        int id = dieNumber % 100;
        if (id < 1 || id > DieCount)
        {
          return null;
        }
        return GetDieById(id);
      }
    }
    /// <summary>
    /// Keys are the plain numbers 1..DieCount, not the 101-based DieIds that the dies carry.
    /// </summary>
    public IDictionary<int, string> GetDiesDescriptions()
    {
      var descriptions = new Dictionary<int, string>();

      for (int dieNumber = 1; dieNumber <= DieCount; dieNumber++)
      {
        DieControl child = GetDieById(dieNumber);
        descriptions.Add(dieNumber, child.Description);
      }

      return descriptions;
    }

    #endregion

    /// <summary>
    /// Relies on the XAML names bDie1, bDie2 and so on; an id with no such named element yields
    /// null.
    /// </summary>
    private DieControl GetDieById(int id)
    {
      return this.FindName("bDie" + id) as DieControl;
    }

    private void UpdateDieLayout()
    {
      dieContainer.Children.Clear();
    }
    /// <summary>
    /// Radius, Border and RotateAngle are read only by GetXCoord and GetYCoord.
    /// </summary>
    private int Radius = 250;
    private int Border = 20;
    private double RotateAngle = 22.5;

    #endregion

    /// <summary>
    /// Maps die numbers 1 to 7 to their DieInfo; it is filled in the constructor before the setup
    /// loop reads it.
    /// </summary>
    private Dictionary<int, DieInfo> dieData = new Dictionary<int, DieInfo>();

    public void AddLegendBunch(IDictionary<string, Color> legendBunch)
    {
      foreach (var legendEntry in legendBunch)
      {
        Legend.AddLegend(legendEntry.Key, legendEntry.Value);
      }
    }
    public void AddLegend(string text, Color color)
    {
      try
      {
        Legend.AddLegend(text, color);
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    

    /// <summary>
    /// DataContext is set to the control itself, so bindings in its XAML resolve against its own
    /// properties.
    /// </summary>
    public DieSelectionControl()
    {
      this.DataContext = this;
      InitializeComponent();


      #region Builtins
      DieColor = Colors.DarkGray;
      #endregion

      dieData.Add(1, DieInfo.Die1);
      dieData.Add(2, DieInfo.Die2);
      dieData.Add(3, DieInfo.Die3);
      dieData.Add(4, DieInfo.Die4);
      dieData.Add(5, DieInfo.Die5);
      dieData.Add(6, DieInfo.Die6);
      dieData.Add(7, DieInfo.Die7);

      // dieData has entries only for 1 to 7, so this loop needs DieCount to be 7 or less, or
      // dieData[i] throws.
      for (int i = 1; i <= DieCount; i++)
      {
        DieControl dieCtrl = GetDieById(i);
        dieCtrl.DieLabelColor = new SolidColorBrush(Colors.Black);

          DieInfo die = dieData[i];

        dieCtrl.Contur = die.Path;
        Canvas.SetTop(dieCtrl, die.Location.Y);
        Canvas.SetLeft(dieCtrl, die.Location.X);

        // Ids are offset by 100, giving 101 to 107; the indexer strips the offset and
        // GetInvalidDieIds checks for this range.
        dieCtrl.DieId = i + 100;

        dieCtrl.PreviewMouseLeftButtonDown += Die_PreviewMouseLeftButtonDown;
        dieCtrl.DieColorKeyChanged += DieColorKeyChanged;
        dieCtrl.DieDescriptionChanged += mDieDescriptionChanged;
      }

      // Dies 3, 4 and 5 keep the default description placement.
      GetDieById(1).PlaceDescriptionOnTop = true;
      GetDieById(2).PlaceDescriptionOnTop = true;
      GetDieById(6).PlaceDescriptionOnTop = true;
      GetDieById(7).PlaceDescriptionOnTop = true;

      // Legend is created last, so AddLegend and the color-key lookup can only work once the
      // constructor has finished.
      Legend = new Legend();
    }

    public void ResetToDefault()
    {
      // The color-key counts are cleared before each die resets itself, so counting starts again
      // from zero.
      _usedColorKeys.Clear();
      for (int i = 1; i <= DieCount; i++)
      {
        DieControl die = GetDieById(i);
        die.ResetControl();
      }
    }
    /// <summary>
    /// Counts how many dies use each color key; a key is removed when its count would drop from 1
    /// to 0.
    /// </summary>
    private Dictionary<string, int> _usedColorKeys = new Dictionary<string, int>();

    /// <summary>
    /// Example: two dies on "A" give A a count of 2; moving one of them to "B" lowers A to 1 and
    /// adds B at 1. An empty or null new key is never counted and clears the highlight, and a key
    /// with no legend entry is highlighted in yellow.
    /// </summary>
    private void DieColorKeyChanged(string oldKey, string newKey, DieControl dieCtrl)
    {

      // An empty old key is never found here because empty keys are never added, so the counts
      // stay balanced.
      if (oldKey != null && _usedColorKeys.ContainsKey(oldKey))
      {
        if (_usedColorKeys[oldKey] == 1)
        {
          _usedColorKeys.Remove(oldKey);
        }
        else
        {
          _usedColorKeys[oldKey]--;
        }
      }


      if (newKey != null && _usedColorKeys.ContainsKey(newKey))
      {
        _usedColorKeys[newKey]++;
      }
      else if (newKey != null && newKey != string.Empty)
      {
        _usedColorKeys.Add(newKey, 1);
      }

      if (newKey == null || newKey == string.Empty)
      {
        dieCtrl.HighlightColor = Colors.Transparent;
        return;
      }

      Color newColor = Legend.LegendPair.ContainsKey(newKey) ? Legend.LegendPair[newKey] : Colors.Yellow;
      dieCtrl.HighlightColor = newColor;
    }

    protected void OnDieClicked(DieEventArgs e)
    {
      if (DieClicked != null)
      {
        DieClicked(e);
      }
    }

    private void Die_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      var dieCtrl = sender as DieControl;
      // Only clicks whose original source is a Shapes.Path raise DieClicked, so clicks on other
      // elements inside a die are ignored. PreviewMouseLeftButtonDown tunnels, so this runs before
      // the die's own handlers for the same click.
      if (dieCtrl != null && e.OriginalSource is System.Windows.Shapes.Path)
      {
        OnDieClicked(new DieEventArgs(dieCtrl.DieId, dieCtrl.Label));
      }
    }

    /// <summary>
    /// Forwards the new text and the die unchanged to this control's own DieDescriptionChanged
    /// subscribers.
    /// </summary>
    private void mDieDescriptionChanged(string newText, IDieUnit dieCntrl)
    {
      if (DieDescriptionChanged != null)
      {
        DieDescriptionChanged(newText, dieCntrl);
      }
    }
    /// <summary>
    /// Remaps die numbers (2→8, 3→9, 4→2 … 9→7, 1 unchanged) to slots on a circle spaced
    /// 360/(DieCount−1) degrees apart and turned by RotateAngle. With DieCount 7, die 1 sits at
    /// 1×60+22.5 = 82.5°, cos ≈ 0.1305; with a DieRadius of 30 the result is
    /// 0.1305×(250−30−20)−30+250 ≈ 246.1.
    /// </summary>
    private double GetXCoord(int dieNumber)
    {
      if (dieNumber == 2)
      {
        dieNumber = 8;
      }
      else if (dieNumber == 3)
      {
        dieNumber = 9;
      }
      else if (dieNumber == 4)
      {
        dieNumber = 2;
      }
      else if (dieNumber == 5)
      {
        dieNumber = 3;
      }
      else if (dieNumber == 6)
      {
        dieNumber = 4;
      }
      else if (dieNumber == 7)
      {
        dieNumber = 5;
      }
      else if (dieNumber == 8)
      {
        dieNumber = 6;
      }
      else if (dieNumber == 9)
      {
        dieNumber = 7;
      }

      // Subtracting DieRadius turns the point on the circle into the top-left corner of a die of
      // that radius, and adding Radius moves the origin to the top-left of the circle's bounding
      // square.
      return Math.Cos((dieNumber * (360.0 / (DieCount - 1)) + RotateAngle) / 180.0 * Math.PI) * (Radius - DieRadius - Border) - DieRadius + Radius;
    }

    /// <summary>
    /// Uses the same remapping and angle as GetXCoord, with sine in place of cosine; for die 1 with
    /// DieRadius 30, sin 82.5° ≈ 0.9914 gives 0.9914×200+220 ≈ 418.3.
    /// </summary>
    private double GetYCoord(int dieNumber)
    {
      if (dieNumber == 2)
      {
        dieNumber = 8;
      }
      else if (dieNumber == 3)
      {
        dieNumber = 9;
      }
      else if (dieNumber == 4)
      {
        dieNumber = 2;
      }
      else if (dieNumber == 5)
      {
        dieNumber = 3;
      }
      else if (dieNumber == 6)
      {
        dieNumber = 4;
      }
      else if (dieNumber == 7)
      {
        dieNumber = 5;
      }
      else if (dieNumber == 8)
      {
        dieNumber = 6;
      }
      else if (dieNumber == 9)
      {
        dieNumber = 7;
      }

      return Math.Sin((dieNumber * (360.0 / (DieCount - 1)) + RotateAngle) / 180.0 * Math.PI) * (Radius - DieRadius - Border) - DieRadius + Radius;
    }

    private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      AjustMultiDieSize(e.NewSize);
    }

    /// <summary>
    /// Example: a new size of 800×611 gives smaller = 611 and scale 0.5, so both axes shrink
    /// equally and the layout keeps its proportions.
    /// </summary>
    private void AjustMultiDieSize(Size newSize)
    {
      //Makes Width & Height of Multidie same. Based on lesser of new Size
      double smaller = Math.Min(newSize.Height, newSize.Width);
      double scale = smaller / WIDTH;

      this.multiDieContainer.LayoutTransform = new ScaleTransform(scale, scale);
    }

    #region IMultiDie
    public FrameworkElement VisualElement
    {
      get { return this; }
    }
    /// <summary>
    /// Returns the ids outside 101..DieCount+100; with DieCount 7, [100, 101, 108] yields [100,
    /// 108]. Plain numbers such as 3 count as invalid here, even though the indexer accepts them.
    /// </summary>
    public IList<int> GetInvalidDieIds(IList<int> ids)
    {
      return ids.Where(id => id < 101 || id > (DieCount + 100)).ToList();
    }

   
    #endregion


    bool _useLabelForDescription = false;

    #region IMultiDie Members


    /// <summary>
    /// The value is stored here and also copied to every die from 1 to DieCount.
    /// </summary>
    public bool UseLabelForDescription
    {
      get
      {
        return _useLabelForDescription;
      }
      set
      {
        _useLabelForDescription = value;

        for (int dieNumber = 1; dieNumber <= DieCount; dieNumber++)
        {
          DieControl child = GetDieById(dieNumber);
          child.UseLabelForDescription = value;
        }
      }
    }

    #endregion
  }
}
