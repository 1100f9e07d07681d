/*
 * Builds the round-setup summary list: a course name and address row, headers with rows for
 * starting hole and tee box, a golfers header, one row per golfer with the signed-in user first
 * and friends after, and an add-golfer row while there is room. GetTypeIndex maps each position to
 * a row type and a golfer index, and both OnCreateViewHolder and OnBindViewHolder work from that
 * mapping. Action-row taps are relayed as action strings through OnUserActionEvent and friend-row
 * taps through OnFriendSelectEvent. Removing a friend edits ScoringFriends in place and redraws
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Mobile.ImageService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;
using CyleRa.CoursePlay.Service.EventArguments;
using CyleRa.CoursePlay.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;


namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class RoundDetailViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Raised with a null sender and a CoursePlayModuleAction key, either from action rows or
        /// from a tap on the signed-in user's row.
        /// </summary>
        public event EventHandler<StringEventArgs> OnUserActionEvent;
        /// <summary>
        /// Raised only for taps on friend rows, passing the holder's event arguments through
        /// unchanged.
        /// </summary>
        public event EventHandler<FriendEventArgs> OnFriendSelectEvent;
        public string CourseId;

        public IGolferImageService ImageService { get; set; }

        public ScoringGender Gender { get; set; }

        public IMinimalCourseInformation CourseInformation { get; set; }
        public IList<TeeDetail> TeeDetails { get; set; }
        public UserProfile CyleRaUser { get; set; }
        public User ScoringUser { get; set; }

        public IList<Friend> ScoringFriends { get; set; }

        private TeeDetail _teeDetail;
        /// <summary>
        /// Falls back to the first entry of TeeDetails when nothing has been chosen and caches it;
        /// the cached value is kept even if TeeDetails is later replaced, until the setter is used.
        /// Setting null lets the next read pick the first entry again.
        /// </summary>
        public TeeDetail TeeDetail
        {
            get
            {
                if (_teeDetail == null)
                {
                    if (TeeDetails?.Count > 0)
                    {
                        _teeDetail = TeeDetails[0];
                    }
                }

                return _teeDetail;
            }
            set => _teeDetail = value;
        }

        /// <summary>
        /// Once GolferCount reaches this limit, the add-golfer row is dropped from the list.
        /// </summary>
        public int MaxPlayersAllowed { get; set; } = 4;
        public int StartingHole = 1;

        /// <summary>
        /// Binding the signed-in golfer row reads CyleRaUser, so both users must be set before
        /// that row shows.
        /// </summary>
        protected virtual bool IsDisplayDataAvailable
        {
            get => CyleRaUser != null && ScoringUser != null;
        }

        #region Player Summary View

        public virtual int FriendCount           // derived classes may override
        {
            get => ScoringFriends?.Count ?? 0;
        }

        /// <summary>
        /// The signed-in user always takes one golfer row, so two friends give 3.
        /// </summary>
        public virtual int GolferCount          // derived classes may override
        {
            get => 1 + FriendCount;
        }

        #endregion


        #region View Type Helper

        /// <summary>
        /// These values double as the positions of the first six rows, which is why GetTypeIndex
        /// can compare a position directly with a type; GolfersType and AddGolferType serve only as
        /// types because their positions vary.
        /// </summary>
        protected static int CourseInfoType = 0;
        protected static int StartingHoleHeaderType = 1;
        protected static int StartingHoleType = 2;
        protected static int TeeBoxHeaderType = 3;
        protected static int TeeBoxType = 4;
        protected static int GolfersHeaderType = 5;
        protected static int GolfersType = 6;
        protected static int AddGolferType = 7;

        /// <summary>
        /// The three headers share one layout and holder and differ only in the text
        /// GetHeaderSectionText gives them.
        /// </summary>
        protected virtual bool IsHeaderViewType(int viewType) => viewType == StartingHoleHeaderType || viewType == TeeBoxHeaderType || viewType == GolfersHeaderType;

        /// <summary>
        /// Any other type yields an empty string.
        /// </summary>
        protected virtual string GetHeaderSectionText(int viewType)
        {
            var resource = "";

            if (viewType == StartingHoleHeaderType)
            {
                resource = RoundSetupResource.StartingHole;
            }
            else if (viewType == TeeBoxHeaderType)
            {
                resource = RoundSetupResource.TeeBox;
            }
            else if (viewType == GolfersHeaderType)
            {
                resource = RoundSetupResource.Golfers;
            }

            return resource;
        }

        protected virtual void TriggerUserAction(string action) => OnUserActionEvent?.Invoke(null, new StringEventArgs(action));

        protected virtual void OnUserAction(object sender, StringEventArgs args) { TriggerUserAction(args.Value); }

        /// <summary>
        /// The signed-in user's row carries a null Friend (set in OnBindViewHolder), so null here
        /// means the user tapped their own row; that becomes the user-select action rather than a
        /// friend event.
        /// </summary>
        protected virtual void OnGolferSelect(object sender, FriendEventArgs args)
        {
            var friend = args.Friend;
            if (friend == null)
            {
                TriggerUserAction(CoursePlayModuleAction.OnRoundSetupUserSelect);
            }
            else
            {
                OnFriendSelectEvent?.Invoke(null, args);
            }
        }

        /// <summary>
        /// Removes from the same list object held in ScoringFriends, so whoever supplied that list
        /// sees the removal; the whole list is redrawn because later positions and the add-golfer
        /// row shift.
        /// </summary>
        protected virtual void OnRemoveGolferInPlay(object sender, FriendEventArgs args)
        {
            ScoringFriends.Remove(args.Friend);
            NotifyDataSetChanged();
        }

        #endregion


        #region RecyclerView.Adapter

        /// <summary>
        /// Returns 0 until both CourseInformation and TeeDetails are set, so nothing is bound
        /// before the data arrives. Otherwise six fixed rows plus the golfer rows plus an optional
        /// add row: two friends with a limit of 4 give 6 + 3 + 1 = 10, and three friends give 6 + 4
        /// = 10 with no add row.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                if (CourseInformation == null || TeeDetails == null)
                {
                    return 0;
                }

                var itemCount = 6 + GolferCount;        // course item + 3 headers + 2 action rows + golfers
                if (GolferCount < MaxPlayersAllowed)
                {
                    itemCount++;
                }

                return itemCount;
            }
        }

        public override int GetItemViewType(int position) => GetTypeIndex(position).Item1;

        /// <summary>
        /// Returns the row type paired with an index, which is the golfer index for golfer rows and
        /// 0 for everything else.
        /// </summary>
        protected virtual Tuple<int, int> GetTypeIndex(int position)
        {
            var viewType = CourseInfoType;

            if (position == CourseInfoType)
            {
                viewType = CourseInfoType;
            }
            else if (position == StartingHoleHeaderType)
            {
                viewType = StartingHoleHeaderType;
            }
            else if (position == StartingHoleType)
            {
                viewType = StartingHoleType;
            }
            else if (position == TeeBoxHeaderType)
            {
                viewType = TeeBoxHeaderType;
            }
            else if (position == TeeBoxType)
            {
                viewType = TeeBoxType;
            }
            else if (position == GolfersHeaderType)
            {
                viewType = GolfersHeaderType;
            }

            // Positions 0 to 5 are the fixed course, header and action rows.
            if (position <= GolfersHeaderType)
            {
                return Tuple.Create(viewType, 0);
            }

            // index = 0 for user, 1..count-1 for friends
            position = position - (GolfersHeaderType + 1);

            // Golfer rows start at position 6, so subtracting 6 gives 0 for the user and 1 onward
            // for friends; with three golfers, positions 6 to 8 become indexes 0 to 2 and position
            // 9 falls through to the add-golfer row.
            if (position < GolferCount)
            {
                return Tuple.Create(GolfersType, position);
            }

            return Tuple.Create(AddGolferType, 0);
        }


        /// <summary>
        /// Handlers are attached once per created holder, not per bind, so recycled holders do not
        /// collect duplicate subscriptions.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var viewHolder = GetViewHolder(parent, viewType);

            // Hook appropriate events to pass event from adapter
            if (viewHolder is RoundSetupActionViewHolder)
            {
                var holder = viewHolder as RoundSetupActionViewHolder;
                holder.OnActionEvent += OnUserAction;
            }
            else if (viewHolder is GolferSummaryViewHolder)
            {
                var holder = viewHolder as GolferSummaryViewHolder;
                holder.OnGolferSelectEvent += OnGolferSelect;
                holder.OnRemoveGolferEvent += OnRemoveGolferInPlay;
            }

            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var indexes = GetTypeIndex(position);
            var viewType = indexes.Item1;

            if (IsHeaderViewType(viewType))
            {
                var header = holder as SingleViewHolder<TextView>;
                header.View.Text = GetHeaderSectionText(viewType);
            }
            else if (viewType == CourseInfoType)
            {
                CourseNameAddressItemViewUtil.SetUi(holder as ICourseNameAddressItemView, CourseInformation);
            }
            else if (viewType == GolfersType)
            {
                var golfer = holder as GolferSummaryViewHolder;

                Friend friendAtIndex = null;
                var index = indexes.Item2;
                var golferName = "";
                double? golferHandicap = null;
                var golferUrl = "";

                // Styled on every bind, so a reused holder is reset to the primary golfer style.
                var imageView = holder.ItemView.FindViewById<ImageView>(Resource.Id.golfer_image);
                ImageViewStyles.SetGolferPrimaryStyle(imageView);

                // Index 0 is the signed-in user: the name comes from CyleRaUser, and the handicap
                // comes from the profile unless that is null, in which case the scoring user's is
                // used. GolferId is set on the shared image service before the URL is requested,
                // since GetGolferImageUrl takes no argument.
                if (index == 0)
                {
                    golferName = CyleRaUser.FirstName;
                    golferHandicap = CyleRaUser.Handicap ?? ScoringUser?.Handicap;

                    if (ImageService != null)
                    {
                        ImageService.GolferId = CyleRaUser.Guid;
                        golferUrl = ImageService.GetGolferImageUrl();
                    }
                }
                else
                {
                    // Friend index 1 maps to ScoringFriends[0], matching the offset set up in
                    // GetTypeIndex; with no image service the URL is null.
                    friendAtIndex = ScoringFriends[index - 1];
                    golferName = friendAtIndex.Name;    
                    golferHandicap = friendAtIndex.Handicap;

                    golferUrl = ImageService?.GetGolferFriendImageUrl(friendAtIndex.Id);

                }

                // OnGolferSelect relies on this null Friend to tell the user's own tap from a
                // friend's.
                golfer.Friend = friendAtIndex; // null for user
                golfer.GolferName = golferName;
                golfer.GolferHandicap = CoursePlayModuleResource.HandicapLabel(golferHandicap);
                golfer.GolferImageUrl = golferUrl;
            }
            else
            {
                var startText = "";
                var endText = "";
                var actionTag = "";

                // Every type that is not a header, course or golfer row lands here, matching
                // GetViewHolder, which builds a RoundSetupActionViewHolder for all of them.
                var actionView = holder as RoundSetupActionViewHolder;

                if (viewType == StartingHoleType)
                {
                    actionTag = CoursePlayModuleAction.SelectStartingHole;
                    startText = RoundSetupResource.RoundDetailSelectedHole(StartingHole);
                }
                else if (viewType == TeeBoxType)
                {
                    actionTag = CoursePlayModuleAction.SelectTeeBox;
                    // TeeDetail stays null when the TeeDetails list is empty, so the row then
                    // shows no tee text.
                    if (TeeDetail != null)
                    {
                        startText = TeeDetail.Name;
                        endText = RoundSetupResource.RoundDetailTeeLength(TeeDetail.YardageTotal);
                    }
                }
                else if (viewType == AddGolferType)
                {
                    actionTag = CoursePlayModuleAction.AddGolferToRound;
                    startText = RoundSetupResource.AddGolfer;
                }

                // The key and all three texts are assigned on every bind, so a recycled action row
                // never keeps values from another row type.
                actionView.ActionKey = actionTag;
                actionView.StartText = startText;
                actionView.EndText = endText;
            }

        }

        /**
        * 
        * helper to get viewHolder
        **/
        protected virtual RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            // Picks the layout and holder class by view type; the golfer holder also gets the
            // image service's bitmap loader, which is null when no service is set, and the menu
            // for friend rows.
            LayoutInflater inflater = LayoutInflater.From(parent.Context);

            // Header item
            if (IsHeaderViewType(viewType))
            {
                var view = inflater.Inflate(Resource.Layout.item_course_play_module_header, parent, false);
                return new SingleViewHolder<TextView>(view as TextView);
            }

            // CourseName and Address
            if (viewType == CourseInfoType)
            {
                var view = inflater.Inflate(Resource.Layout.item_course_name_address_course_play, parent, false);
                return new CourseNameAddressViewHolder(view);
            }

            // Golfer 
            if (viewType == GolfersType)
            {
                var view = inflater.Inflate(Resource.Layout.item_golfer_summary_course_play_plus_separator, parent, false);
                return new GolferSummaryViewHolder(view, ImageService?.BitmapImageService, Resource.Menu.course_play_friend_in_round_item);
            }
           
            // Default
            else
            {
                // Starting hole, tee box and add-golfer rows all share this action layout.
                View itemView = inflater.Inflate(Resource.Layout.item_round_setup_action_course_play, parent, false);
                return new RoundSetupActionViewHolder(itemView);
            }
        }

        #endregion

    }
}
