/*
 * Supplies a ViewPager with one hole-scoring page per hole of the round. Round must be set before
 * the pager first asks for Count.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundScoring;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class GpsRoundHoleScoringPagerAdapter : FragmentStatePagerAdapter
    {
        public IGpsRound Round { get; set; }

        public GpsRoundHoleScoringPagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        public override int Count => Round.HoleCount;

        public override Fragment GetItem(int position)
        {
            // The round maps the page position to a hole number, and that number, not the
            // position, is handed to the page.
            int holeNumber = Round.GetHoleNumberByPos(position);
            return GpsRoundHoleScoringFragment.NewInstance(holeNumber);
        }
    }
}
