// Stand-in for the AndroidX.RecyclerView and Mono.Android members that the VIP checkout screens
// (034) use: finding the holder bound at a position, scrolling to a row, the recycled-holder pool,
// an array adapter made over a list of values,
// and the device's feature check (no telephony on the host). Only the members the project's files
// call.
using System.Collections.Generic;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        /// <summary>The holder bound at the adapter position among the shown rows, or null.</summary>
        public virtual ViewHolder FindViewHolderForAdapterPosition (int position)
        {
            for (int i = 0; i < ChildCount; i++) {
                var holder = GetChildViewHolder (GetChildAt (i));
                if (holder != null && holder.AdapterPosition == position)
                    return holder;
            }
            return null;
        }

        public virtual void SmoothScrollToPosition (int position)
        {
            (GetLayoutManager () as LinearLayoutManager)?.ScrollToPositionWithOffset (position, 0);
        }

        RecycledViewPool recycledViewPool;

        public virtual RecycledViewPool GetRecycledViewPool () => recycledViewPool ??= new RecycledViewPool ();

        /// <summary>Holders put aside for reuse; the stand-in binds fresh holders, so it stays empty.</summary>
        public partial class RecycledViewPool : Java.Lang.Object
        {
            readonly List<ViewHolder> scrap = new List<ViewHolder> ();

            public virtual void Clear () => scrap.Clear ();
        }
    }
}

namespace Android.Content.PM
{
    public partial class PackageManager
    {
        public const string FeatureTelephony = "android.hardware.telephony";

        /// <summary>The host is no phone: it has none of the device features.</summary>
        public virtual bool HasSystemFeature (string name) => false;
    }
}

namespace Android.Widget
{
    public partial class ArrayAdapter<T>
    {
        /// <summary>An adapter over the given values, shown in the resource's text view.</summary>
        public ArrayAdapter (Android.Content.Context context, int resource, IList<T> objects) : this (context, resource)
        {
            if (objects != null)
                values.AddRange (objects);
        }
    }
}
