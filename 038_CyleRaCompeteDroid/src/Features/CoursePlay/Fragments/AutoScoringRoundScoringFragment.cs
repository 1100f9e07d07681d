/*
 * Swaps in an auto-scoring view model for the competition scoring screen. The base OnCreate calls
 * this CreateViewModel override, which passes the usual round services plus a device data service
 * and an AutoScoringAgent, both resolved from the locator on every read.
 */
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Services.AutoScoring.Agents;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class AutoScoringRoundScoringFragment : CompetitionRoundScoringFragment
    {
        protected IDeviceDataService DeviceDataService => Bootstrapping.Locator.Get<IDeviceDataService>();

        protected AutoScoringAgent AutoScoringAgent => Bootstrapping.Locator.Get<AutoScoringAgent>();
        
        /// <summary>
        /// Null whenever ViewModel is not an AutoScoringRoundScoringViewModel, because the cast
        /// uses as.
        /// </summary>
        protected AutoScoringRoundScoringViewModel AutoScoringViewModel => ViewModel as AutoScoringRoundScoringViewModel;

        #region View Management	
        public override RoundScoringViewModel CreateViewModel()
        {
            return new AutoScoringRoundScoringViewModel(this,RoundGameManager, RoundScoringService, 
                RoundSettingsService, HardwareCoordinator, DeviceDataService, AutoScoringAgent);
        }
        #endregion
    }
}
