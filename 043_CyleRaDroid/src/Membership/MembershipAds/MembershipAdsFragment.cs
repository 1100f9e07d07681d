/*
 * Concrete membership ads screen for one VipProductType. Before the base builds the view,
 * Initialize reads the type as an int from saved state, arguments or intent extras, and
 * CreateViewModel passes it on. The page color comes from the view model, and the web view manager
 * gets the deep link service from Locator. The static helpers write the type under TypeKey, so
 * they and Initialize must agree on that key and on the int form.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using CyleRa.Business;
using CyleRa.Business.Common.WebView.Managers;
using CyleRa.Business.Membership;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Checkout.VIP;
using CyleRa.Droid.Common.Util;
using CyleRa.Droid.Common.WebView;
using CyleRa.Droid.Setup;
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.Membership.MembershipAds
{
    public class MembershipAdsFragment : BaseMembershipAdsFragment
    {
        #region Instance
        private const string TypeKey = "TypeKey";
        
        protected int type = -1;

        protected VipProductType productType;
        #endregion

        #region Properties
        public static string ClassName => typeof(MembershipAdsFragment).GetClassName();

        protected IDeepLinkService DeepLinkService => Locator.Get<IDeepLinkService>();
        #endregion
        
        #region Lifecycle
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Must run before base.OnCreateView, because that calls CreateViewModel, which needs
            // productType.
            Initialize(savedInstanceState);

            return base.OnCreateView(inflater, container, savedInstanceState);;
        }
        #endregion
        
        #region Abstract implementations
        protected override BaseMembershipAdsViewModel CreateViewModel() => new MembershipAdsViewModel(this, productType);

        protected override GnWebViewManager CreateWebViewManager()
        {
            GnWebViewManager result = new GnWebViewManager(webView, DeepLinkService);

            result.Inititalize();

            return result;
        }

        /// <summary>
        /// Runs after the view model exists. A color string that Color.ParseColor rejects gives
        /// Transparent.
        /// </summary>
        protected override Color GetMainColor() => ColorUtil.GetColor(viewModel.GetProductBackgroundColor());
        #endregion
        
        #region Initializing
        protected virtual void Initialize(Bundle bundle)
        {
            // Saved state is preferred over the fragment's arguments, then the activity's intent
            // extras. If the key is missing, -1 is used.
            bundle = bundle != null && bundle.ContainsKey(TypeKey) ? bundle
                : Arguments != null && Arguments.ContainsKey(TypeKey) ? Arguments
                : Activity?.Intent?.Extras;
            // If no bundle was found at all, type keeps its current value, which is -1 on a first
            // creation.
            type = bundle?.GetInt(TypeKey, -1) ?? type;
            TryToParseType(type, out productType);
        }
        #endregion
        
        #region TryToParseType
        protected virtual bool TryToParseType(int t, out VipProductType pType)
        {
            try
            {
                // A cast to an enum does not check the value, so any int, -1 included, comes back
                // as is with true.
                pType = (VipProductType)t;
                
                return true;
            }
            catch
            {
                pType = VipProductType.Cobranded;
            }

            return false;
        }
        #endregion

        #region New Instance
        public static Bundle NewBundle(VipProductType type, Bundle args = null)
        {
            args = args ?? new Bundle();
            // For an int-backed enum, GetHashCode returns the numeric value, which Initialize
            // reads back with GetInt.
            args.PutInt(TypeKey, type.GetHashCode());

            return args;
        }

        public static Fragment NewInstance(Context context, VipProductType type, Bundle args = null)
        {
            args = NewBundle(type, args ?? new Bundle());

            // Instantiate creates the fragment by class name and sets args as its Arguments, which
            // is the second source Initialize checks.
            return Fragment.Instantiate(context, ClassName, args);
        }
        #endregion

        #region Show
        public static void Show(Android.Content.Context context, VipProductType type)
        {
            ToolbarActivity.Show<MembershipAdsFragment>(context, null, NewBundle(type));
        }
        #endregion
    }
}
