using Android.Views;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    /// <summary>
    /// One filter section of the filter sheets: reads its value from the filter store when
    /// initialized, writes it back on apply, and resets the stored value.
    /// </summary>
    public abstract class BaseFilterManager
    {
        protected View view;

        protected BaseFilterManager(View view)
        {
            this.view = view;
        }

        public View ContentView => view;

        protected ITeetimesFiltersProvider FilterProvider => ServiceLocator.Get<ITeetimesFiltersProvider>();

        protected IConfigurationProvider ConfigProvider => ServiceLocator.Get<IConfigurationProvider>();

        public abstract void Initialize(bool registerEvent = true);

        public abstract void ApplyFilters();

        public abstract void Reset();
    }
}
