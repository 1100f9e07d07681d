/*
 * One recorded swing: an identifier, the same SwingTemplate, DeviceType and DevicePosition tags
 * CreateDataRecord accepts, and an array of ISensorDataFrame samples.
 */
using System.Runtime.Serialization;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface IGolferSwingDataFrame
    {
        #region Common golfer swing data properties

        [DataMember]
        string Identifier { get; }

        [DataMember]
        SwingTemplate SwingTemplate { get; }

        [DataMember]
        DeviceType DeviceType { get; }

        [DataMember]
        DevicePosition DevicePosition { get; }

        [DataMember]
        ISensorDataFrame[] SensorData { get; }

        #endregion
    }
}
