/*
 * Binds the course information layout to ICourseInformationItemView: it finds the name TextView by
 * id and five label/value TextView pairs by their position inside hole_attribute_container. Every
 * property is write-only and only sets the text of its view. The layout must hold, in order, par,
 * holes, yardage, slope and rating groups, each with its label at child 0 and its value at child
 * 1.
 */
using System;
using CyleRa.CoursePlay.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using AView = Android.Views.View;
using ATextView = Android.Widget.TextView;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class CourseInformationView : ICourseInformationItemView
    {
        private readonly ATextView nameView, parLabelView, holesLabelView, yardageLabelView, slopeLabelView, ratingLabelView, parValueView, holesValueView, yardageValueView, slopeValueView, ratingValueView;

        public CourseInformationView(AView view)
        {
            nameView = view.FindViewById<ATextView>(Resource.Id.information_name);


            var container = view.FindViewById(Resource.Id.hole_attribute_container) as Android.Views.ViewGroup;

            // Children 0 to 4 of the container must follow this order, because the lookup is
            // positional and not by id.
            var par = GetChildViews(container, 0);
            var holes = GetChildViews(container, 1);
            var yardage = GetChildViews(container, 2);
            var slope = GetChildViews(container, 3);
            var rating = GetChildViews(container, 4);

            parLabelView = par.Item1;
            parValueView = par.Item2;
            holesLabelView = holes.Item1;
            holesValueView = holes.Item2;
            yardageLabelView = yardage.Item1;
            yardageValueView = yardage.Item2;
            slopeLabelView = slope.Item1;
            slopeValueView = slope.Item2;
            ratingLabelView = rating.Item1;
            ratingValueView = rating.Item2;
        }


        /// <summary>
        /// If the child at the index is not a ViewGroup, group becomes null and the next GetChildAt
        /// fails. A child at 0 or 1 that is not a TextView leaves that tuple item null.
        /// </summary>
        protected Tuple<ATextView, ATextView> GetChildViews(Android.Views.ViewGroup container, int index)
        {
            var group = container.GetChildAt(index) as Android.Views.ViewGroup;
            var label = group.GetChildAt(0) as Android.Widget.TextView;
            var value = group.GetChildAt(1) as Android.Widget.TextView;

            return new Tuple<ATextView, ATextView>(label, value);
        }


        /// <summary>
        /// Write-only. Callers can set the displayed text but cannot read it back.
        /// </summary>
        public string Name
        {
            set => nameView.Text = value;
        }

        public string ParLabel
        {
            set => parLabelView.Text = value;
        }

        public string HolesLabel
        {
            set => holesLabelView.Text = value;
        }

        public string YardageLabel
        {
            set => yardageLabelView.Text = value;
        }

        public string SlopeLabel
        {
            set => slopeLabelView.Text = value;
        }

        public string RatingLabel
        {
            set => ratingLabelView.Text = value;
        }


        public string ParValue
        {
            set => parValueView.Text = value;
        }

        public string HolesValue
        {
            set => holesValueView.Text = value;
        }

        public string YardageValue
        {
            set => yardageValueView.Text = value;
        }

        public string SlopeValue
        {
            set => slopeValueView.Text = value;
        }

        public string RatingValue
        {
            set => ratingValueView.Text = value;
        }
    }
}
