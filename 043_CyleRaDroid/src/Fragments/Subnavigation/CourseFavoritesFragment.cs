using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.ViewModels.CourseFavorites;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments.Subnavigation.Favorites;
using CyleRa.Droid.Setup;
using CyleRa.iOS.SubNavigation.Favorites;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Providers;

namespace CyleRa.Droid.Fragments.Subnavigation
{
    /// <summary>
    /// The signed-in golfer's favourite courses: a tap opens the course, the row's delete asks
    /// before removing it. A guest is asked to log in; with no favourites the golfer is sent to
    /// the search.
    /// </summary>
    public class CourseFavoritesFragment : CourseAppsBaseFragment, IFeatureFragment, IAddRemoveCourseFavoritePresenter, IOnRemoveFavoriteCourseListener
    {
        public GnFeatureZone Zone { get; set; }

        protected CourseFavoritesService FavoritesService => Locator.Get<CourseFavoritesService>();
        protected IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected IGnGeneralProvider GeneralProvider => Locator.Get<IGnGeneralProvider>();

        protected CourseFavoritesAdapter adapter;
        protected RecyclerView recyclerView;
        protected View messageView;
        protected TextView titleView;
        protected TextView messageTextView;
        protected Button actionButton;
        protected bool isAuthenticated;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_course_favorites, container, false);

            adapter = new CourseFavoritesAdapter(Locator.Get<IBitmapImageService>());
            adapter.OnSelectCourseEvent += (sender, e) => CourseDetailsActivity.Show(Context, e.FacilityDetail.ID);
            adapter.RemoveFavoriteCourseEvent += (sender, e) =>
            {
                var dialog = ConfirmRemoveFavoriteCourseDialogFragment.NewInstance(e.ListIndex, e.FacilityId);
                dialog.SetTargetFragment(this, 0);
                dialog.Show(FragmentManager, "removeFavorite");
            };
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.course_favorites_list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.SetAdapter(adapter);

            messageView = view.FindViewById(Resource.Id.course_favorites_message_view);
            titleView = view.FindViewById<TextView>(Resource.Id.course_favorites_title);
            messageTextView = view.FindViewById<TextView>(Resource.Id.course_favorites_message);
            actionButton = view.FindViewById<Button>(Resource.Id.course_favorites_action);
            actionButton.Click += (sender, e) =>
            {
                if (isAuthenticated)
                    Context.ShowFeature(GnFeatureType.Search);
                else
                    LoginActivity.Show(Activity);
            };
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            FavoritesService.SetAddRemovePresenter(this);
            LoadFavorites();
        }

        public override void OnStop()
        {
            FavoritesService.UnsetAddRemovePresenter(this);
            base.OnStop();
        }

        protected virtual void LoadFavorites()
        {
            Task.Run(async () =>
            {
                try
                {
                    isAuthenticated = await AuthenticationService.IsAuthenticated();
                    IList<FacilityDetail> favorites = new List<FacilityDetail>();
                    if (isAuthenticated)
                    {
                        var ids = await FavoritesService.GetFavoriteFacilityIdsAsync();
                        favorites = await Task.WhenAll(ids.Select(id => GeneralProvider.GetFacilityDetailAsync(id)));
                    }
                    Activity?.RunOnUiThread(() => ShowFavorites(favorites));
                }
                catch (Exception ex)
                {
                    Activity?.RunOnUiThread(() => OnError(ex));
                }
            });
        }

        protected virtual void ShowFavorites(IList<FacilityDetail> favorites)
        {
            adapter.FavoritesData = favorites;
            adapter.NotifyDataSetChanged();
            messageView.Visibility = favorites.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
            titleView.Text = isAuthenticated ? CourseFavoriteModuleResource.NoFavoritesTitle : CourseFavoriteModuleResource.FavoritesViewLoginRequiredTitle;
            messageTextView.Text = isAuthenticated ? CourseFavoriteModuleResource.NoFavoritesMessage : CourseFavoriteModuleResource.FavoritesViewLoginRequiredMessage;
            actionButton.Text = isAuthenticated ? CourseFavoriteModuleResource.NoFavoritesAction : CourseFavoriteModuleResource.LoginAction;
        }

        public void RemoveFavoriteCourse(int listIndex, int courseId)
        {
            FavoritesService.RemoveFavoriteCourse(courseId);
        }

        #region IAddRemoveCourseFavoritePresenter
        public void UpdateFavoriteUi(bool isFavorite) => LoadFavorites();

        public void OnCourseFavoriteNotAuthenticated() => LoadFavorites();

        public void ShowCourseFavoriteError(Exception ex, string message)
        {
            Activity?.RunOnUiThread(() => ShowMessage(message));
        }
        #endregion
    }
}
