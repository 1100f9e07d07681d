// Stand-in for MPAndroidChart's Xamarin binding (MikePhil.Charting): the pie chart view and its
// data, entries, legend and description. The views keep their data and settings; nothing is drawn.
// Only the members that the project's files call.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace MikePhil.Charting.Components
{
    public abstract class ComponentBase : Java.Lang.Object
    {
        public bool Enabled { get; set; } = true;
    }

    public class Legend : ComponentBase
    {
    }

    public class Description : ComponentBase
    {
        public string Text { get; set; } = "Description Label";
    }
}

namespace MikePhil.Charting.Data
{
    public class Entry : Java.Lang.Object
    {
        public Entry (float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }
    }

    public class PieEntry : Entry
    {
        public PieEntry (float value) : this (value, null)
        {
        }

        public PieEntry (float value, string label) : base (0, value)
        {
            Label = label;
        }

        public string Label { get; set; }
        public float Value => Y;
    }

    public abstract class DataSet<T> : Java.Lang.Object where T : Entry
    {
        protected DataSet (IList<T> values, string label)
        {
            Values = values ?? new List<T> ();
            Label = label;
        }

        public IList<T> Values { get; }
        public string Label { get; set; }
        public IList<int> Colors { get; private set; } = new List<int> ();
        public IList<int> ValueTextColors { get; private set; } = new List<int> ();
        public bool DrawValues { get; private set; } = true;
        public int EntryCount => Values.Count;

        /// <summary>The colours, each given the alpha (0-255).</summary>
        public void SetColors (int[] colors, int alpha)
        {
            var list = new List<int> ();
            foreach (var color in colors)
                list.Add ((color & 0x00FFFFFF) | (alpha << 24));
            Colors = list;
        }

        public void SetValueTextColors (IList<Java.Lang.Integer> colors)
        {
            var list = new List<int> ();
            foreach (var color in colors)
                list.Add (color.IntValue ());
            ValueTextColors = list;
        }

        public void SetDrawValues (bool enabled)
        {
            DrawValues = enabled;
        }
    }

    public class PieDataSet : DataSet<PieEntry>
    {
        public PieDataSet (IList<PieEntry> values, string label) : base (values, label)
        {
        }
    }

    public abstract class ChartData<TDataSet> : Java.Lang.Object
    {
        protected ChartData (params TDataSet[] dataSets)
        {
            DataSets = new List<TDataSet> (dataSets);
        }

        public IList<TDataSet> DataSets { get; }
        public bool DrawValues { get; private set; } = true;
        public int DataSetCount => DataSets.Count;

        public void SetDrawValues (bool enabled)
        {
            DrawValues = enabled;
        }
    }

    public class PieData : ChartData<PieDataSet>
    {
        public PieData (PieDataSet dataSet) : base (dataSet)
        {
        }
    }
}

namespace MikePhil.Charting.Charts
{
    using MikePhil.Charting.Components;

    /// <summary>A chart view: its data, legend, description and the text shown without data.</summary>
    public abstract class Chart<TData> : Android.Views.ViewGroup where TData : class
    {
        protected Chart (Context context) : base (context)
        {
        }

        protected Chart (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public virtual TData Data { get; set; }
        public Legend Legend { get; } = new Legend ();
        public Description Description { get; set; } = new Description ();
        public string NoDataText { get; private set; } = "No chart data available.";
        public int NoDataTextColor { get; private set; }
        public bool DrawMarkers { get; private set; } = true;

        public virtual void Clear ()
        {
            Data = null;
        }

        public void SetNoDataText (string text) { NoDataText = text; }
        public void SetNoDataTextColor (int color) { NoDataTextColor = color; }
        public void SetDrawMarkers (bool enabled) { DrawMarkers = enabled; }
    }

    public class PieChart : Chart<MikePhil.Charting.Data.PieData>
    {
        public PieChart (Context context) : base (context)
        {
        }

        public PieChart (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public bool DrawEntryLabels { get; private set; } = true;
        public bool DrawCenterText { get; private set; } = true;
        public int CenterTextColor { get; private set; }

        public void SetDrawEntryLabels (bool enabled) { DrawEntryLabels = enabled; }
        public void SetDrawCenterText (bool enabled) { DrawCenterText = enabled; }
        public void SetCenterTextColor (int color) { CenterTextColor = color; }
    }
}
