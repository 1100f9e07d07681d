/*
 * Binds a course name and address into two text views of a list row. The address line collapses
 * when it has no visible text.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Service.Views;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class CourseNameAddressViewHolder : RecyclerView.ViewHolder, ICourseNameAddressItemView
    {
        private readonly TextView _courseName;
        private readonly TextView _courseAddress;

        public CourseNameAddressViewHolder(View view) : base(view)
        {
            _courseName = view.FindViewById<TextView>(Resource.Id.name_view);
            _courseAddress = view.FindViewById<TextView>(Resource.Id.address_view);
        }

        public string NameText
        {
            set => _courseName.Text = value;
        }

        /// <summary>
        /// A null, empty or whitespace address sets the view to Gone, so the row shrinks instead of
        /// keeping a blank line. Any other value makes it Visible again, which matters when a
        /// recycled row is reused.
        /// </summary>
        public string AddressText
        {
            set
            {
                _courseAddress.Text = value;
                _courseAddress.Visibility =
                    string.IsNullOrWhiteSpace(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
