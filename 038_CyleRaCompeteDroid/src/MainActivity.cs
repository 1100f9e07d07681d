using System;
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Navigation.Models;

namespace CyleRa.Compete.Droid
{
    /// <summary>
    /// The app's main screen: shows the feature it was opened with in its content frame, then opens
    /// the deep link it was handed, if any.
    /// </summary>
    [Activity]
    public class MainActivity : BaseXActivity
    {
        private const string FeatureItemExtra = "FeatureItem";
        private const string DeepLinkUrlExtra = "DeepLinkUrl";

        /// <summary>
        /// Opens the main screen on the feature. With clearTop, the screens above an open main
        /// screen close and it starts afresh.
        /// </summary>
        public static void ShowMainActivity(Context context, FeatureItem featureItem, bool clearTop = false, string deepLinkUrl = null, bool newTask = true)
        {
            var intent = new Intent(context, typeof(MainActivity));
            intent.PutExtra(FeatureItemExtra, (int)featureItem);
            intent.PutExtra(DeepLinkUrlExtra, deepLinkUrl);
            if (clearTop)
            {
                intent.AddFlags(ActivityFlags.ClearTop);
            }
            if (newTask)
            {
                intent.AddFlags(ActivityFlags.NewTask);
            }
            context.StartActivity(intent);
        }

        public FeatureItem FeatureItem { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            FeatureItem = (FeatureItem)(Intent?.GetIntExtra(FeatureItemExtra, (int)FeatureItem.Home) ?? (int)FeatureItem.Home);
            ShowFeature(FeatureItem);

            var url = Intent?.GetStringExtra(DeepLinkUrlExtra);
            if (!string.IsNullOrEmpty(url))
            {
                DeepLinkUtil.TryOpenUrl(url);
            }
        }

        public void ShowFeature(FeatureItem featureItem)
        {
            FeatureItem = featureItem;
            var fragment = new StaticPlaceholderXFragment();
            fragment.SetUI(Title(featureItem));
            SupportFragmentManager.BeginTransaction()
                .Replace(Android.Resource.Id.Content, fragment, featureItem.ToString())
                .Commit();
        }

        /// <summary>
        /// The feature's screen title: its description.
        /// </summary>
        private static string Title(FeatureItem featureItem)
        {
            var field = typeof(FeatureItem).GetField(featureItem.ToString());
            var description = (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
            return description?.Description ?? featureItem.ToString();
        }
    }
}
