using System;
using Android.App;
using Android.Content;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// Shows a fragment, given by its type, full screen under the given title.
    /// </summary>
    [Activity]
    public class InstantFragmentActivity : FragmentHostActivity
    {
        private const string FragmentTypeExtra = "FragmentType";
        private const string TitleExtra = "Title";

        protected override Fragment CreateFragment()
        {
            Title = Intent.GetStringExtra(TitleExtra);
            return (Fragment)Activator.CreateInstance(Type.GetType(Intent.GetStringExtra(FragmentTypeExtra)));
        }

        public static void Show(Context context, Type fragmentType, string title)
        {
            var intent = new Intent(context, typeof(InstantFragmentActivity));
            intent.PutExtra(FragmentTypeExtra, fragmentType.AssemblyQualifiedName);
            intent.PutExtra(TitleExtra, title);

            context.StartActivity(intent);
        }
    }
}
