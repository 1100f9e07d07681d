// Stands in for Google Play services maps (Xamarin.GooglePlayServices.Maps), the Android maps
// utility library (Com.Google.Maps.Android: SphericalUtil, marker clustering, IconGenerator) and
// Android.Locations.Location. A map fragment or view hands a map to its ready callback on the main
// looper; the map keeps its camera, padding, UI settings and markers and tells its camera and
// marker listeners; nothing is drawn. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Gms.Maps.Model
{
    [Register ("com/google/android/gms/maps/model/LatLng", DoNotGenerateAcw = true)]
    public sealed partial class LatLng : Java.Lang.Object
    {
        public LatLng (double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    /// <summary>A latitude/longitude box between its south-west and north-east corners.</summary>
    [Register ("com/google/android/gms/maps/model/LatLngBounds", DoNotGenerateAcw = true)]
    public sealed partial class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds (LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }
        public LatLng Northeast { get; }

        public LatLng Center => new LatLng ((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        public bool Contains (LatLng point) => point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude
            && point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;

        [Register ("com/google/android/gms/maps/model/LatLngBounds$Builder", DoNotGenerateAcw = true)]
        public sealed partial class Builder : Java.Lang.Object
        {
            double south = double.PositiveInfinity, north = double.NegativeInfinity;
            double west = double.PositiveInfinity, east = double.NegativeInfinity;

            public Builder Include (LatLng point)
            {
                south = Math.Min (south, point.Latitude);
                north = Math.Max (north, point.Latitude);
                west = Math.Min (west, point.Longitude);
                east = Math.Max (east, point.Longitude);
                return this;
            }

            /// <summary>Throws when no point was included, as the library does.</summary>
            public LatLngBounds Build ()
            {
                if (double.IsInfinity (south))
                    throw new Java.Lang.IllegalStateException ("no included points");
                return new LatLngBounds (new LatLng (south, west), new LatLng (north, east));
            }
        }
    }

    [Register ("com/google/android/gms/maps/model/VisibleRegion", DoNotGenerateAcw = true)]
    public sealed partial class VisibleRegion : Java.Lang.Object
    {
        internal VisibleRegion (LatLngBounds bounds) { LatLngBounds = bounds; }

        public LatLngBounds LatLngBounds { get; }
    }

    [Register ("com/google/android/gms/maps/model/BitmapDescriptor", DoNotGenerateAcw = true)]
    public sealed partial class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor (Android.Graphics.Bitmap bitmap, float hue)
        {
            Bitmap = bitmap;
            Hue = hue;
        }

        internal Android.Graphics.Bitmap Bitmap { get; }
        public float Hue { get; }
    }

    public static partial class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker (float hue) => new BitmapDescriptor (null, hue);

        public static BitmapDescriptor FromBitmap (Android.Graphics.Bitmap image) => new BitmapDescriptor (image, 0);
    }

    [Register ("com/google/android/gms/maps/model/MarkerOptions", DoNotGenerateAcw = true)]
    public partial class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }

        public MarkerOptions SetPosition (LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle (string title) { Title = title; return this; }
        public MarkerOptions SetSnippet (string snippet) { Snippet = snippet; return this; }
        public MarkerOptions SetIcon (BitmapDescriptor icon) { Icon = icon; return this; }
    }

    [Register ("com/google/android/gms/maps/model/Marker", DoNotGenerateAcw = true)]
    public sealed partial class Marker : Java.Lang.Object
    {
        internal Marker (MarkerOptions options)
        {
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
            Icon = options.Icon;
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public float ZIndex { get; set; }
        public BitmapDescriptor Icon { get; private set; }
        public bool IsInfoWindowShown { get; private set; }

        public void SetIcon (BitmapDescriptor icon) => Icon = icon;
        public void ShowInfoWindow () => IsInfoWindowShown = true;
        public void HideInfoWindow () => IsInfoWindowShown = false;
    }

    [Register ("com/google/android/gms/maps/model/CameraPosition", DoNotGenerateAcw = true)]
    public sealed partial class CameraPosition : Java.Lang.Object
    {
        internal CameraPosition (LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }
        public float Zoom { get; }

        public static Builder InvokeBuilder () => new Builder ();

        public sealed partial class Builder : Java.Lang.Object
        {
            LatLng target;
            float zoom;

            public Builder Target (LatLng location) { target = location; return this; }
            public Builder Zoom (float value) { zoom = value; return this; }
            public CameraPosition Build () => new CameraPosition (target, zoom);
        }
    }
}

namespace Android.Gms.Maps
{
    using Android.Gms.Maps.Model;

    public partial interface IOnMapReadyCallback : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnMapReady (GoogleMap googleMap);
    }

    /// <summary>Where the camera goes: a position, a point kept at the current zoom, or a box to fit.</summary>
    [Register ("com/google/android/gms/maps/CameraUpdate", DoNotGenerateAcw = true)]
    public sealed partial class CameraUpdate : Java.Lang.Object
    {
        internal CameraPosition Position { get; set; }
        internal LatLng Target { get; set; }
        internal LatLngBounds Bounds { get; set; }
    }

    public static partial class CameraUpdateFactory
    {
        public static CameraUpdate NewCameraPosition (CameraPosition cameraPosition) => new CameraUpdate { Position = cameraPosition };

        public static CameraUpdate NewLatLng (LatLng latLng) => new CameraUpdate { Target = latLng };

        public static CameraUpdate NewLatLngBounds (LatLngBounds bounds, int padding) => new CameraUpdate { Bounds = bounds };
    }

    [Register ("com/google/android/gms/maps/GoogleMapOptions", DoNotGenerateAcw = true)]
    public sealed partial class GoogleMapOptions : Java.Lang.Object
    {
        internal bool ZoomControlsEnabled { get; private set; } = true;
        internal bool CompassEnabled { get; private set; } = true;
        internal bool MapToolbarEnabled { get; private set; } = true;

        public GoogleMapOptions InvokeZoomControlsEnabled (bool enabled) { ZoomControlsEnabled = enabled; return this; }
        public GoogleMapOptions InvokeCompassEnabled (bool enabled) { CompassEnabled = enabled; return this; }
        public GoogleMapOptions InvokeMapToolbarEnabled (bool enabled) { MapToolbarEnabled = enabled; return this; }
    }

    [Register ("com/google/android/gms/maps/UiSettings", DoNotGenerateAcw = true)]
    public sealed partial class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; } = true;
        public bool CompassEnabled { get; set; } = true;
        public bool MapToolbarEnabled { get; set; } = true;
        public bool AllGesturesEnabled { get; private set; } = true;

        public void SetAllGesturesEnabled (bool enabled) => AllGesturesEnabled = enabled;
    }

    [Register ("com/google/android/gms/maps/Projection", DoNotGenerateAcw = true)]
    public sealed partial class Projection : Java.Lang.Object
    {
        internal Projection (VisibleRegion visibleRegion) { VisibleRegion = visibleRegion; }

        public VisibleRegion VisibleRegion { get; }
    }

    [Register ("com/google/android/gms/maps/GoogleMap$CancelableCallback", "", "Android.Gms.Maps.GoogleMap/ICancelableCallbackInvoker")]
    public partial interface ICancelableCallback : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnCancel ();
        void OnFinish ();
    }

    /// <summary>
    /// The map: the camera moves at once (animations included) and tells CameraMoveStarted, then
    /// CameraChange; the visible box follows the camera, keeping its size when only the centre moves.
    /// </summary>
    [Register ("com/google/android/gms/maps/GoogleMap", DoNotGenerateAcw = true)]
    public sealed partial class GoogleMap : Java.Lang.Object
    {
        LatLngBounds visible = new LatLngBounds (new LatLng (-0.5, -0.5), new LatLng (0.5, 0.5));

        public GoogleMap ()
        {
            CameraPosition = new CameraPosition (visible.Center, 0);
        }

        internal GoogleMap (GoogleMapOptions options) : this ()
        {
            UiSettings.ZoomControlsEnabled = options.ZoomControlsEnabled;
            UiSettings.CompassEnabled = options.CompassEnabled;
            UiSettings.MapToolbarEnabled = options.MapToolbarEnabled;
        }

        public UiSettings UiSettings { get; } = new UiSettings ();
        public bool MyLocationEnabled { get; set; }
        public CameraPosition CameraPosition { get; private set; }
        public IList<Marker> Markers { get; } = new List<Marker> ();
        public Projection Projection => new Projection (new VisibleRegion (visible));

        /// <summary>The padding set with SetPadding (left, top, right, bottom).</summary>
        public int[] Padding { get; private set; } = new int[4];

        public event EventHandler<CameraChangeEventArgs> CameraChange;
        public event EventHandler<CameraMoveStartedEventArgs> CameraMoveStarted;
        public event EventHandler<MarkerClickEventArgs> MarkerClick;

        public void SetPadding (int left, int top, int right, int bottom) => Padding = new[] { left, top, right, bottom };

        public void MoveCamera (CameraUpdate update)
        {
            CameraMoveStarted?.Invoke (this, new CameraMoveStartedEventArgs (1));
            if (update.Bounds != null) {
                visible = update.Bounds;
                CameraPosition = new CameraPosition (visible.Center, CameraPosition.Zoom);
            } else {
                var target = update.Target ?? update.Position.Target;
                var centre = visible.Center;
                double dLat = target.Latitude - centre.Latitude, dLng = target.Longitude - centre.Longitude;
                visible = new LatLngBounds (new LatLng (visible.Southwest.Latitude + dLat, visible.Southwest.Longitude + dLng),
                    new LatLng (visible.Northeast.Latitude + dLat, visible.Northeast.Longitude + dLng));
                CameraPosition = new CameraPosition (target, update.Position?.Zoom ?? CameraPosition.Zoom);
            }
            CameraChange?.Invoke (this, new CameraChangeEventArgs (CameraPosition));
        }

        public void AnimateCamera (CameraUpdate update, int durationMs, ICancelableCallback callback)
        {
            MoveCamera (update);
            callback?.OnFinish ();
        }

        public Marker AddMarker (MarkerOptions options)
        {
            var marker = new Marker (options);
            Markers.Add (marker);
            return marker;
        }

        public void Clear () => Markers.Clear ();

        /// <summary>A tap on the marker, as the host makes it: the listeners are told.</summary>
        public bool PerformMarkerClick (Marker marker)
        {
            var args = new MarkerClickEventArgs (true, marker);
            MarkerClick?.Invoke (this, args);
            return args.Handled;
        }

        public partial class CameraChangeEventArgs : EventArgs
        {
            public CameraChangeEventArgs (CameraPosition position) { Position = position; }
            public CameraPosition Position { get; }
        }

        public partial class CameraMoveStartedEventArgs : EventArgs
        {
            public CameraMoveStartedEventArgs (int reason) { Reason = reason; }
            public int Reason { get; }
        }

        public partial class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs (bool handled, Marker marker)
            {
                Handled = handled;
                Marker = marker;
            }

            public bool Handled { get; set; }
            public Marker Marker { get; }
        }
    }

    [Register ("com/google/android/gms/maps/MapView", DoNotGenerateAcw = true)]
    public partial class MapView : FrameLayout
    {
        GoogleMap map;

        public MapView (Context context) : base (context) { }
        public MapView (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public void OnCreate (Bundle savedInstanceState) => map ??= new GoogleMap ();
        public void OnResume () { }
        public void OnPause () { }
        public void OnDestroy () { }
        public void OnLowMemory () { }
        public void OnSaveInstanceState (Bundle outState) { }

        public void GetMapAsync (IOnMapReadyCallback callback)
        {
            map ??= new GoogleMap ();
            new Handler (Looper.MainLooper).Post (() => callback.OnMapReady (map));
        }
    }

    [Register ("com/google/android/gms/maps/SupportMapFragment", DoNotGenerateAcw = true)]
    public partial class SupportMapFragment : AndroidX.Fragment.App.Fragment
    {
        GoogleMap map;

        public SupportMapFragment () { }

        public static SupportMapFragment NewInstance (GoogleMapOptions options) => new SupportMapFragment { map = new GoogleMap (options) };

        /// <summary>Hands the map to the callback on the main looper.</summary>
        public void GetMapAsync (IOnMapReadyCallback callback)
        {
            map ??= new GoogleMap ();
            new Handler (Looper.MainLooper).Post (() => callback.OnMapReady (map));
        }
    }
}

