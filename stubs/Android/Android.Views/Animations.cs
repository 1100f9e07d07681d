// Stand-in for the animation, map-camera and drawing pieces that Compete's scoring map and round
// screens (038) use: a view's rotation, the rotate animation with its pivot kinds, an animation's
// listener, timing and fill (the host runs an animation to its end at once, telling the listener),
// the map's one-argument camera animation, the camera's bearing (the host map stays north-up, so it
// is 0), the location button switch, clickable polylines, AndroidX's blend-mode colour filter, a
// view inflated from a layout without a parent, and a view pager's nested scrolling. Only the
// members that the project's files call.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public partial class View
    {
        public virtual float Rotation { get; set; }

        public static View Inflate (Context context, int resource, ViewGroup root) =>
            LayoutInflater.From (context).Inflate (resource, root);
    }
}

namespace Android.Views.Animations
{
    public enum Dimension
    {
        Absolute = 0,
        RelativeToSelf = 1,
        RelativeToParent = 2
    }

    public partial class Animation
    {
        public virtual IInterpolator Interpolator { get; set; }
        public virtual long Duration { get; set; }
        public virtual bool FillEnabled { get; set; }
        public virtual bool FillAfter { get; set; }

        /// <summary>The listener hears the same start and end as the AnimationStart and AnimationEnd events.</summary>
        public void SetAnimationListener (IAnimationListener listener)
        {
            AnimationStart += (sender, e) => listener?.OnAnimationStart (e.Animation);
            AnimationEnd += (sender, e) => listener?.OnAnimationEnd (e.Animation);
        }

        [Register ("android/view/animation/Animation$AnimationListener", "", "Android.Views.Animations.Animation/IAnimationListenerInvoker")]
        public partial interface IAnimationListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnAnimationEnd (Animation animation);
            void OnAnimationRepeat (Animation animation);
            void OnAnimationStart (Animation animation);
        }
    }

    [Register ("android/view/animation/RotateAnimation", DoNotGenerateAcw = true)]
    public partial class RotateAnimation : Animation
    {
        public RotateAnimation (float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
        {
            FromDegrees = fromDegrees;
            ToDegrees = toDegrees;
        }

        public float FromDegrees { get; }
        public float ToDegrees { get; }
    }
}

namespace Android.Gms.Maps
{
    public sealed partial class GoogleMap
    {
        public void AnimateCamera (CameraUpdate update) => AnimateCamera (update, 0, null);
    }

    public sealed partial class UiSettings
    {
        public bool MyLocationButtonEnabled { get; set; } = true;
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed partial class CameraPosition
    {
        public float Bearing => 0f;
    }

    public sealed partial class PolylineOptions
    {
        public bool IsClickable { get; private set; }

        public PolylineOptions Clickable (bool clickable) { IsClickable = clickable; return this; }
    }
}

namespace AndroidX.Core.Graphics
{
    public enum BlendModeCompat
    {
        SrcAtop = 9
    }

    public static partial class BlendModeColorFilterCompat
    {
        public static Android.Graphics.ColorFilter CreateBlendModeColorFilterCompat (int color, BlendModeCompat blendModeCompat) =>
            new Android.Graphics.BlendModeColorFilter (new Android.Graphics.Color (color), (Android.Graphics.BlendMode) blendModeCompat);
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager
    {
        public virtual bool NestedScrollingEnabled { get; set; } = true;
    }
}
