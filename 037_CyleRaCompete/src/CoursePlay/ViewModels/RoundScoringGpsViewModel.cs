/*
 * Turns the round game's current state into the text a GPS scoring screen shows: green front and
 * back distances, distances to named hole features, gross and net to-par, pressure altitude and
 * current wind. Each update method stores formatted strings in properties and then calls the
 * matching view callback on the UI thread. Round game and settings events drive these updates from
 * construction until disposal. Altimeter readings are subscribed only between view activation and
 * deactivation. A hole change resets the feature list, refreshes every stat and starts one
 * background weather request at a time.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Compete.Services.Weather.Interfaces;
using CyleRa.Compete.Services.Weather.Models;
using CyleRa.Compete.Services.Weather.Util;
using CyleRa.Compete.Util;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScoringGpsViewModel : BaseViewModel, IDisposable
    {
        #region Properties

        /// <summary>
        /// True while a weather request is running; UpdateWeather returns early while it is set, so
        /// a hole change during a request does not start another.
        /// </summary>
        private bool _isUpdatingWeather;

        protected IRoundScoringGpsViewManager ViewManager { get; }
        protected IRoundGameManager RoundGameManager { get; }
        protected IRoundSettingsService RoundSettingsService { get; }
        protected IWeatherService WeatherService { get; }
        protected IDeviceAltimeterManager AltimeterManager { get; }

        /// <summary>
        /// Set from the weather task's background thread; the wind and updated-at texts are
        /// computed from it on every read and go through the weather util's handling of null until
        /// the first result arrives.
        /// </summary>
        protected WeatherData LatestWeatherData { get; set; }
        protected double? LatestAltitudeData { get; set; }

        public string WindSpeedText => WeatherDataUtil.GetWindSpeedString(LatestWeatherData);

        public string WindDirectionText => WeatherDataUtil.GetWindDirectionString(LatestWeatherData);

        /// <summary>
        /// With no weather data yet the wind angle is 0 degrees.
        /// </summary>
        public double WindAngleDegrees => LatestWeatherData?.WindDirection ?? 0;

        public string WeatherUpdatedAtText => DateTimeUtil.GetUpdatedAtString(LatestWeatherData?.Timestamp);

        public string AltitudeValueText { get; protected set; }

        public string AltitudeUnitsText { get; protected set; }

        public string DistanceFrontText { get; protected set; }

        public string DistanceBackText { get; protected set; }

        public string GrossToParText { get; protected set; }

        public string NetToParText { get; protected set; }

        public IList<GpsDistanceItem> DistanceItems { get; protected set; }

        public int DistanceItemCount => DistanceItems?.Count ?? 0;

        /// <summary>
        /// Comparing to true turns a missing game, round or null result into false.
        /// </summary>
        public bool IsHandicapScoring => RoundGameManager?.RoundGame?.PlayerRound?.IsHandicapScoring() == true;

        #endregion

        #region Construction

        public RoundScoringGpsViewModel(IRoundScoringGpsViewManager viewManager,
            IRoundGameManager roundGameManager, IRoundSettingsService roundSettingsService,
            IWeatherService weatherService, IDeviceAltimeterManager altimeterManager) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException(nameof(roundGameManager));
            RoundSettingsService = roundSettingsService ?? throw new ArgumentNullException(nameof(roundSettingsService));
            WeatherService = weatherService ?? throw new ArgumentNullException(nameof(weatherService));
            AltimeterManager = altimeterManager ?? throw new ArgumentNullException(nameof(altimeterManager));

            UnregisterEvents();
            RegisterEvents();
        }

        #endregion

        #region Methods

        public override void Dispose()
        {
            base.Dispose();

            UnregisterEvents();
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            // The handler is removed before it is added, so activating the view again does not
            // attach it a second time and double each altitude update.
            AltimeterManager.PressureAltitudeUpdated -= OnPressureAltitudeUpdated;
            AltimeterManager.PressureAltitudeUpdated += OnPressureAltitudeUpdated;
            AltimeterManager.StartUpdatingPressureAltitude();
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            // Altitude updates are stopped and detached when the view is deactivated, so
            // LatestAltitudeData keeps its last reading until the next activation.
            AltimeterManager.StopUpdatingPressureAltitude();
            AltimeterManager.PressureAltitudeUpdated -= OnPressureAltitudeUpdated;
        }

        public double GetHeadingAdjustedWindAngle(double headingDegrees)
        {
            // The stored wind direction is inverted before the heading is subtracted, and
            // AngleMath normalizes the difference, giving the wind angle relative to the given
            // heading.
            double correctedWindDirection = GetCorrectedWindDirection(WindAngleDegrees);
            return AngleMath.DegreesNormalize(correctedWindDirection - headingDegrees);
        }

        protected double GetCorrectedWindDirection(double windDirectionDegrees)
        {
            return AngleMath.DegreesInvert(windDirectionDegrees);
        }

        #endregion

        #region Event Handlers

        protected void OnRoundGameLoaded(object sender, EventArgs e)
        {
        }

        protected void OnSelectedHoleChanged(object sender, EventArgs e)
        {
            // SetDistanceItems must run before UpdateGpsStats: it replaces the feature list with
            // placeholder texts, and UpdateGpsStats then fills in the distances for the new hole.
            SetDistanceItems();
            UpdateScoreStats();
            UpdateGpsStats();
            UpdateWeather();
        }

        protected void OnUserLocationChanged(object sender, EventArgs e)
        {
            UpdateGpsStats();
        }

        protected void OnRoundGameUpdated(object sender, EventArgs e)
        {
            UpdateScoreStats();
        }

        protected void OnRoundSettingsChanged(object sender, EventArgs e)
        {
            // Round settings feed the unit conversion, so both the distance and altitude texts are
            // reformatted from their stored raw values.
            UpdateGpsStats();
            UpdateAltitudeStats();
        }

        protected void OnPressureAltitudeUpdated(object sender, double pressureAltitude)
        {
            // The raw reading is stored so a later settings change can convert it again without
            // waiting for a new sample.
            LatestAltitudeData = pressureAltitude;
            UpdateAltitudeStats();
        }

        protected void RegisterEvents()
        {
            RoundGameManager.RoundGameLoaded += OnRoundGameLoaded;
            RoundGameManager.RoundGameUpdated += OnRoundGameUpdated;
            // Score changes and game updates share one handler, which only recomputes the to-par
            // texts.
            RoundGameManager.RoundScoreChanged += OnRoundGameUpdated;
            RoundGameManager.SelectedHoleChanged += OnSelectedHoleChanged;
            RoundGameManager.UserLocationChanged += OnUserLocationChanged;
            RoundSettingsService.RoundSettingsChanged += OnRoundSettingsChanged;
        }

        protected void UnregisterEvents()
        {
            RoundGameManager.RoundGameLoaded -= OnRoundGameLoaded;
            RoundGameManager.RoundGameUpdated -= OnRoundGameUpdated;
            RoundGameManager.RoundScoreChanged -= OnRoundGameUpdated;
            RoundGameManager.SelectedHoleChanged -= OnSelectedHoleChanged;
            RoundGameManager.UserLocationChanged -= OnUserLocationChanged;
            RoundSettingsService.RoundSettingsChanged -= OnRoundSettingsChanged;
        }

        protected void UpdateScoreStats()
        {
            int? grossToPar = RoundGameManager.GetRoundGrossToPar();
            GrossToParText = ScorecardUtil.GetToParText(grossToPar);

            int? netToPar = RoundGameManager.GetRoundNetToPar();
            NetToParText = ScorecardUtil.GetToParText(netToPar);

            RunOnUiThread(ViewManager.OnScoreStatsUpdated);
        }

        protected void UpdateGpsStats()
        {
            //Distances
            var frontUnitDistance = RoundGameManager.GetGreenFrontDistance();
            // The manager's distance is converted to the units from round settings, and the "#"
            // format rounds it to a whole number, so 152.4 becomes "152"; a missing value shows
            // the placeholder.
            var frontValueDistance = RoundSettingsUtil.GetDistanceValue(RoundSettingsService, frontUnitDistance);
            DistanceFrontText = !frontValueDistance.HasValue ? TextResource.ValuePlaceholder : $"{frontValueDistance.Value:#}";

            var backUnitDistance = RoundGameManager.GetGreenBackDistance();
            var backValueDistance = RoundSettingsUtil.GetDistanceValue(RoundSettingsService, backUnitDistance);
            DistanceBackText = !backValueDistance.HasValue ? TextResource.ValuePlaceholder : $"{backValueDistance.Value:#}";
            
            UpdateDistanceItems();

            RunOnUiThread(ViewManager.OnGpsStatsUpdated);
        }

        protected void UpdateAltitudeStats()
        {
            // Altitude goes through the same conversion as the distances, so its units text
            // follows the distance unit setting.
            var valueDistance = RoundSettingsUtil.GetDistanceValue(RoundSettingsService, LatestAltitudeData);
            AltitudeUnitsText = RoundSettingsUtil.GetDistanceUnitText(RoundSettingsService);
            AltitudeValueText = !valueDistance.HasValue ? TextResource.ValuePlaceholder : $"{valueDistance.Value:#}";

            RunOnUiThread(ViewManager.OnAltitudeStatsUpdated);
        }

        protected void SetDistanceItems()
        {
            // The list is replaced even when the hole has no other features, which leaves an empty
            // list and a count of 0 rather than the previous hole's items.
            DistanceItems = new List<GpsDistanceItem>();

            var features = RoundGameManager.GetHoleFeature()?.OtherFeatures;
            if (features == null)
            {
                return;
            }

            foreach (var f in features)
            {
                // Features without a name are left out; each kept item stores its coordinate once
                // and shows placeholder text until UpdateDistanceItems runs.
                if (!string.IsNullOrEmpty(f.Name))
                {
                    DistanceItems.Add(new GpsDistanceItem()
                    {
                        Data = f,
                        Coordinate = f.GetCoordinate(),
                        DistanceText = TextResource.ValuePlaceholder
                    });
                }
            }
        }

        protected void UpdateDistanceItems()
        {
            if (DistanceItems == null)
            {
                return;
            }

            var userCoordinate = RoundGameManager.GetShotCoordinate();

            foreach (var item in DistanceItems)
            {
                string text = TextResource.ValuePlaceholder;

                // Without a shot coordinate every item falls back to the placeholder.
                if (userCoordinate.HasValue)
                {
                    // Each distance is measured from the shot coordinate to the stored feature
                    // coordinate, converted to the configured units and rounded to a whole number
                    // by the "#" format.
                    var objectDistance = Coordinate.GetDistance(userCoordinate.Value, item.Coordinate);
                    var value = RoundSettingsUtil.GetDistanceValue(RoundSettingsService, objectDistance);

                    text = string.Format("{0:#}", value);
                }

                item.DistanceText = text;
            }
        }

        protected void UpdateWeather()
        {
            if (_isUpdatingWeather)
            {
                return;
            }

            // The flag is set before the task starts, so a call that arrives while the task is
            // still queued also returns early.
            _isUpdatingWeather = true;

            Task.Run(async () =>
            {
                try
                {
                    Coordinate? shotCoordinate = RoundGameManager.GetShotCoordinate();
                    // With no shot coordinate the request is skipped, and the previous weather
                    // data stays in place with no view callback.
                    if (shotCoordinate.HasValue)
                    {
                        LatestWeatherData = await WeatherService.GetCurrentConditions(shotCoordinate.Value);
                        RunOnUiThread(ViewManager.OnGpsWeatherUpdated);
                    }
                }
                catch (Exception)
                {
                    RunOnUiThread(ViewManager.OnGpsWeatherUnvailable);
                }
               
                // The flag is cleared after both the success and the failure path, so the next
                // hole change can fetch again.
                _isUpdatingWeather = false;
            });
        }

        #endregion
    }
}
