/*
 * Hosts the product list fragment in a toolbar layout. ShowProductList stores the menu and
 * category ids in intent extras under MenuId and CategoryId, and OnCreate passes those extras to
 * the fragment as its arguments.
 */
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.SmartPlay
{
    [Activity()]
    public class ProductListActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_fragment_with_toolbar);

            var fragment = ProductListFragment.NewInstance();
            // All extras on the intent go to the fragment, not only the two ids.
            fragment.Arguments = Intent.Extras;

            SupportFragmentManager.BeginTransaction()
                            .Replace(Resource.Id.fragmentContainer, fragment)
                            .Commit();
        }
        public static void ShowProductList(Context context, string menuId, string categoryId)
        {
            var intent = new Intent(context, typeof(ProductListActivity));
            intent.PutExtra("MenuId", menuId);
            intent.PutExtra("CategoryId", categoryId);
            context.StartActivity(intent);
        }
    }
}
