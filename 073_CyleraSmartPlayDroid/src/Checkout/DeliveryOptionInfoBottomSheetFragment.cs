using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;

namespace Cylera.Smart.Play.Droid.Checkout
{
    /// <summary>
    /// Explains a delivery option: its title over its HTML description.
    /// </summary>
    public class DeliveryOptionInfoBottomSheetFragment : BottomSheetDialogFragment
    {
        protected readonly string Title;
        protected readonly string Html;

        public DeliveryOptionInfoBottomSheetFragment(string title, string html)
        {
            Title = title;
            Html = html;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.layout_delivery_option_info, container, false);
            view.FindViewById<TextView>(Resource.Id.delivery_option_info_title).Text = Title;
            view.FindViewById<TextView>(Resource.Id.delivery_option_info_body).TextFormatted = Android.Text.Html.FromHtml(Html ?? string.Empty, FromHtmlOptions.ModeCompact);
            return view;
        }
    }
}
