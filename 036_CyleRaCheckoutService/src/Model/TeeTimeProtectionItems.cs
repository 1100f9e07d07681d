namespace CyleRa.Checkout.Service.Model
{
    /// <summary>
    /// This class defines the elements needed to build the user interface for the tee time protection line item
    /// </summary>
    public class TeeTimeProtectionItems
    {
        public string NonRefundableString { get; set; }
        public string AddProtectionValueHtml { get; set; }
        public bool IsTeeTimeProtectionSelected { get; set; }
        public string DescriptionString { get; set; }
        public string TeeTimeProtectionTitle { get; set; }
        public bool IsTeeTimeProtectionAvailable { get; set; }
        public bool IsTeeTimeProtectionCostWaived { get; set; }
    }
}
