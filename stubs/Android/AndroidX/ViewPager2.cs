// Stand-in for AndroidX.ViewPager2 and AndroidX.Lifecycle (Xamarin.AndroidX.ViewPager2,
// Xamarin.AndroidX.Lifecycle): the pager keeps its adapter, page, orientation and callbacks and
// shows its current page only; the fragment state adapter puts the fragment it makes for a page
// into that page. A fragment's view lifecycle owner hands out a lifecycle object. Only the members
// that the project's files call.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;

namespace AndroidX.Lifecycle
{
    [Register ("androidx/lifecycle/Lifecycle", DoNotGenerateAcw = true)]
    public abstract partial class Lifecycle : Java.Lang.Object
    {
    }

    [Register ("androidx/lifecycle/LifecycleOwner", "", "AndroidX.Lifecycle.ILifecycleOwnerInvoker")]
    public partial interface ILifecycleOwner : IJavaObject, Java.Interop.IJavaPeerable
    {
        Lifecycle Lifecycle { get; }
    }

    [Register ("androidx/lifecycle/LifecycleRegistry", DoNotGenerateAcw = true)]
    public partial class LifecycleRegistry : Lifecycle
    {
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        ViewLifecycleOwnerImpl viewLifecycleOwner;

        public virtual AndroidX.Lifecycle.ILifecycleOwner ViewLifecycleOwner => viewLifecycleOwner ??= new ViewLifecycleOwnerImpl ();

        sealed class ViewLifecycleOwnerImpl : Java.Lang.Object, AndroidX.Lifecycle.ILifecycleOwner
        {
            public AndroidX.Lifecycle.Lifecycle Lifecycle { get; } = new AndroidX.Lifecycle.LifecycleRegistry ();
        }
    }
}

namespace AndroidX.ViewPager2.Adapter
{
    [Register ("androidx/viewpager2/adapter/FragmentStateAdapter", DoNotGenerateAcw = true)]
    public abstract partial class FragmentStateAdapter : global::AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        readonly Dictionary<int, global::AndroidX.Fragment.App.Fragment> fragments = new Dictionary<int, global::AndroidX.Fragment.App.Fragment> ();

        protected FragmentStateAdapter (global::AndroidX.Fragment.App.FragmentManager fragmentManager, AndroidX.Lifecycle.Lifecycle lifecycle)
        {
            FragmentManager = fragmentManager;
            Lifecycle = lifecycle;
        }

        protected global::AndroidX.Fragment.App.FragmentManager FragmentManager { get; }
        protected AndroidX.Lifecycle.Lifecycle Lifecycle { get; }

        public abstract global::AndroidX.Fragment.App.Fragment CreateFragment (int position);

        public override global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType)
        {
            return new FragmentViewHolder (new FrameLayout (parent.Context));
        }

        /// <summary>The page's fragment is made once, added to the fragment manager and its view shown in the page.</summary>
        public override void OnBindViewHolder (global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            if (!fragments.TryGetValue (position, out var fragment)) {
                fragment = CreateFragment (position);
                fragments [position] = fragment;
                FragmentManager?.BeginTransaction ().Add (fragment, "f" + position).CommitNow ();
            }
            var frame = (FrameLayout) holder.ItemView;
            frame.RemoveAllViews ();
            (fragment.View?.Parent as ViewGroup)?.RemoveView (fragment.View);
            if (fragment.View != null)
                frame.AddView (fragment.View);
        }

        sealed class FragmentViewHolder : global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
        {
            public FragmentViewHolder (View itemView) : base (itemView)
            {
            }
        }
    }
}

namespace AndroidX.ViewPager2.Widget
{
    [Register ("androidx/viewpager2/widget/ViewPager2", DoNotGenerateAcw = true)]
    public sealed partial class ViewPager2 : ViewGroup
    {
        public const int OrientationHorizontal = 0;
        public const int OrientationVertical = 1;

        readonly List<OnPageChangeCallback> callbacks = new List<OnPageChangeCallback> ();
        global::AndroidX.RecyclerView.Widget.RecyclerView.Adapter adapter;
        int currentItem;

        public ViewPager2 (Context context) : base (context) { }
        public ViewPager2 (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public int Orientation { get; set; }
        public int OffscreenPageLimit { get; set; }
        public bool UserInputEnabled { get; set; } = true;

        public global::AndroidX.RecyclerView.Widget.RecyclerView.Adapter Adapter {
            get { return adapter; }
            set {
                adapter = value;
                currentItem = 0;
                ShowCurrentPage ();
            }
        }

        public int CurrentItem {
            get { return currentItem; }
            set { SetCurrentItem (value, true); }
        }

        /// <summary>Moving to another page shows it and tells the callbacks.</summary>
        public void SetCurrentItem (int item, bool smoothScroll)
        {
            if (adapter == null || item < 0 || item >= adapter.ItemCount || item == currentItem)
                return;
            currentItem = item;
            ShowCurrentPage ();
            foreach (var callback in callbacks.ToArray ())
                callback.OnPageSelected (item);
        }

        public void RegisterOnPageChangeCallback (OnPageChangeCallback callback) => callbacks.Add (callback);

        public void UnregisterOnPageChangeCallback (OnPageChangeCallback callback) => callbacks.Remove (callback);

        void ShowCurrentPage ()
        {
            RemoveAllViews ();
            if (adapter == null || adapter.ItemCount == 0)
                return;
            var holder = adapter.OnCreateViewHolder (this, adapter.GetItemViewType (currentItem));
            adapter.OnBindViewHolder (holder, currentItem);
            AddView (holder.ItemView);
        }

        [Register ("androidx/viewpager2/widget/ViewPager2$OnPageChangeCallback", DoNotGenerateAcw = true)]
        public abstract partial class OnPageChangeCallback : Java.Lang.Object
        {
            public virtual void OnPageScrollStateChanged (int state) { }
            public virtual void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels) { }
            public virtual void OnPageSelected (int position) { }
        }
    }
}
