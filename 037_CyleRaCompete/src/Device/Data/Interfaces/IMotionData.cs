/*
 * Acceleration along X, Y and Z as doubles, the motion part that ISensorDataFrame combines.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface IMotionData
    {
        #region Motion data properties

        [DataMember]
        double AccelerationX { get; }

        [DataMember]
        double AccelerationY { get; }

        [DataMember]
        double AccelerationZ { get; }

        #endregion
    }
}
