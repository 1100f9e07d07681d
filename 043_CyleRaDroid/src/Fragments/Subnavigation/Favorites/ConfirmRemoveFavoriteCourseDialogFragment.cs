/*
 * Asks the user to confirm removing a favorite course and reports the choice to a listener.
 * NewInstance stores the list index and course id in the fragment arguments next to the dialog
 * texts, so they survive fragment recreation. OnAttach takes the listener from the host activity
 * first, then from the target fragment, and throws if neither implements it. On a positive click
 * the stored values go to that listener before the base click handling runs.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Business.ViewModels.CourseFavorites;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.Droid.Fragments.Subnavigation.Favorites
{
    public interface IOnRemoveFavoriteCourseListener
    {
        void RemoveFavoriteCourse(int listIndex, int courseId);
    }

    public class ConfirmRemoveFavoriteCourseDialogFragment : ActionDialogFragment
    {
        private const string LIST_INDEX_KEY = "LIST_INDEX_KEY";
        private const string COURSE_ID_KEY = "COURSE_ID_KEY";

        public static DialogFragment NewInstance(int listIndex, int courseId)
        {
            ConfirmRemoveFavoriteCourseDialogFragment fragment = new ConfirmRemoveFavoriteCourseDialogFragment();

            Bundle args = GetArguments(CourseFavoriteModuleResource.ConfirmRemoveFavoriteTitle,
                CourseFavoriteModuleResource.ConfirmRemoveFavoriteMessage, 0,
                CourseFavoriteModuleResource.RemoveFavoriteAction, CourseFavoriteModuleResource.CancelAction, false);

            // The two ids are added to the same Bundle the base builder returned, so they travel
            // with the dialog texts.
            args.PutInt(LIST_INDEX_KEY, listIndex);
            args.PutInt(COURSE_ID_KEY, courseId);

            fragment.Arguments = args;

            return fragment;
        }

        private IOnRemoveFavoriteCourseListener onRemoveListener;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            // Activity is checked before TargetFragment, so an activity that implements the
            // listener wins even when a target fragment was set.
            foreach (Java.Lang.Object obj in new Java.Lang.Object[] { Activity, TargetFragment })
            {
                if (obj is IOnRemoveFavoriteCourseListener)
                {
                    onRemoveListener = obj as IOnRemoveFavoriteCourseListener;
                    break;
                }
            }

            if (onRemoveListener == null)
            {
                throw new Exception("Implement OnRemoveFavoriteCourseListener");
            }
        }

        public override void OnClick(IDialogInterface dialog, int which)
        {
            // Only the positive button triggers removal; every button still reaches base.OnClick.
            if (which == (int)DialogButtonType.Positive)
            {
                onRemoveListener.RemoveFavoriteCourse(Arguments.GetInt(LIST_INDEX_KEY), Arguments.GetInt(COURSE_ID_KEY));
            }

            base.OnClick(dialog, which);
        }
    }
}
