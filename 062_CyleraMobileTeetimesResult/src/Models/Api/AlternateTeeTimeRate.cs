using System.Runtime.Serialization;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.Models.Api
{
    /// <summary>
    /// Alternate Tee Time Rate (extends the <see cref="CyleRa.Mobile.Models.DataContracts.TeeTimeRate"/> object)
    /// </summary>
    [DataContract]
    public class AlternateTeeTimeRate : TeeTimeRate
    {
    }
}
