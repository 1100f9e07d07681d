/*
 * Hosts a single PromotionViewFragment for a PromoQuery. Show packs the query into intent extras
 * and starts the activity. OnCreate rebuilds the query from those extras and hands it to a new or
 * restored fragment, and PushFragment places fragments in the window's content view. The toolbar
 * Up button is routed to the back action.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Views;

using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;

using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Droid.PromotionView
{
    [Android.App.Activity]
    public class PromotionViewActivity : AppCompatActivity
    {
        /// <summary>
        /// Android.Resource.Id.Content is the activity's root content view, so fragments fill the
        /// window without a layout file.
        /// </summary>
        public static int FragmentContainerId = Android.Resource.Id.Content;

        public static void Show(Context context, PromoQuery promoQuery)
        {
            if (promoQuery == null)
            {
                throw new ArgumentNullException(nameof(promoQuery));
            }

            var intent = new Intent(context, typeof(PromotionViewActivity));
            intent.PutExtras(PromoQueryBundleUtil.ToBundle(promoQuery));
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A null saved state means this is the first creation. After recreation, the fragment
            // manager has already restored the fragment, so only its query is set again.
            if (savedInstanceState == null)
            {
                var promotionViewFragment = new PromotionViewFragment
                {
                    PromoQuery = Intent?.Extras?.ToPromoQuery()
                };
                PushFragment(promotionViewFragment);
            }
            else if (SupportFragmentManager.FindFragmentById(FragmentContainerId) is PromotionViewFragment restoredFragment)
            {
                // PromoQuery is a plain property, not part of the fragment arguments, so a
                // restored instance lacks it and takes it again from the intent.
                restoredFragment.PromoQuery = Intent?.Extras?.ToPromoQuery();
            }
        }

        public virtual void PushFragment(Fragment fragment)
        {
            var fragmentContainerId = FragmentContainerId;
            var primaryFragment = SupportFragmentManager.FindFragmentById(fragmentContainerId);
            // The first fragment is added without a back-stack entry, so Back from it leaves the
            // activity. Later fragments replace it and are stacked, so Back returns to the
            // previous one.
            if (primaryFragment == null)
            {
                SupportFragmentManager.BeginTransaction()
                .SetTransition(FragmentTransaction.TransitFragmentFade)
                .Add(fragmentContainerId, fragment)
                .Commit();
            }
            else
            {
                SupportFragmentManager.BeginTransaction()
                .SetTransition(FragmentTransaction.TransitFragmentOpen)
                .Replace(fragmentContainerId, fragment)
                .AddToBackStack(null)
                .Commit();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar Up (Home) button behaves like Back: it pops a stacked fragment or
            // finishes the activity.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
