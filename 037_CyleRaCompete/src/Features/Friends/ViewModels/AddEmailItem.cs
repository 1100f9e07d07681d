/*
 * A ViewItem subtype that only carries three display strings: a title, an action label and a card
 * title.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Friends.ViewModels
{
    public class AddEmailItem : ViewItem
    {
        public string TitleLabel { get; set; }
        public string ActionLabel { get; set; }
        public string CardTitle { get; set; }
    }
}
