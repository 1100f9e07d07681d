/*
 * Bottom sheet for picking a handicap with a SliderActionView. It reads the range and the current
 * value, in tenths, from an ISetHandicapListener on the host activity or the target fragment. Set
 * or Clear dismisses the sheet and passes the chosen handicap back through OnSetHandicap, while
 * Cancel only dismisses.
 */
using System;
using Android.OS;
using Android.Views;
using Google.Android.Material.BottomSheet;
using CyleRa.CoursePlay.Service;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid
{
    public class SetHandicapFragment : BottomSheetDialogFragment
    {
        private ISetHandicapListener _listener;
        protected SliderActionView SliderActionView;


		public override void OnAttach(Android.Content.Context context)
		{
            base.OnAttach(context);

			// The activity is preferred over the target fragment, and attaching throws when
			// neither implements the listener.
			var check = new object[] { Activity, TargetFragment };
            foreach (var checkItem in check)
                if (checkItem is ISetHandicapListener)
                {
					_listener = checkItem as ISetHandicapListener;
                    break;
                }

            if (_listener == null)
                throw new Exception("Implement ISetHandicapListener");
		}


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.layout_slider_action_view_course_play, container, false);

			SliderActionView = new SliderActionView(view);
			
			var handicapValues = _listener.HandicapValues;

            SliderActionView.SetValues(EditGolferResource.SetHandicapTitle,
                                       val => EditGolferResource.ConvertEditingHandicap(val),
			                           handicapValues.Current,
			                           0, handicapValues.Max
			                          );

			SliderActionView.OnCancelEvent += OnUserAction;
            SliderActionView.OnSetValueEvent += OnUserAction;

			return view;
        }


		public override void OnDestroyView()
		{
			SliderActionView.OnCancelEvent -= OnUserAction;
            SliderActionView.OnSetValueEvent -= OnUserAction;

            base.OnDestroyView();
        }
        

		protected virtual void OnUserAction(object sender, EventArgs args)
		{
			Dismiss();
			
			// Cancel raises its event with null args, so only Set and Clear reach this branch.
			if (args is IntEventArgs incomingArg)
			{
				var value = incomingArg.Value;
				// Example: 123 becomes 12.3, while Clear sends int.MinValue, which is negative and
				// yields null, so the handicap is cleared.
				double? handicap = value >= 0 ? (double?)(((double)value / 10)) : null;

				_listener.OnSetHandicap(handicap);
			}
        }
    }
}
