using Android.Views;

namespace CyleRa.ActivityFeed.Droid.ActivityFeed.Helpers
{
	public static class AdapterExtensions
	{
		/// <summary>
		/// Inflates a row layout for the list, not yet attached to the parent, as the list attaches
		/// its rows itself.
		/// </summary>
		public static T InflateView<T>(this Android.Support.V7.Widget.RecyclerView.Adapter adapter, int layoutResourceId, ViewGroup parent) where T : View
		{
			return LayoutInflater.From(parent.Context).Inflate(layoutResourceId, parent, false) as T;
		}
	}
}
