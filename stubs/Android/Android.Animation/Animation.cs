// Stand-in for Mono.Android's Android.Animation types. Nothing is animated here: Start runs the
// animation to its end at once, so its listeners and its target see the final value.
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

        /// <summary>Always false: an animation ends within Start.</summary>
        public virtual bool IsRunning { get { return false; } }

        public virtual long Duration { get; set; } = 300;

        public abstract Animator SetDuration (long duration);

        public virtual void SetInterpolator (ITimeInterpolator value)
        {
        }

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

        public override ValueAnimator SetDuration (long duration)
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
            OnAnimated ();
            Update?.Invoke (this, new AnimatorUpdateEventArgs (this));
        }

        protected virtual void OnAnimated ()
        {
        }
    }

    /// <summary>Animates a property of a target; at the end the property holds the last value.</summary>
    [Register ("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
    public sealed partial class ObjectAnimator : ValueAnimator
    {
        Java.Lang.Object target;
        string propertyName;

        public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float[] values)
        {
            var animator = new ObjectAnimator { target = target, propertyName = propertyName };
            animator.SetFloatValues (values);
            return animator;
        }

        public static ObjectAnimator OfInt (Java.Lang.Object target, string propertyName, params int[] values)
        {
            var animator = new ObjectAnimator { target = target, propertyName = propertyName };
            animator.SetIntValues (values);
            return animator;
        }

        public override ObjectAnimator SetDuration (long duration)
        {
            Duration = duration;
            return this;
        }

        protected override void OnAnimated ()
        {
            if (target == null || string.IsNullOrEmpty (propertyName))
                return;
            var name = char.ToUpperInvariant (propertyName [0]) + propertyName.Substring (1);
            var property = target.GetType ().GetProperty (name);
            if (property != null && property.CanWrite)
                property.SetValue (target, Convert.ChangeType (AnimatedValue is Java.Lang.Integer ? (object) (int) AnimatedValue : (float) AnimatedValue, property.PropertyType));
        }
    }

    [Register ("android/animation/AnimatorSet", DoNotGenerateAcw = true)]
    public sealed partial class AnimatorSet : Animator
    {
        readonly List<Animator> animators = new List<Animator> ();

        public void PlayTogether (params Animator[] items)
        {
            animators.AddRange (items);
        }

        public override AnimatorSet SetDuration (long duration)
        {
            Duration = duration;
            foreach (var animator in animators)
                animator.SetDuration (duration);
            return this;
        }

        protected override void Run ()
        {
            foreach (var animator in animators)
                animator.Start ();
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