namespace Com.Google.Maps.Android
{
    using global::Android.Gms.Maps.Model;

    /// <summary>Great-circle sums on a sphere of the earth's mean radius.</summary>
    public partial class SphericalUtil : Java.Lang.Object
    {
        const double EarthRadius = 6371009;

        /// <summary>The point reached going the distance (metres) from the start on the heading (degrees from north).</summary>
        public static LatLng ComputeOffset (LatLng from, double distance, double heading)
        {
            distance /= EarthRadius;
            heading = heading * Math.PI / 180;
            double fromLat = from.Latitude * Math.PI / 180, fromLng = from.Longitude * Math.PI / 180;
            double cosDistance = Math.Cos (distance), sinDistance = Math.Sin (distance);
            double sinFromLat = Math.Sin (fromLat), cosFromLat = Math.Cos (fromLat);
            double sinLat = cosDistance * sinFromLat + sinDistance * cosFromLat * Math.Cos (heading);
            double dLng = Math.Atan2 (sinDistance * cosFromLat * Math.Sin (heading), cosDistance - sinFromLat * sinLat);
            return new LatLng (Math.Asin (sinLat) * 180 / Math.PI, (fromLng + dLng) * 180 / Math.PI);
        }
    }
}

namespace Com.Google.Maps.Android.Clustering
{
    using global::Android.Gms.Maps;
    using global::Android.Gms.Maps.Model;
    using Com.Google.Maps.Android.Clustering.View;

