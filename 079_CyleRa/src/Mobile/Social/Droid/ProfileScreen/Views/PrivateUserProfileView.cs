/*
 * A LinearLayout that, once its XML children are inflated, exposes the name label of a private
 * profile layout.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
    public class PrivateUserProfileView : LinearLayout
    {
        public TextView NameLabel { get; protected set; }

        public PrivateUserProfileView(Context context) : base(context)
        {
        }

        public PrivateUserProfileView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PrivateUserProfileView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// Sealed so that subclasses customise lookup through SetupView. It runs only after
        /// inflation, when FindViewById can see the children.
        /// </summary>
        protected sealed override void OnFinishInflate()
        {
            base.OnFinishInflate();
            SetupView();
        }

        protected virtual void SetupView()
        {
            NameLabel = FindViewById<TextView>(Resource.Id.nameLabel);
        }
    }
}
