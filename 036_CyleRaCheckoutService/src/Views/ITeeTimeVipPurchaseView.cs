namespace CyleRa.Checkout.Service.Views
{
    /// <summary>
    /// The row that confirms a VIP purchase made with the tee time.
    /// </summary>
    public interface ITeeTimeVipPurchaseView
    {
        string VipDetail { set; }
        string PurchaseText { set; }
        string PurchaseDate { set; }
    }
}
