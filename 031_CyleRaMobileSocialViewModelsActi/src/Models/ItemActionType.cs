/*
 * Default and Positive share the value 0, so they compare equal.
 */
namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.Models
{
    public enum ItemActionType
    {
        Default = 0,
        Positive = 0,
        Negative = 1
    }
}
