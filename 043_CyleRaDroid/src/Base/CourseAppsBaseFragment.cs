/*
 * Offers the same alert and UI-thread helpers as the older base fragment. ShowFragment goes
 * through ParentFragmentManager, the manager holding this fragment, replacing the container
 * contents and pushing the change onto the back stack.
 */
using System;
using AndroidX.Fragment.App;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using CyleRa.Business;
using CyleRa.Business.Common;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.Base
{
    public abstract class CourseAppsBaseFragment : Fragment, IBaseViewManager
    {
        protected IAlertService AlertService { get; private set; }

        public CourseAppsBaseFragment()
        {
            AlertService = Locator.Get<IAlertService>();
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
        /// No-op by default; subclasses override it to react to busy state.
        /// </summary>
        public virtual void IsBusy(bool busy)
        {
        }

        public void ExecuteActionOnUiThread(Action action)
        {
            this.Activity.InvokeActionOnUiThread(action);
        }

        protected void ShowFragment(int containerId, Fragment fragment)
        {
            // Replace removes any fragment currently in containerId before adding the new one.
            ParentFragmentManager.BeginTransaction()
                .Replace(containerId, fragment)
                .AddToBackStack(null)
                .Commit();
        }
    }
}
