/*
 * Nearby-course entry that holds only a title and a description. The action is passed unchanged to
 * the BaseNearbyCourse constructor.
 */
using System;

namespace Cylera.Smart.Play.ViewModels.LandingPage
{
    public class NearbyCourseEmptyItem : BaseNearbyCourse
    {
        public string Title { get; set; }
        public string Description { get; set; }

        public NearbyCourseEmptyItem(string title, string description, Action action) : base(action)
        {
            Title = title;
            Description = description;
        }
    }
}
