/*
 * Keeps a map and a carousel showing the same selected location, and reruns the search around a
 * map area. A selection from one view is passed to the other through the map view manager. A
 * redone search replaces the distance and location filters and then forces a reload.
 */
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
    public class MapResultViewModel : ResultsViewModel
    {
        protected int indexSelected;
        public MapResultViewModel(ISearchMapResultViewManager viewManager, bool showFeaturedCourse = false) : base(viewManager, showFeaturedCourse)
        {
            ResetIndexSelected();
        }

        public virtual void OnLocationSelected(int index, bool fromMap)
        {
            // Because indexSelected starts at -1, the first real index always gets through, and a
            // repeat of the current index is dropped.
            if (index == indexSelected)
                return;

            indexSelected = index;
            var manager = viewManager as ISearchMapResultViewManager;
            if (fromMap)
                manager.SelectedCarouselIndex(index);
            else
                manager.SelectedMapIndex(index);

        }

        public virtual void ResetIndexSelected()
        {
            indexSelected = -1;
        }

        public virtual void RedoSearchInArea(double lat, double lon, double radiusInMiles)
        {
            int radius = Utils.FilterUtil.GetCorrectedSearchRadius(radiusInMiles);
            this.Filters.DistanceInMiles = radius;
            this.Filters.Location = new UserPreferedLocation()
            {
                Lat = lat,
                Lon = lon,
                Name = "Map Search Area"
            };
            LoadResults(force: true);
        }
    }
}
