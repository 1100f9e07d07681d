using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.AccountCreation.ViewManagers;
using CyleRa.Compete.Features.AccountCreation.ViewModels;

namespace CyleRa.Compete.Droid
{
    /// <summary>
    /// A step of the account creation flow: it reaches the flow's view model and callbacks through
    /// the activity that hosts it.
    /// </summary>
    public abstract class BaseAccountCreationFragment : BaseFragment
    {
        protected IAccountCreationNavigationController NavController => Activity as IAccountCreationNavigationController;

        protected AccountCreationViewModel ViewModel => NavController?.ViewModel;

        protected virtual void SetBackground(View view)
        {
            view.SetBackgroundColor(ColorUtil.GetColorFromResource(Context, Resource.Color.colorPrimary));
        }

        protected void ShowKeyboard(View view)
        {
            var inputManager = Context?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            inputManager?.ShowSoftInput(view, ShowFlags.Implicit);
        }

        protected void HideKeyboard()
        {
            var inputManager = Context?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            inputManager?.HideSoftInputFromWindow(View?.WindowToken, HideSoftInputFlags.None);
        }
    }
}
