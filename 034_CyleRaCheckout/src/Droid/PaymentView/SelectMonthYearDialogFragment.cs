/*
 * Dialog for picking a card expiry month and two-digit year from two radio groups. The caller
 * passes an initial month and year through NewInstance, which stores them in the fragment
 * arguments. OnAttach finds an ISelectMonthYearListener on the host activity or the target
 * fragment. The dialog builder labels the year buttons with consecutive years starting from the
 * current one, checks the defaults and scrolls to them. The positive button reads the checked
 * labels and passes them to the listener; either button closes the dialog.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.PaymentView
{
    public class SelectMonthYearDialogFragment : AppCompatDialogFragment, IDialogInterfaceOnClickListener
    {
        private const string MONTH_KEY = "MONTH_KEY";
        private const string YEAR_KEY = "YEAR_KEY";

        /// <summary>
        /// Private delegate built in OnAttach that captures the listener found there; it reads
        /// _month and _year when invoked.
        /// </summary>
        private EventHandler OnSelectMonthYearEvent;

        private RadioGroup _monthGroup;
        private RadioGroup _yearGroup;

        private string _month;
        private string _year;

        public static SelectMonthYearDialogFragment NewInstance(int selectedMonth, int selectedYear)
        {
            SelectMonthYearDialogFragment fragment = new SelectMonthYearDialogFragment();
            Bundle argBundle = new Bundle();
            argBundle.PutInt(MONTH_KEY, selectedMonth);
            argBundle.PutInt(YEAR_KEY, selectedYear);
            fragment.Arguments = argBundle;
            return fragment;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            ISelectMonthYearListener listener = null;
            // The activity is checked before the target fragment, and the first one that
            // implements the listener wins.
            foreach (var candidate in new object[] { Activity, TargetFragment })
            {
                if (candidate is ISelectMonthYearListener)
                {
                    listener = candidate as ISelectMonthYearListener;
                    break;
                }
            }

            if (listener == null)
            {
                // Attaching fails with an exception if neither the activity nor the target
                // fragment implements the listener.
                throw new Exception("Implement IAddPromoCodeListener");
            }

            OnSelectMonthYearEvent = (sender, e) =>
            {
                listener.OnMonthYearSelected(_month, _year);
            };
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return GetBuilder(Resource.Style.CheckoutModuleDialogTheme).Create();
        }

        protected Android.App.AlertDialog.Builder GetBuilder(int themeResId)
        {
            var inflater = Activity.LayoutInflater;
            var view = inflater.Inflate(Resource.Layout.fragment_select_month_year_dialog_checkout_module, null);

            TextView monthText = view.FindViewById<TextView>(Resource.Id.select_month_label);
            TextView yearText = view.FindViewById<TextView>(Resource.Id.select_year_label);
            monthText.Text = PaymentManagerResource.Month;
            yearText.Text = PaymentManagerResource.Year;
            _monthGroup = view.FindViewById<RadioGroup>(Resource.Id.select_month);
            _yearGroup = view.FindViewById<RadioGroup>(Resource.Id.select_year);
            int year = DateTime.Now.Year;
            // Labels the year buttons with two-digit years counting up from now; in 2025 they read
            // "25", "26", "27" and so on.
            for (int i = 0, len = _yearGroup.ChildCount; i < len; i++)
            {
                RadioButton button = _yearGroup.GetChildAt(i) as RadioButton;
                button.Text = string.Format("{0}", year++).Substring(2);
            }
            
            SelectDefaultMonthYear(_monthGroup, _yearGroup);

            return new Android.App.AlertDialog.Builder(Activity, themeResId)
                    .SetView(view)
                    .SetPositiveButton(PaymentManagerResource.SelectAction, this)
                    .SetNegativeButton(Android.Resource.String.Cancel, this);
        }

        protected virtual void SelectDefaultMonthYear(RadioGroup monthGroup, RadioGroup yearGroup)
        {
            int month = Arguments.GetInt(MONTH_KEY);
            int year = Arguments.GetInt(YEAR_KEY);

            string selectedMonth = string.Empty;
            string selectedYear = string.Empty;
            // Month 0 means nothing was chosen yet and defaults to "06"; if the year is also 0,
            // the default year is two years ahead, e.g. 2025 gives "27".
            selectedMonth = (month == 0) ? "06" : month.ToString();
            selectedYear = year.ToString();
            if (month == 0 && year == 0)
            {
                selectedYear = (DateTime.Now.Year + 2).ToString().Substring(2);
            }
            // Pads to two characters, e.g. month 3 becomes "03", so the value can be compared with
            // the button labels.
            if (selectedMonth.Length < 2) selectedMonth = "0" + selectedMonth;
            if (selectedYear.Length < 2) selectedYear = "0" + selectedYear;


            SelectDefault(_monthGroup, selectedMonth);
            SelectDefault(_yearGroup, selectedYear);
        }

        private void SelectDefault(RadioGroup radioGroup, string selectedValue)
        {
            int foundIndex = -1;
            int maxIndex = radioGroup.ChildCount;

            // An empty value, or one that matches no label, falls back to the first button.
            if (string.IsNullOrWhiteSpace(selectedValue))
            {
                foundIndex = 0;
            }
            else
            {
                for (int i = 0; i < maxIndex; i++)
                {
                    RadioButton child = radioGroup.GetChildAt(i) as RadioButton;
                    if (selectedValue == child.Text)
                    {
                        foundIndex = i;
                        break;
                    }
                }
            }

            if (foundIndex < 0 || foundIndex >= maxIndex) {
                foundIndex = 0;
            }
            var button = radioGroup.GetChildAt(foundIndex) as RadioButton;
            button.Checked = true;

            // If the group sits in a ScrollView, the scroll is posted so it runs after layout,
            // when button.Top is valid. It places the button a quarter of the screen height below
            // the top; with a real height of 2000 it scrolls to button.Top - 500.
            IViewParent parent = radioGroup.Parent;
            parent.RequestChildFocus(button, button);
            if (parent is ScrollView) {
                button.Post(() => {
                    IWindowManager windowManager = button.Context.GetSystemService("window").JavaCast<IWindowManager>();
                    Display display = windowManager.DefaultDisplay;
                    Point realSize = new Point();
                    display.GetRealSize(realSize);
                    (parent as ScrollView).ScrollTo(0, button.Top - realSize.Y / 4);
                });
            }
        }

        private string GetSelectedText(RadioGroup radioGroup)
        {
            string text = string.Empty;
            // -1 means no button is checked, which yields an empty string.
            int checkedId = radioGroup.CheckedRadioButtonId;
            if (checkedId != -1)
            {
                text = radioGroup.FindViewById<RadioButton>(checkedId).Text;
            }
            return text;
        }

        public void OnClick(IDialogInterface dialog, int which)
        {
            // Only the positive button forwards the choice; the labels are read at click time, so
            // the listener gets exactly the checked text.
            DialogButtonType buttonType = (DialogButtonType)which;
            if (buttonType == DialogButtonType.Positive)
            {
                _month = GetSelectedText(_monthGroup);
                _year = GetSelectedText(_yearGroup);
                OnSelectMonthYearEvent?.Invoke(null, null);
            }
            // Called for both buttons, so cancelling just closes the dialog without calling the
            // listener.
            Dismiss();
        }
    }
}
