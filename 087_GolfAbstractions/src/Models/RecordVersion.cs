using System.Runtime.Serialization;

namespace Golf.Abstractions.Models
{
    /// <summary>
    /// The version stamp a record carries.
    /// </summary>
    [DataContract]
    public class RecordVersion
    {
    }
}
