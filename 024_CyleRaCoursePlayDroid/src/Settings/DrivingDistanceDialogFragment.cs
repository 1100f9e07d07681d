/*
 * Dialog for entering the average driving distance. The current value arrives in the arguments
 * bundle and is prefilled into a text field. On the positive button, a parsed value above zero
 * goes to whichever of the host activity or target fragment implements
 * IOnChangeDrivingDistanceListener. Input that fails to parse, or a value of zero or below, never
 * reaches the listener. Any other button dismisses the dialog.
 */
using System;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Service;
using Fragment = AndroidX.Fragment.App.Fragment;
using AlertDialog = Android.App.AlertDialog;
using Dialog = Android.App.Dialog;

namespace CyleRa.CoursePlay.Droid.Settings
{
    public class DrivingDistanceDialogFragment : AppCompatDialogFragment, IDialogInterfaceOnClickListener
    {
        private const string DRIVING_DISTANCE_KEY = "DRIVING_DISTANCE_KEY";
        protected IOnChangeDrivingDistanceListener listener;
        private EditText DistanceInput;

        /// <summary>
        /// The value travels in Arguments, because the fragment manager recreates fragments through
        /// the parameterless constructor and restores only their arguments.
        /// </summary>
        public static DialogFragment NewInstance(int drivingDistance)
        {
            var fragment = new DrivingDistanceDialogFragment();
            var bundle = new Bundle();
            bundle.PutInt(DRIVING_DISTANCE_KEY, drivingDistance);
            fragment.Arguments = bundle;
            return fragment;
        }

        protected int AverageDrivingDistance
        {
            get;
            set;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Read on every create, so the prefilled value comes from the arguments, not from
            // whatever was typed before recreation.
            AverageDrivingDistance = Arguments.GetInt(DRIVING_DISTANCE_KEY);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The activity is checked first, so a host activity that implements the interface
            // takes priority over the target fragment.
            foreach (var output in new object[] { Activity, TargetFragment })
            {
                if (output is IOnChangeDrivingDistanceListener)
                {
                    listener = output as IOnChangeDrivingDistanceListener;
                    break;
                }
            }

            // Throwing in OnAttach means a missing listener shows up as soon as the dialog is
            // attached, not at the first click.
            if (listener == null)
            {
                throw new Exception("Implement IOnChangeDrivingDistanceListener");
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return GetBuilder(Resource.Style.SolreZoDialogTheme).Create();
        }

        protected virtual AlertDialog.Builder GetBuilder(int themeResId)
        {
            var layoutInflater = LayoutInflater.FromContext(Activity);
            // Inflated without a parent, because the alert dialog supplies the container.
            var view = layoutInflater.Inflate(Resource.Layout.fragment_average_driving_distance_input, null);
            var messageView = view.FindViewById<TextView>(Resource.Id.message);
            messageView.Text = CoursePlayModuleResource.EnterAverageDrivingDistance;
            DistanceInput = view.FindViewById<EditText>(Resource.Id.input);
            // The text is prefilled with the current distance; with 250, the field reads "250" and
            // the next line puts the caret after the last digit.
            DistanceInput.Text = $"{AverageDrivingDistance}";
            DistanceInput.SetSelection(DistanceInput.EditableText.Length());
            DistanceInput.Hint = CoursePlayModuleResource.AverageDrivingDistanceInputHint;

            // This fragment handles both buttons through OnClick. Because the dialog is
            // cancelable, back or an outside touch closes it without calling OnClick.
            var builder = new AlertDialog.Builder(Activity, themeResId)
                    .SetTitle(CoursePlayModuleResource.AverageDrivingDistance)
                    .SetView(view)
                    .SetPositiveButton(CoursePlayModuleResource.SetAction, this)
                    .SetNegativeButton(CoursePlayModuleResource.CancelAction, this)
                    .SetCancelable(true);
            return builder;
        }

        public virtual void OnClick(IDialogInterface dialog, int which)
        {
            var whichType = (DialogButtonType)which;
            switch (whichType)
            {
                case DialogButtonType.Positive:
                    var output = DistanceInput.Text;
                    try
                    {
                        // "250" parses and reaches the listener. "0" and "-5" parse but are
                        // dropped. Empty text, "abc" and values beyond int's range throw, and the
                        // catch swallows the error, so the listener is not called.
                        var newAverageDrivingDistance = int.Parse(output);
                        if (newAverageDrivingDistance > 0)
                        {
                            listener?.OnChangeDrivingDistance(newAverageDrivingDistance);
                            Dismiss();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                // The negative button, and any other button value, only dismisses.
                default:
                    Dismiss();
                    break;
            }
        }
    }
}
