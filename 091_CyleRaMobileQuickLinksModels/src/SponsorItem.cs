/*
 * Sponsor tile that adds no members; only its type separates it from QuickLinkItem.
 */
using System.Runtime.Serialization;


namespace CyleRa.Mobile.QuickLinks.Models
{
    [DataContract]
    public class SponsorItem : QuickLinkItem
    {
        public SponsorItem() { }            
    }
}
