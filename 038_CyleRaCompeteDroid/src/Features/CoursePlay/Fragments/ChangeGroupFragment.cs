/*
 * Concrete change-group screen that resolves the round game manager and scoring service from the
 * service locator each time the base class reads them.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class ChangeGroupFragment : BaseChangeGroupFragment
    {
        protected override IRoundGameManager RoundGameManager => Locator.Get<IRoundGameManager>();
        protected override IRoundScoringService RoundScoringService => Locator.Get<IRoundScoringService>();
    }
}
