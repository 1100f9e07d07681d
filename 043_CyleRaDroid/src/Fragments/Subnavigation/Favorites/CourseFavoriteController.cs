/*
 * Handles the favorite toggle for one facility on behalf of a hosting fragment and its view.
 * OnStart resolves the favorites service and registers the view as its presenter, and OnStop
 * unregisters it, so calls that use the service assume OnStart has run. The favorite state is
 * requested only once both the options menu exists and the service is set, which is why OnStart
 * and OnCreateOptionsMenu both call CheckIsFavorite. Adding commits at once, while removal and
 * login go through confirmation dialogs whose results come back through OnDialogAction, keyed by
 * dialog code.
 */
using AndroidX.Fragment.App;
using CyleRa.Droid.Fragments.Subnavigation.Favorites;

namespace CyleRa.Droid.Fragments.Subnavigation.Favorites
{
    using System;
	using AndroidX.Fragment.App;
    using Android.Content;
    using Android.Views;
	using CyleRa.Business;
	using CyleRa.Droid.Fragments.Subnavigation.Favorites;
	using CyleRa.iOS.SubNavigation.Favorites;
	using CyleRa.Business.Service;
	using CyleRa.Business.ViewModels.CourseFavorites;
    using Cylera.Mobile.Services.Common.Droid.Util;
    using CyleRa.Mobile.AppStyle.Droid;

    public class CourseFavoriteController
    {
        public CourseFavoritesService CourseFavoritesService { get; private set; }

        protected bool _isMenuLoaded;
        private readonly Fragment _fragment;
        private readonly ICourseFavoriteViewHost _courseFavoriteView;

        /// <summary>
        /// The dialog codes let OnDialogAction tell which dialog a result belongs to;
        /// LoginRequestCode tags the login activity's result.
        /// </summary>
        public static int LoginRequestCode = 145;
        public static int LoginToFavoriteDialogCode = 523;
        public static int ConfirmRemoveFavoriteDialogCode = 524;

        private readonly int _facilityId;

        public CourseFavoriteController(Fragment fragment, ICourseFavoriteViewHost view, int facilityId)
        {
            _fragment = fragment;
            _courseFavoriteView = view;
            _facilityId = facilityId;
        }

        protected FragmentManager FragmentManager => _fragment.FragmentManager;

        protected Android.App.Activity Activity => _fragment.Activity;
        
        public virtual void OnStart()
        {
            CourseFavoritesService = Locator.Get<CourseFavoritesService>();
            CourseFavoritesService.SetAddRemovePresenter(_courseFavoriteView);
            CheckIsFavorite();
        }

        public virtual void OnStop()
        {
            CourseFavoritesService.UnsetAddRemovePresenter(_courseFavoriteView);
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            _isMenuLoaded = true;
            CheckIsFavorite();
        }

        protected void ShowActionDialog(string tag, string title, string message, int dialogCode, string positiveAction, string negativeAction)
        {
            // The tag lookup stops a second copy of the same dialog from stacking when the action
            // fires again while one is showing.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                var fragment = ActionDialogFragment.NewInstance(title, message, dialogCode, positiveAction, negativeAction);
                // Setting the hosting fragment as the target gives the dialog a fragment to report
                // its button result to.
                fragment.SetTargetFragment(_fragment, 0);
                fragment.Show(FragmentManager, tag);
            }
        }

        public virtual void OnDialogAction(int errorCode, bool isPositive)
        {
            // Results with any other code, such as the error dialog's 0, are ignored.
            if (errorCode == LoginToFavoriteDialogCode)
            {
                if (isPositive)
                    OpenLoginScreen();
            }
            else if (errorCode == ConfirmRemoveFavoriteDialogCode)
            {
                if (isPositive)
                    RemoveCourseFavorite();
            }
        }
        
        public virtual void OnCourseFavoriteNotAuthenticated()
        {
            ShowActionDialog("favoriteAuthenticate", CourseFavoriteModuleResource.LoginToFavoriteTitle, CourseFavoriteModuleResource.LoginToFavoriteMessage, LoginToFavoriteDialogCode,
                             CourseFavoriteModuleResource.LoginAction, CourseFavoriteModuleResource.CancelAction);
        }
        
        protected virtual void OpenLoginScreen()
        {
            var intent = new Intent(_fragment.Activity, typeof(LoginActivity));
            _fragment.StartActivityForResult(intent, LoginRequestCode);
        }

        protected virtual void CheckIsFavorite()
        {
            // Whichever of OnStart and OnCreateOptionsMenu runs second makes the request; the
            // earlier call does nothing.
            if (_isMenuLoaded && CourseFavoritesService != null)
            {
                CourseFavoritesService.IsFavoriteCallback(_facilityId);
            }
        }

        public virtual void AddRemoveFavorite(bool isAdd)
        {
            if (isAdd)
            {
                // The view is told of the add right after the service call, without waiting for
                // any result.
                CourseFavoritesService.FavoriteCourse(_facilityId);
                _courseFavoriteView?.OnFavoriteCommitted(true);
            }
            else
            {
                ShowConfirmRemoveFavorite();
            }
        }

        protected virtual void ShowConfirmRemoveFavorite()
        {
            ShowActionDialog("removeFavorite", CourseFavoriteModuleResource.ConfirmRemoveFavoriteTitle, CourseFavoriteModuleResource.ConfirmRemoveFavoriteMessage, ConfirmRemoveFavoriteDialogCode,
                CourseFavoriteModuleResource.RemoveFavoriteAction, CourseFavoriteModuleResource.CancelAction);
        }

        protected virtual void RemoveCourseFavorite()
        {
            CourseFavoritesService.RemoveFavoriteCourse(_facilityId);
            _courseFavoriteView?.OnFavoriteCommitted(false);
        }

        public virtual void ShowCourseFavoriteError(Exception ex, string message)
        {
            ExceptionService.LogException(ex, nameof(CourseFavoriteController), nameof(ShowCourseFavoriteError));
            // Logging happens on the calling thread; the dialog is posted to the UI thread and
            // skipped if the fragment has no activity.
            Activity?.RunActionOnUiThread(() => OnUiThreadShowCourseFavoriteError(ex, message));
        }

        protected virtual void OnUiThreadShowCourseFavoriteError(Exception e, string message)
        {
            // Unlike ShowActionDialog, this skips the tag check and sets no target fragment, and
            // its code 0 matches no code OnDialogAction handles.
            ActionDialogFragment.NewInstance("", message, 0, CourseFavoriteModuleResource.CloseAction, "").Show(FragmentManager, "favoriteDialogError");
        }
    }
}
