/*
 * Replaces the Android renderer for every Xamarin.Forms ScrollView so that whenever a property of
 * the element changes, the first native child's horizontal and vertical scroll bars are turned
 * off. The handler is attached only on first attachment of an element.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ScrollView), typeof(XFormsRenderer.Droid.CustomScrollViewRenderer))]
namespace XFormsRenderer.Droid
{
    public class CustomScrollViewRenderer : ScrollViewRenderer
    {
        public CustomScrollViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            // Returns on re-attachment or when no element is bound, so the handler is added once
            // per first element.
            if (e.OldElement != null || Element == null)
            {
                return;
            }

            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= OnElementPropertyChanged;
            }

            e.NewElement.PropertyChanged += OnElementPropertyChanged;
        }

        protected void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property changes can arrive before the content child exists, so there is nothing to
            // change yet.
            if (ChildCount <= 0)
            {
                return;
            }

            GetChildAt(0).HorizontalScrollBarEnabled = false;
            GetChildAt(0).VerticalScrollBarEnabled = false;
        }
    }
}
