/*
 * Holds display data for a nearby-course entry and its click callback. OnClick runs the callback
 * given to the constructor and does nothing when it is null.
 */
using System;

namespace Cylera.Smart.Play.ViewModels.LandingPage
{
    public class BaseNearbyCourse
    {
        protected Action Action { get; set; }
        public BaseNearbyCourse(Action action)
        {
            Action = action;
        }
        public void OnClick()
        {
            Action?.Invoke();
        }
    }

    public class NearbyCourseItem : BaseNearbyCourse
    {
        public string Image { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// The action goes to the base class, so OnClick on this item runs it.
        /// </summary>
        public NearbyCourseItem(string image, string name, string address, Action action)
            : base(action)
        {
            Image = image;
            Name = name;
            Address = address;
        }
    }
}
