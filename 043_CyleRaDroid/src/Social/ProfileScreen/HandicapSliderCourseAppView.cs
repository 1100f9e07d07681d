/*
 * Course-app handicap slider. It styles the value label, the slider and both step images as soon
 * as it is constructed around the given view.
 */
using Android.Views;

using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;

namespace CyleRa.Droid.Social.ProfileScreen
{
    public class HandicapSliderCourseAppView : HandicapSliderView
    {
        public HandicapSliderCourseAppView(View view) : base(view)
        {
            SetStyles();
        }

        private void SetStyles()
        {
            TextViewStyles.SetDarkStyle(ValueLabel);
            SliderStyles.SetPrimaryStyle(ValueSlider, false);
            TextViewStyles.SetLinkStyleImageView(IncreaseValueImage);
            TextViewStyles.SetLinkStyleImageView(DecreaseValueImage);
        }
    }
}
