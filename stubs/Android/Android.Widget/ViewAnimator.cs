// Stands in for Mono.Android's ViewAnimator.ShowPrevious, CurrentView and the animation setters
// that take a resource id, and ViewGroup.IndexOfChild: the animator steps back one child (from the
// first it wraps to the last), the setters keep the animation loaded from the id, nothing is
// animated.
using Android.Content;
using Android.Views;
using Android.Views.Animations;

namespace Android.Widget
{
    public partial class ViewAnimator
    {
        public virtual View CurrentView => GetChildAt (DisplayedChild);

        public virtual void ShowPrevious ()
        {
            DisplayedChild = DisplayedChild - 1;
        }

        public virtual void SetInAnimation (Context context, int resourceID)
        {
            InAnimation = AnimationUtils.LoadAnimation (context, resourceID);
        }

        public virtual void SetOutAnimation (Context context, int resourceID)
        {
            OutAnimation = AnimationUtils.LoadAnimation (context, resourceID);
        }
    }
}

namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        public virtual int IndexOfChild (View child) => children.IndexOf (child);
    }
}
