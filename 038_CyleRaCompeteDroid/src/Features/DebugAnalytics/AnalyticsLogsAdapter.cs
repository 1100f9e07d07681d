/*
 * Binds a list of debug analytics log entries to rows of a simple text cell, each showing an
 * HTML-formatted title and a plain description.
 */
using System.Collections.Generic;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.Analytics.Developer;

namespace CyleRa.Compete.Droid.Features.DebugAnalytics
{
	using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
	public class AnalyticsLogsAdapter : RecyclerView.Adapter
	{
		public IList<DebugLog> Items { get; set; }

		#region Overrides
		/// <summary>
		/// A null list, as before the first results are assigned, shows no rows.
		/// </summary>
		public override int ItemCount => Items?.Count ?? 0;

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var item = Items[position];

			// Holders of any other type are left untouched.
			if (holder is SimpleViewHolder view)
			{
				view.SetUi(item);
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var view = LayoutInflater.FromContext(parent.Context).Inflate(ResourceUtil.Layouts.SimpleTextCell, parent, false);
			return new SimpleViewHolder(view);
		}
		#endregion
	}

	public class SimpleViewHolder : RecyclerView.ViewHolder
	{
		#region Widgets

		/// <summary>
		/// These look up the view on every access rather than caching it.
		/// </summary>
		protected virtual TextView TitleLbl => ItemView?.FindViewById<TextView>(ResourceUtil.Ids.title);
		protected virtual TextView DescriptionLbl => ItemView?.FindViewById<TextView>(ResourceUtil.Ids.description);

		#endregion

		#region Construction

		public SimpleViewHolder(View view) : base(view)
		{
		}

		#endregion

		#region Methods

		public virtual void SetUi(DebugLog data)
		{
			TitleLbl.TextFormatted = data.Title.FromHtml();
			DescriptionLbl.Text = data.Description;
			// Hides the description when its text is null, empty or whitespace, so the title
			// stands alone.
			DescriptionLbl.Visibility = string.IsNullOrWhiteSpace(DescriptionLbl.Text) ? ViewStates.Gone : ViewStates.Visible;
		}

		#endregion
	}
}
