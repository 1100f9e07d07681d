/*
 * Shows the about page as a RecyclerView list, with an app-info row that displays the version
 * string. OnCreate builds the view model from the items given to the constructor, or without them.
 * OnViewCreated sets up the toolbar and list, stores the app version on the view model and then
 * initializes it. The view model calls back through the IAboutPageViewManager methods to put an
 * adapter on the list or to open an item. Plain-text items open as a fragment in the hosting
 * activity's container, and every other kind opens a web-view activity with the item's URL and
 * title.
 */
using Android.OS;
using Android.Views;
using CyleRa.Business.Services.AboutPage.Models;
using CyleRa.Business.Services.AboutPage.ViewManagers;
using CyleRa.Business.Services.AboutPage.ViewModels;
using CyleRa.Droid.Base;
using CyleRa.Droid.CyleRaVIP;
using CyleRa.Droid.Fragments;
using System;
using System.Collections.Generic;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Views;
using CyleRa.Business.Features;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Model;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Setup;
using Android.Widget;

namespace CyleRa.Droid.AboutPage
{
    public class AboutPageFragment : BaseFragment, IAboutPageViewManager, IFeatureFragment
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. It
        /// replaces the shared ThirdPartyItems with the combined and sorted result built from the
        /// Android list, so every fragment instance sees the same list.
        /// </summary>
        static AboutPageFragment()
        {
            CyleRa.Business.Services.AboutPage.AboutPageResource.ThirdPartyItems = CyleRa.Business.Services.AboutPage.AboutPageResource.CombineAndSort(
                CyleRa.Business.Services.AboutPage.AboutPageResource.ThirdPartyItems_Droid);
        }
        /// <summary>
        /// The title set here is copied to the support action bar in OnViewCreated.
        /// </summary>
        public AboutPageFragment()
        {
            this.Title = AboutPageConstant.About;
        }
        /// <summary>
        /// OnCreate builds the view model on these items only when the list is non-empty; a null or
        /// empty list falls back to the parameterless view model.
        /// </summary>
        public AboutPageFragment(IList<AboutPageItem> items) : this()
        {
            this.items = items;
        }

        protected AndroidX.AppCompat.Widget.Toolbar toolbar;
        protected RecyclerView recyclerView;
        protected IList<AboutPageItem> items;

        public GnFeatureZone Zone { get; set; }

        public AboutPageViewModel ViewModel { get; private set; }

        public string Title { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // With a null list, `?.Count` gives null, and `null > 0` is false, so both null and
            // empty take the else branch.
            if (this.items?.Count > 0)
            {
                ViewModel = new AboutPageViewModel(this, items);
            }
            else
            {
                ViewModel = new AboutPageViewModel(this);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.AboutPageFragment, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {

            toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            // The toolbar is optional; when the layout has none, all action bar and navigation
            // setup is skipped and only the list is prepared.
            if (toolbar != null)
            {
                var context = Activity as AndroidX.AppCompat.App.AppCompatActivity;
                context.SetSupportActionBar(toolbar);
                context.SupportActionBar.Title = this.Title;
                context.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                context.SupportActionBar.SetDisplayShowHomeEnabled(true);
                context.SupportActionBar.SetHomeButtonEnabled(true);

                // The toolbar's navigation (up) button is routed to the activity's back handling.
                toolbar.NavigationClick += (sender, e) =>
                {
                    context.OnBackPressed();
                };

                CyleRa.CoursePlay.Droid.Util.ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, context);

            }

            this.recyclerView = view.FindViewById<RecyclerView>(Resource.Id.activity_feed_items_list_view);
            this.recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(Context));
            // AppVersion must be set before Initialize, because the adapter's app-info row reads
            // viewModel.AppVersion when it binds.
            this.ViewModel.AppVersion = this.GetAppVersion();

            this.ViewModel.Initialize();
        }

        public void ShowAboutPageItemsList(IList<AboutPageItem> items)
        {
            // The adapter swap touches a view, so it is marshalled onto the activity's UI thread.
            this.Activity.RunActionOnUiThread(
               () =>
               {
                   this.recyclerView.SetAdapter(new AboutPageAdapter(this.Activity, items, ViewModel));
               });
        }

        /// <summary>
        /// The current view model is replaced by a new one built on the given items and initialized
        /// before the adapter is created around it.
        /// </summary>
        public void ShowThirdPartyItemsList(IList<AboutPageItem> items)
        {
            ViewModel = new AboutPageViewModel(this, items);
            ViewModel.Initialize();
            this.Activity.RunActionOnUiThread(
                 () =>
                 {
                     this.recyclerView.SetAdapter(new AboutPageAdapter(this.Activity, items, ViewModel));
                 });

        }