    [Register ("com/google/maps/android/clustering/ClusterItem", "", "Com.Google.Maps.Android.Clustering.IClusterItemInvoker")]
    public partial interface IClusterItem : IJavaObject, Java.Interop.IJavaPeerable
    {
        LatLng Position { get; }
        string Title { get; }
        string Snippet { get; }
    }

    /// <summary>Keeps the items; Cluster hands them to the renderer, which puts them on the map.</summary>
    [Register ("com/google/maps/android/clustering/ClusterManager", DoNotGenerateAcw = true)]
    public partial class ClusterManager : Java.Lang.Object
    {
        readonly GoogleMap map;
        readonly List<IClusterItem> items = new List<IClusterItem> ();
        DefaultClusterRenderer renderer;

        public ClusterManager (Context context, GoogleMap map)
        {
            this.map = map;
        }

        public IList<IClusterItem> Items => items.AsReadOnly ();

        public DefaultClusterRenderer Renderer {
            get { return renderer; }
            set { renderer = value; }
        }

        public void AddItem (IClusterItem item) => items.Add (item);

        public void ClearItems () => items.Clear ();

        public void Cluster ()
        {
            renderer?.Render (items);
        }
    }
}

namespace Com.Google.Maps.Android.Clustering.View
{
    using global::Android.Gms.Maps;
    using global::Android.Gms.Maps.Model;
    using Com.Google.Maps.Android.Clustering;

