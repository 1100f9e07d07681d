/*
 * Bottom-sheet dialog that lets the user pick an integer on a slider and reports the choice to a
 * listener found on the host activity or target fragment. Subclasses supply the title and may
 * change the default 0 to 100 range. The starting value is read from the listener, and either
 * slider action dismisses the dialog.
 */
using System;
using Android.OS;
using Android.Views;
using Google.Android.Material.BottomSheet;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.Mobile.AppTheme;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public abstract class IntegerSliderFragment : BottomSheetDialogFragment
    {
        private IIntegerSliderListener _listener;
        protected SliderActionView SliderActionView;

        #region Properties

        protected abstract string SliderTitle { get; }

        protected virtual int SliderMin => 0;
        protected virtual int SliderMax => 100;

        #endregion

        #region Overriden Methods
        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            // The activity is checked before the target fragment, so an activity implementing the
            // interface wins.
            foreach (var attached in new object[] { Activity, TargetFragment })
            {
                if (attached is IIntegerSliderListener)
                {
                    _listener = attached as IIntegerSliderListener;
                    break;
                }
            }
            if (_listener == null)
            {
                // Attaching with no listener fails at once instead of when values are later read
                // or set.
                throw new Exception("Implement IIntegerSliderListener");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.layout_slider_action_view_course_play, container, false);

            SliderActionView = new SliderActionView(view);
            SliderActionView.SetValues(SliderTitle,
                                        SliderActionView.ValueText,
                                        _listener.GetCurrentSliderValue(this),
                                        SliderMin,
                                        SliderMax);
            // Cancel and set both go to OnUserAction; only the set path carries an IntEventArgs
            // value.
            SliderActionView.OnCancelEvent += OnUserAction;
            SliderActionView.OnSetValueEvent += OnUserAction;
            SliderActionView.ClearButton.Visibility = ViewStates.Gone;
            return view;
        }

        public override void OnDestroyView()
        {
            // Handlers are detached so a recreated view does not stack duplicate subscriptions.
            SliderActionView.OnCancelEvent -= OnUserAction;
            SliderActionView.OnSetValueEvent -= OnUserAction;
            base.OnDestroyView();
        }

        #endregion

        protected virtual void OnUserAction(object sender, EventArgs args)
        {
            // The dialog closes first on either action; the listener only hears about an actual
            // value.
            Dismiss();
            if (args is IntEventArgs)
            {
                var value = (args as IntEventArgs).Value;
                _listener.OnSetValue(this, value);
            }
        }
    }
}
