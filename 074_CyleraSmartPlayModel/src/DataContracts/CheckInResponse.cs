using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// The answer to a check-in; a failed check-in comes back as an error status, so no caller
    /// reads its fields.
    /// </summary>
    [DataContract]
    public class CheckInResponse
    {
    }
}
