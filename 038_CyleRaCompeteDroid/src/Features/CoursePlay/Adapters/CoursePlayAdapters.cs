/*
 * View holders for course-play list rows. One card holder fills its container with a supplied list
 * of views, and an image variant loads the course image from a URL with FFImageLoading. A footer
 * holder resizes itself from a dip height. A header/body text holder shows two strings. One holder
 * serves both add-golfers-group and share-round rows and routes a single click subscription to
 * whichever item was bound last.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    public class SetupCardViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Looked up with FindViewById on every access; nothing is cached.
        /// </summary>
        protected LinearLayout ItemsContainer => ItemView.FindViewById<LinearLayout>(Resource.Id.linearLayout);

        public SetupCardViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void AddSubViews(List<View> views)
        {
            // The container is cleared first, so rebinding a recycled holder replaces its children
            // instead of appending to them.
            ItemsContainer.RemoveAllViews();

            foreach (var item in views)
            {
                ItemsContainer.AddView(item);
            }
        }
    }

    public class ImageSetupCardViewHolder : SetupCardViewHolder
    {
        /// <summary>
        /// Keeps the bound item; SetUi uses its CourseImageUrl to start the image load into
        /// CourseImage.
        /// </summary>
        protected SetupCardItem item;

        protected ImageView CourseImage => ItemView.FindViewById<ImageView>(Resource.Id.courseImage);

        public ImageSetupCardViewHolder(View itemView) : base(itemView)
        {
        }

        public void SetUi(SetupCardItem setupCardItem)
        {
            item = setupCardItem;

            // Course Image
            FFImageLoading.ImageService.Instance
                .LoadUrl(item.CourseImageUrl)
                .Into(CourseImage);
        }
    }

    public class FooterViewHolder : RecyclerView.ViewHolder
    {
        protected int height;

        /// <summary>
        /// Height is kept in dip; the setter converts it to pixels and applies full-width layout
        /// params at once, e.g. Height = 40 gives width MatchParent and height 40.DipToPx().
        /// </summary>
        public int Height
        {
            get => height;
            set
            {
                height = value;
                // Built from the Height getter, which returns the value just stored in the field.
                var newParams = new ViewGroup.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    Height.DipToPx()
                );

                ItemView.LayoutParameters = newParams;
            }
        }

        public FooterViewHolder(View itemView) : base(itemView)
        {
        }
    }

    public class LookingForViewHolder : RecyclerView.ViewHolder
    {
        public TextView HeaderTextView { get; set; }

        public TextView BodyTextView { get; set; }

        public LookingForViewHolder(View itemView) : base(itemView)
        {
            HeaderTextView = itemView.FindViewById<TextView>(Resource.Id.header);
            BodyTextView = itemView.FindViewById<TextView>(Resource.Id.body);
        }

        public virtual void SetUI(LookingForItem item)
        {
            HeaderTextView.Text = item.Header;
            BodyTextView.Text = item.Body;
        }
    }

    public class RoundSetupAddNewGroupViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Makes sure OnClicked is subscribed to ActionView only once, however many times either
        /// SetUi overload rebinds this holder.
        /// </summary>
        protected bool isInitialized;
        protected AddGolfersGroupItem item;
        protected ShareRoundItem shareItem;

        public ImageView ImageView => ItemView.FindViewById<ImageView>(Resource.Id.imageView);

        public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.titleLabel);

        public TextView SubtitleLabel => ItemView.FindViewById<TextView>(Resource.Id.subtitleLabel);

        public View ActionView => ItemView.FindViewById<View>(Resource.Id.actionView);

        public RoundSetupAddNewGroupViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void SetUi(AddGolfersGroupItem addGolfersGroupItem)
        {
            // The other item kind is cleared so a click invokes only the item bound last.
            shareItem = null;
            item = addGolfersGroupItem;
            TitleLabel.Text = addGolfersGroupItem.Title;
            SubtitleLabel.Text = addGolfersGroupItem.Description;
            ImageView.SetImageResource(Resource.Drawable.playersOption3Icon);

            // Whichever overload runs first attaches the handler; both overloads share the flag.
            if (!isInitialized)
            {
                isInitialized = true;
                ActionView.Click += OnClicked;
            }
        }

        public virtual void SetUi(ShareRoundItem shareRoundItem)
        {
            // Mirrors the other overload: clearing the add-group item keeps a share row from
            // firing it.
            item = null;
            shareItem = shareRoundItem;
            TitleLabel.Text = shareRoundItem.Title;
            SubtitleLabel.Text = shareRoundItem.Description;
            ImageView.SetImageResource(Resource.Drawable.scoreShareIcon);

            if (!isInitialized)
            {
                isInitialized = true;
                ActionView.Click += OnClicked;
            }
        }

        protected virtual void OnClicked(object sender, System.EventArgs e)
        {
            // Each SetUi sets one field and clears the other, so after binding only one of these
            // two calls can run.
            item?.Click?.Invoke();
            shareItem?.Click?.Invoke();
        }
    }
}
