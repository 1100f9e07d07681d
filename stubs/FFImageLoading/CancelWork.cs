// Stands in for FFImageLoading's ImageService.CancelWorkForView (Xamarin.FFImageLoading), which
// Compete's and the social screens' recycled rows (038, 079) call: a view remembers the last load
// put into it, and a load that was cancelled, or that a later one replaced, does not reach the view.
using System.Runtime.CompilerServices;
using Android.Widget;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public partial class ImageService
    {
        readonly ConditionalWeakTable<ImageView, TaskParameter> work = new ConditionalWeakTable<ImageView, TaskParameter>();

        public void CancelWorkForView(ImageView view)
        {
            work.Remove(view);
        }

        internal void Begin(ImageView view, TaskParameter task)
        {
            work.AddOrUpdate(view, task);
        }

        internal bool IsCurrent(ImageView view, TaskParameter task)
        {
            return work.TryGetValue(view, out var current) && current == task;
        }
    }
}
