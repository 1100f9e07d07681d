/*
 * Landing-page item with a text and an action for picking a different course. A touch runs that
 * action if one is set.
 */
using System;
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class NotAtThisCourseItem : LandingPageItem
    {
        public string Text { get; set; }
        public Action FindDifferentCourseAction { get; set; }

        /// <summary>
        /// The viewMoreCourseAction argument is stored as FindDifferentCourseAction.
        /// </summary>
        public NotAtThisCourseItem(string text, Action viewMoreCourseAction, Color textColor):base(textColor)
        {
            Text = text;
            FindDifferentCourseAction = viewMoreCourseAction;
        }

        public override void TouchLandingPageItem()
        {
            FindDifferentCourseAction?.Invoke();
        }
    }
}
