using System;
using Android.Views.Animations;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Util
{
    /// <summary>
    /// An animation listener whose steps are actions; a step left unset does nothing.
    /// </summary>
    public class AnimationListener : Java.Lang.Object, Animation.IAnimationListener
    {
        public Action<Animation> AnimationStart { get; set; }
        public Action<Animation> AnimationEnd { get; set; }
        public Action<Animation> AnimationRepeat { get; set; }

        public void OnAnimationStart(Animation animation) => AnimationStart?.Invoke(animation);

        public void OnAnimationEnd(Animation animation) => AnimationEnd?.Invoke(animation);

        public void OnAnimationRepeat(Animation animation) => AnimationRepeat?.Invoke(animation);
    }
}
