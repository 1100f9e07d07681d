// Stands in for Xamarin.Forms' Android renderers (Xamarin.Forms.Platform.Android and
// Xamarin.Forms.Maps.Android): a renderer is an Android view that takes a Forms element
// (SetElement tells OnElementChanged) and holds the native control it made for it; a page becomes
// a support fragment that holds it. Xamarin.FormsMaps.Init readies the maps. Nothing is drawn.
using System;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Xamarin.Forms.Maps;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs (TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; private set; }

        public TElement NewElement { get; private set; }
    }

    public class VisualElementChangedEventArgs : ElementChangedEventArgs<VisualElement>
    {
        public VisualElementChangedEventArgs (VisualElement oldElement, VisualElement newElement) : base (oldElement, newElement)
        {
        }
    }

    /// <summary>The Android view of a Forms element; SetElement hands it a new element.</summary>
    public abstract class VisualElementRenderer<TElement> : FrameLayout where TElement : VisualElement
    {
        protected VisualElementRenderer (Context context) : base (context)
        {
        }

        public TElement Element { get; private set; }

        public void SetElement (TElement element)
        {
            var old = Element;
            Element = element;
            OnElementChanged (new ElementChangedEventArgs<TElement> (old, element));
        }

        protected virtual void OnElementChanged (ElementChangedEventArgs<TElement> e)
        {
        }
    }

    /// <summary>A renderer over one native control, the only child it holds.</summary>
    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer (Context context) : base (context)
        {
        }

        public TNativeView Control { get; private set; }

        protected void SetNativeControl (TNativeView control)
        {
            if (Control != null)
                RemoveView (Control);
            Control = control;
            AddView (control);
        }
    }

    public class ImageRenderer : ViewRenderer<Image, ImageView>
    {
        public ImageRenderer (Context context) : base (context)
        {
        }

        protected override void OnElementChanged (ElementChangedEventArgs<Image> e)
        {
            if (Control == null && e.NewElement != null)
                SetNativeControl (new ImageView (Context));
            base.OnElementChanged (e);
        }
    }

    /// <summary>The scroll view's renderer is the native scroll view itself.</summary>
    public class ScrollViewRenderer : NestedScrollView
    {
        public ScrollViewRenderer (Context context) : base (context)
        {
        }

        public VisualElement Element { get; private set; }

        public void SetElement (VisualElement element)
        {
            var old = Element;
            Element = element;
            OnElementChanged (new VisualElementChangedEventArgs (old, element));
        }

        protected virtual void OnElementChanged (VisualElementChangedEventArgs e)
        {
        }
    }

    public static class PageExtensions
    {
        /// <summary>A support fragment that shows the page.</summary>
        public static AndroidX.Fragment.App.Fragment CreateSupportFragment (this ContentPage view, Context context)
        {
            Forms.Init (context, null);
            return new PageFragment (view);
        }
    }

    /// <summary>A fragment holding a Forms page; its view is the frame the page is drawn in.</summary>
    public class PageFragment : AndroidX.Fragment.App.Fragment
    {
        public PageFragment (Page page)
        {
            Page = page;
        }

        public Page Page { get; private set; }

        public override AView OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return new FrameLayout (Context);
        }
    }
}

namespace Xamarin.Forms.Maps.Android
{
    using Xamarin.Forms.Platform.Android;

    /// <summary>
    /// Shows a Forms map on a native map view: when the map is ready, each pin becomes a marker.
    /// </summary>
    public class MapRenderer : ViewRenderer<Map, MapView>, IOnMapReadyCallback
    {
        public MapRenderer (Context context) : base (context)
        {
        }

        protected Map Map => Element;

        protected GoogleMap NativeMap { get; private set; }

        protected override void OnElementChanged (ElementChangedEventArgs<Map> e)
        {
            if (Control == null && e.NewElement != null) {
                var mapView = new MapView (Context);
                mapView.OnCreate (null);
                SetNativeControl (mapView);
            }
            base.OnElementChanged (e);
        }

        void IOnMapReadyCallback.OnMapReady (GoogleMap googleMap) => OnMapReady (googleMap);

        protected virtual void OnMapReady (GoogleMap map)
        {
            NativeMap = map;
            foreach (var pin in Map?.Pins ?? new System.Collections.Generic.List<Pin> ())
                map.AddMarker (CreateMarker (pin));
        }

        protected virtual MarkerOptions CreateMarker (Pin pin)
        {
            var options = new MarkerOptions ();
            options.SetPosition (new LatLng (pin.Position.Latitude, pin.Position.Longitude));
            options.SetTitle (pin.Label);
            return options;
        }
    }
}

namespace Xamarin
{
    /// <summary>Readies Xamarin.Forms.Maps for the activity; maps can be made once it has run.</summary>
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }

        public static void Init (global::Android.App.Activity activity, Bundle bundle)
        {
            IsInitialized = true;
        }
    }
}
