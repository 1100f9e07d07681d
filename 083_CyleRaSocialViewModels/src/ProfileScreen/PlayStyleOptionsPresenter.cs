/*
 * Callback contract invoked when a single play style option is switched on or off.
 */
using Cylera.Social.Model;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public static class PlayStyleOptionsPresenter
    {
        public interface IValueChangeHandler
        {
            void OnPlayStyleOptionToggled(PlayStyle.Option option, bool selected);
        }
    }
}
