/*
 * Supplies a fragment pager with fragments and titles kept in two parallel lists, appended
 * together and read back by page position.
 */
using System.Collections.Generic;
using AndroidX.Fragment.App;
using Java.Lang;

namespace CyleRa.Compete.Droid.Base
{
    public class BaseFragmentPagerAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// Index n here and in fragmentTitles describe the same page.
        /// </summary>
        private List<Fragment> fragments;
        private List<string> fragmentTitles;

        public override int Count => fragments?.Count ?? 0;

        public BaseFragmentPagerAdapter(FragmentManager fm) : base(fm)
        {
            fragments = new List<Fragment>();
            fragmentTitles = new List<string>();
        }

        public void AddFragment(Fragment fragment, string title)
        {
            fragments.Add(fragment);
            fragmentTitles.Add(title);
        }

        /// <summary>
        /// Appends only if no stored fragment has the same runtime type; otherwise the fragment and
        /// its title are both dropped.
        /// </summary>
        public void AddUniqueFragment(Fragment fragment, string title)
        {
            if (fragments.Exists(x => x.GetType() == fragment.GetType()) == false)
            {
                fragments.Add(fragment);
                fragmentTitles.Add(title);
            }
        }

        /// <summary>
        /// An out-of-range position throws from the list indexer.
        /// </summary>
        public override Fragment GetItem(int position)
        {
            return fragments[position];
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            return new String(fragmentTitles[position]);
        }
    }
}
