// Stand-in for Mono.Android's Android.Animation types. Nothing is animated here: Start runs the
// animation to its end at once, so its listeners see the final value.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Animation
{
    [Register ("android/animation/TimeInterpolator", "", "Android.Animation.ITimeInterpolatorInvoker")]
    public partial interface ITimeInterpolator : IJavaObject, Java.Interop.IJavaPeerable
    {
        float GetInterpolation (float input);
    }

    [Register ("android/animation/Animator", DoNotGenerateAcw = true)]
    public abstract partial class Animator : Java.Lang.Object
    {
        protected Animator ()
        {
        }

        protected Animator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;

        public virtual bool IsRunning { get; protected set; }

        public virtual void Start ()
        {
            AnimationStart?.Invoke (this, EventArgs.Empty);
            Run ();
            AnimationEnd?.Invoke (this, EventArgs.Empty);
        }

        protected virtual void Run ()
        {
        }

        public virtual void Cancel ()
        {
        }
    }

    [Register ("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
    public partial class ValueAnimator : Animator
    {
        object[] values = new object[0];

        public ValueAnimator ()
        {
        }

        protected ValueAnimator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public static ValueAnimator OfInt (params int[] values)
        {
            var animator = new ValueAnimator ();
            animator.SetIntValues (values);
            return animator;
        }

        public static ValueAnimator OfFloat (params float[] values)
        {
            var animator = new ValueAnimator ();
            animator.SetFloatValues (values);
            return animator;
        }

        public virtual void SetIntValues (params int[] values)
        {
            this.values = Array.ConvertAll (values, v => (object) v);
        }

        public virtual void SetFloatValues (params float[] values)
        {
            this.values = Array.ConvertAll (values, v => (object) v);
        }

        public virtual long Duration { get; set; } = 300;

        public virtual ValueAnimator SetDuration (long duration)
        {
            Duration = duration;
            return this;
        }

        public virtual Java.Lang.Object AnimatedValue { get; private set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        protected override void Run ()
        {
            if (values.Length == 0)
                return;
            var last = values [values.Length - 1];
            AnimatedValue = last is int i ? (Java.Lang.Object) i : (Java.Lang.Object) (float) last;
            Update?.Invoke (this, new AnimatorUpdateEventArgs (this));
        }
    }

    public partial class AnimatorUpdateEventArgs : EventArgs
    {
        public AnimatorUpdateEventArgs (ValueAnimator animation)
        {
            Animation = animation;
        }

        public ValueAnimator Animation { get; private set; }
    }
}
