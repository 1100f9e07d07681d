/*
 * Binds StateProvince records to a spinner and labels each one by its Name. The optional list and
 * both view resource ids go straight to the SimpleTextAdapter base.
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
    public class StateProvinceAdapter : SimpleTextAdapter<StateProvince>
    {
        public StateProvinceAdapter(Context context, int spinnerViewResId, int itemViewResId, IList<StateProvince> data = null) : base(context, spinnerViewResId, itemViewResId, data)
        {
        }

        /// <summary>
        /// Position indexes Data directly with no range check, so callers must pass a valid index.
        /// </summary>
        protected override string GetItemText(int position) => this.Data[position].Name;
    }
}
