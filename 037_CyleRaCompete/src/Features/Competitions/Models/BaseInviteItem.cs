/*
 * Shared base for invite rows, holding initials and a flag for a "more" option.
 */
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.Competitions.Models
{
    public class BaseInviteItem : ViewItem
    {
        public string Initials { get; set; }
        public bool ShowMoreOption { get; set; }
    }
}
