/*
 * Holds the fixed description of each of seven dies: a 1-based id, an outline string taken from
 * Pathes and the canvas position where DieSelectionControl places that die.
 */
using System.Windows;

namespace MultiDiePlugin.DALVOVIA
{
  public class DieInfo
  {
    /// <summary>
    /// Location holds the canvas Left (X) and Top (Y) offsets; dies 1, 2, 6 and 7, with Y up to
    /// 320, are the ones the control sets to show their description on top.
    /// </summary>
    public static DieInfo Die1 = new DieInfo(1, Pathes.Die1, new Point(543.75d, 83.75d));
    public static DieInfo Die2 = new DieInfo(2, Pathes.Die2, new Point(855d, 200d));
    public static DieInfo Die3 = new DieInfo(3, Pathes.Die3, new Point(885d, 461.25d));
    public static DieInfo Die4 = new DieInfo(4, Pathes.Die4, new Point(531.25d, 608.75d));
    public static DieInfo Die5 = new DieInfo(5, Pathes.Die5, new Point(183.75d, 455.25d));
    public static DieInfo Die6 = new DieInfo(6, Pathes.Die6, new Point(223d, 191.25d));
    public static DieInfo Die7 = new DieInfo(7, Pathes.Die7, new Point(537.5d, 320d));


    public int Id { get; set; }
    public string Path { get; set; }
    public Point Location { get; set; } 

    public DieInfo(int id, string path, Point location)
    {
      this.Id = id;
      this.Path = path;
      this.Location = location;
    }
  }

}
