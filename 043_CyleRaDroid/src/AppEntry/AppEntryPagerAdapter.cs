/*
 * Feeds a pager one fragment per app-entry screen, built from the screen list given at
 * construction.
 */
using AndroidX.Fragment.App;
using CyleRa.Business.Services.AppEntryFlow.Models;
using System.Collections.Generic;

namespace CyleRa.Droid.AppEntry
{
    public class AppEntryPagerAdapter : FragmentPagerAdapter
    {
        public readonly IList<AppEntryScreen> _screens;

        public AppEntryPagerAdapter(FragmentManager fm, IList<AppEntryScreen> screens) : base(fm)
        {
            _screens = screens;
        }
        /// <summary>
        /// A null screen list yields zero pages instead of throwing.
        /// </summary>
        public override int Count => _screens?.Count ?? 0;


        public override Fragment GetItem(int position)
        {
            return AppEntryFragment.NewInstance(_screens[position]);
        }

    }
}
