using Android.Text;
using Android.Widget;

namespace CyleRa.Checkout.Droid
{
    /// <summary>
    /// Android settings the checkout module applies to its input fields.
    /// </summary>
    public static class AndroidCheckoutModuleConfig
    {
        /// <summary>
        /// Keeps the keyboard from offering suggestions for a field holding card or address data,
        /// with the text flags the field needs besides.
        /// </summary>
        public static void SetHideSuggestions(EditText editText, InputTypes textFlags = InputTypes.Null)
        {
            editText.InputType = InputTypes.ClassText | InputTypes.TextFlagNoSuggestions | textFlags;
        }
    }
}
