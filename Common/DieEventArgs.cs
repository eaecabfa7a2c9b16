/*
 * Event data naming a die by number and label, both fixed once by the constructor.
 */
using System;

namespace MultiDiePlugin.Common
{
    public class DieEventArgs : EventArgs
    {
        public DieEventArgs(int dieNumber, string label)
        {
            DieNumber = dieNumber;
            Label = label;
        }

        public int DieNumber { get; }

        public string Label { get; }
    }
}
