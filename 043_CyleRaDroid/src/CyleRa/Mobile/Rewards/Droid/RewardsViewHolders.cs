using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FFImageLoading.Views;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.ViewModels;

namespace CyleRa.Mobile.Rewards.Droid
{
    /// <summary>
    /// Rewards gauge view holder.
    /// Holds the main information about the individual's rewards points
    /// as well as how many rewards points are left to get to the next level.
    /// </summary>
    public class RewardsGaugeViewHolder : BaseRewardsViewHolder
    {
        /// <summary>
        /// Gets the points label.
        /// </summary>
        /// <value>The points label.</value>
        public TextView PointsLabel { get; private set; }

        /// <summary>
        /// Gets the logo image view.
        /// </summary>
        /// <value>The logo image view.</value>
        public ImageView LogoImageView { get; private set; }

        /// <summary>
        /// Gets the amazing individual chart.
        /// </summary>
        /// <value>The amazing individual chart.</value>
        public Cylera.AmazingViews.Droid.AmazingIndividualChart AmazingIndividualChart
        {
            // The chart is looked up on every access rather than cached, so each property read
            // performs a FindViewById.
            get { return this.ItemView.FindViewById<Cylera.AmazingViews.Droid.AmazingIndividualChart>(Resource.Id.individualChart); }
        }

        public RewardsGaugeViewHolder(View itemView)
            : base(itemView)
        {
            this.PointsLabel = itemView.FindViewById<TextView>(Resource.Id.rewardsPointsLabel);
            this.LogoImageView = itemView.FindViewById<ImageView>(Resource.Id.rewardsLogoImageView);

            // The chart is drawn as a 270-degree arc from -135 to 135 degrees. Together with the
            // -90 rotation, this leaves the gap of the arc at the bottom.
            AmazingIndividualChart.BarColor = ContextCompat.GetColor(ItemView.Context, Resource.Color.cylera_green);
            AmazingIndividualChart.StartAngle = -135;
            AmazingIndividualChart.EndAngle = 135;
            AmazingIndividualChart.ShowLabel = false;
            AmazingIndividualChart.RotationAngle = -90;

            //Set amazing individualchart default value
            PointsLabel.Text = "0";
        }
    }

    /// <summary>
    /// Rewards item view holder.
    /// This holder is used within the recyclerview to show the rewards items for
    /// this individual.
    /// </summary>
    public class RewardsItemViewHolder : BaseRewardsViewHolder
    {
        /// <summary>
        /// Gets the rewards name label.
        /// </summary>
        /// <value>The rewards name label.</value>
        public TextView NameLabel { get; private set; }

        /// <summary>
        /// Gets the rewards code label.
        /// </summary>
        /// <value>The rewards code label.</value>
        public TextView CodeLabel { get; private set; }

        /// <summary>
        /// Gets the rewards issue date label.
        /// </summary>
        /// <value>The rewards issue date label.</value>
        public TextView IssueDateLabel { get; private set; }

        /// <summary>
        /// Gets the rewards expiration date label.
        /// </summary>
        /// <value>The rewards expiration date label.</value>
        public TextView ExpirationDateLabel { get; private set; }

        public RewardsItemViewHolder(View itemView)
            : base(itemView)
        {
            // Every label id must exist in recyclerview_item_rewards, because the text is cleared
            // straight afterwards and a missing view would throw.
            this.NameLabel = itemView.FindViewById<TextView>(Resource.Id.rewardsNameLabel);
            this.CodeLabel = itemView.FindViewById<TextView>(Resource.Id.rewardsCodeLabel);
            this.IssueDateLabel = itemView.FindViewById<TextView>(Resource.Id.rewardsIssueDateLabel);
            this.ExpirationDateLabel = itemView.FindViewById<TextView>(Resource.Id.rewardsExpirationDateLabel);

            //  Setup default UI
            this.NameLabel.Text = null;
            this.CodeLabel.Text = null;
            this.IssueDateLabel.Text = null;
            this.ExpirationDateLabel.Text = null;
        }
    }

    /// <summary>
    /// Rewards available view holder.
    /// Holds the numbers of available rewards as well as a static plural string like "Available"
    /// or "Available reward".
    /// This is the action label on the dashboard to view available rewards.
    /// </summary>
    public class RewardsAvailableViewHolder : BaseRewardsViewHolder
    {
        /// <summary>
        /// Gets the available label.
        /// </summary>
        /// <value>The available label.</value>
        public TextView AvailableLabel { get; private set; }

        /// <summary>
        /// Gets the static label.
        /// </summary>
        /// <value>The static label.</value>
        public TextView StaticLabel { get; private set; }

        public RewardsAvailableViewHolder(View itemView)
            : base(itemView)
        {
            this.AvailableLabel = itemView.FindViewById<TextView>(Resource.Id.availableLabel);
            this.StaticLabel = itemView.FindViewById<TextView>(Resource.Id.availableStaticLabel);

            // Starts at "0" until the rewards profile arrives. StaticLabel keeps its layout text
            // until then.
            this.AvailableLabel.Text = "0";
        }
    }

    /// <summary>
    /// Rewards line item view holder.
    /// Shown on the rewards dashboard screen. Used to navigate to other screens within the app.
    /// </summary>
    public class RewardsLineItemViewHolder : BaseRewardsViewHolder
    {
        /// <summary>
        /// Gets the static label.
        /// </summary>
        /// <value>The static label.</value>
        public TextView LineItemLabel { get; private set; }

        public RewardsLineItemViewHolder(View itemView)
            : base(itemView)
        {
            this.LineItemLabel = itemView.FindViewById<TextView>(Resource.Id.lineItemLabel);
        }
    }

    /// <summary>
    /// Rewards program details view holder.
    /// Used to show how the rewards program works.
    /// Works as a static image (infographic) that gets loaded from an external URL.
    /// </summary>
    public class RewardsProgramDetailsViewHolder : BaseRewardsViewHolder
    {
        /// <summary>
        /// Gets the infographic image view.
        /// This view is an special image view from the image loading library that handles
        /// loading arbitrary images from external URLs.
        /// </summary>
        /// <value>The infographic image view.</value>
        public ImageViewAsync InfographicImageView { get; private set; }

        public RewardsProgramDetailsViewHolder(View itemView)
            : base(itemView)
        {
            this.InfographicImageView = itemView.FindViewById<ImageViewAsync>(Resource.Id.InfographicImageView);
        }
    }
}
