/*
 * Hosts the competition edit screen: it resolves six services from the Locator, hands them with
 * the activity itself to a new EditCompetitionViewModel, and gives callers a static way to open
 * the screen for one competition.
 */
using Android.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Services;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    [Activity]
    public class EditCompetitionActivity : BaseEditCompetitionActivity
    {
        public override EditCompetitionViewModel CreateViewModel()
        {
            ICompetitionsService competitionsService = Locator.Get<ICompetitionsService>();
            ICompetitionSetupService competitionSetupService = Locator.Get<ICompetitionSetupService>();
            ICompetitionEntriesService entriesService = Locator.Get<ICompetitionEntriesService>();
            IObscenityFilterService obscenityService = Locator.Get<IObscenityFilterService>();
            IAuthenticationService authenticationService = Locator.Get<IAuthenticationService>();
            IGolfCoursesService courseService = Locator.Get<IGolfCoursesService>();

            // The activity passes itself as the first argument, so the view model gets this screen
            // along with the services.
            return new EditCompetitionViewModel(this, competitionsService, competitionSetupService, entriesService, obscenityService, authenticationService, courseService);
        }

        public static void ShowEditCompetition(Android.Content.Context context, long competitionId)
        {
            var intent = new Android.Content.Intent(context, typeof(EditCompetitionActivity));

            // The id is stored under the inherited CompetitionIdParamName key, so the activity can
            // read it back from the intent by that same key.
            intent.PutExtra(CompetitionIdParamName, competitionId);

            context.StartActivity(intent);
        }
    }
}
