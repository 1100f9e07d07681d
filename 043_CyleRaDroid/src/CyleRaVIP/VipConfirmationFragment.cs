using CyleRa.Checkout.VIP;
using CyleRa.Checkout.VIP.Droid;

namespace CyleRa.Droid.CyleRaVIP
{
    public class VipConfirmationFragment : BaseVipConfirmationFragment
    {
        public VipConfirmationFragment(VipConfirmationViewModel viewModel) : base(viewModel)
        {
        }

        /// <summary>Closes the membership screens: the app's search is below them.</summary>
        public override void ShowTeeTimeSearch()
        {
            RunOnUiThread(() => Activity?.Finish());
        }
    }
}
