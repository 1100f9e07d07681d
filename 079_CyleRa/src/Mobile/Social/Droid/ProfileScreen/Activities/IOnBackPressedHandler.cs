/*
 * Declares one back-press hook whose bool result tells its caller the outcome.
 */
namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Activities
{
    public interface IOnBackPressedHandler
    {
        bool HandleOnBackPress();
    }
}
