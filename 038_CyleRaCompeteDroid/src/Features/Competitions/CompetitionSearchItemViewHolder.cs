/*
 * Remembers the search item it is bound to and, on a click, runs that item's SelectAction once.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Competitions.ViewModels;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    public class CompetitionSearchItemViewHolder : RecyclerView.ViewHolder
    {

        public CompetitionSearchItemViewHolder(View itemView) : base(itemView)
        {
            // The action is cleared after running, so later clicks on the same item do nothing.
            ItemView.Click += (a, e) =>
            {
                item?.SelectAction?.Invoke();
                if (item?.SelectAction != null)
                {
                    item.SelectAction = null;
                }
            };
        }

        CompetitionHomeSearchItem item;
        public void SetUi(CompetitionHomeSearchItem item)
        {
            this.item = item;
        }
    }
}
