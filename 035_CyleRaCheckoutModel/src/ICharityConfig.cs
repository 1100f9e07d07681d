/*
 * Declares the settable charity settings a checkout reads: an on/off switch, the charity's
 * identity and look, and an auto opt-in flag with an hour count.
 */
namespace CyleRa.Checkout.Model
{
    public interface ICharityConfig
    {
        bool Enabled { get; set; }
        string CharityId { get; set; }
        string ImageUrl { get; set; }
        string CharityUrl { get; set; }
        string PrimaryColor { get; set; }
        bool AutoOptIn { get; set; }
        string Title { get; set; }
        string Name { get; set; }
        string Subtitle { get; set; }
        int AutoOptInCacheInHours { get; set; }
    }
}