        public void OpenAboutPageItem(AboutPageItem item)
        {
            this.Activity.RunActionOnUiThread(
                () =>
                {
                    // A PlainText item replaces the content of the BaseFeatureActivity's fragment
                    // container with a fade transition. It is added to the back stack, so back
                    // returns to the list.
                    if (item.Kind == AboutPageItem.Type.PlainText)
                    {
                        BaseFragment fragment = new AboutPagePlainTextFragment(item.Title,item.BodyPlainText);
                        int containerId = (this.Activity as BaseFeatureActivity).FragmentContainerId;
                        var transaction = this.Activity.SupportFragmentManager;
                        transaction.BeginTransaction()
                                    .Replace(containerId, fragment)
                                    .SetTransition((int)Android.App.FragmentTransit.FragmentFade)
                                    .AddToBackStack(null)
                                    .Commit();
                    }
                    else
                    {
                        // Any other kind starts VipWebViewActivity, passing the item's destination
                        // URL and title as intent extras.
                        var intent = new Android.Content.Intent(this.Activity, typeof(VipWebViewActivity));
                        intent.PutExtra(VipWebViewActivity.UrlStringExtra, item.DestinationUrl);
                        intent.PutExtra(VipActivity.TitleStringExtra, item.Title);
                        this.StartActivity(intent);
                    }
                });

        }

        /// <summary>
        /// Opens the preference-center feature through FeatureExtensions using this fragment's
        /// context.
        /// </summary>
        public virtual void ShowSolviTroPreferenceCenter() => FeatureExtensions.ShowFeature(GnFeatureType.SolviTroPrefCenter, this.Context, null);

        /// <summary>
        /// Overridable source of the version text that OnViewCreated stores on the view model.
        /// </summary>
        protected virtual string GetAppVersion()
        {
            return CyleRa.Business.Services.AboutPage.AboutPageResource.AppVersionCopy();
        }

        /// <summary>
        /// Maps each AboutPageItem to one of two row layouts: AppInfo items get the version row,
        /// and every other kind gets a title row.
        /// </summary>
        protected class AboutPageAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
        {
            private readonly Android.Content.Context context;
            private readonly IList<AboutPageItem> items;
            private readonly AboutPageViewModel viewModel;

            /// <summary>
            /// These two view-type ids must agree between GetItemViewType and OnCreateViewHolder.
            /// </summary>
            int AboutPageItemViewType = 0;
            int AppInfoItemViewType = 1;

            public AboutPageAdapter(Android.Content.Context context, IList<AboutPageItem> items, AboutPageViewModel viewModel)
            {
                this.context = context;
                this.items = items;
                this.viewModel = viewModel;
            }

            /// <summary>
            /// A null item list shows zero rows instead of failing.
            /// </summary>
            public override int ItemCount => this.items?.Count ?? 0;

            public override int GetItemViewType(int position)
            {
                AboutPageItem item = this.items[position];
                if (item.Kind == AboutPageItem.Type.AppInfo)
                {
                    return this.AppInfoItemViewType;
                }

                return this.AboutPageItemViewType;
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                BaseViewHolder holder = null;

                if (viewType == this.AppInfoItemViewType)
                {
                    holder = new CyleRa.Droid.AboutPage.AboutPageAppInfoViewHolder(this.InflateView(Resource.Layout.AboutPageItemAppInfoView, parent));
                }
                else
                {
                    holder = new CyleRa.Droid.AboutPage.AboutPageItemViewHolder(this.InflateView(Resource.Layout.AboutPageListItemView, parent));
                }

                // Every holder reports clicks by adapter position to OnItemClicked, whichever
                // layout it uses.
                holder.OnClick = this.OnItemClicked;

                return holder;
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                // The cast matches the layout chosen for this position by GetItemViewType, because
                // both use the same Kind test.
                AboutPageItem item = this.items[position];

                if (item.Kind == AboutPageItem.Type.AppInfo)
                {
                    CyleRa.Droid.AboutPage.AboutPageAppInfoViewHolder viewHolder = holder as CyleRa.Droid.AboutPage.AboutPageAppInfoViewHolder;
                    viewHolder.VersionLabel.Text = this.viewModel.AppVersion;
                }
                else
                {
                    CyleRa.Droid.AboutPage.AboutPageItemViewHolder viewHolder = holder as CyleRa.Droid.AboutPage.AboutPageItemViewHolder;
                    viewHolder.TextLabel.Text = item.Title;  
                }
            }

            /// <summary>
            /// Looks up the item at the clicked position and runs its OnClick action; an item
            /// without one does nothing.
            /// </summary>
            public void OnItemClicked(int position)
            {
                AboutPageItem item = this.items[position];
                item.OnClick?.Invoke();
            }

            protected View InflateView(int layoutResourceId, ViewGroup parent) => this.InflateView<View>(layoutResourceId, parent);
            /// <summary>
            /// Inflates with attachToRoot false, so the RecyclerView attaches the row itself.
            /// </summary>
            protected T InflateView<T>(int layoutResourceId, ViewGroup parent) where T : View => LayoutInflater.From(parent.Context).Inflate(layoutResourceId, parent, false) as T;
        }
    }
}
