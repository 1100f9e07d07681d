/*
 * A labelled stat value that also carries a colour, set in the constructor; only subclasses may
 * reassign it.
 */
using System.Drawing;

namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
    public class StatsItemColorValue<T> : StatsItemValue<T>
    {
        public Color Color { get; protected set; }
        public StatsItemColorValue(string label, string textValue, T value, Color color)
            : base(label, textValue, value)
        {
            Color = color;
        }
    }
}
