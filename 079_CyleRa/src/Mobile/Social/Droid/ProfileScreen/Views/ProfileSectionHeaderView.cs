/*
 * A section header layout that looks up its title label and detail button after inflation, clears
 * their text, and forwards detail-button taps to the OnDetailButtonAction callback.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Widget;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Views
{
    public class ProfileSectionHeaderView : LinearLayout
    {
        public Action OnDetailButtonAction { get; set; }
        public TextView TitleLabel { get; protected set; }
        public Button DetailButton { get; protected set; }

        public ProfileSectionHeaderView(Context context) : base(context)
        {
        }

        public ProfileSectionHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ProfileSectionHeaderView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
            
            TitleLabel = FindViewById<TextView>(Resource.Id.titleLabel);
            DetailButton = FindViewById<Button>(Resource.Id.detailButton);
            // Runs only after both lookups. An override that skips the base call loses the text
            // reset and the click forwarding.
            Initialize();
        }

        protected virtual void Initialize()
        {
            TitleLabel.Text = null;
            DetailButton.Text = null;
            // The callback is read at tap time, so it can be assigned or replaced after inflation.
            // A null callback makes the tap do nothing.
            DetailButton.Click += (sender, e) =>
            {
                OnDetailButtonAction?.Invoke();
            };
        }
    }
}
