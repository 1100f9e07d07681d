/*
 * Drives a golf scoring map with hole, center and shot pins plus two distance labels. On a hole
 * change, pins are placed from the round game manager's data, the viewport is aimed from shot to
 * hole, and the pins and labels are refreshed. Location fixes and settings changes repeat only the
 * refresh step. Drags go through snapping rules and then refresh the same way. The pin
 * coordinates, HideCenterItem, GreensFrontBackSpanMeters and MapViewPort are shared state between
 * these steps. Most steps stop early until all three pins hold valid coordinates. Game and
 * settings events are subscribed for the object's lifetime, and location updates only while the
 * view is active.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.AutoScoring.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System;
using Location = CyleRa.Compete.Device.Data.Models.LocationData;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScoringMapViewModel : Compete.Base.ViewModels.BaseViewModel
    {
        protected const float LocationUpdateInterval = 5f;
        /// <summary>
        /// A dragged hole pin snaps onto the course's hole coordinate inside this many yards.
        /// </summary>
        protected const double HoleSnapDistanceThresholdYards = 6;
        /// <summary>
        /// A dragged center pin snaps onto the current hole pin inside this many yards.
        /// </summary>
        protected const double CenterSnapDistanceThresholdYards = 25;
        /// <summary>
        /// Used twice in UpdatePinItems. It hides the center pin when the shot is within this many
        /// yards of the hole. It also asks for a center recalculation when the fairway point is
        /// within this many yards of the shot.
        /// </summary>
        protected const double CenterEnabledThresholdYards = 225;

        /// <summary>
        /// Filled by SetMapViewPort and read by UpdateLabelItems, where its altitude scales how far
        /// labels are pushed apart.
        /// </summary>
        public MapViewPort MapViewPort;

        protected IRoundScoringMapViewManager ViewManager { get; }
        protected IRoundGameManager RoundGameManager { get; }
        protected IRoundSettingsService RoundSettingsService { get; }
        protected IDeviceLocationManager LocationManager { get; }

        public MapPinItem HoleItem { get; }
        public MapPinItem CenterItem { get; }
        public MapPinItem ShotItem { get; }
        public MapLabelItem CenterBackItem { get; }
        public MapLabelItem CenterFrontItem { get; }

        /// <summary>
        /// Set by PlaceCenterItem for par 3 holes or an invalid center. UpdatePinItems combines it
        /// with the distance check to decide visibility.
        /// </summary>
        protected bool HideCenterItem { get; set; }
        /// <summary>
        /// Set per hole by SetGreensFrontBackSpan. GetHoleItemCoordinate uses half of it as the
        /// farthest a hole drag may go.
        /// </summary>
        protected double GreensFrontBackSpanMeters { get; set; }
        /// <summary>
        /// The two drag triggers call GenerateFeedback, and the recalculation trigger calls
        /// RecalculateCenterItem. All three are built with a 0.5 cooldown. Callers use TryFire
        /// while the condition holds and Reset once it clears.
        /// </summary>
        protected Compete.Library.Trigger HoleDragFeedbackTrigger { get; set; }
        protected Compete.Library.Trigger CenterDragFeedbackTrigger { get; set; }
        protected Compete.Library.Trigger RecalculateCenterTrigger { get; set; }

        /// <summary>
        /// A missing hole or shot coordinate is stored as Coordinate.Invalid(), which makes this
        /// false. The viewport, label and update steps then do nothing.
        /// </summary>
        protected bool CoordinatesValid
        {
            get
            {
                return ShotItem.Coordinate.IsValid &&
                    CenterItem.Coordinate.IsValid &&
                    HoleItem.Coordinate.IsValid;
            }
        }

        public RoundScoringMapViewModel(
            IRoundScoringMapViewManager viewManager,
            IRoundGameManager roundGameManager,
            IRoundSettingsService roundSettingsService,
            IDeviceLocationManager locationManager)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException(nameof(roundGameManager));
            RoundSettingsService = roundSettingsService ?? throw new ArgumentNullException(nameof(roundSettingsService));
            LocationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));

            // Only the hole and center pins start enabled. UpdatePinItems later ties the center
            // pin's Enabled flag to its Hidden flag.
            HoleItem = new GpsHolePinItem() { Enabled = true };
            CenterItem = new GpsCenterPinItem() { Enabled = true };
            ShotItem = new GpsShotPinItem() { Enabled = false };
            CenterBackItem = new GpsCenterBackLabelItem() { Enabled = false };
            CenterFrontItem = new GpsCenterFrontLabelItem() { Enabled = false };

            HoleDragFeedbackTrigger = new Compete.Library.Trigger(GenerateFeedback) { CooldownPeriod = 0.5 };
            CenterDragFeedbackTrigger = new Compete.Library.Trigger(GenerateFeedback) { CooldownPeriod = 0.5 };
            RecalculateCenterTrigger = new Compete.Library.Trigger(RecalculateCenterItem) { CooldownPeriod = 0.5 };

            // Removing before adding keeps each handler attached once. In C#, removing a handler
            // that was never added does nothing.
            UnregisterEvents();
            RegisterEvents();
        }

        public override void Dispose()
        {
            base.Dispose();

            UnregisterEvents();
        }

        public override void ViewActivated()
        {
            base.ViewActivated();

            // Removing before adding stops repeated activations from stacking handlers. This
            // matters because each fix triggers a full refresh.
            LocationManager.LocationUpdated -= OnLocationUpdated;
            LocationManager.LocationUpdated += OnLocationUpdated;
            LocationManager.StartUpdatingLocation();
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();

            LocationManager.StopUpdatingLocation();
            LocationManager.LocationUpdated -= OnLocationUpdated;
        }

        /// <summary>
        /// Replays the hole-change path. Pins are re-read from the game manager, and the center is
        /// re-placed with resetPlacement true, so any dragged positions are discarded.
        /// </summary>
        public void ResetMap()
        {
            OnSelectedHoleChanged(this, new EventArgs());
        }

        public virtual void HoleItemDragged(Coordinate coordinate)
        {
            HoleItem.Coordinate = GetHoleItemCoordinate(coordinate);

            // Passing false keeps a dragged center pin where it is on par 4+ holes. On par 3 or
            // unknown par, the center moves onto the new hole position.
            PlaceCenterItem(false);
            PlaceLabelItems();
            UpdateMapItems();
        }

        public virtual void CenterItemDragged(Coordinate coordinate)
        {
            CenterItem.Coordinate = GetCenterItemCoordinate(coordinate);

            PlaceLabelItems();
            UpdateMapItems();
        }

        #region Events
        protected void RegisterEvents()
        {
            RoundGameManager.RoundGameLoaded += OnRoundGameLoaded;
            RoundGameManager.SelectedHoleChanged += OnSelectedHoleChanged;
            RoundSettingsService.RoundSettingsChanged += OnRoundSettingsChanged;
        }

        protected void UnregisterEvents()
        {
            RoundGameManager.RoundGameLoaded -= OnRoundGameLoaded;
            RoundGameManager.SelectedHoleChanged -= OnSelectedHoleChanged;
            RoundSettingsService.RoundSettingsChanged -= OnRoundSettingsChanged;
        }

        protected virtual void OnRoundGameLoaded(object sender, EventArgs e)
        {
            // Do nothing in the base class
        }

        /// <summary>
        /// The recalculation trigger is reset so a new hole does not inherit its state. Pins must
        /// be placed before SetMapViewPort and UpdateMapItems, because both require valid
        /// coordinates.
        /// </summary>
        protected virtual void OnSelectedHoleChanged(object sender, EventArgs e)
        {
            RecalculateCenterTrigger.Reset();

            PlaceMapItems();
            SetMapViewPort();
            UpdateMapItems();
        }

        protected void OnRoundSettingsChanged(object sender, EventArgs e)
        {
            UpdateMapItems();
        }
        #endregion

        #region Methods
        protected virtual void SetMapViewPort()
        {
            if (!CoordinatesValid)
            {
                return;
            }

            // Worked example: for a shot 200 m from the hole, the altitude is about 662.8 and the
            // zoom stays fixed at 17.25.
            double distanceInMeters = Coordinate.GetDistance(ShotItem.Coordinate, HoleItem.Coordinate);

            double altitude = 3.3140015602111816 * distanceInMeters;
            float zoomLevel = 17.25f;

            MapViewPort.Center = Coordinate.GetMidPoint(ShotItem.Coordinate, HoleItem.Coordinate);
            // The heading is the bearing from shot to hole. UpdateLabelItems uses this heading to
            // push labels beyond the hole or behind the shot.
            MapViewPort.Heading = Coordinate.GetBearing(ShotItem.Coordinate, HoleItem.Coordinate);
            MapViewPort.Altitude = altitude;
            MapViewPort.ZoomLevel = zoomLevel;

            RunOnUiThread(ViewManager.OnMapViewPortUpdated);
        }

        protected virtual void PlaceMapItems()
        {
            PlacePinItems();
            PlaceLabelItems();
        }

        protected virtual void PlacePinItems()
        {
            // The span is computed first so hole drags for this hole are clamped against its own
            // green.
            SetGreensFrontBackSpan();

            HoleItem.Coordinate = RoundGameManager.GetHoleCoordinate() ?? Coordinate.Invalid();
            ShotItem.Coordinate = RoundGameManager.GetShotCoordinate() ?? Coordinate.Invalid();

            PlaceCenterItem(true);
        }

        /// <summary>
        /// A missing par becomes 0 and is handled like a par 3: the center pin goes onto the hole
        /// and is hidden. On par 4+ with resetPlacement, the center takes the fairway coordinate,
        /// or else the midpoint of shot and hole. Without reset, both the center coordinate and
        /// HideCenterItem keep their previous values. Whatever the path, an invalid center
        /// coordinate forces the pin hidden.
        /// </summary>
        protected virtual void PlaceCenterItem(bool resetPlacement)
        {
            Coordinate? initialCoordinate = null;
            int par = RoundGameManager.GetHolePar().GetValueOrDefault();

            if (par <= 3)
            {
                initialCoordinate = HoleItem.Coordinate;
                HideCenterItem = true;
            }
            else if (resetPlacement)
            {
                Coordinate centerCoordinate = RoundGameManager?.GetFairwayCoordinate() ?? Coordinate.Invalid();

                //Center coordinate
                if (centerCoordinate.IsValid)
                {
                    initialCoordinate = centerCoordinate;
                }
                else
                {
                    initialCoordinate = Coordinate.GetMidPoint(ShotItem.Coordinate, HoleItem.Coordinate);
                }

                HideCenterItem = false;
            }

            if (initialCoordinate.HasValue)
            {
                CenterItem.Coordinate = initialCoordinate.Value;
            }

            if (!CenterItem.Coordinate.IsValid)
            {
                HideCenterItem = true;
            }
        }

        /// <summary>
        /// These midpoint positions are defaults only. UpdateLabelItems may move either label
        /// closer to a pin, and a moved label keeps that position until this method runs again.
        /// </summary>
        protected virtual void PlaceLabelItems()
        {
            if (!CoordinatesValid)
            {
                return;
            }

            CenterBackItem.Coordinate = Coordinate.GetMidPoint(CenterItem.Coordinate, HoleItem.Coordinate);
            CenterFrontItem.Coordinate = Coordinate.GetMidPoint(ShotItem.Coordinate, CenterItem.Coordinate);
        }

        /// <summary>
        /// Pins are updated before labels because UpdatePinItems can move the center pin, and the
        /// label distances are measured from it.
        /// </summary>
        protected virtual void UpdateMapItems()
        {
            if (!CoordinatesValid)
            {
                return;
            }

            UpdatePinItems();
            UpdateLabelItems();
            RunOnUiThread(ViewManager.OnMapItemsUpdated);
        }

        /// <summary>
        /// When no fairway coordinate is returned, the center pin stands in for it. Worked example:
        /// the shot is 300 yd from the hole, and the fairway point is 180 yd from the shot and 130
        /// yd from the hole. The center stays shown because 300 is not below 225. Then 130 &gt; 300
        /// is false, but 180 &lt; 225 is true, so a recalculation is tried.
        /// </summary>
        protected virtual void UpdatePinItems()
        {
            Coordinate fairwayCoordinate = RoundGameManager?.GetFairwayCoordinate() ?? CenterItem.Coordinate;

            double distanceToHoleInYards = Units.MetersToYards(Coordinate.GetDistance(ShotItem.Coordinate, HoleItem.Coordinate));
            double distanceToFairwayInYards = Units.MetersToYards(Coordinate.GetDistance(ShotItem.Coordinate, fairwayCoordinate));
            double distanceFromFairwayToHoleInYards = Units.MetersToYards(Coordinate.GetDistance(fairwayCoordinate, HoleItem.Coordinate));

            bool tooCloseToHole = (distanceToHoleInYards < CenterEnabledThresholdYards);
            bool hideCenterItem = tooCloseToHole || HideCenterItem;

            bool tooFarFromHole = distanceFromFairwayToHoleInYards > distanceToHoleInYards;
            bool tooCloseToUser = distanceToFairwayInYards < CenterEnabledThresholdYards; 
            bool shouldRecalculateCenterItem = tooFarFromHole || tooCloseToUser;

            if (hideCenterItem)
            {
                CenterItem.Hidden = true;
                // A hidden center pin is parked on the hole pin, so the back label distance
                // becomes zero and UpdateLabelItems hides it.
                CenterItem.Coordinate = HoleItem.Coordinate;

                CenterCoordinateChanged();
            }
            else
            {
                if (shouldRecalculateCenterItem)
                {
                    RecalculateCenterTrigger.TryFire();
                }
                else
                {
                    RecalculateCenterTrigger.Reset();
                }

                CenterItem.Hidden = false;
            }
            CenterItem.Enabled = !CenterItem.Hidden;

            if (RoundGameManager.LastUserLocation != null)
            {
                double distanceToWalk = Coordinate.GetDistance(ShotItem.Coordinate, RoundGameManager.LastUserLocation.Coordinate);
                // The shot pin is hidden when it lies within 1 m of the last reported user
                // location.
                ShotItem.Hidden = distanceToWalk < 1;
            }
            else
            {
                ShotItem.Hidden = false;
            }
        }

        protected virtual void UpdateLabelItems()
        {
            double distanceToCenterInMeters = Coordinate.GetDistance(CenterItem.Coordinate, HoleItem.Coordinate);
            double? distanceToCenterInPreferredUnits = RoundSettingsUtil.GetDistanceValue(RoundSettingsService, distanceToCenterInMeters);

            double distanceToWalkInMeters = Coordinate.GetDistance(ShotItem.Coordinate, CenterItem.Coordinate);
            double? distanceToWalkInPreferredUnits = RoundSettingsUtil.GetDistanceValue(RoundSettingsService, distanceToWalkInMeters);

            string distanceLabelUnit = RoundSettingsUtil.GetDistanceUnitText(RoundSettingsService).ToUpper();

            // The "#" format drops decimals and prints nothing for zero or null. Labels also hide
            // below 5 m.
            CenterBackItem.TitleText = string.Format("{0:#}", distanceToCenterInPreferredUnits);
            CenterBackItem.SubtitleText = distanceLabelUnit;
            CenterBackItem.Hidden = distanceToCenterInMeters < 5;

            CenterFrontItem.TitleText = string.Format("{0:#}", distanceToWalkInPreferredUnits);
            CenterFrontItem.SubtitleText = distanceLabelUnit;
            CenterFrontItem.Hidden = distanceToWalkInMeters < 5;

            // Offset labels if too close
            double labelThreshold = 73.15 * (MapViewPort.Altitude / 1289.64);
            double labelOffset = 45.72 * (MapViewPort.Altitude / 1289.64);

            if (distanceToCenterInMeters < labelThreshold)
            {
                double headingDegreesTowardNorth = MapViewPort.Heading;
                double labelOffsetDistance = labelOffset + 5;

                // The back label is pushed beyond the hole along the shot-to-hole heading, with 5
                // m added so it clears the hole pin.
                Coordinate offsetCoordinate = Coordinate.OffsetCoordinateWithHeading(HoleItem.Coordinate, labelOffsetDistance, headingDegreesTowardNorth);
                CenterBackItem.Coordinate = offsetCoordinate;
            }

            if (distanceToWalkInMeters < labelThreshold)
            {
                // The front label is pushed the other way, behind the shot pin, so the two labels
                // do not overlap when distances are short.
                double headingDegreesAwayFromNorth = AngleMath.DegreesInvert(MapViewPort.Heading);
                double labelOffsetDistance = labelOffset;

                Coordinate offsetCoordinate = Coordinate.OffsetCoordinateWithHeading(ShotItem.Coordinate, labelOffsetDistance, headingDegreesAwayFromNorth);
                CenterFrontItem.Coordinate = offsetCoordinate;
            }
        }

        /// <summary>
        /// Moves the center to the shot-to-hole midpoint and re-centers the labels. It is reached
        /// only through RecalculateCenterTrigger.
        /// </summary>
        protected virtual void RecalculateCenterItem()
        {
            Coordinate midPoint = Coordinate.GetMidPoint(ShotItem.Coordinate, HoleItem.Coordinate);
            CenterItem.Coordinate = midPoint;

            CenterCoordinateChanged();
        }

        /// <summary>
        /// With no course hole coordinate, any drag is accepted. Otherwise a drop inside 6 yd snaps
        /// onto the course hole. A drop beyond half the span returns the pin's current coordinate,
        /// so the pin stays put. Worked example with the default span of 36.576: a drop 4 away
        /// snaps, one 10 away is accepted, and one 20 away exceeds 18.288 and is refused.
        /// </summary>
        protected virtual Coordinate GetHoleItemCoordinate(Coordinate proposedCoordinate)
        {
            Coordinate? holeCoordinate = RoundGameManager.GetHoleCoordinate();
            if (holeCoordinate.HasValue)
            {
                // snap to the hole coordinate when close to it
                double distanceInYards = Units.MetersToYards(Coordinate.GetDistance(proposedCoordinate, holeCoordinate.Value));
                if (distanceInYards < HoleSnapDistanceThresholdYards)
                {
                    HoleDragFeedbackTrigger.TryFire();
                    return holeCoordinate.Value;
                }

                // clamp the coordinate to half the span between the greens front and back coordinates
                if (distanceInYards > (GreensFrontBackSpanMeters / 2.0))
                {
                    HoleDragFeedbackTrigger.TryFire();
                    return HoleItem.Coordinate;
                }
            }

            HoleDragFeedbackTrigger.Reset();
            return proposedCoordinate;
        }

        /// <summary>
        /// Measures from the current hole pin, which may have been dragged, rather than from the
        /// course's hole coordinate.
        /// </summary>
        protected virtual Coordinate GetCenterItemCoordinate(Coordinate proposedCoordinate)
        {
            Coordinate? holeCoordinate = HoleItem.Coordinate;
            if (holeCoordinate.HasValue)
            {
                // snap to the hole coordinate when close to it
                double distanceInYards = Units.MetersToYards(Coordinate.GetDistance(proposedCoordinate, holeCoordinate.Value));
                if (distanceInYards < CenterSnapDistanceThresholdYards)
                {
                    CenterDragFeedbackTrigger.TryFire();
                    return holeCoordinate.Value;
                }
            }

            CenterDragFeedbackTrigger.Reset();
            return proposedCoordinate;
        }

        protected virtual void CenterCoordinateChanged()
        {
            PlaceLabelItems();
        }

        protected virtual void SetGreensFrontBackSpan()
        {
            HoleFeature feature = RoundGameManager.GetHoleFeature();

            Coordinate? front = feature?.GreenFront?.GetCoordinate();
            Coordinate? back = feature?.GreenBack?.GetCoordinate();

            if (front != null && back != null)
            {
                // Widens the measured green length by one eighth, so a 32 m front-to-back span
                // becomes 36 m.
                GreensFrontBackSpanMeters = (Coordinate.GetDistance(front.Value, back.Value) * 1.125);
            }
            else
            {
                // default to 40 yards
                GreensFrontBackSpanMeters = Units.YardsToMeters(40);
            }
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Stores the fix on the game manager, then re-reads the shot pin and refreshes. The center
        /// pin is not re-placed here and changes only through the hide and recalculation rules in
        /// UpdatePinItems.
        /// </summary>
        protected void OnLocationUpdated(object sender, Location locationData)
        {
            RoundGameManager.LastUserLocation = locationData;
            ShotItem.Coordinate = RoundGameManager.GetShotCoordinate() ?? Coordinate.Invalid();

            PlaceLabelItems();
            UpdateMapItems();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Shared by both drag triggers. The haptic call is sent to the UI thread because the
        /// triggers may fire from drag handling elsewhere.
        /// </summary>
        protected void GenerateFeedback()
        {
            RunOnUiThread(ViewManager.EmitHapticFeedback);
        }
        #endregion
    }
}
