// Stands in for AndroidX.AppCompat.Widget (Xamarin.AndroidX.AppCompat): the switch and the toolbar
// that the tee-time results and SmartPlay screens use.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/SwitchCompat", DoNotGenerateAcw = true)]
    public partial class SwitchCompat : CompoundButton
    {
        public SwitchCompat (Context context) : base (context) { }
        public SwitchCompat (Context context, IAttributeSet attrs) : base (context, attrs) { }
    }

    [Register ("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
    public partial class Toolbar : ViewGroup
    {
        public Toolbar (Context context) : base (context) { }
        public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public virtual string Title { get; set; }

        public event EventHandler<NavigationClickEventArgs> NavigationClick;

        /// <summary>Taps the navigation (up) button, as the host does.</summary>
        public virtual void PerformNavigationClick ()
        {
            NavigationClick?.Invoke (this, new NavigationClickEventArgs ());
        }

        public partial class NavigationClickEventArgs : EventArgs
        {
        }
    }
}
