/*
 * Shows a placeholder screen with a title and an optional detail line. SetUI stores the text on
 * every call and writes it to whichever labels exist. OnCreateView finds the labels and replays
 * the stored text. A call made before the view exists therefore still takes effect once the view
 * is created. An empty or whitespace detail hides the detail label.
 */
using Android.OS;
using Android.Views;
using ViewGroup = Android.Views.ViewGroup;
using Android.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Base;

namespace CyleRa.Compete.Droid.Fragments
{
    public class StaticPlaceholderXFragment : BaseXFragment
    {
        #region Private Variables

        /// <summary>
        /// With these empty defaults, a view created before any SetUI call shows a blank title and
        /// no detail label.
        /// </summary>
        private string titleText = "";

        private string detailText = "";

        #endregion

        #region UI

        public TextView TitleLabel;

        public TextView DetailLabel;

        #endregion

        #region Base Class

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.StaticPlaceholder, container, false);

            TitleLabel = view.FindViewById<TextView>(Resource.Id.titleLabel);
            DetailLabel = view.FindViewById<TextView>(Resource.Id.detailLabel);

            this.SetUI(this.titleText, this.detailText);

            return view;
        }

        /// <summary>
        /// For example, SetUI("Title", "More") after creation sets both labels and shows the
        /// detail; a later SetUI("Title") resets the detail to "" and hides the label.
        /// </summary>
        public void SetUI(string titleText, string detailText = "")
        {
            this.titleText = titleText;
            this.detailText = detailText;

            if (TitleLabel != null)
            {
                TitleLabel.Text = titleText;
            }

            if (DetailLabel != null)
            {
                DetailLabel.Text = detailText;

                // Gone rather than Invisible, so a missing detail takes up no space beneath the
                // title.
                if (string.IsNullOrWhiteSpace(detailText))
                {
                    DetailLabel.Visibility = ViewStates.Gone;
                }
                else
                {
                    DetailLabel.Visibility = ViewStates.Visible;
                }
            }
        }

        #endregion

    }
}
