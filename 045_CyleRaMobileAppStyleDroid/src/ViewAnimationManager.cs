/*
 * Plays entrance animations on views; by default each view slides up 400 px while fading in over
 * the platform's long animation time. AnimateByPosition only animates positions greater than any
 * seen before. In a list, each item therefore animates when it first appears and not when it is
 * scrolled back into view. Animate and AnimateAlpha animate on every call.
 */
using Android.Animation;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public class ViewAnimationManager
    {
        /// <summary>
        /// Starting at -1 lets position 0 animate; setting it back to -1 makes every position
        /// animate again.
        /// </summary>
        public int LastPosition { get; set; } = -1;
        protected virtual int GetAnimationDuration(View view) => view.Context.Resources.GetInteger(Android.Resource.Integer.ConfigLongAnimTime);

        public void AnimateByPosition(RecyclerView.ViewHolder viewHolder, int position, Animator[] animatorsInSet = null)
        {
            AnimateByPosition(viewHolder.ItemView, position, animatorsInSet);
        }

        public virtual void AnimateByPosition(View view, int position, Animator[] animatorsInSet = null)
        {
            // Example: with LastPosition at 5, position 3 is skipped, while position 6 animates
            // and becomes the new LastPosition.
            if (position > LastPosition)
            {
                LastPosition = position;
                GetAnimatorSet(view, animatorsInSet).Start();
            }
        }

        public void AnimateAlpha(RecyclerView.ViewHolder viewHolder, float startAlpha = 0.0f, float endAlpha = 1.0f)
        {
            AnimateAlpha(viewHolder.ItemView, startAlpha, endAlpha);
        }

        public void AnimateAlpha(View view, float startAlpha = 0.0f, float endAlpha = 1.0f)
        {
            Animate(view, new Animator[] { ObjectAnimator.OfFloat(view, "alpha", startAlpha, endAlpha) });
        }

        public void Animate(RecyclerView.ViewHolder viewHolder, Animator[] animatorsInSet = null) => Animate(viewHolder.ItemView, animatorsInSet);

        public virtual void Animate(View view, Animator[] animatorsInSet = null)
        {
            GetAnimatorSet(view, animatorsInSet).Start();
        }

        protected virtual AnimatorSet GetAnimatorSet(View view, Animator[] animatorsInSet = null)
        {
            var set = new AnimatorSet();
            // Animators passed in replace the defaults instead of being added to them.
            set.PlayTogether(animatorsInSet ?? GetViewAnimators(view));
            // The set's duration applies to every animator inside it.
            set.SetDuration(GetAnimationDuration(view));
            return set;
        }

        protected virtual Animator[] GetViewAnimators(View view)
        {
            return new Animator[] {
                ObjectAnimator.OfFloat(view, "translationY", 400, 0),
                ObjectAnimator.OfFloat(view, "alpha" , 0, 1)
            };
        }
    }
}
