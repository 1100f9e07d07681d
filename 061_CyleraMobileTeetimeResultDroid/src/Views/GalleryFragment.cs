/*
 * Shows a list of image URLs in a swipeable pager with dot indicators. Setting Items on
 * GalleryFragmentAdapter builds one dot per image and sets the page count. Each page index is
 * reduced modulo the image count and passed to GalleryFragment.NewInstance, which stores the URL
 * in its arguments. The fragment reads the URL back in OnCreate and loads it once its view exists.
 * OnPageSelected shrinks the previous dot and enlarges the new one.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using FFImageLoading;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Google.Android.Material.BottomSheet;
using Java.Lang;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    #region Fragment Gallery
    public class GalleryFragment : Fragment
    {
        /// <summary>
        /// Bundle key under which NewInstance stores the URL and OnCreate reads it back.
        /// </summary>
        private const string ExtraUrlCode = "ExtraUrlCode";
        private string imageUrl;

        private ImageView imageView;

        public static GalleryFragment NewInstance(string imageUrl)
        {
            var fragment = new GalleryFragment();

            var bundle = new Bundle();
            bundle.PutString(ExtraUrlCode, imageUrl);
            // Passing the URL through Arguments rather than a constructor lets it be read again
            // when Android recreates the fragment.
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Tries the arguments, then the saved state, then an empty string, so imageUrl is
            // never null.
            imageUrl = Arguments?.GetString(ExtraUrlCode) ?? savedInstanceState?.GetString(ExtraUrlCode) ?? string.Empty;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_gallery_item, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            imageView = view.FindViewById<ImageView>(Resource.Id.img_gallery);
            // Loading waits until OnViewCreated because the ImageView exists only after the layout
            // is inflated.
            FFImageLoading.ImageService.Instance.LoadUrl(imageUrl).Into(imageView);
        }
    }

    #endregion
    #region Pager Adapter
    public class GalleryFragmentAdapter : FragmentPagerAdapter, AndroidX.ViewPager.Widget.ViewPager.IOnPageChangeListener
    {
        private bool initDelay;
        private int realCount, bigCount;
        private Fragment context;
        private LinearLayout IndicatorContainer;

        private List<string> _items;
        public List<string> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                // The steps run at once. realCount must be set first because CreateIndicators and
                // GetItem read it, and NotifyDataSetChanged comes last so the pager sees the new
                // Count.
                System.Action del = () =>
                {
                    realCount = Items.Count;
                    CreateIndicators();
                    // With several images the pager gets 100 pages, so swiping can run past the
                    // last image. Zero or one image keeps that count.
                    if (realCount > 1)
                        bigCount = 100; //so much
                    else
                        bigCount = realCount;
                    NotifyDataSetChanged();
                };
                del();
            }
        }
        private float maxScale = 1.8f;
        private float minScale = 1.0f;
        /// <summary>
        /// Index of the dot that is currently enlarged. It starts at 0 to match the first dot,
        /// which CreateIndicators draws enlarged.
        /// </summary>
        private int previousPos = 0;

        public GalleryFragmentAdapter(Fragment context, LinearLayout IndicatorContainer, FragmentManager fm) : base(fm)
        {
            this.context = context;
            this.IndicatorContainer = IndicatorContainer;
            initDelay = true;
        }

        public override int Count
        {
            get { return bigCount; }
        }

        public override Fragment GetItem(int position)
        {
            // Maps the large page index back onto the list. For example, with 3 images, page 7
            // gives 7 % 3 = 1, which is the second URL.
            var newPosition = position % realCount;
            var fragment = GalleryFragment.NewInstance(_items[newPosition]);
            initDelay = false;
            return fragment;
        }

        private void CreateIndicators()
        {
            if (context == null)
                return;
            context.Activity.InvokeActionOnUiThread(() =>
            {
                // Clearing first keeps old dots from piling up when Items is set again. No dots
                // are drawn for a single image.
                IndicatorContainer.RemoveAllViews();
                if (realCount > 1)
                {
                    for (int i = 0; i < realCount; i++)
                    {
                        View view = new Android.Views.View(context.Activity);
                        view.SetBackgroundResource(Resource.Drawable.ic_gallery_thumb_indicator);
                        var size = Utils.UiUtils.DipToPx(context.Activity, 5);
                        // The first dot starts at full scale and opacity because page 0 is shown
                        // first. The others start at 1.0 scale and half opacity.
                        if (i == 0)
                            view.ScaleY = view.ScaleX = maxScale;
                        var alpha = i == 0 ? 1.0f : 0.5f;
                        LinearLayout.LayoutParams linearLayoutParams = new LinearLayout.LayoutParams(size, size);
                        var dps = Utils.UiUtils.DipToPx(context.Activity, 5);
                        linearLayoutParams.SetMargins(dps, dps, dps, dps);
                        view.LayoutParameters = linearLayoutParams;
                        view.Alpha = alpha;
                        IndicatorContainer.AddView(view);
                    }
                }
            });
        }

        public void OnPageScrollStateChanged(int state)
        {

        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {

        }

        public void OnPageSelected(int position)
        {
            // Reduces the page to a dot index the same way GetItem reduces it to an image index.
            int pos = position % realCount;
            context.Activity.InvokeActionOnUiThread(() =>
            {
                var before = ((IndicatorContainer.GetChildAt(previousPos)));
                var now = ((IndicatorContainer.GetChildAt(pos)));

                // Shrinks and fades the old dot while enlarging and brightening the new one, using
                // the same scale and alpha values CreateIndicators sets.
                var animators = new Android.Animation.Animator[] {
                    Android.Animation.ObjectAnimator.OfFloat(before, "scaleX", maxScale, minScale),
                    Android.Animation.ObjectAnimator.OfFloat(before, "scaleY", maxScale, minScale),
                    Android.Animation.ObjectAnimator.OfFloat(before, "alpha", 1.0f, 0.5f), //#TRANSPARENCY
                    Android.Animation.ObjectAnimator.OfFloat(now, "scaleX", minScale, maxScale),
                    Android.Animation.ObjectAnimator.OfFloat(now, "scaleY", minScale, maxScale),
                    Android.Animation.ObjectAnimator.OfFloat(now, "alpha", 0.5f, 1.0f) //#TRANSPARENCY
                };
                Android.Animation.AnimatorSet animatorSet = new Android.Animation.AnimatorSet();
                animatorSet.PlayTogether(animators);
                animatorSet.SetDuration(150);
                animatorSet.Start();
            });
            // Recorded so the next selection knows which dot to shrink.
            previousPos = pos;
        }
    }
    #endregion
}
