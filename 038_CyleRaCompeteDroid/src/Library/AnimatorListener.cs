using System;
using Android.Animation;

namespace CyleRa.Compete.Droid.Library
{
    /// <summary>
    /// Hands each animation event to the actions its owner sets.
    /// </summary>
    public class AnimatorListener : Java.Lang.Object, Animator.IAnimatorListener
    {
        public Action<Animator> AnimatorStart { get; set; }

        public Action<Animator> AnimatorEnd { get; set; }

        public Action<Animator> AnimatorCancel { get; set; }

        public Action<Animator> AnimatorRepeat { get; set; }

        public void OnAnimationStart(Animator animation)
        {
            AnimatorStart?.Invoke(animation);
        }

        public void OnAnimationEnd(Animator animation)
        {
            AnimatorEnd?.Invoke(animation);
        }

        public void OnAnimationCancel(Animator animation)
        {
            AnimatorCancel?.Invoke(animation);
        }

        public void OnAnimationRepeat(Animator animation)
        {
            AnimatorRepeat?.Invoke(animation);
        }
    }
}
