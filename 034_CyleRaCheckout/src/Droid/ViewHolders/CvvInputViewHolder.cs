/*
 * Row holder for a CVV entry field with an info button whose callback comes from the bound item.
 */
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Model.PayOption;

using Android.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class CvvInputViewHolder : RecyclerView.ViewHolder
    {
        // Gets a direct reference to your list item UI components.
        protected TextView CvvLabel;
        protected EditText CvvInput;
        protected Button InfoBtn;

        /// <summary>
        /// Reads the text currently in the field each time it is accessed; nothing is stored.
        /// </summary>
        public string Cvv => CvvInput.Text;

        protected CvvInputItem Item { get; private set; }

        public CvvInputViewHolder(View view) : base(view)
        {
            // Find and assign each component like this:
            CvvLabel = view.FindViewById<TextView>(Resource.Id.CvvLabel);
            CvvInput = view.FindViewById<EditText>(Resource.Id.CvvInput);
            InfoBtn = view.FindViewById<Button>(Resource.Id.InfoBtn);

            // The handler is added once, and it reads Item at click time, so rebinding through
            // SetUi changes which ShowInfo runs; a null Item or ShowInfo makes the click do
            // nothing.
            InfoBtn.Click += (s, e) =>
            {
                Item?.ShowInfo?.Invoke();
            };
        }

        /// <summary>
        /// item is dereferenced, so it must not be null.
        /// </summary>
        public virtual void SetUi(CvvInputItem item)
        {
            Item = item;
            CvvInput.Hint = item.HelperText;
            CvvLabel.Text = item.LabelText;
        }
    }
}
