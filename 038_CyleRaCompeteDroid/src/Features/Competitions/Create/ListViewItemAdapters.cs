using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Android.Views;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    /// <summary>
    /// The tees of a course: name and yards for the row's gender; the selected tee is marked.
    /// </summary>
    public class TeesListViewItemAdapter : BaseListViewItemAdapter
    {
        protected override void BindItem(BasicTitleDetailXViewHolder view, ViewItem item)
        {
            var teeItem = item as SetupTeeMarkerItem;
            view.TitleLabel.Text = teeItem?.TeeNameText;
            view.DetailLabel.Text = (teeItem?.Data?.GetTotalDistanceYards(teeItem.Gender) ?? 0).ToString("N0") + " yds";
            view.PostTitleImageView.Visibility = item.Decoration == ViewItem.DecorationStyle.SelectedRight ? ViewStates.Visible : ViewStates.Gone;
        }
    }

    /// <summary>
    /// The payout choices, by name.
    /// </summary>
    public class PayoutListViewItemAdapter : BaseListViewItemAdapter
    {
        protected override void BindItem(BasicTitleDetailXViewHolder view, ViewItem item)
        {
            view.TitleLabel.Text = (item as SelectableItem<PaymentType>)?.Label;
        }
    }
}
