/*
 * Turns a click on a text span into a call to the action given at construction; a null action does
 * nothing.
 */
using System;
using Android.Text.Style;
using Android.Views;

namespace CyleRa.Droid.Common.Controls
{
    public class CourseAppsClickableSpan : ClickableSpan
    {
        private Action _onClick;

        public CourseAppsClickableSpan(Action onClick)
        {
            _onClick = onClick;
        }

        public override void OnClick(View widget)
        {
            _onClick?.Invoke();
        }
    }
}
