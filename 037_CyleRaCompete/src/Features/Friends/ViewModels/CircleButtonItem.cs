using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    /// <summary>
    /// Icons a round action button can show.
    /// </summary>
    public enum ImageIcon
    {
        AddFriends,
        Message,
        NewGroup
    }

    /// <summary>
    /// One round action button: icon and title; Click runs its action.
    /// </summary>
    public class CircleButtonItem : ViewItem
    {
        public string Title { get; set; }
        public ImageIcon Image { get; set; }
    }
}
