/*
 * Gives fragments a base that resolves an alert service from the business locator when constructed
 * and uses it to show info messages and exception text as single-button alerts. ShowFragment swaps
 * a fragment into a container and records the swap on the back stack, so Back brings back the
 * previous fragment.
 */
using System;
using Android.OS;
using Android.Views;
using CyleRa.Business.Common;
using AndroidX.Fragment.App;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.Base
{
    [Obsolete("For future compatibility reasons. Use CourseAppsBaseFragment instead")]
    public abstract class BaseFragment : Fragment, IBaseViewManager
    {
        protected IAlertService AlertService { get; private set; }

        public BaseFragment()
        {
            AlertService = Business.Locator.Get<IAlertService>();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (savedInstanceState != null)
            {
                return;
            }
        }

        public virtual void ShowMessage(string message)
        {
            AlertService.ShowAlert("Info", message, "Ok", cancelText: null);
        }

        public virtual void OnError(Exception ex)
        {
            AlertService.ShowAlert("Error", ex.Message, "OK", cancelText: null);
        }

        /// <summary>
        /// Does nothing here; subclasses that want busy feedback override it.
        /// </summary>
        public virtual void IsBusy(bool busy)
        {
        }

        /// <summary>
        /// The work is handed to the hosting Activity, so this depends on the fragment being
        /// attached to one.
        /// </summary>
        public void ExecuteActionOnUiThread(Action action)
        {
            this.Activity.InvokeActionOnUiThread(action);
        }

        protected void ShowFragment(int containerId, Fragment fragment)
        {
            FragmentManager.BeginTransaction()
                .Replace(containerId, fragment)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
