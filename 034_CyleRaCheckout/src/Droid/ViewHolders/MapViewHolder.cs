/*
 * Shows a map in one row with a marker at a bound position. The map arrives asynchronously through
 * OnMapReady while the position arrives through Bind; SetMarker runs after both but acts only once
 * the map and the position are both present, so either order works.
 */
using Android.OS;
using Android.Views;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class MapViewHolder : RecyclerView.ViewHolder, IOnMapReadyCallback
    {
        public readonly MapView MapView;
        private GoogleMap mMap = null;
        private LatLng LatLng;
        private string MarkerName;
        public float MapZoomLevel { get; set; }= 13;
        public float MarkerHue { get; set; } = 0;

        public MapViewHolder(View view) : base(view)
        {
            MapView = view.FindViewById<MapView>(Resource.Id.map_view);
            // MapView needs its lifecycle forwarded; OnCreate with no saved state runs before
            // GetMapAsync and before any resume.
            MapView.OnCreate(null);
            MapView.GetMapAsync(this);
        }

        public void Bind(float lat, float lng, string markerName)
        {
            LatLng = new LatLng(lat, lng);
            MarkerName = markerName;
            // Resumes the map view on each bind so it renders while the row is shown.
            MapView?.OnResume();
            SetMarker();
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            mMap = googleMap;
            SetMarker();
        }

        /// <summary>
        /// Each call that passes the check moves the camera to the position at MapZoomLevel (13 by
        /// default) and adds another marker, whose info window is opened so the title shows without
        /// a tap.
        /// </summary>
        protected virtual void SetMarker()
        {
            if(mMap != null && LatLng != null)
            {
                mMap.UiSettings.MapToolbarEnabled = true;

                LatLng location = LatLng;
                CameraPosition cameraPosition = CameraPosition.InvokeBuilder()
                        .Target(location)
                        .Zoom(MapZoomLevel)
                        .Build();            
                mMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition));
            
                MarkerOptions markerOption = GetMarkerOptions(location, MarkerHue, MarkerName);
                Marker currentMarker = mMap.AddMarker(markerOption);

                currentMarker.ShowInfoWindow();
            }
        }

        public static MarkerOptions GetMarkerOptions(LatLng location, float hue, string title)
        {
            var markerOptions = new MarkerOptions();
            markerOptions.SetPosition(location);
            markerOptions.SetTitle(title);
            // Hue is in degrees on the color wheel; the default MarkerHue of 0 gives the red
            // marker.
            markerOptions.SetIcon(BitmapDescriptorFactory.DefaultMarker(hue));

            return markerOptions;
        }
    }
}
