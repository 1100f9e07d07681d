// Stands in for the Play-services maps members that the course-play hole map uses: marker anchor,
// dragging and removal, camera bearing and tilt, the visible region's far corners, polylines, the
// map's click and marker-drag events, and Location.bearingTo. The map keeps what it is given and
// tells its listeners; nothing is drawn. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Gms.Maps.Model
{
    public partial class MarkerOptions
    {
        public float AnchorU { get; private set; } = 0.5f;
        public float AnchorV { get; private set; } = 1f;
        public bool IsDraggable { get; private set; }

        public MarkerOptions Anchor (float u, float v) { AnchorU = u; AnchorV = v; return this; }
        public MarkerOptions Draggable (bool draggable) { IsDraggable = draggable; return this; }
    }

    public sealed partial class Marker
    {
        /// <summary>Set once the marker is taken off the map.</summary>
        public bool IsRemoved { get; private set; }

        public void Remove () => IsRemoved = true;
    }

    public sealed partial class CameraPosition
    {
        public sealed partial class Builder
        {
            public float BearingDegrees { get; private set; }
            public float TiltDegrees { get; private set; }

            public Builder Bearing (float bearing) { BearingDegrees = bearing; return this; }
            public Builder Tilt (float tilt) { TiltDegrees = tilt; return this; }
        }
    }

    public sealed partial class VisibleRegion
    {
        /// <summary>The top corners of the screen: north-west and north-east of the box.</summary>
        public LatLng FarLeft => new LatLng (LatLngBounds.Northeast.Latitude, LatLngBounds.Southwest.Longitude);
        public LatLng FarRight => LatLngBounds.Northeast;
    }

    [Register ("com/google/android/gms/maps/model/PolylineOptions", DoNotGenerateAcw = true)]
    public sealed partial class PolylineOptions : Java.Lang.Object
    {
        public IList<LatLng> Points { get; } = new List<LatLng> ();
        public bool IsVisible { get; private set; } = true;
        public int Color { get; private set; }
        public float Width { get; private set; }

        public PolylineOptions Visible (bool visible) { IsVisible = visible; return this; }
        public PolylineOptions InvokeColor (int color) { Color = color; return this; }
        public PolylineOptions InvokeWidth (float width) { Width = width; return this; }

        public PolylineOptions Add (params LatLng[] points)
        {
            foreach (var point in points)
                Points.Add (point);
            return this;
        }
    }

    [Register ("com/google/android/gms/maps/model/Polyline", DoNotGenerateAcw = true)]
    public sealed partial class Polyline : Java.Lang.Object
    {
        internal Polyline (PolylineOptions options) { Points = new List<LatLng> (options.Points); }

        public IList<LatLng> Points { get; }
        public bool IsRemoved { get; private set; }

        public void Remove () => IsRemoved = true;
    }
}

namespace Android.Gms.Maps
{
    using Android.Gms.Maps.Model;

    public sealed partial class GoogleMap
    {
        public IList<Polyline> Polylines { get; } = new List<Polyline> ();

        public event EventHandler<MapClickEventArgs> MapClick;
        public event EventHandler<MarkerDragEventArgs> MarkerDrag;
        public event EventHandler<MarkerDragStartEventArgs> MarkerDragStart;

        public Polyline AddPolyline (PolylineOptions options)
        {
            var polyline = new Polyline (options);
            Polylines.Add (polyline);
            return polyline;
        }

        /// <summary>A tap on the map at the point, as the host makes it.</summary>
        public void PerformMapClick (LatLng point) => MapClick?.Invoke (this, new MapClickEventArgs (point));

        /// <summary>The user drags the marker to the point: drag start, then the move.</summary>
        public void PerformMarkerDrag (Marker marker, LatLng point)
        {
            MarkerDragStart?.Invoke (this, new MarkerDragStartEventArgs (marker));
            marker.Position = point;
            MarkerDrag?.Invoke (this, new MarkerDragEventArgs (marker));
        }

        public partial class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs (LatLng point) { Point = point; }
            public LatLng Point { get; }
        }

        public partial class MarkerDragEventArgs : EventArgs
        {
            public MarkerDragEventArgs (Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public partial class MarkerDragStartEventArgs : EventArgs
        {
            public MarkerDragStartEventArgs (Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }
    }
}

namespace Android.Locations
{
    public partial class Location
    {
        /// <summary>The initial great-circle bearing to dest, degrees east of true north (-180 to 180).</summary>
        public virtual float BearingTo (Location dest)
        {
            double lat1 = Latitude * Math.PI / 180, lat2 = dest.Latitude * Math.PI / 180;
            double dLng = (dest.Longitude - Longitude) * Math.PI / 180;
            double y = Math.Sin (dLng) * Math.Cos (lat2);
            double x = Math.Cos (lat1) * Math.Sin (lat2) - Math.Sin (lat1) * Math.Cos (lat2) * Math.Cos (dLng);
            return (float) (Math.Atan2 (y, x) * 180 / Math.PI);
        }
    }
}
