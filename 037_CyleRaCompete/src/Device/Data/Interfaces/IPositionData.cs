/*
 * Latitude, longitude and altitude as doubles; ISensorDataFrame includes these in each frame.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface IPositionData
    {
        #region Position data properties

        [DataMember]
        double Latitude { get; }

        [DataMember]
        double Longitude { get; }

        [DataMember]
        double Altitude { get; }

        #endregion
    }
}
