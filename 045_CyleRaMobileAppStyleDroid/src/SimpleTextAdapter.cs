/*
 * Base adapter for spinners that shows each item as a line of text given by the subclass's
 * GetItemText. The closed spinner uses one layout and the dropdown uses another. Count, GetItem
 * and the views all read Data directly rather than ArrayAdapter's own item list.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public abstract class SimpleTextAdapter<T> : ArrayAdapter
    {
        private readonly int spinnerViewResId;
        private readonly int itemViewResId;
        private readonly LayoutInflater layoutInflater;
        /// <summary>
        /// Receives a position within Data.
        /// </summary>
        protected abstract string GetItemText(int position);
        public IList<T> Data { get; set; }

        /// <summary>
        /// Uses Android's standard spinner item and dropdown item layouts.
        /// </summary>
        protected SimpleTextAdapter(Context context, IList<T> data) : this(context, Android.Resource.Layout.SimpleSpinnerItem, Android.Resource.Layout.SimpleSpinnerDropDownItem, data)
        {
        }

        /// <summary>
        /// The base class only receives the spinner layout; the views themselves are inflated in
        /// BindView.
        /// </summary>
        protected SimpleTextAdapter(Context context, int spinnerViewResId, int itemViewResId, IList<T> data = null) : base(context, spinnerViewResId)
        {
            this.itemViewResId = itemViewResId;
            this.spinnerViewResId = spinnerViewResId;
            layoutInflater = LayoutInflater.From(context);
            Data = data;
        }

        /// <summary>
        /// A null Data counts as an empty list.
        /// </summary>
        public override int Count => Data?.Count ?? 0;

        public override long GetItemId(int position) => position;

        /// <summary>
        /// Items that are already Java objects are returned as they are; any other item is replaced
        /// by a Java string holding its text.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => Data[position] as Java.Lang.Object ?? new Java.Lang.String(GetItemText(position));

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return BindView(position, convertView, parent, itemViewResId);
        }

        /// <summary>
        /// A recycled view is reused as it is; the layout root must be a TextView, because the cast
        /// result is used directly.
        /// </summary>
        private View BindView(int position, View view, ViewGroup parent, int layoutResId)
        {
            if (view == null)
            {
                view = layoutInflater.Inflate(layoutResId, parent, false);
            }
            (view as TextView).Text = GetItemText(position);
            return view;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return BindView(position, convertView, parent, spinnerViewResId);
        }
    }
}
