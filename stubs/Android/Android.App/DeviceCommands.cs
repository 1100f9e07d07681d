// Stands in for more of the device's part (the host's): a tab's view (its custom view, or its
// text) that is tapped selects its tab, the toolbar's navigation button (android.R.id.home on
// screen) is the Home menu item when the toolbar is the action bar, a swipe turns a view pager a
// page, the device's position goes to the fused location client, a view intent for a web address
// opens a plain browser that shows the address, a send intent a share sheet that shows the text,
// and a tapped spinner shows its selected item's view and opens its drop-down list, whose row
// tapped is selected. Only what the host's commands reach.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Views
{
    public partial class ViewGroup
    {
        /// <summary>A tap on a child that takes no clicks itself; true when the group took it (as a tab bar does).</summary>
        internal virtual bool TapChild (View child) => false;

        /// <summary>A swipe over the group (by +1: to the next page, -1: to the one before); true when it moved.</summary>
        internal virtual bool Swipe (int by) => false;
    }
}

namespace Android.Widget
{
    public partial class Spinner
    {
        View shownItem;

        /// <summary>A spinner takes taps, as its framework style makes it.</summary>
        public override bool Clickable { get; set; } = true;

        /// <summary>The spinner's one child: the view its adapter makes for the selected item, null when none is.</summary>
        View ShownItem ()
        {
            var valid = adapter != null && SelectedItemPosition >= 0 && SelectedItemPosition < adapter.Count;
            return shownItem = valid ? adapter.GetView (SelectedItemPosition, shownItem, this) : null;
        }

        public override int ChildCount => ShownItem () == null ? 0 : 1;

        public override View GetChildAt (int index) => index == 0 ? ShownItem () : null;

        internal override IEnumerable<View> ShownChildren ()
        {
            var item = ShownItem ();
            if (item != null)
                yield return item;
        }

        /// <summary>With no click listener of its own, a tap opens the drop-down list of the adapter's items.</summary>
        public override bool PerformClick ()
        {
            if (base.PerformClick ())
                return true;
            if (!Enabled || adapter == null)
                return false;
            new DropdownPopup (this).Show ();
            return true;
        }

        /// <summary>
        /// The open list: one row a position, the adapter's drop-down view (a row with no id takes
        /// android.R.id.text1, as the framework's drop-down item does); a row tapped selects its
        /// position and closes the list.
        /// </summary>
        sealed class DropdownPopup : Dialog
        {
            public DropdownPopup (Spinner spinner) : base (spinner.Context)
            {
                var list = new LinearLayout (spinner.Context) { Orientation = Orientation.Vertical };
                for (int i = 0; i < spinner.adapter.Count; i++) {
                    var row = spinner.adapter.GetDropDownView (i, null, list);
                    if (row.Id == 0 || row.Id == -1)
                        row.Id = Android.Resource.Id.Text1;
                    var position = i;
                    row.Click += (s, e) => {
                        Dismiss ();
                        spinner.SetSelection (position);
                    };
                    list.AddView (row);
                }
                SetContentView (list);
            }
        }
    }
}

namespace Google.Android.Material.Tabs
{
    public partial class TabLayout
    {
        /// <summary>A tab's view takes the tap: its tab is selected.</summary>
        internal override bool TapChild (View child)
        {
            var tab = tabs.Find (t => t.CustomView == child || t.textView == child);
            tab?.Select ();
            return tab != null;
        }

        /// <summary>A view a tab: its custom view, or else its text (under android.R.id.text1, as the tab's own text view); the layout's TabItems became tabs.</summary>
        internal override IEnumerable<View> ShownChildren ()
        {
            foreach (var tab in tabs)
                yield return tab.CustomView ?? tab.TextView ();
        }

        public partial class Tab
        {
            internal TextView textView;

