namespace CyleRa.Checkout.Service.Views
{
    /// <summary>
    /// Date, time and weekday of a tee time.
    /// </summary>
    public interface ITeeTimeDateView
    {
        string Date { set; }
        string Time { set; }
        string DayOfWeek { set; }
    }
}
