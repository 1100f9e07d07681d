/*
 * One timestamped frame: position, motion, rotation and attitude give 3 + 3 + 3 + 7 = 16 doubles,
 * and Timestamp makes 17.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface ISensorDataFrame : IPositionData, IMotionData, IRotationData, IAttitudeData
    {
        #region Sensor data frame properties

        [DataMember]
        double Timestamp { get; }

        #endregion
    }
}
