/*
 * Wraps an Action as a Java global-layout listener; the action runs on every layout pass of the
 * observed tree until the listener is removed.
 */
using Android.Views;
using Java.Lang;
using System;

namespace CyleRa.Droid.Listeners
{
    public class ViewTreeGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        private readonly Action onGlobalLayout;

        public ViewTreeGlobalLayoutListener(Action onGlobalLayout)
        {
            this.onGlobalLayout = onGlobalLayout;
        }

        /// <summary>
        /// Virtual so a subclass can add behaviour, such as detaching itself, around the wrapped
        /// action.
        /// </summary>
        public virtual void OnGlobalLayout()
        {
            onGlobalLayout();
        }
    }
}
