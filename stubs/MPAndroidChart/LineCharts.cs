// Stand-in for MPAndroidChart's Xamarin binding (MikePhil.Charting): the line chart, its axes,
// data sets, value formatters, the x-axis renderer hook and animation easing. The chart keeps its
// data and settings; nothing is drawn or animated. Only the members that the project's files call.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace MikePhil.Charting.Components
{
    using MikePhil.Charting.Formatter;
    using MikePhil.Charting.Util;

    public abstract class AxisBase : ComponentBase
    {
        public int AxisLineColor { get; set; }
        public int TextColor { get; set; }
        public int GridColor { get; set; }
        public float TextSize { get; set; } = 10f;
        public bool GranularityEnabled { get; set; }
        public float Granularity { get; set; } = 1f;
        public float AxisMaximum { get; set; }
        public float AxisMinimum { get; set; }
        public bool DrawLabels { get; private set; } = true;
        public ValueFormatter ValueFormatter { get; set; } = new ValueFormatter ();

        public void SetDrawLabels (bool enabled) { DrawLabels = enabled; }
    }

    public class XAxis : AxisBase
    {
        public sealed class XAxisPosition
        {
            public static readonly XAxisPosition Top = new XAxisPosition ();
            public static readonly XAxisPosition Bottom = new XAxisPosition ();
        }

        public XAxisPosition Position { get; set; } = XAxisPosition.Top;
        public bool AvoidFirstLastClipping { get; private set; }

        public void SetAvoidFirstLastClipping (bool enabled) { AvoidFirstLastClipping = enabled; }
    }

    public class YAxis : AxisBase
    {
        public sealed class AxisDependency
        {
            public static readonly AxisDependency Left = new AxisDependency ();
            public static readonly AxisDependency Right = new AxisDependency ();
        }
    }

    /// <summary>Draws the x axis labels; a subclass may draw each label itself. (Kept in this
    /// namespace because the project's renderer subclass names no other.)</summary>
    public class XAxisRenderer : Java.Lang.Object
    {
        public XAxisRenderer (ViewPortHandler viewPortHandler, XAxis xAxis, Transformer trans)
        {
            ViewPortHandler = viewPortHandler;
            XAxis = xAxis;
            Transformer = trans;
        }

        public ViewPortHandler ViewPortHandler { get; }
        public XAxis XAxis { get; }
        public Transformer Transformer { get; }
        protected Paint MAxisLabelPaint { get; } = new Paint ();

        protected virtual void DrawLabel (Canvas c, string formattedLabel, float x, float y, MPPointF anchor, float angleDegrees)
        {
            Utils.DrawXAxisValue (c, formattedLabel, x, y, MAxisLabelPaint, anchor, angleDegrees);
        }
    }
}

namespace MikePhil.Charting.Util
{
    public class ViewPortHandler : Java.Lang.Object
    {
    }

    public class Transformer : Java.Lang.Object
    {
    }

    public class MPPointF : Java.Lang.Object
    {
        public float X { get; set; }
        public float Y { get; set; }
    }

    public static class Utils
    {
        public static void DrawXAxisValue (Canvas c, string text, float x, float y, Paint paint, MPPointF anchor, float angleDegrees)
        {
        }
    }
}

namespace MikePhil.Charting.Formatter
{
    using MikePhil.Charting.Components;
    using MikePhil.Charting.Data;

    /// <summary>Turns values into label text: by default the value itself.</summary>
    public class ValueFormatter : Java.Lang.Object
    {
        public virtual string GetFormattedValue (float value)
        {
            return value.ToString ();
        }

        public virtual string GetAxisLabel (float value, AxisBase axis)
        {
            return GetFormattedValue (value);
        }

        public virtual string GetPointLabel (Entry entry)
        {
            return GetFormattedValue (entry.Y);
        }
    }

    /// <summary>Labels an axis by index into the given labels; other values get no label.</summary>
    public class IndexAxisValueFormatter : ValueFormatter
    {
        public IndexAxisValueFormatter (ICollection<string> values)
        {
            Values = new List<string> (values ?? new List<string> ());
        }

