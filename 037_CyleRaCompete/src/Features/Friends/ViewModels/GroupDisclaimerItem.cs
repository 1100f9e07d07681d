using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    /// <summary>
    /// Disclaimer row of a group list; Title is its only content.
    /// </summary>
    public class GroupDisclaimerItem : ViewItem
    {
        public string Title { get; set; }
    }
}
