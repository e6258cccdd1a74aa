// Stand-in for the driver's waveform and number types, not the real product: a plain holder
// that lets the plug-in's code run.
using System.Windows;

namespace NationalInstruments
{
    /// <summary>
    /// A list of (x, y) points.
    /// </summary>
    public sealed class PointWaveform
    {
        /// <summary>
        /// Keeps a copy of the points; the name is not kept, since nothing reads it back.
        /// </summary>
        public PointWaveform(string name, Point[] points)
        {
            Samples = (Point[])points.Clone();
        }

        public int Capacity => Samples.Length;

        public Point[] Samples { get; }
    }
}
