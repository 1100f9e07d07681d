namespace CyleRa.Checkout.Model
{
    /// <summary>
    /// A donation's support choice when no support type applies; 0 matches neither
    /// CharitySupportType member.
    /// </summary>
    public enum CharitySupport
    {
        None = 0
    }
}
