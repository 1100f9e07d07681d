/*
 * Asks the user to confirm deleting one scorecard and hands the confirmed list position to a host
 * implementing IOnConfirmDeleteScorecardListener. NewInstance stores the position in the argument
 * bundle. OnAttach resolves the listener from the activity or the target fragment. OnClick reads
 * the position back, notifies the listener only for the positive button, and then dismisses.
 */
using AndroidX.Fragment.App;
using Android.Content;
using Android.OS;
using CyleRa.CoursePlay.Service;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;
using System;

namespace CyleRa.CoursePlay.Droid.Scorecards
{

    public class ConfirmDeleteScorecardDialogFragment : ActionDialogFragment
    {
        private const string POSITION_KEY = "POSITION_KEY";

        private IOnConfirmDeleteScorecardListener deleteListener;
        public static DialogFragment NewInstance(int scorecardPosition)
        {
            var fragment = new ConfirmDeleteScorecardDialogFragment();
            // Dialog code 0: the delete listener, not the dialog code, tells what was confirmed.
            var bundle = GetArguments(title: ScorecardHistoryResource.DeleteScorecardTitle,
                message: ScorecardHistoryResource.ConfirmDeleteScorecardMessage,
                dialogCode: 0,
                positiveActionText: ScorecardHistoryResource.DeleteAction,
                negativeActionText: CoursePlayModuleResource.CancelAction,
                isModal: false);

            bundle.PutInt(POSITION_KEY, scorecardPosition);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The activity is checked before the target fragment, so if both implement the
            // listener, the activity receives the callback.
            foreach (var listener in new Object[] { Activity, TargetFragment })
            {
                if (listener is IOnConfirmDeleteScorecardListener)
                {
                    deleteListener = listener as IOnConfirmDeleteScorecardListener;
                    break;
                }
            }
            // Failing at attach time lets OnClick call deleteListener without a null check.
            if(deleteListener == null)
            {
                throw new Exception("Implement OnConfirmDeleteScorecardListener");
            }
        }

        public override void OnClick(IDialogInterface dialog, int which)
        {
            if (which == (int)DialogButtonType.Positive)
            {
                deleteListener.DeleteScorecardPosition(Arguments.GetInt(POSITION_KEY));   
            }
            // Dismiss runs for every button, so cancel just closes the dialog.
            Dismiss();
        }
    }
}
