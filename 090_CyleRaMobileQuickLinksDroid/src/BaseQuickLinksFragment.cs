/*
 * Hosts the quick links grid. On creation it builds a QuickLinksViewModel from the data providers
 * a subclass supplies, passing itself as the view manager, and on every resume it asks the view
 * model to load data. When sections arrive through OnDataUpdated, it replaces the RecyclerView's
 * adapter, a 12-column grid layout manager, the span lookup and the spacing decoration together.
 * The RecyclerView is looked up in OnViewCreated, so data updates rely on the view having been
 * created first.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.Common.Managers;
using CyleRa.Mobile.QuickLinks;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Mobile.QuickLinks.ViewManagers;
using CyleRa.Mobile.QuickLinks.ViewModels;
using CyleRa.Mobile.QuickLinks.Providers;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public abstract class BaseQuickLinksFragment : Android.Support.V4.App.Fragment, IQuickLinksViewManager
    {
        protected RecyclerView recyclerView;
        /// <summary>
        /// Kept so the previous decoration can be removed before a new one is added on the next
        /// data update.
        /// </summary>
        private QuickLinksItemDecoration itemDecoration;

        public QuickLinksViewModel ViewModel { get; private set; }

        public abstract void IsBusy(bool busy);

        public abstract void OnQuickLinkItemSelected(QuickLinkItem item);

        public abstract Providers.ISponsorsDataProvider SponsorsDataProvider { get; }

        public abstract Providers.IQuickLinksDataProvider QuickLinksDataProvider { get; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Both provider properties are read here, so subclasses must be able to return them as
            // soon as OnCreate runs.
            ISponsorsDataProvider sponsorsDataProvider = SponsorsDataProvider;
            IQuickLinksDataProvider dataProvider = QuickLinksDataProvider;
            ViewModel = new QuickLinksViewModel(this, dataProvider, sponsorsDataProvider);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_quick_links, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            this.recyclerView = view.FindViewById<RecyclerView>(Resource.Id.quickLinksGridView);
        }

        public override void OnResume()
        {
            base.OnResume();

            this.ViewModel.LoadData(false);
        }

        public virtual void OnInitialized()
        {
        }

        public virtual void OnError(Exception ex)
        {
        }

        public virtual void OnDataUpdated(IList<QuickLinkSection> sections)
        {
            ActivityUtil.RunActionOnUiThread(this.Activity, () => 
            {
                // Returns without building anything when there are no activity resources, since
                // DipToPx below reads the display density from them.
                if (this.Activity?.Resources == null)
                {
                    return;
                }
                
                //Reset decorators
                if (this.itemDecoration != null)
                {
                    // RecyclerView keeps every added decoration and adds up their offsets, so
                    // without this removal each update would widen the spacing again.
                    this.recyclerView.RemoveItemDecoration(this.itemDecoration);
                    this.itemDecoration = null;
                }

                // A new adapter is built for each update; the decoration and span lookup read this
                // same adapter, so all three are replaced together.
                QuickLinksAdapter adapter = new(this, sections, this.ViewModel);
                // The 12 columns match the full-width span of 12 that QuickLinksSpanLookup returns
                // for headers and sponsor tiles.
                GridLayoutManager layoutManager = new(this.Context, 12);
                layoutManager.SetSpanSizeLookup(new QuickLinksSpanLookup(adapter));

                int sectionPadding = UiUtils.DipToPx(this.Activity, 20);
                int interItemSpacing = UiUtils.DipToPx(this.Activity, 8);
                this.itemDecoration = new QuickLinksItemDecoration(adapter, sectionPadding, interItemSpacing);
                this.recyclerView.AddItemDecoration(this.itemDecoration);
                
                this.recyclerView.SetLayoutManager(layoutManager);
                this.recyclerView.SetAdapter(adapter);
            });
        }

        public virtual void OnQuickLinksDataReceived(IList<QuickLinkSection> sections)
        {
        }

        public virtual void OnSponsorsDataReceived(IList<SponsorItem> sponsors)
        {
        }

        public virtual void OnSponsorChanged(SponsorItem sponsor)
        {
            // no-op
        }
    }
}
