/*
 * Base for round-setup screens. It supplies the setup manager from Locator and, on creation, gives
 * the base class a factory for the first fragment, which each subclass builds in MakeFragment.
 */
using AndroidX.Fragment.App;
using CyleRa.Business;
using CyleRa.Business.Service;
using CyleRa.CoursePlay.Droid.RoundSetup;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.Droid.CoursePlayM
{
    public abstract class RoundSetupActivity: BaseRoundSetupActivity
    {
        public override RoundSetupManager RoundSetupManager => Locator.Get<RoundSetupManager>();

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Passed as a lambda, so the fragment is only built if the base class decides an
            // initial fragment is needed.
            CheckSetInitialFragment(() => MakeFragment());
        }

        protected abstract Fragment MakeFragment();
    }
}