        public IList<string> Values { get; }

        public override string GetFormattedValue (float value)
        {
            var index = (int)System.Math.Round (value);
            return index >= 0 && index < Values.Count && index == value ? Values[index] : string.Empty;
        }
    }
}

namespace MikePhil.Charting.Interfaces.Datasets
{
    public interface ILineDataSet
    {
    }
}

namespace MikePhil.Charting.Data
{
    using MikePhil.Charting.Formatter;
    using MikePhil.Charting.Interfaces.Datasets;

    /// <summary>Entry's Java getters.</summary>
    public static class EntryExtensions
    {
        public static float GetX (this Entry entry) => entry.X;
        public static float GetY (this Entry entry) => entry.Y;
    }

    public class LineDataSet : DataSet<Entry>, ILineDataSet
    {
        public LineDataSet (IList<Entry> values, string label) : base (values, label)
        {
        }

        public int Color { get; set; }
        public float CircleRadius { get; set; } = 4f;
        public float CircleHoleRadius { get; set; } = 2f;
        public float LineWidth { get; set; } = 1f;
        public int FillColor { get; set; }
        public float ValueTextSize { get; set; } = 17f;
        public int ValueTextColor { get; set; }
        public ValueFormatter ValueFormatter { get; set; }
        public int CircleColor { get; private set; }
        public bool DrawCircleHole { get; private set; } = true;
        public bool DrawFilled { get; private set; }

        public void SetCircleColor (int color) { CircleColor = color; }
        public void SetDrawCircleHole (bool enabled) { DrawCircleHole = enabled; }
        public void SetDrawFilled (bool enabled) { DrawFilled = enabled; }
    }

    public class LineData : ChartData<ILineDataSet>
    {
        public LineData (params ILineDataSet[] dataSets) : base (dataSets)
        {
        }
    }
}

namespace MikePhil.Charting.Animation
{
    public class Easing
    {
        public interface IEasingFunction
        {
        }

        private sealed class EasingFunction : IEasingFunction
        {
        }

        public static IEasingFunction EaseInElastic { get; } = new EasingFunction ();
    }
}

namespace MikePhil.Charting.Charts
{
    using MikePhil.Charting.Animation;
    using MikePhil.Charting.Components;
    using MikePhil.Charting.Data;
    using MikePhil.Charting.Util;

    /// <summary>A line chart: its axes, settings and data (nothing is drawn or animated).</summary>
    public class LineChart : Chart<LineData>
    {
        public LineChart (Context context) : base (context)
        {
        }

        public LineChart (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public XAxis XAxis { get; } = new XAxis ();
        public YAxis AxisLeft { get; } = new YAxis ();
        public YAxis AxisRight { get; } = new YAxis ();
        public ViewPortHandler ViewPortHandler { get; } = new ViewPortHandler ();
        public XAxisRenderer XAxisRenderer { get; private set; }
        public bool HighlightPerDragEnabled { get; set; } = true;
        public bool HighlightPerTapEnabled { get; set; } = true;
        public bool DragEnabled { get; set; } = true;
        public float ExtraBottomOffset { get; set; }
        public bool DrawBorders { get; private set; }
        public bool DrawGridBackground { get; private set; } = true;
        public bool ScaleEnabled { get; private set; } = true;

        public void SetDrawBorders (bool enabled) { DrawBorders = enabled; }
        public void SetDrawGridBackground (bool enabled) { DrawGridBackground = enabled; }
        public void SetScaleEnabled (bool enabled) { ScaleEnabled = enabled; }
        public void SetXAxisRenderer (XAxisRenderer renderer) { XAxisRenderer = renderer; }
        public Transformer GetTransformer (YAxis.AxisDependency which) => new Transformer ();
        public void FitScreen () { }
        public void AnimateX (int durationMillis, Easing.IEasingFunction easing) { }
    }
}
