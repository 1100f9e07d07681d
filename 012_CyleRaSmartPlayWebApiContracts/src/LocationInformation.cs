namespace CyleRa.SmartPlay.WebApi.Contracts
{
    /// <summary>
    /// Base of a facility location; no caller reads its fields.
    /// </summary>
    public class LocationInformation
    {
    }
}
