/*
 * Competition variant of round setup. It keeps a selected CompetitionDetail and, when the setup
 * state is saved, copies that competition and its handicap percentage onto the round setup service
 * after the base save has finished. Location-verification failures get their own round-start
 * alert, and every other error goes to the base handling.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using CyleRa.Social.Media;
using CyleRa.Compete.Util;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class CompetitionRoundSetupViewModel : RoundSetupViewModel
    {
        /// <summary>
        /// Set by the caller before a save. It may be null, in which case the service receives a
        /// null competition.
        /// </summary>
        public CompetitionDetail Competition { get; set; }

        public CompetitionRoundSetupViewModel(
            IRoundSetupViewManager viewManager,
            ICompeteRoundSetupService roundSetupService,
            IRoundScoringService roundScoringService,
            IRoundConfiguration roundSetupConfig,
            IAuthenticationService authService,
            ICustomerProfileService profileService,
            IBitmapPhotoRepository bitmapPhotoRepository,
            IRoundSettingsService roundSettingsService,
            IGolfCoursesService coursesService) : base(viewManager, roundSetupService,
            roundScoringService, roundSetupConfig, authService, profileService,
            bitmapPhotoRepository, roundSettingsService, coursesService) { }

        protected override async Task SaveRoundSetupState()
        {
            await base.SaveRoundSetupState();
            RoundSetupService.SelectedCompetition = Competition;
            // With no competition, or with a null percentage, the service gets 0 instead of a null
            // value.
            RoundSetupService.HandicapPercentage = Competition?.HandicapPercentage ?? 0;
        }

        protected override IList<ViewItem> BuildRoundSetupItems()
        {
            return base.BuildRoundSetupItems();
        }

        public override void HandleError(Exception error)
        {
            // Only LocationVerifyException is intercepted here. The return skips base.HandleError,
            // so this alert is the only handling that error gets.
            if (error is LocationVerifyException)
            {

                var errorAlert = new Alert.Builder()
                    .SetTitle(TextResource.ErrorTitleRoundStart)
                    .SetMessage(TextResource.ErrorMessageLocationNotVerified)
                    .Build();
                PresentAlert(errorAlert);
                return;
            }
            base.HandleError(error);
        }
    }
}
