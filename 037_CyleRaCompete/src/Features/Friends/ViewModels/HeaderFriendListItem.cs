/*
 * A ViewItem subtype that holds a single title string for a list header.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    public class HeaderFriendListItem : ViewItem
    {
        public string TitleLabel { get; set; }
    }
}
