// Stands in for the segmented-control widget library (a RadioGroup drawn as joined segments) that
// the course app's layouts name as CyleRa.Droid.Views.SegmentedGroup.
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace CyleRa.Droid.Views
{
    [Register ("cylera/droid/views/SegmentedGroup", DoNotGenerateAcw = true)]
    public partial class SegmentedGroup : RadioGroup
    {
        public SegmentedGroup (Context context) : base (context) { }
        public SegmentedGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
    }
}
