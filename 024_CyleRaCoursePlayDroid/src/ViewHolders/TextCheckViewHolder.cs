/*
 * Selectable row holder with a label and a check image. Taps come from the inherited position
 * event.
 */
using Android.Views;
using Android.Widget;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class TextCheckViewHolder : AdapterPositionSelectViewHolder
    {
        private readonly TextView _startView;
        private readonly View _checkView;

        public TextCheckViewHolder(View view) : base(view)
        {
            _startView = view.FindViewById<TextView>(Resource.Id.start_view);
            _checkView = view.FindViewById(Resource.Id.check_image);
        }

        public string Text
        {
            set => _startView.Text = value;
        }

        /// <summary>
        /// The check mark is shown or collapsed rather than replaced, so a recycled row must have
        /// Checked set on every bind.
        /// </summary>
        public bool Checked
        {
            set => _checkView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
