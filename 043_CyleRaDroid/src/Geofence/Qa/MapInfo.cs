/*
 * Wraps a Google Maps map so callers get the camera's center and a visible radius in miles rather
 * than raw map events. The constructor subscribes to the map's camera-change, camera-move-start
 * and marker-click events and forwards each one to an optional callback set through the write-only
 * action properties. On a camera change, Center and RadiusMiles are refreshed first and only then
 * reported, so the callback and the properties agree. UpdateCamera works the other way: it turns
 * bounds into a camera move and, unless forced, widens small bounds to a fixed radius through
 * GetBoundsByRadius.
 */
using System;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Cylera.Mobile.TeetimeResult.Droid;

namespace CyleRa.Droid.Geofence.Qa
{
    public class MapInfo
    {
        public LatLng Center { get; private set; }

        public double RadiusMiles { get; private set; }

        /// <summary>
        /// Rounds up to whole miles before the int cast, so 3.2 gives 4 and 3.0 stays 3.
        /// </summary>
        public double RadiusMilesRounded => ((int)Math.Ceiling(this.RadiusMiles));

        protected Android.App.Activity Context { get; set; }

        protected Android.Gms.Maps.GoogleMap Map { get; set; }

        /// <summary>
        /// Each callback can only be set from outside and stays null until then; the ?. calls in
        /// the handlers skip it while it is unset.
        /// </summary>
        public Action<LatLng, double> OnMapRegionChanged { private get; set; }

        public Action OnCameraMoveStarted { private get; set; }

        public Action<Marker> OnMarkerClick { private get; set; }

        public MapInfo(GoogleMap googleMap, Activity context)
        {
            this.Context = context;
            this.Map = googleMap;

            // Center and RadiusMiles are only assigned here, so they keep their default values
            // until the first camera change fires.
            googleMap.CameraChange += (sender, e) =>
            {
                this.Center = googleMap.CameraPosition.Target;

                var mapBounds = googleMap.Projection.VisibleRegion;
                this.RadiusMiles = this.GetRadius(mapBounds.LatLngBounds);

                this.OnMapRegionChanged?.Invoke(this.Center, this.RadiusMiles);
            };

            googleMap.CameraMoveStarted += (sender, e) =>
            {
                this.OnCameraMoveStarted?.Invoke();
            };

            googleMap.MarkerClick += (sender, e) =>
            {
                this.OnMarkerClick?.Invoke(e.Marker);
            };
        }

        /// <summary>
        /// The radius is in meters, matching the meters-based ComputeOffset, with headings in
        /// degrees: 0 is north, 90 east, 180 south and 270 west. The box built from these four
        /// points just encloses a circle of that radius around the center.
        /// </summary>
        protected virtual LatLngBounds GetBoundsByRadius(LatLng center, double radius)
        {
            var boundsBuilder = new LatLngBounds.Builder();
            boundsBuilder.Include(Com.Google.Maps.Android.SphericalUtil.ComputeOffset(center, radius, 0));
            boundsBuilder.Include(Com.Google.Maps.Android.SphericalUtil.ComputeOffset(center, radius, 90d));
            boundsBuilder.Include(Com.Google.Maps.Android.SphericalUtil.ComputeOffset(center, radius, 180d));
            boundsBuilder.Include(Com.Google.Maps.Android.SphericalUtil.ComputeOffset(center, radius, 270d));
            var bounds = boundsBuilder.Build();

            return bounds;
        }

        /// <summary>
        /// Takes two half-extents of the bounds: center to the west edge along the center latitude,
        /// and center to the north edge along the center longitude. The smaller one is kept, so the
        /// circle fits inside the visible rectangle. For a region 6 km wide and 4 km tall, this
        /// gives 3 km and 2 km, so 2 km, which is then converted to miles.
        /// </summary>
        protected virtual double GetRadius(LatLngBounds bounds)
        {
            var northeast = bounds.Northeast;
            var southwest = bounds.Southwest;

            var centerLocation = new Android.Locations.Location("center")
            {
                Latitude = bounds.Center.Latitude,
                Longitude = bounds.Center.Longitude
            };
            var midLeftLocation = new Android.Locations.Location("midLeftPoint")
            {
                Latitude = bounds.Center.Latitude,
                Longitude = southwest.Longitude
            };
            var midTopLocation = new Android.Locations.Location("midTopPoint")
            {
                Latitude = northeast.Latitude,
                Longitude = bounds.Center.Longitude
            };

            var horizontalMeters = centerLocation.DistanceTo(midLeftLocation);
            var verticalMeters = centerLocation.DistanceTo(midTopLocation);

            var mapRegionRadius = horizontalMeters > verticalMeters ? verticalMeters : horizontalMeters;

            var miles = Cylera.Mobile.TeetimeResult.Droid.ConvertDistance.ConvertMetersToMiles(mapRegionRadius);
            return miles;
        }

        public virtual void UpdateCamera(LatLngBounds bounds, bool animate = false, int padding = 50, bool forceRadius = false)
        {
            // Unless forceRadius is set, bounds with a radius of 10 miles or less are replaced by
            // bounds 10 miles around the same center. 10 miles is converted to kilometers and then
            // times 1000 to meters, the unit GetBoundsByRadius expects. Only the else branch
            // converts padding from dp to pixels; in the widened case the padding value is passed
            // on as given.
            if (!forceRadius && this.GetRadius(bounds) <= 10)
            {
                var newRadius = Cylera.Mobile.TeetimeResult.Droid.ConvertDistance.ConvertMilesToKilometers(10) * 1000;
                bounds = this.GetBoundsByRadius(bounds.Center, newRadius);
            }
            else
            {
                padding = Cylera.Mobile.TeetimeResult.Droid.Views.Utils.UiUtils.DipToPx(this.Context, padding);
            }

            // Both paths fit the bounds plus padding into the view; animate only chooses an
            // animated move over an immediate jump.
            if (animate)
            {
                this.Map.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(bounds, padding));
            }
            else
            {
                this.Map.MoveCamera(CameraUpdateFactory.NewLatLngBounds(bounds, padding));
            }
        }

    }
}
