/*
 * Shows one result tile inside the map's view pager. OnCreate reads the page index and
 * expanded-view flag, then finds the fragment that supplies the items and the view model.
 * OnCreateView picks the item at that index, chooses a layout by top-pick status, media setting
 * and expanded flag, and binds the item through a view holder. Before state is saved the target
 * link is dropped and the index is stored, so a restored page looks up its provider again by
 * searching the fragment manager.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using Android.OS;
using System.Linq;
using Cylera.Mobile.TeetimeResult.Droid.Views;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using FFImageLoading;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    /// <summary>
    /// Corresponds to every Page in the View Pager 
    /// </summary>
    public class MapSlidePageFragment : Fragment
    {
        /// <summary>
        /// Bundle keys for the page index and the expanded-view flag; MapSlidePagerAdapter writes
        /// both into each page's arguments.
        /// </summary>
        public const string TagId = nameof(TagId);
        public const string ExtendedTagId = nameof(ExtendedTagId);
        Cylera.Mobile.TeetimesResult.Models.ItemSummaryResult _item;
        int _index;
        IMapViewProvider _viewProvider;

        /// <summary>
        /// Gets the name of the tag.
        /// </summary>
        /// <value>The name of the tag.</value>
        public static string TagName
        {
            get { return "TAG_MapSlidePageFragment"; }
        }

        public bool IsMediaOn
        {
            // Falls back to true when there is no provider or view model, so the image layouts are
            // chosen.
            get { return _viewProvider?.ViewModel?.IsMediaOn ?? true; }
        }

        public bool UseExpandedTeetimeView
        {
            get;
            protected set;
        }

        #region Fragment Overrides

        /// <summary>
        /// Raises the create event.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Initialize(savedInstanceState);
            InitializeViewProvider();
        }

        protected virtual void Initialize(Bundle savedInstanceState)
        {
            // When Arguments is set its values win even if a key is missing, since GetInt and
            // GetBoolean then return 0 and false; saved state is read only when Arguments is null.
            _index = Arguments?.GetInt(TagId) ?? savedInstanceState?.GetInt(TagId) ?? 0;
            UseExpandedTeetimeView = Arguments?.GetBoolean(ExtendedTagId) ?? savedInstanceState?.GetBoolean(ExtendedTagId) ?? false;
        }

        protected virtual void InitializeViewProvider()
        {
            if (TargetFragment == null)
            {
                // A target cleared in OnSaveInstanceState is replaced by the first MapSearchView
                // in the fragment manager; First throws if there is none.
                var fragment = FragmentManager.Fragments.First(f => f is MapSearchView);
                SetTargetFragment(fragment, 0);
            }

            _viewProvider = TargetFragment as IMapViewProvider;

            if (_viewProvider == null)
            {
                throw new ViewProviderNotFoundException($"TargetFragment is expected to be of the type:{nameof(IMapViewProvider)}");
            }
        }

        /// <summary>
        /// Raises the create view event
        /// </summary>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // An index past the end of the provider's items, or no items at all, leaves _item
            // null: a plain tile is inflated with no data bound and no click handler.
            _item = (_viewProvider?.Items?.Count ?? 0) > _index ? _viewProvider.Items[_index] : null;

            int resId;

            // Top-pick layouts are used only for top-pick items outside the expanded view; in both
            // branches IsMediaOn picks between the image and no-image variant.
            if (_item != null && _item.IsTopPick && !this.UseExpandedTeetimeView)
            {
                resId = IsMediaOn ? Resource.Layout.layout_summary_result_tile_top_pick
                          : Resource.Layout.layout_summary_result_tile_top_pick_no_image;
            }
            else
            {
                resId = IsMediaOn ? Resource.Layout.layout_summary_item_result_tile
                          : Resource.Layout.layout_summary_item_no_image_result_tile;
            }

            var view = inflater.Inflate(resId, container, false);

            if (_item != null)
            {
                var holder = IsMediaOn ? new SummaryItemResultImageViewHolder(view, Resource.Id.selectable) : new SummaryItemResultViewHolder(view, Resource.Id.selectable);
                holder.Initialize();

                // Only the image holder has a CourseImage, so the picture is loaded only when
                // media is on.
                if ((holder as SummaryItemResultImageViewHolder) != null)
                {
                    ImageService.Instance.LoadUrl(_item.ImagePath).Into(((SummaryItemResultImageViewHolder) holder).CourseImage);
                }

                holder.SetUi(Activity, _item, _index, false, false);

                if (this.UseExpandedTeetimeView)
                {
                    holder.PromoDealBadge?.SetCompoundDrawablesRelativeWithIntrinsicBounds(Resource.Drawable.ic_elrelix_deal_tag_white_small, 0, 0, 0);
                    holder.SetElreLixUi();
                }

                // The tap hands the item to its own Click callback.
                holder.Click = () => _item.Click(_item);
            }

            view.Tag = _index;
            return view;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            //This is to prevent the activity's other fragments from retrieving the old reference to the former Parent Fragment
            //https://code.google.com/p/android/issues/detail?id=82076
            SetTargetFragment(null, -1);
            base.OnSaveInstanceState(outState);
            outState.PutInt(TagId, _index);
        }

        #endregion Fragment Overrides
    }
}
