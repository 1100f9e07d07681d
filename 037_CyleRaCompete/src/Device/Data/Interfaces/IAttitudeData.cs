/*
 * Orientation in two forms, roll, pitch and yaw angles and a quaternion X, Y, Z, W, seven doubles
 * in all; the interface sets no rule linking the two forms.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface IAttitudeData
    {
        #region Attitude data properties

        [DataMember]
        double AttitudeRoll { get; }

        [DataMember]
        double AttitudePitch { get; }

        [DataMember]
        double AttitudeYaw { get; }

        [DataMember]
        double QuaternionX { get; }

        [DataMember]
        double QuaternionY { get; }

        [DataMember]
        double QuaternionZ { get; }

        [DataMember]
        double QuaternionW { get; }

        #endregion
    }
}
