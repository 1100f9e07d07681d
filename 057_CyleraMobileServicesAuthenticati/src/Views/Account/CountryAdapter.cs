/*
 * Binds a list of Country records to a spinner and labels each one by its Name. Both view resource
 * ids and the optional list go unchanged to the SimpleTextAdapter base.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.GeoData.Model;

namespace Cylera.Mobile.Services.Authentication.Droid.Views.Account
{
    public class CountryAdapter : SimpleTextAdapter<Country>
    {
        public CountryAdapter(Context context, int spinnerViewResId, int itemViewResId, IList<Country> data = null) : base(context, spinnerViewResId, itemViewResId, data)
        {
        }

        /// <summary>
        /// Position is used as an index into Data without a check, so it must be within the list's
        /// bounds.
        /// </summary>
        protected override string GetItemText(int position) => this.Data[position].Name;
    }   
}
