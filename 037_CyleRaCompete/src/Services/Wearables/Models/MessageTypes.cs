namespace CyleRa.Compete.Services.Wearables.Models
{
    /// <summary>
    /// What the receiver of a message is to do with it.
    /// </summary>
    public enum Phrase
    {
        NoReply,
        Request,
        Response,
    }

    /// <summary>
    /// How a message travels between the phone and the watch.
    /// </summary>
    public enum Method
    {
        UpdateContext,
    }

    public enum XPCSessionState
    {
        NotActivated,
        Inactive,
        Active,
    }

    public enum XPCSessionError
    {
        NotActivated,
        NotReachable,
        TransmitFailed,
    }
}
