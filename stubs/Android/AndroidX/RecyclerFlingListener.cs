// Stands in for AndroidX.RecyclerView (Xamarin.AndroidX.RecyclerView): the adapter's view types and
// change notices, and the fling listener, as the tee-time result lists use them.
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public virtual OnFlingListener GetOnFlingListener () => onFlingListener;

        OnFlingListener onFlingListener;

        public virtual void SetOnFlingListener (OnFlingListener listener)
        {
            onFlingListener = listener;
        }

        public partial class Adapter
        {
            public virtual long GetItemId (int position) => -1;

            public void NotifyItemChanged (int position) => DataSetChangedCount++;

            public void NotifyItemInserted (int position) => DataSetChangedCount++;

        }

        [Register ("androidx/recyclerview/widget/RecyclerView$OnFlingListener", DoNotGenerateAcw = true)]
        public abstract partial class OnFlingListener : Java.Lang.Object
        {
            public abstract bool OnFling (int velocityX, int velocityY);
        }
    }
}
