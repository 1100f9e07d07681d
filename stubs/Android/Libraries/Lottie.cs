// Stand-in for Lottie's LottieAnimationView (Com.Airbnb.Lottie): the view keeps the animation
// asset it was given and whether it is playing; nothing is drawn. Only the members that the
// project's files call.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Com.Airbnb.Lottie
{
    [Register ("com/airbnb/lottie/LottieAnimationView", DoNotGenerateAcw = true)]
    public partial class LottieAnimationView : Android.Widget.ImageView
    {
        public LottieAnimationView (Context context) : base (context)
        {
        }

        public LottieAnimationView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected LottieAnimationView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>The asset name of the animation.</summary>
        public string AnimationName { get; private set; }

        public bool IsAnimating { get; private set; }

        public virtual void SetAnimation (string assetName)
        {
            AnimationName = assetName;
        }

        public virtual void PlayAnimation ()
        {
            IsAnimating = true;
        }

        public virtual void CancelAnimation ()
        {
            IsAnimating = false;
        }
    }
}
