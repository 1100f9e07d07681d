/*
 * A ViewItem subtype that holds the title, subtitle, action label and image URL shown when the
 * friend list is empty.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    public class EmptyFriendListMessageItem : ViewItem
    {
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string ActionLabel { get; set; }
        public string ImageUrl { get; set; }
    }
}
