/*
 * Supplies pager fragments, titles and custom tab views from a list of feature items. Tabs must be
 * loaded before the pager asks for items; until then Count is zero. Each tab view is inflated with
 * its title and a badge that shows only for counts above zero.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using CyleRa.Business.Features;
using CyleRa.Droid.Setup;
using Java.Lang;

namespace CyleRa.Droid.Fragments.Subnavigation
{
	public class SubnavigationAdapter : FragmentStatePagerAdapter
	{
		protected readonly Context context;
		public IList<GnFeatureItemBase> Tabs { get; protected set; }

		public SubnavigationAdapter(Context context, FragmentManager fm) : base(fm)
		{
			this.context = context;
		}

		public void LoadTabs(IList<GnFeatureItemBase> tabs)
		{
			Tabs = tabs;
		}

        public virtual View GetCustomTabView(int position, int badgeCount = 0)
        {
            View view = LayoutInflater.From(context).Inflate(Resource.Layout.custom_subnav_tabview, null);
            var title = (TextView) view.FindViewById(Resource.Id.tab_text);
            // The text comes from GetPageTitleFormatted, so a subclass overriding it changes the
            // tab text too.
            title.Text = GetPageTitleFormatted(position).ToString();

            UpdateBadgeCount(view, badgeCount);

            return view;
        }
        
        public void UpdateBadgeCount(View view, int badgeCount)
        {
            var badgeView = (TextView)view.FindViewById(Resource.Id.tab_notification_badge);

            if (badgeCount > 0)
            {
                badgeView.Text = badgeCount.ToString();
                badgeView.Visibility = ViewStates.Visible;
            }
            else
            {
                badgeView.Visibility = ViewStates.Gone;
            }
        }

		public override int Count => Tabs?.Count ?? 0;

		public override Fragment GetItem(int position)
		{
			// A fresh fragment comes from the feature item, with a null second argument, whenever
			// the pager asks for one.
			return Tabs[position].GetFragment(context, null);
		}

		public override ICharSequence GetPageTitleFormatted(int position)
		{
			return new Java.Lang.String(Tabs[position].Label);
		}

		public virtual void SelectTab(GnFeatureItemBase e, ViewPager viewPager)
		{
			// A null Tabs gives a null index, and null >= 0 is false, so nothing is selected; an
			// item missing from the list gives -1 and is skipped too.
			var index = Tabs?.IndexOf(e);
			if (index >= 0)
			{
				viewPager.SetCurrentItem(index.Value, false);
			}
		}

		public virtual void SelectTab(int index, ViewPager viewPager)
		{
            if (Tabs != null && index >= 0 && index < Tabs.Count)
            {
                // Passing false switches pages without the smooth scroll.
                viewPager.SetCurrentItem(index, false);
            }
		}
	}
}
