using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public partial class QuickRoundJoinFragment
    {
        /// <summary>
        /// The handicap row opens the profile's handicap editor, as the round join screen does.
        /// </summary>
        public virtual void ShowHandicap()
        {
            CustomerProfileEditActivity.Show(Activity, CustomerProfileEditingMode.Handicap);
        }
    }
}
