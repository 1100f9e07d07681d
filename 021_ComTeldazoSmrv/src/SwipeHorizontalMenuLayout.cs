using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Com.Teldazo.Smrv {
	/// <summary>
	/// The library's horizontal swipe layout: a row whose menu slides in from the side. The Java
	/// class is absent here, so the row keeps its own open state and swipe switch.
	/// </summary>
	[Register ("com/teldazo/smrv/SwipeHorizontalMenuLayout", DoNotGenerateAcw=true)]
	public partial class SwipeHorizontalMenuLayout : global::Com.Teldazo.Smrv.SwipeMenuLayout {

		bool menuOpen;
		bool swipeEnable = true;

		public SwipeHorizontalMenuLayout (Context p0) : base (p0)
		{
		}

		public SwipeHorizontalMenuLayout (Context p0, IAttributeSet p1) : base (p0, p1)
		{
		}

		public override bool SwipeEnable {
			get { return swipeEnable; }
			set { swipeEnable = value; }
		}

		public virtual bool IsMenuOpen => menuOpen;

		public override void SmoothCloseMenu ()
		{
			SmoothCloseMenu (DefaultScrollerDuration);
		}

		public override void SmoothCloseMenu (int p0)
		{
			menuOpen = false;
		}

		/// <summary>A closed row opens only while swiping is on, as a user's swipe would.</summary>
		public override void SmoothOpenMenu (int p0)
		{
			if (swipeEnable)
				menuOpen = true;
		}
	}
}