            internal TextView TextView ()
            {
                textView = textView ?? new TextView (parent.Context) { Id = global::Android.Resource.Id.Text1 };
                textView.Text = Text;
                textView.Selected = parent.SelectedTabPosition == Position;
                return textView;
            }
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        internal override bool Swipe (int by)
        {
            var page = CurrentItem + by;
            if (Adapter == null || page < 0 || page >= Adapter.Count)
                return false;
            CurrentItem = page;
            foreach (var listener in listeners.ToArray ())
                listener.OnPageScrolled (page, 0, 0);
            DispatchPageScrolled (page, 0, 0);
            return true;
        }
    }
}

namespace AndroidX.ViewPager2.Widget
{
    public partial class ViewPager2
    {
        internal override bool Swipe (int by)
        {
            var page = CurrentItem;
            if (UserInputEnabled)
                SetCurrentItem (page + by, true);
            return CurrentItem != page;
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public partial class ActionBar
    {
        internal AndroidX.AppCompat.Widget.Toolbar Toolbar => toolbar;
    }
}

namespace AndroidX.AppCompat.Widget
{
    public partial class Toolbar
    {
        ImageButton navigationButton;

        bool IsActionBar => (Context as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar?.Toolbar == this;

        /// <summary>The navigation button (android.R.id.home) is shown when it has an icon, a listener or is the action bar's Up.</summary>
        internal override IEnumerable<View> ShownChildren ()
        {
            if (NavigationIconResId != 0 || NavigationClick != null || IsActionBar && ((AndroidX.AppCompat.App.AppCompatActivity) Context).SupportActionBar.DisplayHomeAsUpEnabled) {
                if (navigationButton == null) {
                    navigationButton = new ImageButton (Context) { Id = Android.Resource.Id.Home };
                    navigationButton.Click += (s, e) => PerformNavigationClick ();
                }
                yield return navigationButton;
            }
            foreach (var child in base.ShownChildren ())
                yield return child;
        }

        /// <summary>With no listener of its own, the action bar's navigation button is the Home menu item.</summary>
        void SelectHome ()
        {
            var activity = Context as Android.App.Activity;
            if (activity == null || !IsActionBar)
                return;
            var home = new HostMenuItem (Android.Resource.Id.Home);
            if (activity.OnOptionsItemSelected (home))
                return;
            var fragments = (activity as AndroidX.Fragment.App.FragmentActivity)?.SupportFragmentManager.Fragments;
            foreach (var fragment in fragments ?? new AndroidX.Fragment.App.Fragment [0])
                if (fragment.HasOptionsMenu && fragment.OnOptionsItemSelected (home))
                    return;
        }
    }
}

namespace Android.Gms.Location
{
    public partial class FusedLocationProviderClient
    {
        /// <summary>Moves the device to the position (the host's `location` command and start option).</summary>
        public static void SetLocation (double latitude, double longitude)
        {
            SetLocation (new Android.Locations.Location ("fused") {
                Latitude = latitude,
                Longitude = longitude,
                Accuracy = 5,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds (),
            });
        }
    }
}

namespace Android.App
{
    /// <summary>The device's browser: opened by a view intent for a web address, it keeps the address and shows it.</summary>
    public class BrowserActivity : Activity
    {
        public string Address => Intent?.DataString;

        protected override void OnCreate (Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
            SetContentView (new TextView (this) { Text = Address });
        }
    }

    /// <summary>
    /// The device's share sheet: opened by a send intent (or a chooser for one), it keeps the text
    /// shared and shows it under the chooser's title; back returns to the app.
    /// </summary>
    public class ShareSheetActivity : Activity
    {
        public string SharedText => ((Intent?.GetParcelableExtra (Android.Content.Intent.ExtraIntent) as Intent) ?? Intent)?.GetStringExtra (Android.Content.Intent.ExtraText);

        protected override void OnCreate (Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);
            var sheet = new LinearLayout (this) { Orientation = Orientation.Vertical };
            sheet.AddView (new TextView (this) { Text = Intent?.GetStringExtra (Android.Content.Intent.ExtraTitle) });
            sheet.AddView (new TextView (this) { Text = SharedText });
            SetContentView (sheet);
        }
    }

    public static partial class ActivityThread
    {
        /// <summary>The activity a view intent for a web address (the browser) or a send intent (the share sheet) opens, null for other intents.</summary>
        static Type Resolve (Intent intent)
        {
            if (intent.Action == Intent.ActionSend || intent.Action == Intent.ActionChooser)
                return typeof (ShareSheetActivity);
            var scheme = intent.Action == Intent.ActionView ? intent.DataString?.Split (':') [0].ToLowerInvariant () : null;
            return scheme == "http" || scheme == "https" ? typeof (BrowserActivity) : null;
        }
    }
}
