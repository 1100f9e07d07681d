namespace CyleRa.Compete.Droid.Features.HandicapLinking
{
    public partial class LinkedHandicapHomeFragment
    {
        /// <summary>
        /// Opens the link sheet over the home (no handicap index linked yet, or the link waits for
        /// the golfer's email check); the home loads again when the sheet closes.
        /// </summary>
        public virtual void ShowLinkHandicapPrompt()
        {
            if (ChildFragmentManager == null || !showPrompt)
            {
                return;
            }

            showPrompt = false;
            LinkHandicapInitFragment.ShowLinkHandicapInitBottomSheet(ChildFragmentManager, () => ViewModel.Initialize());
        }
    }
}
