/*
 * A section-title row with one label, which the adapter fills with the title item's text; the
 * holder keeps no state and wires no clicks.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
	public class LandingViewTitleActionViewHolder : RecyclerView.ViewHolder
	{
		public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.labelTitle);

		public LandingViewTitleActionViewHolder(View itemView) : base(itemView)
		{
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
