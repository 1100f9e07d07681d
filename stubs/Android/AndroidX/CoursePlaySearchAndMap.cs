// Stand-in for the pieces that Compete's course-play screens (038) use and no other stand-in holds:
// AndroidX's search view (query text, change and submit events), the map's marker click and drag
// listeners (told through the map's click and drag events, as the host makes them), a marker's
// visibility, the map type and traffic switch, and the badge view library (Q.Rorbin.Badgeview: a
// number badge bound to a view). Views keep their state and tell their listeners; nothing is drawn.
// Only the members that the project's files call.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/SearchView", DoNotGenerateAcw = true)]
    public partial class SearchView : Android.Widget.LinearLayout
    {
        public SearchView (Context context) : base (context)
        {
        }

        public SearchView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public SearchView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        public string Query { get; private set; } = string.Empty;
        public bool Iconified { get; private set; } = true;
        public bool Focused { get; private set; }

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        /// <summary>Sets the text (the change is told), and submits it when asked.</summary>
        public void SetQuery (string query, bool submit)
        {
            Query = query ?? string.Empty;
            QueryTextChange?.Invoke (this, new QueryTextChangeEventArgs (false, Query));
            if (submit)
                QueryTextSubmit?.Invoke (this, new QueryTextSubmitEventArgs (false, Query));
        }

        public void OnActionViewExpanded ()
        {
            Iconified = false;
            Focused = true;
        }

        public void ClearFocus () => Focused = false;

        public partial class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs (bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }

            public bool Handled { get; set; }
            public string NewText { get; }
        }

        public partial class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs (bool handled, string query)
            {
                Handled = handled;
                Query = query;
            }

            public bool Handled { get; set; }
            public string Query { get; }
        }
    }
}

namespace Android.Gms.Maps
{
    using Android.Gms.Maps.Model;

    public sealed partial class GoogleMap
    {
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;

        public int MapType { get; set; } = MapTypeNormal;
        public bool TrafficEnabled { get; set; }

        /// <summary>The listener answers the map's marker clicks: true keeps the map from its own handling.</summary>
        public void SetOnMarkerClickListener (IOnMarkerClickListener listener)
        {
            MarkerClick += (sender, e) => e.Handled = listener.OnMarkerClick (e.Marker);
        }

        public void SetOnMarkerDragListener (IOnMarkerDragListener listener)
        {
            MarkerDragStart += (sender, e) => listener.OnMarkerDragStart (e.Marker);
            MarkerDrag += (sender, e) => listener.OnMarkerDrag (e.Marker);
        }

        public partial interface IOnMarkerClickListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            bool OnMarkerClick (Marker marker);
        }

        public partial interface IOnMarkerDragListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnMarkerDrag (Marker marker);
            void OnMarkerDragEnd (Marker marker);
            void OnMarkerDragStart (Marker marker);
        }
    }
}

namespace Q.Rorbin.Badgeview
{
    public partial interface IBadge : IJavaObject, Java.Interop.IJavaPeerable
    {
        IBadge BindTarget (View targetView);
        IBadge SetBadgeNumber (int badgeNumber);
        IBadge SetBadgeGravity (int gravity);
        IBadge SetGravityOffset (float offsetX, float offsetY, bool isDpValue);
    }

    /// <summary>A number badge over a target view; it keeps the number, gravity and offsets.</summary>
    [Register ("q/rorbin/badgeview/QBadgeView", DoNotGenerateAcw = true)]
    public partial class QBadgeView : View, IBadge
    {
        public QBadgeView (Context context) : base (context)
        {
        }

        public View Target { get; private set; }
        public int BadgeNumber { get; private set; }
        public int BadgeGravity { get; private set; }
        public float OffsetX { get; private set; }
        public float OffsetY { get; private set; }

        public IBadge BindTarget (View targetView)
        {
            Target = targetView;
            return this;
        }

        public IBadge SetBadgeNumber (int badgeNumber)
        {
            BadgeNumber = badgeNumber;
            return this;
        }

        public IBadge SetBadgeGravity (int gravity)
        {
            BadgeGravity = gravity;
            return this;
        }

        public IBadge SetGravityOffset (float offsetX, float offsetY, bool isDpValue)
        {
            OffsetX = offsetX;
            OffsetY = offsetY;
            return this;
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed partial class Marker
    {
        public bool Visible { get; set; } = true;
    }
}
