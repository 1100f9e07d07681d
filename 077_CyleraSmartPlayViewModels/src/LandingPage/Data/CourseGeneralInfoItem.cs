/*
 * Landing-page card describing a course: its name, address, image path, smart-play title and
 * message, and a nested NotAtThisCourseItem. Touching the card itself does nothing.
 */
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class CourseGeneralInfoItem : LandingPageItem
    {
        public bool IsSmartPlayMenuEnabled { get; set; }
        public string CourseName { get; set; }
        public string Address { get; set; }
        public string ImagePath { get; set; }
        public string SmartPlayEnabledTitle { get; set; }
        public string SmartPlayEnabledMessage { get; set; }
        public NotAtThisCourseItem NotAtThisCourseItem { get; set; }
        /// <summary>
        /// Worked out on each read: gray when the smart-play menu is enabled, red otherwise.
        /// </summary>
        public Color MessageColor => IsSmartPlayMenuEnabled ? Color.Gray : Color.Red;

        /// <summary>
        /// IsSmartPlayMenuEnabled is not among the parameters, so it starts false and MessageColor
        /// reads red until a caller sets the flag.
        /// </summary>
        public CourseGeneralInfoItem(string courseName, string address, string imagePath, string smartPlayEnabledTitle, string smartPlayEnabledMessage, NotAtThisCourseItem notAtThisCourseItem, Color textColor) : base(textColor)
        {
            CourseName = courseName;
            Address = address;
            ImagePath = imagePath;
            SmartPlayEnabledTitle = smartPlayEnabledTitle;
            SmartPlayEnabledMessage = smartPlayEnabledMessage;
            this.NotAtThisCourseItem = notAtThisCourseItem;
        }

        public override void TouchLandingPageItem()
        {
        }
    }
}
