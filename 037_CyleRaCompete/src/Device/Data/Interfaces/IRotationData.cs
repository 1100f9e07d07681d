/*
 * Rotation on X, Y and Z as doubles, the rotation part of ISensorDataFrame.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface IRotationData
    {
        #region Rotation data properties

        [DataMember]
        double RotationX { get; }

        [DataMember]
        double RotationY { get; }

        [DataMember]
        double RotationZ { get; }

        #endregion
    }
}
