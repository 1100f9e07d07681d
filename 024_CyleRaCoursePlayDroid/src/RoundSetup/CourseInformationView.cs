using System;
using CyleRa.CoursePlay.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using AView = Android.Views.View;
using ATextView = Android.Widget.TextView;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class CourseInformationView : ICourseInformationItemView
    {
        /// <summary>
        /// Views are paired by index. t1 to t5 are the labels and b1 to b5 are the values for par,
        /// holes, yardage, slope and rating, in that order.
        /// </summary>
        private readonly ATextView nameView, t1, t2, t3, t4, t5, b1, b2, b3, b4, b5;

        public CourseInformationView(AView view)
        {
            nameView = view.FindViewById<ATextView>(Resource.Id.information_name);


            // The layout must hold at least five child groups here, each with label and value text
            // views at positions 0 and 1. Otherwise a cast gives null and a setter throws.
            var container = view.FindViewById(Resource.Id.hole_attribute_container) as Android.Views.ViewGroup;

            var p = GetChildViews(container, 0);
            var h = GetChildViews(container, 1);
            var y = GetChildViews(container, 2);
            var s = GetChildViews(container, 3);
            var r = GetChildViews(container, 4);

            t1 = p.Item1;
            b1 = p.Item2;
            t2 = h.Item1;
            b2 = h.Item2;
            t3 = y.Item1;
            b3 = y.Item2;
            t4 = s.Item1;
            b4 = s.Item2;
            t5 = r.Item1;
            b5 = r.Item2;
        }


        /// <summary>
        /// Returns the first two children of the group at the given index as a label and value
        /// pair. If the child at that index is not a ViewGroup, this throws.
        /// </summary>
        protected Tuple<ATextView, ATextView> GetChildViews(Android.Views.ViewGroup container, int index)
        {
            var hbc = container.GetChildAt(index) as Android.Views.ViewGroup;
            var t1 = hbc.GetChildAt(0) as Android.Widget.TextView;
            var t2 = hbc.GetChildAt(1) as Android.Widget.TextView;

            return new Tuple<ATextView, ATextView>(t1, t2);
        }


        public string Name
        {
            set => nameView.Text = value;
        }

        public string ParLabel
        {
            set => t1.Text = value;
        }

        public string HolesLabel
        {
            set => t2.Text = value;
        }

        public string YardageLabel
        {
            set => t3.Text = value;
        }

        public string SlopeLabel
        {
            set => t4.Text = value;
        }

        public string RatingLabel
        {
            set => t5.Text = value;
        }


        public string ParValue
        {
            set => b1.Text = value;
        }

        public string HolesValue
        {
            set => b2.Text = value;
        }

        public string YardageValue
        {
            set => b3.Text = value;
        }

        public string SlopeValue
        {
            set => b4.Text = value;
        }

        public string RatingValue
        {
            set => b5.Text = value;
        }
    }
}
