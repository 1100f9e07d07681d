/*
 * Round setup screen for a competition. The constructor reads the competition detail from the
 * course play data container, and CreateViewModel hands it to a CompetitionRoundSetupViewModel
 * built from the base setup services. The list uses a competition-specific adapter.
 */
using System;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class CompetitionRoundSetupFragment : RoundSetupFragment
    {
        protected ICompeteRoundScoringService CompeteRoundScoringService => Locator.Get<ICompeteRoundScoringService>();

        protected CompetitionDetail Competition { get; } 
        
        public CompetitionRoundSetupFragment()
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
		
            // The TryGet result is ignored. If the lookup leaves the detail null, the next line
            // throws ArgumentNullException, so the container must hold it before this fragment is
            // constructed.
            dataContainer.TryGet("CompetionKey", out CompetitionDetail competitionDetail);
            Competition = competitionDetail ?? throw new ArgumentNullException("competition");
        }

        protected override RoundSetupViewModel CreateViewModel()
        {
            return new CompetitionRoundSetupViewModel(this, RoundSetupService, RoundScoringService, RoundConfig, AuthService, ProfileService, PhotoRepository, RoundSettingsService, CoursesService)
            {
                Competition = Competition
            };
        }

        protected override RoundSetupAdapter CreateAdapter()
        {
            return new CompetitionRoundSetupAdapter(ViewModel);
        }
    }
}
