/*
 * Lets the user pick a unit of measurement from a list inside a header-and-list fragment. The
 * current unit arrives as its display text in the arguments, and the units come from the listener
 * found on attach. The adapter checks the row whose display text matches. Tapping a row hands that
 * unit to the listener and dismisses the fragment.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service;
using Cylera.Mobile.Services.Common.EventArguments;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.CoursePlay.Droid.Settings
{
    public class UnitMeasurementSelectFragment : HeaderRecyclerViewFragment
    {
        protected IUnitMeasurementSelectListener listener;

        /// <summary>
        /// Used by the fragment manager when it recreates the fragment; the selection is then read
        /// back from the restored Arguments.
        /// </summary>
        public UnitMeasurementSelectFragment()
        {
        }

        public UnitMeasurementSelectFragment(string selected)
        {
            // The selection goes into Arguments rather than a field, so it survives recreation
            // through the parameterless constructor.
            var args = new Bundle();
            args.PutString(SelectedKey, selected);
            Arguments = args;
        }

        private const string SelectedKey = "selected";

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The activity is checked first, so a host activity that implements the interface
            // takes priority over the target fragment.
            foreach (var output in new object[] { Activity, TargetFragment })
            {
                if (output is IUnitMeasurementSelectListener)
                {
                    listener = output as IUnitMeasurementSelectListener;
                    break;
                }
            }

            if (listener == null)
            {
                throw new Exception("Implement IUnitMeasurementSelectListener");
            }
        }

        internal void OnUnitSelect(UnitMeasurement unitMeasurement)
        {
            // OnAttach has already thrown unless a listener was found, so listener is set here.
            listener.OnUnitSelected(unitMeasurement);
            Dismiss();
        }

        protected override void OnViewInflated(View view, TextView header, RecyclerView recyclerView)
        {
            header.Text = CoursePlayModuleResource.UnitOfMeasure;

            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
            var adapter = new UnitMeasurementViewAdapter
            {
                Fragment = this,
                Data = listener.GetUnits(),
                Selected = Arguments?.GetString(SelectedKey)
            };
            recyclerView.SetAdapter(adapter);
        }
    }

    public class UnitMeasurementViewAdapter : RecyclerView.Adapter
    {
        public UnitMeasurementSelectFragment Fragment { get; set; }
        public IList<UnitMeasurement> Data { get; set; }
        public string Selected { get; set; }

        public override int ItemCount
        {
            get
            {
                // A null Data gives an empty list instead of an exception.
                return Data?.Count ?? 0;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_unit_measurement_course_play, parent, false);
            var holder = new TextCheckViewHolder(view);
            // Subscribed once per holder; recycled holders keep the same subscription.
            holder.AdapterPositionSelectEvent += OnItemSelect;
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var textCheckViewHolder = holder as TextCheckViewHolder;
            var item = Data[position];
            textCheckViewHolder.Text = CoursePlayModuleResource.UnitMeasurementText(item);

            var checkImage = (textCheckViewHolder.ItemView.FindViewById<ImageView>(Resource.Id.check_image));
            ImageViewStyles.SetAccentStyle(checkImage);

            // Matching is by display text. If Selected equals the text built for this item, the
            // row shows as checked and every other row is unchecked.
            textCheckViewHolder.Checked = Selected == CoursePlayModuleResource.UnitMeasurementText(item);
        }

        protected virtual void OnItemSelect(object sender, IntEventArgs args)
        {
            // Value is the tapped adapter position, used as an index into Data. Fragment must have
            // been set, as OnViewInflated does.
            var item = Data[args.Value];
            Fragment.OnUnitSelect(item);
        }
    }
    public class TextViewAdapterPositionSelectViewHolder : AdapterPositionSelectViewHolder
    {
        public readonly TextView TextView;

        public TextViewAdapterPositionSelectViewHolder(View view) : base(view)
        {
            // Uses the platform's built-in text1 id, so the row layout must declare a view with
            // that id.
            TextView = view.FindViewById<TextView>(Android.Resource.Id.Text1);
        }
    }
}
