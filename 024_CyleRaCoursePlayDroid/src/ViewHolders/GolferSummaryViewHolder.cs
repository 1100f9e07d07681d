/*
 * Golfer row holder that shows a name, handicap, strokes, to-par text, a selection mark and a
 * photo loaded through NetworkImageView. The row reports user actions through four public
 * handlers. A row tap raises the select handler. An overflow button opens a popup menu whose edit,
 * delete and remove items raise the other three. Every event wraps the holder's current Friend,
 * built by the overridable GetEventArgs. The overflow button is shown only when both a Friend is
 * set and a menu resource was supplied, so the Friend setter also drives that visibility.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service.EventArguments;
using CyleRa.CoursePlay.Service.Views;
using CyleRa.Mobile.ImageService;
using CyleRa.Mobile.NetworkImage.Droid;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class GolferSummaryViewHolder : RecyclerView.ViewHolder, IGolferSummaryView, PopupMenu.IOnMenuItemClickListener
    {
        private Friend _friend;
        public EventHandler<FriendEventArgs> OnGolferSelectEvent;
        public EventHandler<FriendEventArgs> OnEditGolferEvent;
        public EventHandler<FriendEventArgs> OnDeleteGolferEvent;
        public EventHandler<FriendEventArgs> OnRemoveGolferEvent;

        /// <summary>
        /// The placeholder resource is read once per holder when its NetworkImageView is built.
        /// Changing this static field affects only holders constructed afterwards.
        /// </summary>
        public static int DefaultGolferImageRes = Resource.Drawable.ic_gps_person_placeholder;

        private readonly NetworkImageView _networkImageView;
        private readonly TextView _nameView;
        private readonly TextView _handicapView;
        private readonly TextView _scoreView;
        private readonly TextView _toParView;
        private readonly ImageView _endImage;
        private readonly View _overflowView;
        private readonly int _overflowMenuResId;

        /// <summary>
        /// Setting the friend also recomputes the overflow visibility. A null friend, or a menu id
        /// of 0, hides the button. A friend with a menu id of, say, 42 shows it.
        /// </summary>
        public Friend Friend
        {
            get => _friend;
            set
            {
                _friend = value;

                var visible = _friend != null && _overflowMenuResId != 0;
                _overflowView.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
            }
        }


        /// <summary>
        /// A menu id of 0 (the default) means there is no overflow menu. The button's visibility is
        /// not touched until Friend is first assigned.
        /// </summary>
        public GolferSummaryViewHolder(View view, IBitmapImageService imageService, int overflowMenuResId = 0) : base(view)
        {
            var imageView = view.FindViewById<ImageView>(Resource.Id.golfer_image);
            _networkImageView = new NetworkImageView(imageView, imageService, DefaultGolferImageRes);
            _nameView = view.FindViewById<TextView>(Resource.Id.name_view);
            TextViewStyles.SetDarkStyle(_nameView);

            _handicapView = view.FindViewById<TextView>(Resource.Id.handicap_view);
            _scoreView = view.FindViewById<TextView>(Resource.Id.score_view);
            _toParView = view.FindViewById<TextView>(Resource.Id.to_par_view);
            _endImage = view.FindViewById<ImageView>(Resource.Id.end_image);
            _overflowView = view.FindViewById(Resource.Id.overflow_action);
            _overflowMenuResId = overflowMenuResId; 

            // A new PopupMenu is built and inflated on every tap from the captured menu id. This
            // holder receives the item clicks through OnMenuItemClick.
            _overflowView.Click += (d, e) =>
            {
                var popup = new PopupMenu(view.Context, _overflowView);
                var inflator = popup.MenuInflater;
                inflator.Inflate(overflowMenuResId, popup.Menu);
                popup.SetOnMenuItemClickListener(this);
                popup.Show();
            };

            // Row taps pass this holder as the sender. The menu events raised in OnMenuItemClick
            // pass null.
            view.Click += (d, e) => OnGolferSelectEvent?.Invoke(this, GetEventArgs());
        }


        /// <summary>
        /// Arguments are built at event time from whatever Friend holds then, which may be null.
        /// Subclasses can override this to supply other arguments.
        /// </summary>
        protected virtual FriendEventArgs GetEventArgs()
        {
            return new FriendEventArgs(this.Friend);
        }

        public string GolferName
        {
            set => _nameView.Text = value;
        }

        public string GolferHandicap
        {
            set
            {
                _handicapView.Text = value;
                // Blank handicap text collapses the view. Strokes and to-par below are set as
                // given and never hidden.
                _handicapView.Visibility = string.IsNullOrWhiteSpace(value)
                    ? ViewStates.Gone
                    : ViewStates.Visible;
            }
        }

        public string GolferImageUrl
        {
            set => _networkImageView.LoadImage(value);
        }

        /// <summary>
        /// Shows or collapses the end image as the selection mark.
        /// </summary>
        public bool IsSelected
        {
            set => _endImage.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }
        

        public string StrokesText
        {
            set
            {
                _scoreView.Text = value;
            }
        }

        public string ToParText
        {
            set
            {
                _toParView.Text = value;
            }
        }


        /// <summary>
        /// Each of the three known item ids raises its matching handler and returns true to mark
        /// the click consumed. Any other id returns false and raises nothing.
        /// </summary>
        public bool OnMenuItemClick(IMenuItem menuItem)
        {
            var id = menuItem.ItemId;

            if (id == Resource.Id.action_edit)
            {
                OnEditGolferEvent?.Invoke(null, GetEventArgs());
                return true;
            } else if (id == Resource.Id.action_delete)
            {
                OnDeleteGolferEvent?.Invoke(null, GetEventArgs());
                return true;
            } else if (id == Resource.Id.action_remove)
            {
                OnRemoveGolferEvent?.Invoke(null, GetEventArgs());
                return true;
            }

            return false;
        }
    }
}
