/*
 * Sponsor section that adds no members; only its type separates it from QuickLinkSection.
 */
using System.Runtime.Serialization;


namespace CyleRa.Mobile.QuickLinks.Models
{
    [DataContract]
    public class SponsorsSection : QuickLinkSection
    {
        public SponsorsSection() { }
    }
}
