/*
 * Displays one hole on a hybrid map under a full-size overlay and keeps the view framed between
 * the shooter's position and the green centre. The host supplies the current round through
 * GetGpsRound, calls RefreshMap when hole data changes and calls OnUserLocationUpdate as the
 * position moves. Both methods read positions from the round and push them into CustomHoleMap,
 * whose Center and DefaultCenter together record whether the view still sits at the computed hole
 * centre. RefreshMap also replaces the pins with a single hole pin and zooms to half the
 * shooter-to-green distance. CustomHoleMap exposes midpoints and rounded distances between tee,
 * centre and hole, and raises an event before each refresh.
 */
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Service.RoundScoring;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace CyleRa.CoursePlay.XForm
{
	public class GpsMap : ContentPage
	{
        private CustomHoleMap map;
        /// <summary>
        /// This factor is applied to the squared distance, so the shooter must be within about 0.95
        /// (the square root of 0.9) of the centre's distance to the hole before the view recentres.
        /// </summary>
        public static float ResetCenterToShootingDistanceMultiplier = 0.9f;
        private int holeSelected;
        private HoleFeatureCoordinates holeFeatureCoordinates;

        /// <summary>
        /// Compares squared planar distances in degrees, which avoids square roots but treats a
        /// degree of latitude and a degree of longitude as the same length. Example: a centre 0.01°
        /// from the hole gives 0.0001, and times 0.9 that is 0.00009; a shooter 0.0094° away gives
        /// 0.00008836, which is smaller, so the result is true.
        /// </summary>
        public static bool IsShootingCloserThanCenter(double sLat, double sLng, double cLat, double cLng, double hLat, double hLng)
        {
            var shooterToHoleSquare = SimpleDistanceSquared(sLat, sLng, hLat, hLng);
            var centerToHoleSquare = SimpleDistanceSquared(cLat, cLng, hLat, hLng);
            return shooterToHoleSquare < centerToHoleSquare * ResetCenterToShootingDistanceMultiplier;
        }

        /// <summary>
        /// The result is in squared degrees and only suits ordering two distances, not reporting
        /// one.
        /// </summary>
        public static double SimpleDistanceSquared(double lat1, double lng1, double lat2, double lng2)
        {
            var distLat = (lat1 - lat2);
            var distLng = (lng1 - lng2);
            return distLat * distLat + distLng * distLng;
        }

        public Func<IGpsRound> GetGpsRound { get; set; }

        /// <summary>
        /// The delegate is invoked on every read, so GetGpsRound must be set before RefreshMap or
        /// OnUserLocationUpdate; if it is null, Round is null and those methods throw when they
        /// dereference it.
        /// </summary>
        private IGpsRound Round => GetGpsRound?.Invoke();

        public GpsMap ()
		{
            var content = new ContentView();

            map = new CustomHoleMap
            {
                IsShowingUser = true,
                MapType = Xamarin.Forms.Maps.MapType.Hybrid,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
            };
            var mapLayout = new RelativeLayout();
            // The map and the overlay share the same full-size constraints at the origin; the
            // overlay is added second, so it sits above the map.
            mapLayout.Children.Add(map, Constraint.Constant(0), Constraint.Constant(0),
                Constraint.RelativeToParent((parent) =>
                {
                    return parent.Width;
                }), Constraint.RelativeToParent((parent) =>
                {
                        return parent.Height;
                }));
            var boxLayout = new TouchDetectorFrame
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
            };

            mapLayout.Children.Add(boxLayout, Constraint.Constant(0), Constraint.Constant(0), 
                Constraint.RelativeToParent((parent) =>
                {
                    return parent.Width;
                }), Constraint.RelativeToParent((parent) =>
                {
                    return parent.Height;
                }));
            Content = mapLayout;
        }

        public void OnUserLocationUpdate()
        {
            var shooterPosition = Round.GetHoleShotLocation();
            var oldTeePosition = map.TeePosition;
            // Acts only when the shot location differs by more than 1e-11 degrees in either axis
            // from the tee position already on the map; otherwise nothing runs, including the
            // markup update.
            if (Math.Abs(shooterPosition.Lat - oldTeePosition.Latitude) > 0.00000000001 || Math.Abs(shooterPosition.Lng - oldTeePosition.Longitude) > 0.00000000001)
            {
                map.TeePosition = new Xamarin.Forms.Maps.Position(shooterPosition.Lat, shooterPosition.Lng);
                // While Center still equals DefaultCenter, it holds the value SetCenterPosition
                // last wrote, so recentring cannot replace a different view.
                if (map.Center == map.DefaultCenter) // if center is default, set center
                {
                    // this will trigger a map move when user position updates, so we only do this when default center is set at first
                    SetCenterPosition();
                }
                else
                {
                    var holePosition = map.HolePosition;
                    var center = map.Center;
                    // Otherwise the view recentres only once the shooter is clearly nearer the
                    // hole than the current centre is.
                    if (IsShootingCloserThanCenter(shooterPosition.Lat, shooterPosition.Lng, center.Latitude, center.Longitude, holePosition.Latitude, holePosition.Longitude))
                    {
                        // reset to default position if near
                        SetCenterPosition();
                    }
                }
                // Skipped when no MapController has been attached.
                map.MapController?.UpdateMapMarkup();
            }
        }

        protected virtual void SetCenterPosition()
        {
            // Asks the round for the centre of the selected hole, reading Round twice.
            var center = Round.CalculateHoleCenterCoordinates(Round.HoleNumberSelected);
            var point = new Position(center.Lat, center.Lng);
            map.Center = point;
            // Storing the same value in both makes the Center == DefaultCenter checks true until
            // Center is assigned elsewhere.
            map.DefaultCenter = map.Center;
        }

        public void RefreshMap(bool forceRefresh = false)
        {
            // Raised before any map property changes, so subscribers still see the previous round
            // and positions.
            map.TriggerPreDataChange(forceRefresh);

            map.Round = Round;
            holeSelected = Round.HoleNumberSelected;
            holeFeatureCoordinates = Round.HoleFeatureCoordinates;
            var shooterPosition = Round.GetHoleShotLocation();
            map.HolePosition = new Xamarin.Forms.Maps.Position(holeFeatureCoordinates.GreenCenter.Lat, holeFeatureCoordinates.GreenCenter.Lng);
            map.TeePosition = new Xamarin.Forms.Maps.Position(shooterPosition.Lat, shooterPosition.Lng);
            // A normal refresh always recentres, and a forced one recentres only if the centre is
            // still the default. Example: forceRefresh false gives true; forceRefresh true with a
            // moved centre gives false and keeps the view.
            bool doMoveCenter = !forceRefresh || map.Center == map.DefaultCenter;
            if (doMoveCenter)
            {
                SetCenterPosition(); // ex: from no position to position available
            }
            // distance
            map.DistanceUnit = Round.DistanceUnit;
            var dUnitM = DistanceUnit.Meter;
            // Measured in metres whatever Round.DistanceUnit is, because Distance.FromMeters below
            // expects metres.
            var d = GeoUtil.Distance(shooterPosition.Lat, shooterPosition.Lng, holeFeatureCoordinates.GreenCenter.Lat, holeFeatureCoordinates.GreenCenter.Lng, dUnitM);
            // map
            map.CustomPins = new List<CustomHolePin>
            {
                MakeHolePin(CustomPinType.Hole, map.HolePosition),
            };
            // Pins is emptied and refilled from CustomPins, which now holds only the hole pin.
            map.Pins.Clear(); // if old user location pin is displayed, remove it
            foreach (var cpin in map.CustomPins)
            {
                map.Pins.Add(cpin);
            }

            // Radius takes the metre distance d, halves it and passes it to FromMeters, so 300 m
            // gives a 150-metre radius.
            var mapSpan = MapSpan.FromCenterAndRadius(map.Center, Distance.FromMeters(d / 2));
            // Zooms around map.Center, which stays at its old value when a forced refresh skipped
            // recentring.
            map.MoveToRegion(mapSpan);
        }
        protected CustomHolePin MakeHolePin(CustomPinType type, Position position) => new CustomHolePin {PinType=type, Position=position, Label=string.Empty};

    }
    public class CustomHoleMap : Map
    {
        public IGpsRound Round { get; set; }
        public IMapController MapController { get; set; }

        public event EventHandler<BoolEventArgs> OnPreDataChangeEvent;

        public Position TeePosition { get; set; }
        public Position Center { get; set; }
        public Position HolePosition { get; set; }
        public DistanceUnit DistanceUnit { get; set; }
        public Position DefaultCenter { get; set; }

        /// <summary>
        /// The point halfway between the tee and the current centre.
        /// </summary>
        public Position CenterDown
        {
            get
            {
                var (MidPointLat, MidPointLng) = GeoUtil.MidPoint(TeePosition.Latitude, TeePosition.Longitude, Center.Latitude, Center.Longitude);
                return new Position(MidPointLat, MidPointLng);
            }
        }
        /// <summary>
        /// The point halfway between the hole and the current centre.
        /// </summary>
        public Position CenterUp
        {
            get
            {
                var (MidPointLat, MidPointLng) = GeoUtil.MidPoint(HolePosition.Latitude, HolePosition.Longitude, Center.Latitude, Center.Longitude);
                return new Position(MidPointLat, MidPointLng);
            }
        }
        /// <summary>
        /// The tee-to-centre distance in DistanceUnit, rounded to whole units, so 148.6 becomes
        /// 149.
        /// </summary>
        public double CenterDownDistance { get
            {
                var distance = GeoUtil.Distance(TeePosition.Latitude, TeePosition.Longitude, Center.Latitude, Center.Longitude, DistanceUnit);
                return Math.Round(distance, 0);
            }
        }
        /// <summary>
        /// The hole-to-centre distance, measured and rounded the same way.
        /// </summary>
        public double CenterUpDistance { get
            {
                var distance = GeoUtil.Distance(HolePosition.Latitude, HolePosition.Longitude, Center.Latitude, Center.Longitude, DistanceUnit);
                return Math.Round(distance, 0);
            }
        }
        public IList<CustomHolePin> CustomPins { get; set; }

        /// <summary>
        /// Wraps forceRefresh in BoolEventArgs; nothing is raised when there are no subscribers.
        /// </summary>
        internal void TriggerPreDataChange(bool forceRefresh)
        {
            OnPreDataChangeEvent?.Invoke(this, new BoolEventArgs(forceRefresh));
        }
    }
    public class CustomHolePin : Pin
    {

        public CustomPinType PinType { get; set; }
        /// <summary>
        /// Returns the enum member's name, so pins of the same type share an id.
        /// </summary>
        public string PinId => PinType.ToString();
    }

    // fake a frame to pop above the map supposedly using content
    public class TouchDetectorFrame : ContentView
    {


        public TouchDetectorFrame ()
		{
		}

	}
}
