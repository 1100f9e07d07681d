using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Features.CoursePlay.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Annotations
{
    /// <summary>
    /// A map item drawn as a marker on the scoring map: the marker follows the item's coordinate,
    /// and a hidden item keeps its marker off screen.
    /// </summary>
    public abstract class MapAnnotation
    {
        protected Context Context { get; }
        public MapItem Item { get; }
        public Marker Marker { get; protected set; }

        protected MapAnnotation(Context context, MapItem item)
        {
            Context = context;
            Item = item;
        }

        protected virtual bool Draggable => false;

        public void AddToMap(GoogleMap map)
        {
            var options = new MarkerOptions()
                .SetPosition(Item.Coordinate.ToLatLng())
                .Draggable(Draggable);
            Marker = map.AddMarker(options);
            UpdateMarkerUi();
        }

        public void UpdateMarkerPosition()
        {
            if (Marker != null)
            {
                Marker.Position = Item.Coordinate.ToLatLng();
            }
        }

        public virtual void UpdateMarkerUi()
        {
            if (Marker != null)
            {
                Marker.Visible = !Item.Hidden;
            }
        }
    }

    /// <summary>
    /// The hole's pin: the player drags it to where the hole is cut.
    /// </summary>
    public class HolePinAnnotation : MapAnnotation
    {
        public HolePinAnnotation(Context context, MapPinItem item) : base(context, item)
        {
        }

        protected override bool Draggable => true;
    }

    /// <summary>
    /// The target between the shot and the hole: the player drags it to measure both legs.
    /// </summary>
    public class CenterPinAnnotation : MapAnnotation
    {
        public CenterPinAnnotation(Context context, MapPinItem item) : base(context, item)
        {
        }

        protected override bool Draggable => true;
    }

    /// <summary>
    /// The player's own position.
    /// </summary>
    public class ShotPinAnnotation : MapAnnotation
    {
        public ShotPinAnnotation(Context context, MapPinItem item) : base(context, item)
        {
        }
    }

    /// <summary>
    /// A distance label: the marker shows the item's title and subtitle.
    /// </summary>
    public class TextAnnotation : MapAnnotation
    {
        public TextAnnotation(Context context, MapLabelItem item) : base(context, item)
        {
        }

        public override void UpdateMarkerUi()
        {
            base.UpdateMarkerUi();
            if (Marker != null && Item is MapLabelItem label)
            {
                Marker.Title = label.TitleText;
                Marker.Snippet = label.SubtitleText;
            }
        }
    }
}
