/*
 * Extends round setup with a starting hole, which defaults to 1 and must fall within the selected
 * course's hole count for the setup to be valid. Resetting the setup also sets the starting hole
 * back to 1.
 */
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Services;

namespace CyleRa.Compete.Services.CoursePlay.Services
{
    public class CompeteRoundSetupService : RoundSetupService, ICompeteRoundSetupService
    {
        public int StartingHole { get; set; } = 1;

        public CompeteRoundSetupService(IPlayerRoundsService roundsService) : base(roundsService) { }

        public override int GetRoundSetupToken()
        {
            return base.GetRoundSetupToken();
        }

        /// <summary>
        /// Counts failures instead of returning early, so both checks always run. The setup is
        /// valid only when the count is zero.
        /// </summary>
        protected override bool IsRoundSetupValid()
        {
            int errorCount = 0;

            if (!base.IsRoundSetupValid())
                errorCount++;

            var numberOfHoles = SelectedGolfCourse?.NumberOfHoles ?? 0;
            // An 18-hole course accepts starting holes 1 to 18. With no course selected the hole
            // count is 0, so every starting hole is invalid.
            if (StartingHole < 1 || StartingHole > numberOfHoles)
                errorCount++;
                       
            return errorCount == 0;
        }

        public override void ResetRoundSetup()
        {
            base.ResetRoundSetup();

            StartingHole = 1;
        }
    }
}
