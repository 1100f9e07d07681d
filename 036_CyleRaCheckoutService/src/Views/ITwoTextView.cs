namespace CyleRa.Checkout.Service.Views
{
    /// <summary>
    /// A row with a start text and an end text.
    /// </summary>
    public interface ITwoTextView
    {
        void SetStartText(string text, TexStyle style = null);
        void SetEndText(string text, TexStyle style = null);
    }
}
