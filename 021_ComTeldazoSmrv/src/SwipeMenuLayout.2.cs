using Android.Runtime;

namespace Com.Teldazo.Smrv {
	public partial class SwipeMenuLayout {
	}
}
