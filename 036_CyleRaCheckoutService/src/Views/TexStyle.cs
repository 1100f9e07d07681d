/*
 * Holds a single text style setting: whether text is bold.
 */
namespace CyleRa.Checkout.Service.Views
{
    public class TexStyle
    {
        public bool Bold { get; set; }
    }
}
