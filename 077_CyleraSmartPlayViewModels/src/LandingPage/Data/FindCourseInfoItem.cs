/*
 * Landing-page item that holds a title and a description as plain strings, with the base text
 * color. Its TouchLandingPageItem is empty, so a touch does nothing.
 */
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class FindCourseInfoItem : LandingPageItem
    {
        public string Title { get; set; }
        public string Description { get; set; }

        public FindCourseInfoItem(string title, string description, Color textColor) : base(textColor)
        {
            Title = title;
            Description = description;
        }

        public override void TouchLandingPageItem()
        {
        }
    }
}