    /// <summary>
    /// Puts one marker on the map for each item (groups of at least MinClusterSize items are not
    /// drawn as one cluster here), calling the two hooks around each marker.
    /// </summary>
    [Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer", DoNotGenerateAcw = true)]
    public partial class DefaultClusterRenderer : Java.Lang.Object
    {
        readonly GoogleMap map;
        readonly Dictionary<Marker, IClusterItem> markers = new Dictionary<Marker, IClusterItem> ();

        public DefaultClusterRenderer (Context context, GoogleMap map, ClusterManager clusterManager)
        {
            this.map = map;
        }

        protected DefaultClusterRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public int MinClusterSize { get; set; } = 4;

        protected virtual void OnBeforeClusterItemRendered (Java.Lang.Object item, MarkerOptions markerOptions)
        {
        }

        protected virtual void OnClusterItemRendered (Java.Lang.Object clusterItem, Marker marker)
        {
        }

        /// <summary>The item a marker stands for, null for a marker the renderer did not make.</summary>
        public Java.Lang.Object GetClusterItem (Marker marker)
        {
            IClusterItem item;
            return marker != null && markers.TryGetValue (marker, out item) ? (Java.Lang.Object) item : null;
        }

        internal void Render (IEnumerable<IClusterItem> items)
        {
            foreach (var marker in markers.Keys)
                map.Markers.Remove (marker);
            markers.Clear ();
            foreach (var item in items) {
                var options = new MarkerOptions ().SetPosition (item.Position).SetTitle (item.Title).SetSnippet (item.Snippet);
                OnBeforeClusterItemRendered ((Java.Lang.Object) item, options);
                var marker = map.AddMarker (options);
                markers [marker] = item;
                OnClusterItemRendered ((Java.Lang.Object) item, marker);
            }
        }
    }
}

namespace Com.Google.Maps.Android.UI
{
    using global::Android.Graphics;
    using global::Android.Graphics.Drawables;

    /// <summary>Makes a marker icon from a content view: a bitmap of the view's size.</summary>
    [Register ("com/google/maps/android/ui/IconGenerator", DoNotGenerateAcw = true)]
    public partial class IconGenerator : Java.Lang.Object
    {
        global::Android.Views.View contentView;

        public IconGenerator (Context context)
        {
        }

        public Drawable Background { get; private set; }

        public void SetBackground (Drawable background) => Background = background;

        public void SetContentView (global::Android.Views.View contentView) => this.contentView = contentView;

        public Bitmap MakeIcon ()
        {
            return Bitmap.CreateBitmap (Math.Max (1, contentView?.Width ?? 1), Math.Max (1, contentView?.Height ?? 1), Bitmap.Config.Argb8888);
        }
    }
}

namespace Android.Locations
{
    /// <summary>A position from a provider; distances are great-circle metres on the mean earth.</summary>
    [Register ("android/location/Location", DoNotGenerateAcw = true)]
    public partial class Location : Java.Lang.Object
    {
        public Location (string provider)
        {
            Provider = provider;
        }

        public string Provider { get; }
        public virtual double Latitude { get; set; }
        public virtual double Longitude { get; set; }

        public virtual float DistanceTo (Location dest)
        {
            const double earthRadius = 6371009;
            double lat1 = Latitude * Math.PI / 180, lat2 = dest.Latitude * Math.PI / 180;
            double dLat = lat2 - lat1, dLng = (dest.Longitude - Longitude) * Math.PI / 180;
            double a = Math.Sin (dLat / 2) * Math.Sin (dLat / 2) + Math.Cos (lat1) * Math.Cos (lat2) * Math.Sin (dLng / 2) * Math.Sin (dLng / 2);
            return (float) (2 * earthRadius * Math.Asin (Math.Min (1, Math.Sqrt (a))));
        }
    }
}
