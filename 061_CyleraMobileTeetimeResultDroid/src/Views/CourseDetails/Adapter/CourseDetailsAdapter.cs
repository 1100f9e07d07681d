/*
 * Feeds a RecyclerView with the sections of a course detail screen: a gallery, the course facts, a
 * description, information, a map, a review summary and individual reviews. GetItemViewType maps
 * each item's runtime type to a layout resource id. OnCreateViewHolder uses that same id both to
 * inflate the view and to pick the holder class. OnBindViewHolder then casts the holder and the
 * item at that position back to the matching pair and fills in the views. The gallery and map
 * holders are created once and returned again on later requests, and callbacks flow outward to the
 * owner through GoToReviews, GoToWrite and the fragment's SortBy.
 */
using System;
using System.Collections.Generic;
using Android.Gms.Maps;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Runtime;
using Android.Gms.Maps.Model;
using FFImageLoading;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Fragment = AndroidX.Fragment.App.Fragment;
using Java.Lang.Reflect;
using Java.Lang;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.CourseDetails.Adapter
{
    /// <summary>
    /// Holds the caller's item list by reference, so changes the caller makes to that list are seen
    /// on the next count or bind; ItemCount is 0 when the list is null.
    /// </summary>
    public class CourseDetailsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Passed to the gallery holder for its child fragments and to the map holder on bind, and
        /// used as the target of the review sort callback.
        /// </summary>
        CourseDetailsView fragment;
        private List<ItemCourseDetailBase> items;
        /// <summary>
        /// Cached gallery holder; once it is set, every gallery view type gets this same instance,
        /// and the view inflated for a later request goes unused.
        /// </summary>
        private CourseDetailGalleryViewHolder courseDetailGalleryViewHolder;

        public List<ItemCourseDetailBase> Items { get => items; }
        /// <summary>
        /// Cached map holder, exposed so the owner can reach its MapView; it is created on the
        /// first map layout request and reused after that.
        /// </summary>
        public CourseDetailMapViewHolder CourseDetailMapViewHolder { get; private set; }

        public override int ItemCount => items?.Count ?? 0;

        /// <summary>
        /// Called with the list position of the review summary item when the details header's
        /// action view is tapped.
        /// </summary>
        public Action<int> GoToReviews { private get; set; }
        /// <summary>
        /// Copied into each details holder when that holder is created, so assigning it later does
        /// not reach holders that already exist.
        /// </summary>
        public Action GoToWrite { private get; set; }

        public CourseDetailsAdapter(CourseDetailsView fragment, List<ItemCourseDetailBase> items)
        {
            this.items = items;
            this.fragment = fragment;
        }

        /// <summary>
        /// Dispatches on the holder's runtime type and casts the item at the same position to the
        /// model type that GetItemViewType paired with that holder's layout id.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is CourseDetailGalleryViewHolder)
            {
                var galleryViewHolder = holder as CourseDetailGalleryViewHolder;
                // The gallery holder only uses the first item it is given; see SwapItems.
                var item = items[position] as Cylera.Mobile.TeetimesResult.Models.ItemGalleryCourseDetail;
                galleryViewHolder.SwapItems(item);
            }
            else if (holder is CourseDetailViewHolder)
            {
                var detailsVieHolder = holder as CourseDetailViewHolder;
                var item = items[position] as Cylera.Mobile.TeetimesResult.Models.ItemCourseDetail;

                detailsVieHolder.CourseName.Text = item.CourseName;
                detailsVieHolder.CourseAddress.Text = item.Address;
                // A zero or negative review count shows an empty label rather than "0".
                detailsVieHolder.CourseReviews.Text = item.ReviewCount > 0 ? $"{item.ReviewCount}" : string.Empty;
                detailsVieHolder.CourseRatings.Rating = (float)item.AverageRatings;
                // Nullable numeric fields show "-" when absent, e.g. a null Slope displays "-" and
                // a Slope of 113 displays "113".
                detailsVieHolder.Par.Text = item.Par?.ToString() ?? "-";
                detailsVieHolder.Holes.Text = item.Holes?.ToString() ?? "-";
                detailsVieHolder.Yardage.Text = item.Yardage?.ToString() ?? "-";
                detailsVieHolder.Slope.Text = item.Slope?.ToString() ?? "-";
                detailsVieHolder.Rating.Text = item.Rating?.ToString() ?? "-";
            }
            else if (holder is CourseDetailDescriptionViewHolder)
            {
                var descriptionViewHolder = holder as CourseDetailDescriptionViewHolder;
                var item = items[position] as ItemCourseDescription;
                // The description is HTML and is rendered as formatted text through
                // UiUtils.FromHtml.
                descriptionViewHolder.CourseDescription.TextFormatted = UiUtils.FromHtml(item.Description);
            }
            else if (holder is CourseDetailInformationViewHolder)
            {
                CourseDetailInformationViewHolder informationViewHolder = holder as CourseDetailInformationViewHolder;
                var item = items[position] as ItemCourseInformation;
                informationViewHolder.CourseInformation.TextFormatted = UiUtils.FromHtml(item.Information);
            }
            else if (holder is CourseDetailMapViewHolder)
            {
                CourseDetailMapViewHolder informationViewHolder = holder as CourseDetailMapViewHolder;
                var item = items[position] as ItemMapCourseDetail;
                // LoadMap stores the item that OnMapReady later reads for the position and marker
                // title, and it resumes the MapView.
                informationViewHolder.LoadMap(item, fragment);
            }
            else if (holder is CourseDetailReviewSummaryViewHolder)
            {
                CourseDetailReviewSummaryViewHolder informationViewHolder = holder as CourseDetailReviewSummaryViewHolder;
                var item = items[position] as ItemReviewSummaryCourseDetail;
                informationViewHolder.SetValues(item);
                // The callback is assigned only when the holder has none, so a rebind keeps the
                // existing handler instead of replacing it.
                informationViewHolder.OnFilterSelected = informationViewHolder.OnFilterSelected ?? fragment.SortBy;
            }
            else if (holder is CourseDetailReviewViewHolder)
            {
                CourseDetailReviewViewHolder informationViewHolder = holder as CourseDetailReviewViewHolder;
                var item = items[position] as ItemReviewCourseDetail;
                informationViewHolder.Name.Text = item.UserName;
                informationViewHolder.Date.Text = DateUtils.FormatDateMoment(item.ReviewDate);
                informationViewHolder.Title.Text = item.ReviewTitle;
                informationViewHolder.Comment.Text = item.ReviewText;
                // An empty or whitespace-only title or text hides its view with Gone, so it takes
                // no space in the row.
                var titleViewStatus = string.IsNullOrWhiteSpace(item.ReviewTitle);
                var commnetViewStatus = string.IsNullOrWhiteSpace(item.ReviewText);
                informationViewHolder.Title.Visibility = titleViewStatus ? ViewStates.Gone : ViewStates.Visible;
                informationViewHolder.Comment.Visibility = commnetViewStatus ? ViewStates.Gone : ViewStates.Visible;
                informationViewHolder.Rating.Rating = (float)item.Rating;
                // Null flags count as false, which hides the recommended and verified markers.
                var recomended = item.IsRecommended ?? false;
                var verified = item.VerifiedPurchaser ?? false;
                informationViewHolder.Recomended.Visibility = recomended ? ViewStates.Visible : ViewStates.Gone;
                informationViewHolder.Verified.Visibility = verified ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// The viewType is a layout resource id, so it is inflated directly and then compared
        /// against the known layouts to choose the holder; any id not listed falls through to the
        /// review holder.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Inflated with the parent's layout params but not attached, since RecyclerView
            // attaches the view itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_course_details_gallery)
            {
                // Returns the cached gallery holder when one exists; in that case the view
                // inflated above is not used.
                return courseDetailGalleryViewHolder ?? (courseDetailGalleryViewHolder = new CourseDetailGalleryViewHolder(itemView, fragment));
            }
            else if (viewType == Resource.Layout.layout_course_details_details)
            {
                var viewHolder = new CourseDetailViewHolder(itemView);
                // Finds the first review summary item, e.g. with items [gallery, details, summary,
                // ...] the index is 2. A summary at position 0 is treated the same as no summary,
                // and in either case GoToReviews is left unset on the holder.
                var reviewSummaryIndex = 0;
                for (int i = 0; i < items?.Count; i++)
                {
                    if (items[i] is ItemReviewSummaryCourseDetail)
                    {
                        reviewSummaryIndex = i;
                        break;
                    }
                }
                if (reviewSummaryIndex != 0)
                {
                    // The lambda reads the adapter's GoToReviews when tapped, not now, so the
                    // owner may assign it after this holder is created.
                    viewHolder.GoToReviews = () => GoToReviews(reviewSummaryIndex);
                }
                viewHolder.GoToWriteReviews = GoToWrite;
                return viewHolder;
            }
            else if (viewType == Resource.Layout.layout_course_details_description)
            {
                return new CourseDetailDescriptionViewHolder(itemView);
            }
            else if (viewType == Resource.Layout.layout_course_details_information)
            {
                return new CourseDetailInformationViewHolder(itemView);
            }
            else if (viewType == Resource.Layout.layout_course_details_map)
            {
                // Same caching as the gallery: the first map holder is kept in the property and
                // returned for every later map request.
                return this.CourseDetailMapViewHolder ?? (this.CourseDetailMapViewHolder = new CourseDetailMapViewHolder(itemView));
            }
            else if (viewType == Resource.Layout.layout_course_details_review_summary)
            {
                return new CourseDetailReviewSummaryViewHolder(itemView);
            }
            else //CourseDetailReviewViewHolder
            {
                return new CourseDetailReviewViewHolder(itemView);
            }
        }

        /// <summary>
        /// Returns layout resource ids as view types so OnCreateViewHolder can inflate them
        /// directly. Case order matters only if one model type derives from another, and any
        /// unmatched item is treated as a review.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            switch (items[position])
            {
                case ItemGalleryCourseDetail _:
                    return Resource.Layout.layout_course_details_gallery;
                case ItemCourseDetail _:
                    return Resource.Layout.layout_course_details_details;
                case ItemCourseDescription _:
                    return Resource.Layout.layout_course_details_description;
                case ItemCourseInformation _:
                    return Resource.Layout.layout_course_details_information;
                case ItemMapCourseDetail _:
                    return Resource.Layout.layout_course_details_map;
                case ItemReviewSummaryCourseDetail _:
                    return Resource.Layout.layout_course_details_review_summary;
                default:
                    return Resource.Layout.layout_course_details_review;
            }
        }
    }

    /// <summary>
    /// Hosts a ViewPager of gallery pages plus an indicator container; the pager content and badge
    /// are set once, from the first bound item.
    /// </summary>
    public class CourseDetailGalleryViewHolder : RecyclerView.ViewHolder
    {
        GalleryFragmentAdapter adapter;
        /// <summary>
        /// True until the first SwapItems call; later binds leave the pager and badge as they are.
        /// </summary>
        bool firstTime;

        /// <summary>
        /// Looked up on each access rather than stored in a field.
        /// </summary>
        protected ImageView BadgeImage => ItemView?.FindViewById<ImageView>(Resource.Id.badge_image);
        public CourseDetailGalleryViewHolder(View itemView, Fragment fragment) : base(itemView)
        {
            var indicatoData = itemView.FindViewById<LinearLayout>(Resource.Id.indicator_container);
            var viewPager = itemView.FindViewById<ViewPager>(Resource.Id.view_pager);
            // The same adapter is given the indicator container and the fragment's child fragment
            // manager, and it is also registered below as the pager's page change listener.
            adapter = new GalleryFragmentAdapter(fragment, indicatoData, fragment.ChildFragmentManager);
            viewPager.Adapter = adapter;
            viewPager.SetPageTransformer(true, new ZoomOutPageTransformer());
            viewPager.AddOnPageChangeListener(adapter);
            firstTime = true;
        }

        /// <summary>
        /// Only the first call loads the images and the badge; e.g. rebinding after scrolling back
        /// returns without changes.
        /// </summary>
        public void SwapItems(Cylera.Mobile.TeetimesResult.Models.ItemGalleryCourseDetail item)
        {
            if (firstTime)
            {
                adapter.Items = item.ImagePaths;
                firstTime = false;
                SetBadgeImage(item);
            }
        }

        /// <summary>
        /// Shows or hides the badge from IsBadgeHidden; when shown, FFImageLoading loads
        /// BadgeImageUrl into it and hides the view again if loading fails.
        /// </summary>
        public virtual void SetBadgeImage(Cylera.Mobile.TeetimesResult.Models.ItemGalleryCourseDetail item)
        {
            this.BadgeImage.Visibility = item.IsBadgeHidden ? ViewStates.Gone : ViewStates.Visible;
            if (!item.IsBadgeHidden)
            {
                ImageService.Instance.LoadUrl(item.BadgeImageUrl)
                    .Error(ex =>
                    {
                        this.BadgeImage.Visibility = ViewStates.Gone;
                    })
                    .Into(BadgeImage);
            }
        }
    }


    /// <summary>
    /// Finds the header views once. The click handlers read the callback properties when tapped, so
    /// the callbacks can be assigned after construction and do nothing while null.
    /// </summary>
    public class CourseDetailViewHolder : RecyclerView.ViewHolder
    {
        public TextView CourseName { get; private set; }
        public TextView CourseAddress { get; private set; }
        public TextView CourseReviews { get; private set; }
        public RatingBar CourseRatings { get; private set; }
        public TextView Par { get; private set; }
        public TextView Holes { get; private set; }
        public TextView Yardage { get; private set; }
        public TextView Slope { get; private set; }
        public TextView Rating { get; private set; }
        public TextView WriteReviewsAction { get; private set; }
        public View ActionView { get; private set; }

        public Action GoToReviews { private get; set; }

        public Action GoToWriteReviews { private get; set; }

        public CourseDetailViewHolder(View itemView) : base(itemView)
        {
            ActionView = itemView.FindViewById(Resource.Id.action_view);
            CourseName = itemView.FindViewById<TextView>(Resource.Id.course_name);
            CourseAddress = itemView.FindViewById<TextView>(Resource.Id.course_address);
            CourseReviews = itemView.FindViewById<TextView>(Resource.Id.reviews_number);
            CourseRatings = itemView.FindViewById<RatingBar>(Resource.Id.rating_bar);
            Par = itemView.FindViewById<TextView>(Resource.Id.par);
            Holes = itemView.FindViewById<TextView>(Resource.Id.holes);
            Yardage = itemView.FindViewById<TextView>(Resource.Id.yardage);
            Slope = itemView.FindViewById<TextView>(Resource.Id.slope);
            Rating = itemView.FindViewById<TextView>(Resource.Id.rating);
            WriteReviewsAction = itemView.FindViewById<TextView>(Resource.Id.write_reviews_button);

            WriteReviewsAction.Click += delegate {
                GoToWriteReviews?.Invoke();
            };
            // Made clickable explicitly so the container view receives taps.
            ActionView.Clickable = true;
            ActionView.Click += delegate {
                GoToReviews?.Invoke();
            };
        }
    }

    /// <summary>
    /// Holds only the description text view, which the adapter fills with formatted HTML on bind.
    /// </summary>
    public class CourseDetailDescriptionViewHolder : RecyclerView.ViewHolder
    {
        public TextView CourseDescription { get; private set; }

        public CourseDetailDescriptionViewHolder(View itemView) : base(itemView)
        {
            CourseDescription = itemView.FindViewById<TextView>(Resource.Id.description);
        }
    }

    /// <summary>
    /// Holds only the information text view, which the adapter fills with formatted HTML on bind.
    /// </summary>
    public class CourseDetailInformationViewHolder : RecyclerView.ViewHolder
    {
        public TextView CourseInformation { get; private set; }

        public CourseDetailInformationViewHolder(View itemView) : base(itemView)
        {
            CourseInformation = itemView.FindViewById<TextView>(Resource.Id.information);
        }
    }

    /// <summary>
    /// Owns a MapView whose map arrives asynchronously; OnMapReady positions the camera and marker
    /// from the item stored by LoadMap.
    /// </summary>
    public class CourseDetailMapViewHolder : RecyclerView.ViewHolder, IOnMapReadyCallback
    {
        public TextView Address { get; private set; }
        public MapView MapView { get; private set; }

        private GoogleMap mMap;
        ItemMapCourseDetail item;

        public CourseDetailMapViewHolder(View itemView) : base(itemView)
        {
            Address = itemView.FindViewById<TextView>(Resource.Id.map_container_address);
            MapView = itemView.FindViewById<MapView>(Resource.Id.map_view);
            // A MapView needs OnCreate before use; passing null means no saved state is restored.
            MapView.OnCreate(null);
            // GetMapAsync calls OnMapReady on this holder once the map is available.
            MapView.GetMapAsync(this);
        }

        public void LoadMap(ItemMapCourseDetail item, Fragment fragment)
        {
            this.item = item;
            Address.Text = item.Address;
            // Resuming the MapView lets it start drawing the map.
            MapView.OnResume();
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            mMap = googleMap;
            if (mMap != null)
            {
                // All gestures are disabled, so the map cannot be panned or zoomed by touch, while
                // the compass and map toolbar stay enabled.
                mMap.UiSettings.ZoomControlsEnabled = false;
                mMap.UiSettings.CompassEnabled = true;
                mMap.UiSettings.ZoomControlsEnabled = false;
                mMap.MyLocationEnabled = false;
                mMap.UiSettings.SetAllGesturesEnabled(false);
                mMap.UiSettings.MapToolbarEnabled = true;

                // Missing coordinates default to 0, e.g. a null Latitude places the camera at
                // latitude 0.
                var studentLoc = new LatLng(item.Latitude.GetValueOrDefault(), (double)item.Longitude.GetValueOrDefault());

                var cameraPosition = CameraPosition.InvokeBuilder()
                .Target(studentLoc)
                .Zoom(13)
                .Build();
                mMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(cameraPosition));
                var marker = AddMarkers(studentLoc, 0, item.CourseName);
                // Opens the marker's info window, showing the course name, without needing a tap.
                marker.ShowInfoWindow();
            }
        }

        /// <summary>
        /// Adds a default-icon marker tinted by hue (0 in the call above); returns null when no map
        /// has been received yet.
        /// </summary>
        public Marker AddMarkers(LatLng location, float hue, string title)
        {
            if (mMap != null)
            {
                var markerOpt = new MarkerOptions();
                markerOpt.SetPosition(location);
                markerOpt.SetTitle(title);
                markerOpt.SetIcon(BitmapDescriptorFactory.DefaultMarker(hue));
                return mMap.AddMarker(markerOpt);
            }

            return null;
        }
    }

    /// <summary>
    /// Shows aggregate ratings and a sort button whose popup menu reports a FilterOptions choice
    /// through OnFilterSelected.
    /// </summary>
    public class CourseDetailReviewSummaryViewHolder : RecyclerView.ViewHolder
    {
        public TextView ActionView { get; set; }
        public TextView ReviewTotal { get; set; }
        public TextView Total { get; set; }
        public RatingBar Ave { get; set; }
        public RatingBar CourseAme { get; set; }
        public RatingBar Value { get; set; }
        public RatingBar PlacePlay { get; set; }
        public RatingBar StaffFriend { get; set; }
        public RatingBar CourseLy { get; set; }
        public RatingBar CourseConditions { get; set; }
       
        public Action<FilterOptions> OnFilterSelected;
        /// <summary>
        /// The format string for the sort button and the three option labels, read from resources
        /// once in the constructor.
        /// </summary>
        string filerByTxt;
        string sortOverallH;
        string sortOverallL;
        string sortOverallM;
        public CourseDetailReviewSummaryViewHolder(View itemView) : base(itemView)
        {
            ActionView = itemView.FindViewById<TextView>(Resource.Id.sort_btn);
            ReviewTotal = itemView.FindViewById<TextView>(Resource.Id.total_review);
            Total = itemView.FindViewById<TextView>(Resource.Id.total_number);
            Ave = itemView.FindViewById<RatingBar>(Resource.Id.total_rb);
            CourseAme = itemView.FindViewById<RatingBar>(Resource.Id.off_course_rb);
            Value = itemView.FindViewById<RatingBar>(Resource.Id.value_rb);
            PlacePlay = itemView.FindViewById<RatingBar>(Resource.Id.place_play_rb);
            StaffFriend = itemView.FindViewById<RatingBar>(Resource.Id.staff_friend_rb);
            CourseLy = itemView.FindViewById<RatingBar>(Resource.Id.course_ly_rb);
            CourseConditions = itemView.FindViewById<RatingBar>(Resource.Id.course_cond_rb);

            filerByTxt = itemView.Context.GetString(Resource.String.sort_overall);
            sortOverallH = itemView.Context.GetString(Resource.String.sort_overall_h);
            sortOverallL = itemView.Context.GetString(Resource.String.sort_overall_l);
            sortOverallM = itemView.Context.GetString(Resource.String.sort_overall_m);
            // The menu is built once per holder, and the button click only shows it.
            BuildSortingMenu();
        }

        private void BuildSortingMenu()
        {
            var popupMenu = new PopupMenu(ActionView.Context, ActionView, GravityFlags.Center);
            try
            {
                // Reaches the PopupMenu's private mPopup helper through Java reflection and calls
                // its setForceShowIcon(true) so the menu icons are displayed. Any failure is
                // swallowed, and the menu is still inflated and shown, only without forced icons.
                Field mPopup = popupMenu.Class.GetDeclaredField("mPopup");
                mPopup.Accessible = true;
                Java.Lang.Object menuPopupHelper = mPopup.Get(popupMenu);

                Method method = menuPopupHelper.Class.GetDeclaredMethod("setForceShowIcon", Java.Lang.Boolean.Type);
                method.Invoke(menuPopupHelper, true);
            }
            catch { }
            popupMenu.MenuInflater.Inflate(Resource.Menu.sorting_menu, popupMenu.Menu);
            popupMenu.MenuItemClick += delegate(object sender, PopupMenu.MenuItemClickEventArgs e) {
                // Item ids other than highest rated and lowest rated map to MostRecent.
                var filterOption = FilterOptions.HighestRated;
                if (e.Item.ItemId == Resource.Id.highestRated) {
                    filterOption = FilterOptions.HighestRated;
                } else if (e.Item.ItemId == Resource.Id.lowestRated) {
                    filterOption = FilterOptions.LowestRated;
                }
                else {
                    filterOption = FilterOptions.MostRecent;
                }
                // Only reports the choice; the button label changes when SetValues or SetFilter
                // runs again.
                OnFilterSelected?.Invoke(filterOption);
            };
            ActionView.Click += (object sender, EventArgs e) => { popupMenu.Show(); };
        }

        public void SetValues(ItemReviewSummaryCourseDetail item) {
            // Rounded to one decimal, e.g. 4.26 shows "4.3"; a zero or negative rating shows "0".
            ReviewTotal.Text = item.CourseRating > 0 ? System.Math.Round(item.CourseRating, 1).ToString() : "0";
            // A count of 1 gives "1 Golfer", 5 gives "5 Golfers", and 0 gives "No reviews".
            string testoReviews = item.ReviewCount > 1 ? "Golfers" : "Golfer";
            Total.Text = item.ReviewCount > 0 ? $"{item.ReviewCount} {testoReviews}"  : "No reviews";
            Ave.Rating = (float)item.CourseRating;
            CourseAme.Rating = (float)item.OverallRating;
            Value.Rating = (float)item.ValueRating;
            PlacePlay.Rating = (float)item.PaceofPlayRating;
            StaffFriend.Rating = (float)item.StaffFriendlinessRating;
            CourseLy.Rating = (float)item.CourseLayoutRating;
            CourseConditions.Rating = (float)item.CourseConditionRating;
            SetFilter(item.FilterBy);
        }

        /// <summary>
        /// Inserts the label for the option into the sort format string; an option outside the
        /// three cases inserts an empty string.
        /// </summary>
        public void SetFilter(FilterOptions filterOption)
        {
            var filter = string.Empty;
            switch (filterOption)
            {
                case FilterOptions.HighestRated:
                    filter = sortOverallH;
                    break;

                case FilterOptions.LowestRated:
                    filter = sortOverallL;
                    break;

                case FilterOptions.MostRecent:
                    filter = sortOverallM;
                    break;
            }
            ActionView.Text = string.Format(filerByTxt, filter);
        }
    }

    /// <summary>
    /// OnClick is invoked when the expand view is tapped; nothing in this adapter assigns it, so it
    /// stays null unless the owner sets it.
    /// </summary>
    public class CourseDetailReviewViewHolder : RecyclerView.ViewHolder
    {
        public Action OnClick;

        public View ActionView { get; set; }
        public TextView Name { get; set; }
        public TextView Date { get; set; }
        public RatingBar Rating { get; set; }
        public TextView Title { get; set; }
        public TextView Comment { get; set; }
        public View Recomended { get; set; }
        public View Verified { get; set; }
       
        public CourseDetailReviewViewHolder(View itemView) : base(itemView)
        {
            ActionView = itemView.FindViewById(Resource.Id.expand_comment);
            Name = itemView.FindViewById<TextView>(Resource.Id.name);
            Date = itemView.FindViewById<TextView>(Resource.Id.date);
            Rating = itemView.FindViewById<RatingBar>(Resource.Id.review_rb);
            Title = itemView.FindViewById<TextView>(Resource.Id.title);
            Comment = itemView.FindViewById<TextView>(Resource.Id.comment);
            Recomended = itemView.FindViewById(Resource.Id.recomended);
            Verified = itemView.FindViewById(Resource.Id.verified);
            
            ActionView.Click += (object s, EventArgs e) =>
                {
                    OnClick?.Invoke();
                };
        }
    }
}
