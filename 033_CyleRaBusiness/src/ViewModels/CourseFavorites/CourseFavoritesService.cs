using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.Service;
using CyleRa.iOS.SubNavigation.Favorites;
using CyleRa.Model;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Business.ViewModels.CourseFavorites
{
    /// <summary>
    /// Keeps the signed-in customer's favourite facilities and tells the registered course screens
    /// when one is added or removed.
    /// </summary>
    public class CourseFavoritesService
    {
        private readonly ICyleRaFavoriteFacilityApi _api;
        private readonly IAuthenticationService _authenticationService;
        private readonly List<IAddRemoveCourseFavoritePresenter> _presenters = new List<IAddRemoveCourseFavoritePresenter>();

        /// <summary>
        /// Null until fetched; cleared on sign-out through ClearCache.
        /// </summary>
        private List<int> _favoriteFacilityIds;

        public CourseFavoritesService(ICyleRaFavoriteFacilityApi api, IAuthenticationService authenticationService)
        {
            _api = api;
            _authenticationService = authenticationService;
        }

        private static string ChannelId => AppEnvironment.ChannelId.ToString();

        public void SetAddRemovePresenter(IAddRemoveCourseFavoritePresenter presenter)
        {
            if (presenter != null && !_presenters.Contains(presenter))
                _presenters.Add(presenter);
        }

        public void UnsetAddRemovePresenter(IAddRemoveCourseFavoritePresenter presenter)
        {
            _presenters.Remove(presenter);
        }

        public void ClearCache()
        {
            _favoriteFacilityIds = null;
        }

        /// <summary>
        /// Tells the presenters whether the facility is a favourite; a signed-out customer has none.
        /// </summary>
        public async void IsFavoriteCallback(int facilityId)
        {
            try
            {
                var isFavorite = await _authenticationService.IsAuthenticated()
                    && (await GetFavoriteFacilityIdsAsync()).Contains(facilityId);

                ForEachPresenter(p => p.UpdateFavoriteUi(isFavorite));
            }
            catch (Exception ex)
            {
                ForEachPresenter(p => p.ShowCourseFavoriteError(ex, CourseFavoriteModuleResource.UnknownError));
            }
        }

        public async void FavoriteCourse(int facilityId)
        {
            await ChangeFavoriteAsync(facilityId, true);
        }

        public async void RemoveFavoriteCourse(int facilityId)
        {
            await ChangeFavoriteAsync(facilityId, false);
        }

        protected virtual async Task ChangeFavoriteAsync(int facilityId, bool isAdd)
        {
            try
            {
                if (!await _authenticationService.IsAuthenticated())
                {
                    ForEachPresenter(p => p.OnCourseFavoriteNotAuthenticated());
                    ForEachPresenter(p => p.UpdateFavoriteUi(false));
                    return;
                }

                if (isAdd)
                    await _api.AddFavoriteFacilityAsync(ChannelId, facilityId);
                else
                    await _api.RemoveFavoriteFacilityAsync(ChannelId, facilityId);

                var ids = await GetFavoriteFacilityIdsAsync();
                ids.Remove(facilityId);
                if (isAdd)
                    ids.Add(facilityId);

                ForEachPresenter(p => p.UpdateFavoriteUi(isAdd));
            }
            catch (Exception ex)
            {
                // The screen goes back to the state it had before the tap.
                var message = isAdd ? CourseFavoriteModuleResource.CourseFavoriteError : CourseFavoriteModuleResource.RemoveCourseFavoriteError;
                ForEachPresenter(p => p.UpdateFavoriteUi(!isAdd));
                ForEachPresenter(p => p.ShowCourseFavoriteError(ex, message));
            }
        }

        public virtual async Task<List<int>> GetFavoriteFacilityIdsAsync()
        {
            if (_favoriteFacilityIds == null)
                _favoriteFacilityIds = (await _api.GetFavoriteFacilityIdsAsync(ChannelId))?.ToList() ?? new List<int>();

            return _favoriteFacilityIds;
        }

        private void ForEachPresenter(Action<IAddRemoveCourseFavoritePresenter> action)
        {
            foreach (var presenter in _presenters.ToList())
                action(presenter);
        }
    }
}
