/*
 * Concrete create-challenge dialog that shows itself through a fragment transaction and builds its
 * view model from the located data container, passing itself as the view manager.
 */
using AndroidX.Fragment.App;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Services.DataContainer.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public class CreateChallengeDialogFragment : BaseCreateChallengeDialogFragment
    {
        public static void ShowCreateChallengeDialog(FragmentManager fragmentManager)
        {
            var dialog = new CreateChallengeDialogFragment();
            // Not cancelable, so back presses and outside touches do not dismiss it; the close
            // icon's CloseView does.
            dialog.Cancelable = false;

            var transaction = fragmentManager.BeginTransaction();
            transaction.Add(dialog, "CreateChallengeDialogFragmentTag");
            // Commits synchronously and even after state has been saved, so the dialog is added
            // before this method returns.
            transaction.CommitNowAllowingStateLoss();
        }

        protected override CreateSideGameChallengeViewModel CreateViewModel()
        {
            var dataContainer = Locator.Get<IDataContainer>();
            return new CreateSideGameChallengeViewModel(this, dataContainer);
        }
    }
}
