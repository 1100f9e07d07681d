/*
 * Wraps a GoogleMap so the UI hears about region changes, marker taps and the start of camera
 * moves, and can move the camera to a set of bounds. The constructor hooks the map's events. Each
 * camera change stores the camera target as Center, turns the visible bounds into a radius in
 * miles with GetRadius, and passes both to OnMapRegionChanged. UpdateCamera reuses GetRadius to
 * judge whether the requested bounds are small. If they are, it replaces them with a ten-mile
 * circle built by GetBoundsByRadius.
 */
using System;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Com.Google.Maps.Android;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public class MapInfo
    {
        public LatLng Center
        {
            get;
            private set;
        }

        public double RadiusMiles
        {
            get;
            private set;
        }

        public double RadiusMilesRounded
        {
            // Rounds up, not to nearest: a radius of 3.2 miles gives 4, and an exact 5.0 stays 5.
            get => (int)Math.Ceiling(RadiusMiles);
        }

        Activity Context
        {
            get;
            set;
        }

        GoogleMap Map
        {
            get;
            set;
        }

        /// <summary>
        /// The ui will provide this function 
        /// </summary>
        public Action<LatLng, double> OnMapRegionChanged
        {
            private get;
            set;
        }

        public Action OnCameraMoveStarted
        {
            private get;
            set;
        }

        public Action<Marker> OnMarkerClick
        {
            private get;
            set;
        }

        public MapInfo(GoogleMap googleMap, Activity context)
        {
            Context = context;
            Map = googleMap;

            // Center and RadiusMiles are set only here, so they hold the last settled view and
            // keep their defaults until the first camera change.
            googleMap.CameraChange += (sender, e) =>
            {
                Center = googleMap.CameraPosition.Target;

                var bounds = googleMap.Projection.VisibleRegion;
                RadiusMiles = GetRadius(bounds.LatLngBounds);
                OnMapRegionChanged?.Invoke(Center, RadiusMiles);
            };

            googleMap.MarkerClick += (sender, e) =>
            {
                OnMarkerClick.Invoke(e.Marker);
                // Marking the event handled stops the map's default marker behaviour, such as
                // moving to the marker and showing its info window.
                e.Handled = true;
            };

            googleMap.CameraMoveStarted += (sender, e) =>
            {
                OnCameraMoveStarted?.Invoke();
            };
        }

        /// <summary>
        /// From a "Center"
        /// Compute the bounds from that
        /// </summary>
        /// <param name="radius"> in meters</param>
        LatLngBounds GetBoundsByRadius(LatLng center, double radius)
        {
            // Offsets the center by the radius toward headings 0, 90, 180 and 270 degrees; the
            // bounds that include these four points form the square that encloses the circle.
            var north = SphericalUtil.ComputeOffset(center, radius, 0);
            var east = SphericalUtil.ComputeOffset(center, radius, 90);
            var south = SphericalUtil.ComputeOffset(center, radius, 180);
            var west = SphericalUtil.ComputeOffset(center, radius, 270);
            var bounds = new LatLngBounds.Builder()
                                         .Include(north)
                                         .Include(east)
                                         .Include(south)
                                         .Include(west)
                                         .Build();
            return bounds;
        }


        /// <summary>
        /// From the bounds of the map.
        /// Calculate, in miles, the shorter distance from the center to the west edge or to the north edge
        /// </summary>
        double GetRadius(LatLngBounds bounds)
        {
            var ne = bounds.Northeast;
            var sw = bounds.Southwest;

            // Both edge points share a coordinate with bounds.Center, so the two distances are
            // half the height and half the width of the bounds in meters; a region 30 km wide and
            // 20 km tall gives 10,000 m, about 6.2 miles.
            Location locationCenter = new Location("center")
            {
                Latitude = bounds.Center.Latitude,
                Longitude = bounds.Center.Longitude
            };

            Location locationMidLeft = new Location("midLeftPoint")
            {
                Latitude = bounds.Center.Latitude,
                Longitude = sw.Longitude
            };

            Location locationMidTop = new Location("midTopPoint")
            {
                Latitude = ne.Latitude,
                Longitude = bounds.Center.Longitude
            };

            //distance between the center and the west point
            float distanceValueMidLeftPoint = locationCenter.DistanceTo(locationMidLeft);

            //distance between the center and the north point
            float distanceValueMidTopPoint = locationCenter.DistanceTo(locationMidTop);

            //Pick the lowest distance of the 2
            float distanceValue = distanceValueMidLeftPoint > distanceValueMidTopPoint ? distanceValueMidTopPoint : distanceValueMidLeftPoint;

            //Convert to miles
            var rDistanceInMiles = ConvertDistance.ConvertMetersToMiles(distanceValue);

            return rDistanceInMiles;
        }

        /// <summary>
        /// Moves the map camera to specified area.
        /// </summary>
        /// <param name="bounds"></param>
        /// <param name="padding"></param>
        public void UpdateCamera(LatLngBounds bounds, int padding = 50)
        {
            // Bounds whose smaller half-extent is 10 miles or less are widened to a 10-mile circle
            // around their center, converted to meters for GetBoundsByRadius; bounds 4 miles
            // across (radius 2) become bounds 20 miles across.
            if (GetRadius(bounds) <= 10)
            {
                bounds = GetBoundsByRadius(bounds.Center, ConvertDistance.ConvertMilesToKilometers(10) * 1000);
                Map.MoveCamera(CameraUpdateFactory.NewLatLngBounds(bounds, padding));
            }
            else
            {
                // Padding is given in dp and converted to pixels before the larger bounds are
                // shown.
                padding = UiUtils.DipToPx(Context, padding);
                var update = CameraUpdateFactory.NewLatLngBounds(bounds, padding);
                Map.MoveCamera(update);
            }
        }
    }
}
