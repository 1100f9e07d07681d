// Stands in for AndroidX.ViewPager and the fragment pager adapters (Xamarin.AndroidX.ViewPager,
// Xamarin.AndroidX.Fragment): the pager keeps its adapter, page and listeners; moving to a page
// tells the page-change listeners.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Fragment.App;

namespace AndroidX.ViewPager.Widget
{
    [Register ("androidx/viewpager/widget/PagerAdapter", DoNotGenerateAcw = true)]
    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        public abstract int Count { get; }

        public virtual int GetItemPosition (Java.Lang.Object @object) => PositionUnchanged;

        public virtual void NotifyDataSetChanged () { }
    }

    [Register ("androidx/viewpager/widget/ViewPager", DoNotGenerateAcw = true)]
    public partial class ViewPager : ViewGroup
    {
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener> ();
        int currentItem;
        PagerAdapter adapter;

        public ViewPager (Context context) : base (context) { }
        public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public virtual PagerAdapter Adapter {
            get { return adapter; }
            set {
                adapter = value;
                ShowCurrentPage ();
            }
        }

        partial void ShowCurrentPage ();

        public IPageTransformer PageTransformer { get; private set; }

        public virtual int CurrentItem {
            get { return currentItem; }
            set {
                if (value == currentItem)
                    return;
                currentItem = value;
                ShowCurrentPage ();
                foreach (var listener in listeners.ToArray ())
                    listener.OnPageSelected (value);
            }
        }

        public virtual void AddOnPageChangeListener (IOnPageChangeListener listener) => listeners.Add (listener);

        public virtual void RemoveOnPageChangeListener (IOnPageChangeListener listener) => listeners.Remove (listener);

        public virtual void SetPageTransformer (bool reverseDrawingOrder, IPageTransformer transformer)
        {
            PageTransformer = transformer;
        }

        public partial interface IOnPageChangeListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnPageScrollStateChanged (int state);
            void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected (int position);
        }

        public partial interface IPageTransformer : IJavaObject, Java.Interop.IJavaPeerable
        {
            void TransformPage (View page, float position);
        }
    }
}

namespace AndroidX.Fragment.App
{
    [Register ("androidx/fragment/app/FragmentPagerAdapter", DoNotGenerateAcw = true)]
    public abstract partial class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        protected FragmentPagerAdapter (FragmentManager fm) { FragmentManager = fm; }

        protected FragmentManager FragmentManager { get; }

        public abstract Fragment GetItem (int position);
    }

    [Register ("androidx/fragment/app/FragmentStatePagerAdapter", DoNotGenerateAcw = true)]
    public abstract partial class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        protected FragmentStatePagerAdapter (FragmentManager fm) { FragmentManager = fm; }

        protected FragmentManager FragmentManager { get; }

        public abstract Fragment GetItem (int position);
    }
}
