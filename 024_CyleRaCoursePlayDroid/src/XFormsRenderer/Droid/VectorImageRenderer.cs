/*
 * Renders VectorImage elements on Android by looking up the element's Image value in
 * ImageResources and setting that drawable on the native image view when the element is attached.
 */
using Android.Content;
using Android.Graphics;
using CyleRa.CoursePlay.XForm.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(VectorImage), typeof(XFormsRenderer.Droid.VectorImageRenderer))]
namespace XFormsRenderer.Droid
{
    public class VectorImageRenderer : ImageRenderer
    {
        public VectorImageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);

            var vectorImage = e.NewElement as VectorImage;

            // Only a VectorImage is handled here; a null element or any other Image leaves vectorImage
            // null.
            if (vectorImage == null)
                return;

            var resId = ImageResources.GetResource(vectorImage.Image);

            Control.SetImageResource(resId);
        }
    }
}
