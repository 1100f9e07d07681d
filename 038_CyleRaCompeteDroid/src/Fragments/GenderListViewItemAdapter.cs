using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

namespace CyleRa.Compete.Droid.Fragments
{
    /// <summary>
    /// The genders to pick from, by name. A tap runs the item's own click, which hands the gender
    /// back to the form, then SelectedAction.
    /// </summary>
    public class GenderListViewItemAdapter : BaseListViewItemAdapter
    {
        protected override void BindItem(BasicTitleDetailXViewHolder view, ViewItem item)
        {
            view.TitleLabel.Text = (item as SelectableItem<Gender>)?.Data.GetGenderName();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            var item = Items[position];
            holder.TrySetClick(() =>
            {
                item.TriggerOnClick();
                SelectedAction?.Invoke(item);
            });
        }
    }
}
