using Android.App;
using AndroidX.Fragment.App;
using CyleRa.CoursePlay.Droid.DataAnalysis;

namespace CyleRa.Droid.CoursePlayM
{
    [Activity()]
    public class DataAnalysisActivity : BaseDataAnalysisActivity
    {
        protected override Fragment GetInitialFragment() => new DataAnalysisFragment();
    }
}
