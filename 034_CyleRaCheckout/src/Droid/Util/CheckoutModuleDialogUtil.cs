/*
 * Extension that shows an HTML dialog with the given title and body and a close label from
 * resources. It is shown through the fragment's FragmentManager under a fixed tag.
 */
using AndroidX.Fragment.App;
using CyleRa.Checkout.Service;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.Checkout.Droid.Util
{
    public static class CheckoutModuleDialogUtil
    {
        public static void ExtendPresentHtmlDialog(this Fragment fragment, string title, string body)
        {
			var htmlDialog = (DialogFragment)HtmlDialogFragment.NewInstance(title, body, TeeTimeCheckoutFlowResource.Close, true);
			htmlDialog.Show(fragment.FragmentManager, "policyTag");
		}
    }
}
