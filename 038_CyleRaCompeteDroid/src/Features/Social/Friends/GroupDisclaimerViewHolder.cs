/*
 * Binds a GroupDisclaimerItem's Title into the row's titleLabel and skips the assignment when the
 * layout has no such view.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.Friends.ViewModels;

namespace CyleRa.Compete.Droid.Features.Social.Friends;

public class GroupDisclaimerViewHolder : RecyclerView.ViewHolder
{
	#region Properties

	/// <summary>
	/// The view is looked up again on each access, so SetUi performs two lookups.
	/// </summary>
	public TextView TitleText => this.ItemView.FindViewById<TextView>(Resource.Id.titleLabel);

	#endregion

	#region Constructors

	public GroupDisclaimerViewHolder(View itemView) : base(itemView)
	{

	}

	#endregion

	#region Methods

	public virtual void SetUi(GroupDisclaimerItem item)
	{
		if (this.TitleText is not null)
		{
			this.TitleText.Text = item.Title;
		}
	}

	#endregion
}
