/*
 * Spinner adapter over strings where each item's text is the string itself; null data shows no
 * items.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public class StringArrayAdapter : SimpleTextAdapter<string>
    {
        public StringArrayAdapter(Context context, IList<string> data = null) : base(context, Android.Resource.Layout.SimpleSpinnerItem, Android.Resource.Layout.SimpleSpinnerDropDownItem, data)
        {

        }
        public StringArrayAdapter(Context context, int spinnerViewResId, int itemViewResId, IList<string> data = null) : base(context, spinnerViewResId, itemViewResId, data)
        {

        }

        /// <summary>
        /// Uses the string stored at that position.
        /// </summary>
        protected override string GetItemText(int position) => Data[position];
    }
}
