/*
 * Builds the first screen of competition creation: after an authentication check it assembles a
 * header, a section title and two visibility choices, and hands that list to the view manager on
 * the UI thread. Load runs LoadAsync on a background task. LoadAsync sends a signed-out user to
 * login once, and closes the view if a later load is still signed out. Choosing Public goes
 * through a subscription check that either proceeds or shows an alert with a Learn More action,
 * while choosing Private proceeds directly. Proceeding writes the visibility to the setup service,
 * which Initialize resets, and then opens the location step.
 */
using CyleRa.Compete.Base.Models;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Subscriptions.Services;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Features.Competitions.Models;
using System.Collections.Generic;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class CreateCompetitionViewModel : BaseViewModel
    {
        #region Properties
        ICreateCompetitionViewManager ViewManager { get; set; }
        IAuthenticationService AuthenticationService { get; set; }
        ICompetitionSetupService CompetitionSetupService { get; set; }
        ICompeteLanreDorSubscriptionService LanreDorSubscriptionService { get; set; }

        /// <summary>
        /// Rebuilt from scratch on every signed-in load, so a reload replaces the previous items
        /// instead of appending to them.
        /// </summary>
        List<CompetitionItemBase> CreateCompetitionItemList;

        /// <summary>
        /// Set once and never cleared here, so every signed-out load after the first closes the
        /// view instead of showing login again.
        /// </summary>
        bool backFromLogin = false;

        #endregion
        
        public CreateCompetitionViewModel(ICreateCompetitionViewManager viewManager,
            ICompetitionSetupService competitionSetupService,
            ICompeteLanreDorSubscriptionService lanreDorSubscriptionService,
            IAuthenticationService authenticationService) : base(viewManager)
        {
            // Each dependency is required: a null argument throws at construction instead of
            // failing later inside a background load.
            ViewManager = viewManager ?? throw new System.ArgumentNullException(nameof(ViewManager));
            CompetitionSetupService = competitionSetupService ?? throw new System.ArgumentNullException(nameof(CompetitionSetupService));
            LanreDorSubscriptionService = lanreDorSubscriptionService ?? throw new System.ArgumentNullException(nameof(lanreDorSubscriptionService));
            AuthenticationService = authenticationService ?? throw new System.ArgumentNullException(nameof(authenticationService));
        }

        public void Initialize()
        {
            // Resets the shared setup state that SelectedCompetitionType later writes to, so it
            // belongs before the user picks a visibility.
            CompetitionSetupService.ResetCompetitionSetup();
        }

        public void Load()
        {
            // Load returns at once and LoadAsync runs on a thread-pool thread, which is why every
            // view call inside it goes through RunOnUiThread.
            Task.Run(async () =>
            {
                try
                {
                    await LoadAsync();
                }
                catch (System.Exception e)
                {
                    // An exception skips the final IsLoading reset in LoadAsync, so the flag is
                    // cleared here before the error is handled.
                    IsLoading = false;
                    HandleError(e);
                }
            });
        }

        protected async virtual Task LoadAsync()
        {
            IsLoading = true;

            if (!await AuthenticationService.IsAuthenticated())
            {
                // Example: the first load while signed out shows login and sets the flag; if the
                // user comes back still signed out, the next load finds the flag set and closes
                // the view.
                if (!backFromLogin)
                {
                    backFromLogin = true;
                    RunOnUiThread(ViewManager.ShowLogin);
                }
                else
                {
                    RunOnUiThread(ViewManager.CloseView);
                }
            }
            else
            {
                CreateCompetitionItemList = new List<CompetitionItemBase>()
                {
                    new CreateCompetitionHeaderItem()
                    {
                        Title = TextResource.CreateCompTitle,
                        Subtitle = TextResource.CreateCompSubtitle,
                        Description = TextResource.CreateCompDescription,
                        BackgroundImageUrl = "https://images.teetime.example/compete-v1/images/createcompetition.png",
                        BackAction = () => RunOnUiThread(ViewManager.BackAction)
                    },
                    new CreateCompetitionHeaderListItem(){Title = TextResource.CreateCompTypeTitle},
                };

                // The type items go after the header and the section title, so the view receives
                // the entries in display order.
                CreateCompetitionItemList.AddRange(await CompetitionTypeList());

                // The list is handed over only after it is fully built, including the awaited
                // subscription lookup.
                RunOnUiThread(() => ViewManager.CompetitionTypeListResponse(CreateCompetitionItemList));
            }

            // Reached on both branches, so loading also ends when login is shown or the view is
            // closed.
            IsLoading = false;
        }

        protected async virtual Task<IList<CompetitionItemBase>> CompetitionTypeList()
        {
            // The subscription is checked once per load. Only the Public item uses it, for its
            // flag, its label and its choice.
            var hasSubscription = await LanreDorSubscriptionService.AuthenticatedUserHasLanreDorSubscriptionAsync();

            return new List<CompetitionItemBase>
            {
                new CreateCompetitionTypeItem
                {
                    // A public competition needs the subscription: choosing it goes through the
                    // check. The label reads "Member Exclusive" for subscribers and "Members Only"
                    // otherwise.
                    Visibility = CompetitionVisibility.Public,
                    Description = TextResource.CreateCompPublicDescription,
                    SelectTypeAction = () => SelectedCompetitionWithSubscriptionVerification(CompetitionVisibility.Public, hasSubscription),
                    Click = () => SelectedCompetitionWithSubscriptionVerification(CompetitionVisibility.Public, hasSubscription),
                    Clickable = true,
                    Enabled = true,
                    ShowLanreDorSection = false,
                    HasLanreDorSubscription = hasSubscription,
                    LanredorText = hasSubscription ? "Member Exclusive" : "Members Only",
                    Decoration = ViewItem.DecorationStyle.Detail
                },
                new CreateCompetitionTypeItem
                {
                    Visibility = CompetitionVisibility.Private,
                    Description = TextResource.CreateCompPrivateDescription,
                    SelectTypeAction = () => SelectedCompetitionType(CompetitionVisibility.Private),
                    Click = () => SelectedCompetitionType(CompetitionVisibility.Private),
                    Clickable = true,
                    Enabled = true,
                    ShowLanreDorSection = false,
                    Decoration = ViewItem.DecorationStyle.Detail
                },
            };
        }

        /// <summary>
        /// With a subscription, any visibility proceeds as a normal selection. Without one, a
        /// Public request shows an alert and selects nothing, and any other visibility does nothing
        /// at all.
        /// </summary>
        protected virtual void SelectedCompetitionWithSubscriptionVerification(CompetitionVisibility competitionVisibility, bool hasSubscription)
        {
            if (hasSubscription)
            {
                SelectedCompetitionType(competitionVisibility);
            }
            else
            {
                if (competitionVisibility == CompetitionVisibility.Public)
                {
                    // Captured by the Learn More action and used only if the user taps it; Close
                    // dismisses the alert with no action.
                    var url = "https://www.teetime.example/" + "membership/lanredor";

                    RunOnUiThread(() =>
                    {
                        var alert = new Alert.Builder();

                        alert.SetTitle("LANREDOR Exclusive")
                             .SetMessage("Only LANREDOR members have the ability to create public competitions. To learn more about LANREDOR membership tap learn more below.")
                             .AddAction("Close", AlertActionStyle.Cancel, null)
                             .AddAction("Learn More", AlertActionStyle.Default, e =>
                             {
                                 ViewManager.ShowLanreDorLandingPage(url);
                             });

                        PresentAlert(alert.Build());
                    });
                }
            }
        }

        protected virtual void SelectedCompetitionType(CompetitionVisibility competitionVisibility)
        {
            // Stored on the shared setup service before navigation is queued, so the choice is
            // already in place when the location view opens.
            CompetitionSetupService.SelectedVisibility = competitionVisibility;

            RunOnUiThread(ViewManager.ShowCompetitionSelectLocationView);
        }
    }
}
