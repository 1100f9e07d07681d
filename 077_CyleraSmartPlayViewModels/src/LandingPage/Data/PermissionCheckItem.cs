/*
 * Landing-page prompt with title, description and button-label strings. Touching it runs the
 * stored Action, which can still be replaced after construction. When Action is null, the touch
 * does nothing.
 */
using System;
using System.Drawing;

namespace Cylera.Smart.Play.ViewModels.LandingPage.Data
{
    public class PermissionCheckItem : LandingPageItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Button { get; set; }
        public Action Action { get; set; }
        
        public PermissionCheckItem(string title, string description, string button, Action action, Color textColor) : base(textColor)
        {
            Title = title;
            Description = description;
            Button = button;
            Action = action;
        }

        public override void TouchLandingPageItem()
        {
            Action?.Invoke();
        }
    }
}
