/*
 * Binds the manage-golfers row by setting fixed title and description text and showing the item's
 * golfers in an embedded UserRecyclerView.
 */
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    public class RoundSetupManageGolfersViewHolder : RecyclerView.ViewHolder
    {
        public TextView Title  => ItemView.FindViewById<TextView>(Resource.Id.txtViewTitle);
        public TextView Description => ItemView.FindViewById<TextView>(Resource.Id.txtViewDesc);
        public UserRecyclerView Golfers => ItemView.FindViewById<UserRecyclerView>(Resource.Id.golferUserRecyclerView);

        public RoundSetupManageGolfersViewHolder(View itemView) : base(itemView)
        {
        }

        public void SetUi(SetupManageGolfersItem setupManageGolfersItem)
        {
            Title.Text = TextResource.AddGolfersTitle;
            Description.Text = TextResource.AddGolfersCopy;

            // A new GolfersAdapter is created on every SetUi call. The golfer items are cast to
            // ViewItem and copied into a list before loading.
            Golfers.DataAdapter = new GolfersAdapter();
            Golfers.DataAdapter.LoadItems(setupManageGolfersItem.GolferItems.Cast<Compete.Base.Models.ViewItem>().ToList());
        }
    }
}
