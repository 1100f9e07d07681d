using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.Settings.ViewModels;

namespace CyleRa.Compete.Droid.Features.Settings;

/// <summary>
/// A connected-account row: the account's name and what it is linked to; a tap runs the item's
/// action.
/// </summary>
public class ConnectedAccountsViewHolder : RecyclerView.ViewHolder
{
	public TextView TitleLabel { get; }

	public TextView DetailLabel { get; }

	private ConnectedAccountsItem Item { get; set; }

	public ConnectedAccountsViewHolder(View itemView) : base(itemView)
	{
		this.TitleLabel = itemView.FindViewById<TextView>(Resource.Id.TitleLabel);
		this.DetailLabel = itemView.FindViewById<TextView>(Resource.Id.DetailLabel);
		itemView.Click += (sender, e) => this.Item?.Click?.Invoke();
	}

	public virtual void SetUI(ConnectedAccountsItem item)
	{
		this.Item = item;
		this.TitleLabel.Text = item.Title;
		this.DetailLabel.Text = item.Detail;
	}
}
