/*
 * Course-app version of the expiration month and year picker dialog. The factory stores the
 * starting month and year in the arguments. After the base class selects the default month and
 * year, every radio button in both groups gets the app's accent colour as its button tint.
 */
using Android.Graphics;
using Android.OS;
using Android.Widget;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Droid;
using static CyleRa.Checkout.Droid.PaymentView.SelectMonthYearDialogFragment;

namespace CyleRa.Droid.CheckoutFlow
{
    public class SelectMonthYearDialogCourseAppFragment : CyleRa.Checkout.Droid.PaymentView.SelectMonthYearDialogFragment
    {
        private const string MONTH_KEY = "MONTH_KEY";
        private const string YEAR_KEY = "YEAR_KEY";

        public static SelectMonthYearDialogFragment NewInstance(int selectedMonth, int selectedYear)
        {
            var frag = new SelectMonthYearDialogCourseAppFragment();
            var args = new Bundle();
            args.PutInt(MONTH_KEY, selectedMonth);
            args.PutInt(YEAR_KEY, selectedYear);
            frag.Arguments = args;
            return frag;
        }

        protected override void SelectDefaultMonthYear(RadioGroup monthGroup, RadioGroup yearGroup)
        {
            // The base picks the defaults first, and only then are both groups tinted.
            base.SelectDefaultMonthYear(monthGroup, yearGroup);
            SetStyles(monthGroup);
            SetStyles(yearGroup);
        }

        private void SetStyles(RadioGroup radioGroup)
        {
            var count = radioGroup.ChildCount;
            for (int i = 0; i < count; i++)
            {
                RadioButton button = (RadioButton)radioGroup.GetChildAt(i);
                // A single-entry colour list maps the enabled state to the app accent colour and
                // is applied as each radio button's tint.
                Android.Content.Res.ColorStateList colorStateList = new Android.Content.Res.ColorStateList(
                    new int[][] {
                    new int[] { Android.Resource.Attribute.StateEnabled}
                    },
                    new int[] {
                        (int)CyleRa.Mobile.AppTheme.Droid.DroidColors.Accent
                });
                button.ButtonTintList = colorStateList;
            }
        }
    }
}
