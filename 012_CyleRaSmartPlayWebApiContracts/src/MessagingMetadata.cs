namespace CyleRa.SmartPlay.WebApi.Contracts
{
    /// <summary>
    /// Messaging details of a device; no caller sets or reads its fields.
    /// </summary>
    public class MessagingMetadata
    {
    }
}
