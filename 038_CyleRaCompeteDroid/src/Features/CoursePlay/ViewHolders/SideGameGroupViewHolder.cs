/*
 * Shows one titled group of side games as a horizontal list nested inside a row. The constructor
 * sets up the inner list once per holder. SetUi stores the group, sets its title and attaches a
 * new SideGameTemplateAdapter loaded with the group's items.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class SideGameGroupViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        protected SideGameTemplateGroup sideGame;

        protected TextView Title => ItemView.FindViewById<TextView>(Resource.Id._title);
        protected RecyclerView recyclerView;
        protected SideGameTemplateAdapter adapter;

        public SideGameGroupViewHolder(View itemView) : base(itemView)
        {
            recyclerView = itemView.FindViewById<RecyclerView>(Resource.Id._recyclerView);

            LinearLayoutManager layoutManager = new LinearLayoutManager(ItemView.Context, RecyclerView.Horizontal, false);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());

            XSpacingItemDecoration clearAdapter = new XSpacingItemDecoration(20, true, true);

            recyclerView.AddItemDecoration(clearAdapter);
        }

        public void SetUi(SideGameTemplateGroup item)
        {
            sideGame = item;

            Title.Text = item.Title;

            // Creating a new adapter on every bind means a recycled holder never shows the
            // previous group's items.
            adapter = new SideGameTemplateAdapter();
            recyclerView.SetAdapter(adapter);

            adapter.LoadItems(item.Items);
        }

        public void ReloadCell(int col)
        {
            // Does nothing before the first SetUi, while adapter is still null; col is a position
            // inside the group's horizontal list.
            adapter?.NotifyItemChanged(col);
        }
    }
}
