/*
 * Backs TouchDetectorFrame with an empty native View whose touch handler reports every touch as
 * unhandled, so the view never consumes touches.
 */
using Android.Content;
using Android.Views;
using CyleRa.CoursePlay.XForm;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(TouchDetectorFrame), typeof(XFormsRenderer.Droid.TouchDetectorFrameRanderer))]
namespace XFormsRenderer.Droid
{
    public class TouchDetectorFrameRanderer : ViewRenderer<TouchDetectorFrame, View>
    {
        View view;
        public TouchDetectorFrameRanderer(Context context) : base(context)
        {

        }


        protected override void OnElementChanged(ElementChangedEventArgs<TouchDetectorFrame> e)
        {
            base.OnElementChanged(e);

            // The native view is created only once, when no control exists yet.
            if (Control == null)
            {
                view = new View(Context);
                SetNativeControl(view);
            }

            if (e.NewElement != null)
            {
                view.Touch += Control_Touch;

            }
        }

        void Control_Touch(object sender, View.TouchEventArgs e)
        {
            // Unhandled means the touch is not consumed by this view.
            e.Handled = false;
        }
    }
}
