/*
 * Renders ConnectedAccountsItem rows in a RecyclerView using two row kinds. GetItemViewType
 * returns a layout resource id as the view type: NoAccountsItem maps to BasicTitleDetailListItem,
 * and every other item maps to ConnectedAccountsListItem. OnCreateViewHolder inflates that same id
 * and picks the holder class by it. OnBindViewHolder branches again on the item type. All three
 * must stay in agreement, because the holder casts in binding yield null when they don't.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Features.Settings.ViewModels;

namespace CyleRa.Compete.Droid.Features.Settings;

public class ConnectedAccountsAdapter : RecyclerView.Adapter
{
	#region Properties

	/// <summary>
	/// The caller's list is kept by reference, and ItemCount reads its count on each call.
	/// </summary>
	private IList<ConnectedAccountsItem> Items { get; set; }

	#endregion

	#region Creation

	public ConnectedAccountsAdapter(IList<ConnectedAccountsItem> items)
	{
		this.Items = items;
	}

	#endregion

	public override int ItemCount => this.Items.Count;


	public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
	{
		var item = Items[position];

		// The empty-state row reuses the basic title/detail layout, with the title forced to bold
		// at size 17 and the empty message as subtitle.
		if (item is NoAccountsItem)
		{
			var viewHolder = holder as BasicTitleDetailXViewHolder;

			viewHolder.TitleLabel.Text = ((NoAccountsItem)item).Title;
			viewHolder.TitleLabel.SetTypeface(viewHolder.TitleLabel.Typeface, Android.Graphics.TypefaceStyle.Bold);
			viewHolder.TitleLabel.TextSize = 17;
			viewHolder.SubtitleLabel.Text = ((NoAccountsItem)item).EmptyMessage;
		}
		else
		{
			(holder as ConnectedAccountsViewHolder).SetUI(item);
		}
	}

	public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
	{
		var inflater = LayoutInflater.From(parent.Context);
		// The view type is itself a layout id, so it can be inflated directly.
		var view = inflater.Inflate(viewType, parent, false);
		if (viewType == Resource.Layout.BasicTitleDetailListItem)
		{
			return new BasicTitleDetailXViewHolder(view);
		}
		return new ConnectedAccountsViewHolder(view);
	}

	public override int GetItemViewType(int position)
	{
		if (this.Items[position] is NoAccountsItem)
		{
			return Resource.Layout.BasicTitleDetailListItem;
		}
		return Resource.Layout.ConnectedAccountsListItem;
	}
}
