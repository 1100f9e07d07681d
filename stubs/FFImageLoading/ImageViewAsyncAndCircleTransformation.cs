// Stands in for FFImageLoading's ImageViewAsync view (FFImageLoading.Views), its transformations
// (FFImageLoading.Transformations.CircleTransformation) and TaskParameter.Transform. Nothing is
// drawn here, so a transformation does not change the loaded bitmap; the request keeps on as is.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using FFImageLoading.Work;

namespace FFImageLoading.Views
{
    [Register("ffimageloading/views/ImageViewAsync", DoNotGenerateAcw = true)]
    public class ImageViewAsync : Android.Widget.ImageView
    {
        public ImageViewAsync(Context context) : base(context)
        {
        }

        public ImageViewAsync(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ImageViewAsync(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}

namespace FFImageLoading.Transformations
{
    /// <summary>Crops the image to a circle.</summary>
    public class CircleTransformation : ITransformation
    {
    }

    public static class TaskParameterTransformExtensions
    {
        public static TaskParameter Transform(this TaskParameter parameter, ITransformation transformation)
        {
            return parameter;
        }
    }
}
