/*
 * Treats one tagged child of a ViewGroup as its current content view and swaps or removes it with
 * a fade. The tag, 919 unless a viewTag is given, is how GetContentView finds the child, so
 * SetContentView and RemoveContentView must be called with the same tag. SetContentView adds the
 * new view full size and on top at alpha 0, fades it in, and fades out the old view, removing it
 * when that animation ends. RemoveContentView only fades out and removes.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Views;
using CyleRa.Compete.Droid.Library;

namespace CyleRa.Compete.Droid.Util
{
    public static class ContainerViewUtil
    {
        /// <summary>
        /// Used as the default view tag that marks the content child; any other child carrying the
        /// same tag would be mistaken for the content view.
        /// </summary>
        const int ContentViewTag = 919;

        public static View GetContentView(this ViewGroup @this, int? viewTag = null)
        {
            // FindViewWithTag searches the group and its descendants and returns the first view
            // whose tag equals the number.
            return @this.FindViewWithTag(viewTag ?? ContentViewTag);
        }

        /// <summary>
        /// Sets the content view by swapping out the contentview and adding a new one.
        /// </summary>
        public static void SetContentView(this ViewGroup @this, View newContentView, bool animated = true, float duration = 0.3f, int? viewTag = null)
        {
            var oldContentView = @this.GetContentView(viewTag);

            // Check it's not already there
            if (newContentView == oldContentView || newContentView.Parent != null)
                return;

            // Set up for animation
            var layoutParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            newContentView.LayoutParameters = layoutParams;
            newContentView.Tag = viewTag ?? ContentViewTag;
            newContentView.Alpha = 0;
            // A Z of 100 together with BringChildToFront keeps the incoming view drawn above the
            // old one during the fade.
            newContentView.SetZ(100);
            @this.AddView(newContentView);
            @this.BringChildToFront(newContentView);

            // Animate
            Action action = null;
            // Both action and completionBlock are used only on the non-animated path; the animated
            // path sets the alphas itself and runs completionBlock from the old view's listener.
            Action completionBlock = null;
            if (oldContentView == null)
            {
                action = delegate {
                    newContentView.Alpha = 1;
                };
            }
            else
            {
                action = delegate {
                    newContentView.Alpha = 1;
                    oldContentView.Alpha = 0;
                };

                completionBlock = delegate {
                    @this.RemoveView(oldContentView);
                };
            }

            if (animated)
            {
                // Converts seconds to milliseconds, so the default 0.3f becomes 300.
                long duractionAsLong = (long)(duration * 1000);
                var oldContentViewListener = new AnimatorListener()
                {
                    AnimatorEnd = delegate (Animator animation) {
                        completionBlock?.Invoke();
                    },
                };

                // When there is no old view there is no listener, so nothing is removed. Otherwise
                // the old view is removed only when its fade ends.
                oldContentView?.Animate()
                    .SetDuration(duractionAsLong)
                    .SetListener(oldContentViewListener)
                    .Alpha(0).Start();

                newContentView.Animate()
                    .SetDuration(duractionAsLong)
                    .Alpha(1)
                    .Start();
            }
            else
            {
                // Without animation, the alphas change at once and the old view is removed
                // immediately.
                action?.Invoke();
                completionBlock?.Invoke();
            }
        }

        /// <summary>
        /// Removes the content view.
        /// </summary>
        public static void RemoveContentView(this ViewGroup @this, bool animated = true, float duration = 0.3f, int? viewTag = null)
        {
            var oldContentView = @this.GetContentView(viewTag);

            // With no view carrying the tag there is nothing to remove, and the call returns
            // without effect.
            if (oldContentView == null)
            {
                return;
            }

            Action action = null;
            Action completionBlock = null;

            action = delegate {
                oldContentView.Alpha = 0;
            };

            completionBlock = delegate {
                @this.RemoveView(oldContentView);
            };

            if (animated)
            {
                // The same seconds-to-milliseconds conversion as in SetContentView; the view stays
                // attached until its fade ends.
                long duractionAsLong = (long)(duration * 1000);
                var oldContentViewListener = new AnimatorListener()
                {
                    AnimatorEnd = delegate (Animator animation) {
                        completionBlock?.Invoke();
                    },
                };

                oldContentView?.Animate()
                    .SetDuration(duractionAsLong)
                    .SetListener(oldContentViewListener)
                    .Alpha(0).Start();
            }
            else
            {
                action?.Invoke();
                completionBlock?.Invoke();
            }
        }
    }
}
