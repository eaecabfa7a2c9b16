namespace MultiDiePlugin.Common
{
    /// <summary>
    /// One die of a multi-die control, as a host sets it up.
    /// </summary>
    public interface IDieUnit
    {
        string ColorKey { get; set; }

        string Description { get; set; }

        object ToolTip { get; set; }
    }
}
