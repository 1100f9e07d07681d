/*
 * Binds one challenge group card in a list: a type icon, title and description above a horizontal
 * nested list of template variants. Each SetUi call attaches a fresh
 * SideGameTemplateVariantAdapter, and ReloadCell refreshes one variant in it by position. Groups
 * of the NonAssisted type are shown greyed out with a coming-soon label.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Util;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public class ChallengesGroupViewHolder : RecyclerView.ViewHolder
    {
        protected SideGameChallengeGroup item;
        protected RecyclerView recycler;
        protected SideGameTemplateVariantAdapter adapter;

        /// <summary>
        /// Each access repeats the FindViewById lookup; nothing is cached.
        /// </summary>
        public ImageView Image { get => ItemView.FindViewById<ImageView>(Resource.Id.image); }
        public TextView Title { get => ItemView.FindViewById<TextView>(Resource.Id.title); }
        public TextView Description { get => ItemView.FindViewById<TextView>(Resource.Id.description); }
        public TextView ComingText { get => ItemView.FindViewById<TextView>(Resource.Id.comingText); }
        public FrameLayout CardGreyOut { get => ItemView.FindViewById<FrameLayout>(Resource.Id.frame_card_overlay); }
        public FrameLayout ImageGreyOut { get => ItemView.FindViewById<FrameLayout>(Resource.Id.frame_image_overlay); }
        public View Separator { get => ItemView.FindViewById<View>(Resource.Id.separator); }

        public ChallengesGroupViewHolder(View itemView) : base(itemView)
        {
            recycler = itemView.FindViewById<RecyclerView>(Resource.Id.recycler);

            var layoutManager = new LinearLayoutManager(
                ItemView.Context,
                LinearLayoutManager.Horizontal,
                false);

            recycler.SetLayoutManager(layoutManager);
            recycler.SetItemAnimator(new DefaultItemAnimator());
            // Variants scroll horizontally with a 20 pixel gap between them, applied at the outer
            // edges as well.
            var gapInPx = 20;
            var includeEdge = true;
            var itemDecoration = new XSpacingItemDecoration(gapInPx, includeEdge, true);
            recycler.AddItemDecoration(itemDecoration);
        }

        public void SetUi(SideGameChallengeGroup item)
        {
            this.item = item;

            Image.SetImageResource(ChallengeUtil.GetImageResource(item.ChallengeType));
            Title.Text = item.Title;
            Description.Text = item.Description;

            // A new adapter per bind, so a recycled holder never shows the previous group's
            // variants.
            adapter = new SideGameTemplateVariantAdapter();
            recycler.SetAdapter(adapter);

            adapter.LoadItems(item.Items);

            // NonAssisted groups hide the separator and show the coming-soon text and both grey
            // overlays; all other types show the reverse.
            var isComingSoon = item.ChallengeType == SideGameChallengeType.NonAssisted;

            Separator.Visibility = isComingSoon ? ViewStates.Gone : ViewStates.Visible;
            ComingText.Visibility = isComingSoon ? ViewStates.Visible : ViewStates.Gone;
            CardGreyOut.Visibility = isComingSoon ? ViewStates.Visible : ViewStates.Gone;
            ImageGreyOut.Visibility = isComingSoon ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// The position is the column inside the horizontal list; before the first SetUi there is
        /// no adapter and the call does nothing.
        /// </summary>
        public void ReloadCell(int col)
        {
            adapter?.NotifyItemChanged(col);
        }
    }
}
