/*
 * Section header for the landing page: a title, optional action text, and an action that runs when
 * the header is touched.
 */
using System;
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class LandingPageHeaderItem : LandingPageItem
    {
        public string Title { get; set; }
        public string ActionText { get; set; }
        public System.Action HeaderAction { get; }

        /// <summary>
        /// ActionText stays null with this constructor; use the other overload when the header
        /// shows action text.
        /// </summary>
        public LandingPageHeaderItem(string title, Color textColor, Action headerAction) : base(textColor)
        {
            Title = title;
            HeaderAction = headerAction;
        }

        public LandingPageHeaderItem(string title, string actionText, Color textColor, Action headerAction) : base(textColor)
        {
            Title = title;
            HeaderAction = headerAction;
            ActionText = actionText;
        }

        public override void TouchLandingPageItem()
        {
            // A null HeaderAction makes the touch a no-op instead of throwing.
            HeaderAction?.Invoke();
        }
    }
}
