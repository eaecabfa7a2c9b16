/*
 * Test window that hosts a DieSelectionControl named bscMultiDie. It opens a new titled window
 * whenever a die outline is clicked, and seeds the control with two legend entries, three color
 * keys and one description. Pathes supplies the outline strings that DieInfo hands to each die.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

using MultiDiePlugin.Common;
using System;

namespace MultiDiePlugin.DALVOVIA
{
  /// <summary>
  /// Interaction logic for Window1.xaml
  /// </summary>
  public partial class Window1 : Window
  {
    public Window1()
    {
      // If InitializeComponent throws, its stack trace is shown and the constructor returns early,
      // so no handler or legend is set up and bscMultiDie is never used.
      try
      {
        InitializeComponent();
      }
      catch (Exception e)
      {
        MessageBox.Show(e.StackTrace);
        return;
      }

      bscMultiDie.DieClicked += new DieClickedHandler(bscMultiDie_DieClicked);

      // The legends are registered before the color keys are assigned, because the control's
      // color-key handler reads the legend when it runs and falls back to yellow for unknown keys.
      bscMultiDie.AddLegend("Krone", Colors.Honeydew);
      bscMultiDie.AddLegend("Pontic", Colors.HotPink);
      // The indexer accepts plain die numbers as well as 101-based ids, so [1] reaches bDie1.
      bscMultiDie[1].ColorKey = "Krone";
      bscMultiDie[1].Description = "Patinet 1";
      bscMultiDie[3].ColorKey = "Krone";
      bscMultiDie[2].ColorKey = "Pontic";
    }

    private void bscMultiDie_DieClicked(DieEventArgs e)
    {

      // Each click creates and shows a separate non-modal window, so repeated clicks open several
      // windows at once.
      Window selectionWindow = new Window();
      selectionWindow.Title = "Die " + e.DieNumber;
      selectionWindow.Show();
    }

    private void Button_Click(object sender, RoutedEventArgs e)
    {

    }

  }

  /// <summary>
  /// One outline string per die in WPF path markup syntax, referenced by the static fields of
  /// DieInfo and applied to each die through DieControl.Contur.
  /// </summary>
  internal class Pathes
  {
    public const string Die1 = "M 60.336869 86.074838 C 22.079509 81.663288 4.4483695 63.134878 1.6695595 47.531018 -4.1284805 14.973288 32.516209 2.2040783 62.678969 0.23709833 96.599519 -1.9749517 140.76152 14.157908 129.54959 58.105088 c -4.73344 18.55358 -47.946211 30.42205 -69.212721 27.96975 z";
    public const string Die2 = "M 61.40736 85.141119 C 29.00795 80.912689 5.5691499 65.216789 2.3134499 45.240089 -1.8073801 19.955029 31.65635 -0.64743059 65.70051 1.5509994 c 34.59745 2.23416 64.162 24.4978396 63.63941 45.6299396 -0.60734 24.55873 -33.08842 42.50766 -67.93256 37.96018 z";
    public const string Die3 = "M 63.105111 104.46653 C 24.793911 99.217607 5.4120912 84.531877 1.0572712 54.935807 -3.5666488 23.510847 27.921291 -1.9624032 68.181611 0.70281675 113.89013 3.7287068 142.53575 33.385797 141.91781 59.617897 c -0.71817 30.48572 -37.6107 50.493583 -78.812699 44.848633 z";
    public const string Die4 = "M 66.879945 123.85129 C 26.397615 120.89858 5.5263746 101.26327 2.1338046 67.391949 -2.5734554 20.394859 37.375485 3.964899 74.197525 1.026859 c 53.147205 -4.24063 79.801845 32.88428 77.447875 67.15644 -2.39273 34.836521 -41.40801 58.830411 -84.765455 55.667991 z";
    public const string Die5 = "M 68.961532 118.6167 C 28.388084 117.46222 1.3355919 94.147877 1.0011069 65.371637 0.60482585 31.279007 45.990082 2.3866772 80.029112 0.4351172 115.09565 -1.5753528 170.2732 25.059967 157.47698 67.591557 148.91901 96.036217 111.06897 119.81484 68.961532 118.6167 z";
    public const string Die6 = "M 69.617274 93.833374 C 36.203981 92.885094 6.8342653 83.126684 2.9472203 51.533234 -0.18113772 26.106304 38.321769 -0.65946572 78.834918 0.26800428 126.61017 1.3617243 144.17582 22.743634 143.61075 46.908094 c -0.54178 23.16843 -38.74564 47.92563 -73.993476 46.92528 z";
    public const string Die7 = "M 67.22843 107.08442 C 26.64861 106.27227 1.1137398 70.338367 0.53068979 58.329987 -1.4689302 17.146407 46.15102 0.67865723 77.9172 0.73945723 c 35.11729 0.0672 75.24742 22.92640977 69.74546 62.58004977 -3.85602 27.79101 -43.12502 44.511603 -80.43423 43.764913 z";
  }
}
