// Stands in for Google Material (Xamarin.Google.Android.Material): the bottom sheet behaviour,
// the floating action button and snackbars. Views keep their state; a behaviour keeps its state
// and tells its callback when the state is set.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomSheet
{
    [Register ("com/google/android/material/bottomsheet/BottomSheetBehavior", DoNotGenerateAcw = true)]
    public partial class BottomSheetBehavior : AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.Behavior
    {
        public const int StateDragging = 1;
        public const int StateSettling = 2;
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> behaviors = new System.Runtime.CompilerServices.ConditionalWeakTable<View, BottomSheetBehavior> ();

        View sheet;
        int state = StateCollapsed;
        BottomSheetCallback callback;

        public BottomSheetBehavior () { }

        public static BottomSheetBehavior From (View view)
        {
            var behavior = behaviors.GetValue (view, v => new BottomSheetBehavior ());
            behavior.sheet = view;
            return behavior;
        }

        public virtual int PeekHeight { get; set; }

        public virtual bool Hideable { get; set; }

        public virtual int State {
            get { return state; }
            set {
                if (state == value)
                    return;
                state = value;
                callback?.OnStateChanged (sheet, value);
            }
        }

        public virtual void SetBottomSheetCallback (BottomSheetCallback callback)
        {
            this.callback = callback;
        }

        public virtual void AddBottomSheetCallback (BottomSheetCallback callback)
        {
            this.callback = callback;
        }

        [Register ("com/google/android/material/bottomsheet/BottomSheetBehavior$BottomSheetCallback", DoNotGenerateAcw = true)]
        public abstract partial class BottomSheetCallback : Java.Lang.Object
        {
            public abstract void OnSlide (View bottomSheet, float slideOffset);
            public abstract void OnStateChanged (View bottomSheet, int newState);
        }
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    [Register ("com/google/android/material/floatingactionbutton/FloatingActionButton", DoNotGenerateAcw = true)]
    public partial class FloatingActionButton : ImageView
    {
        public FloatingActionButton (Context context) : base (context) { }
        public FloatingActionButton (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public virtual void Show () { Visibility = ViewStates.Visible; }

        public virtual void Hide () { Visibility = ViewStates.Gone; }
    }
}

namespace Google.Android.Material.Snackbar
{
    [Register ("com/google/android/material/snackbar/Snackbar", DoNotGenerateAcw = true)]
    public sealed partial class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        /// <summary>The text of the snackbar last shown, for the host's screen dump.</summary>
        public static string LastShown { get; private set; }

        Snackbar (View view, string text, int duration)
        {
            View = view;
            Text = text;
            Duration = duration;
        }

        public View View { get; }
        public string Text { get; }
        public int Duration { get; }

        public static Snackbar Make (View view, string text, int duration) => new Snackbar (view, text, duration);

        public void Show ()
        {
            LastShown = Text;
        }
    }
}
