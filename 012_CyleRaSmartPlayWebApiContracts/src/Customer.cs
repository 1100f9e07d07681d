namespace CyleRa.SmartPlay.WebApi.Contracts
{
    /// <summary>
    /// The customer a device or order belongs to.
    /// </summary>
    public class Customer
    {
        public string CustomerId { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string AvatarUrl { get; set; }
    }
}
