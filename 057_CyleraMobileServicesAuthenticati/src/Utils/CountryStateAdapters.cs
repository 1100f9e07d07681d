/*
 * Two spinner adapters that put text into a TextView row. The hint text goes into the placeholder
 * row, and each real row gets the country or state-province name. The base adapter decides which
 * overload runs, based on whether the item at a position is null.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.Models.DataContracts;


namespace Cylera.Mobile.Services.Authentication.Droid.Utils {

    public class CountrySpinnerAdapter : SpinnerDefaultAdapter<Country, TextView> {

        public CountrySpinnerAdapter(Activity context, int resourceId, int dropDownResourceId, string hint) : base(context, resourceId, dropDownResourceId, hint) {
        }

        /// <summary>
        /// Runs for the null placeholder row, for both the closed spinner and its drop-down.
        /// </summary>
        public override View GetView(string hint, TextView convertView) {
            convertView.Text = hint;
            return convertView;
        }

        public override View GetView(int position, Country item, TextView convertView) {
            // The recycled or newly inflated TextView is written and returned, so no new view is
            // created here.
            convertView.Text = item.CountryName;
            return convertView;
        }
    }

    public class StateSpinnerAdapter : SpinnerDefaultAdapter<StateProvince, TextView> {

        public StateSpinnerAdapter(Activity context, int resourceId, int dropDownResourceId, string hint) : base(context, resourceId, dropDownResourceId, hint) {
        }

        /// <summary>
        /// Same placeholder handling as the country adapter: the row shows the hint passed to the
        /// constructor.
        /// </summary>
        public override View GetView(string hint, TextView convertView) {
            convertView.Text = hint;
            return convertView;
        }

        public override View GetView(int position, StateProvince item, TextView convertView) {
            convertView.Text = item.StateProvinceName;
            return convertView;
        }
    }

}
