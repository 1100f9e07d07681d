using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    /// <summary>
    /// Host that receives filter changes and can open the full filter list.
    /// </summary>
    public interface IViewFilterProvider
    {
        bool IsTeetimeFilter { get; }

        void OnFilterUpdated(TeeTimesFilterType filterType);

        void OnFiltersUpdated();

        void ShowAllFilters();
    }
}
