/*
 * Shows and hides a loading dialog on whichever AppCompat activity is current, linked by one
 * fragment tag. ShowProgress adds the dialog, and HideProgress finds the dialog under that tag and
 * dismisses it.
 */
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Widget;
using CyleRa.Business.Service;

namespace CyleRa.Droid.Util
{
    public static class ProgressIndicatorUtil
    {
        public static void ShowProgress()
        {
            try
            {
                // If the current activity is missing or not an AppCompatActivity, the access
                // throws and the catch logs it instead of showing anything.
                var manager = (Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity as AppCompatActivity).SupportFragmentManager;
                // Not cancelable, so it stays until dismissed in code, such as by HideProgress.
                var loader = new LoadingDialogFragment { Cancelable = false };
                loader.ShowNow(manager, LoadingDialogFragment.DialogTag);
            }
            catch (System.Exception e)
            {
                ExceptionService.LogException(e, nameof(ProgressIndicatorUtil), nameof(ShowProgress));
            }
        }

        public static void HideProgress()
        {
            try
            {
                FragmentManager manager = (Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity as AppCompatActivity).SupportFragmentManager;
                DialogFragment dialogFragment = (DialogFragment)manager.FindFragmentByTag(LoadingDialogFragment.DialogTag);
                // Nothing is dismissed when no dialog with the tag is attached.
                if (dialogFragment != null)
                {
                    dialogFragment.Dismiss();
                }
            }
            catch (System.Exception e)
            {
                ExceptionService.LogException(e, nameof(ProgressIndicatorUtil), nameof(HideProgress));
            }
        }



    }
    public class LoadingDialogFragment : DialogFragment
    {
        public const string DialogTag = "LoadingDialogFragment";

        public LoadingDialogFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.progress_loader_fragment, container, false); // inflate the layout in fragment
            SetupView(view);
            return view;
        }

        protected virtual void SetupView(View view)
        {
            // The dialog already exists when the view is created; a transparent window background
            // leaves only the inflated loader visible.
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

        }

    }


}
