/*
 * Concrete detail fragment. It builds the side game view model from itself, as the view manager,
 * and from a data container resolved through the service locator.
 */
using Android.Content;
using AndroidX.Fragment.App;
using CyleRa.Compete.Droid.Base;

using Android.App;
using Android.OS;
using Android.Views;
using CyleRa.Compete.Util;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;
using CyleRa.Compete.Services.DataContainer.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public class SideGameChallengeDetailFragment : BaseSideGameChallengeDetailFragment
    {
        /// <summary>
        /// Resolved when the fragment is constructed, so it is ready before the base OnCreate calls
        /// CreateViewModel.
        /// </summary>
        readonly IDataContainer dataContainer = Locator.Get<IDataContainer>();

        protected override SideGameDetailChallengeViewModel CreateViewModel()
        {
            // By the time this runs, the base OnCreate has already read EditMode from the
            // arguments.
            return new SideGameDetailChallengeViewModel(this, dataContainer) { EditMode = EditMode } ;
        }

        public static SideGameChallengeDetailFragment NewInstance()
        {
            // Arguments are not set here; the host activity assigns its intent extras after
            // creating the instance.
            return new SideGameChallengeDetailFragment();
        }
    }
}
