using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Com.Teldazo.Smrv {
	/// <summary>
	/// The library's recycler view for rows with swipe menus; the Java class is absent here, so it
	/// is the plain recycler view.
	/// </summary>
	[Register ("com/teldazo/smrv/SwipeMenuRecyclerView", DoNotGenerateAcw=true)]
	public partial class SwipeMenuRecyclerView : global::AndroidX.RecyclerView.Widget.RecyclerView {

		public SwipeMenuRecyclerView (Context context) : base (context)
		{
		}

		public SwipeMenuRecyclerView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}
}
