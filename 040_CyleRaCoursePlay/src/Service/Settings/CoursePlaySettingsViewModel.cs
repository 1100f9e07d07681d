using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.CoursePlay.Service.Settings
{
    /// <summary>
    /// The GPS settings: unit of measure and average driving distance, kept on the device.
    /// </summary>
    public class CoursePlaySettingsViewModel
    {
        public static IList<UnitMeasurement> Units { get; } = new List<UnitMeasurement> { UnitMeasurement.Yards, UnitMeasurement.Meters };

        private readonly ICoursePlayCache cache;
        private UnitMeasurement unitMeasurement = CoursePlayModuleConfig.DefaultUnitMeasurement;
        private int averageDrivingDistance = CoursePlayModuleConfig.AverageDrivingDistance;
        private ICoursePlaySettingsViewManager viewManager;

        public CoursePlaySettingsViewModel(ICoursePlayCache cache)
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// A screen set before the settings are loaded is told when they are.
        /// </summary>
        public ICoursePlaySettingsViewManager ViewManager
        {
            get => viewManager;
            set
            {
                viewManager = value;
                if (IsInitialized)
                    viewManager?.OnInitialized();
            }
        }

        public UnitMeasurement UnitMeasurement
        {
            get => unitMeasurement;
            set
            {
                unitMeasurement = value;
                Task.Run(() => cache.SaveUnitMeasurementAsync(value));
            }
        }

        public int AverageDrivingDistance
        {
            get => averageDrivingDistance;
            set
            {
                averageDrivingDistance = value;
                Task.Run(() => cache.SaveAverageDrivingDistanceAsync(value));
            }
        }

        public async void Initialize() => await LoadAsync();

        public async Task LoadAsync()
        {
            unitMeasurement = await cache.GetUnitMeasurementAsync();
            averageDrivingDistance = await cache.GetAverageDrivingDistanceAsync();
            IsInitialized = true;
            viewManager?.OnInitialized();
        }
    }
}
