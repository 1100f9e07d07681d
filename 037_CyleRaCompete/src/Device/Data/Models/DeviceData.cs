/*
 * Flattens an optional location reading and an optional movement reading into one serializable
 * sensor frame whose data members are plain doubles. A value whose source object is null
 * serializes as 0, so a frame built from only one reading still yields every member. The capture
 * time comes from DataItem, which stamps the construction time in UTC.
 */
using System;
using System.Runtime.Serialization;
using CyleRa.Compete.Device.Data.Interfaces;

namespace CyleRa.Compete.Device.Data.Models
{
    public abstract class DataItem
    {
        /// <summary>
        /// Set to UTC now on construction; callers may overwrite it, and Timestamp follows it.
        /// </summary>
        public DateTime Time { get; set; }

        protected DataItem()
        {
            Time = DateTime.UtcNow;
        }
    }

    [DataContract]
    public class DeviceData : DataItem, ISensorDataFrame, IPositionData, IMotionData, IRotationData, IAttitudeData
    {
        /// <summary>
        /// These two properties are not data members, so only the doubles derived from them below
        /// are serialized.
        /// </summary>
        public LocationData Location { get; set; }
        public MovementData Movement { get; set; }

        [DataMember]
        public double Timestamp => new DateTimeOffset(Time).ToUnixTimeMilliseconds() / 1000.0;

        [DataMember]
        public double Latitude => Location?.Coordinate.Latitude ?? 0;

        [DataMember]
        public double Longitude => Location?.Coordinate.Longitude ?? 0;

        [DataMember]
        public double Altitude => Location?.Altitude ?? 0;

        [DataMember]
        public double AccelerationX => Movement?.Acceleration.X ?? 0;

        [DataMember]
        public double AccelerationY => Movement?.Acceleration.Y ?? 0;

        [DataMember]
        public double AccelerationZ => Movement?.Acceleration.Z ?? 0;

        [DataMember]
        public double RotationX => Movement?.Rotation.X ?? 0;

        [DataMember]
        public double RotationY => Movement?.Rotation.Y ?? 0;

        [DataMember]
        public double RotationZ => Movement?.Rotation.Z ?? 0;

        [DataMember]
        public double AttitudeRoll => Movement?.Attitude.Roll ?? 0;

        [DataMember]
        public double AttitudePitch => Movement?.Attitude.Pitch ?? 0;

        [DataMember]
        public double AttitudeYaw => Movement?.Attitude.Yaw ?? 0;

        [DataMember]
        public double QuaternionX => Movement?.Attitude.QuaternionX ?? 0;

        [DataMember]
        public double QuaternionY => Movement?.Attitude.QuaternionY ?? 0;

        [DataMember]
        public double QuaternionZ => Movement?.Attitude.QuaternionZ ?? 0;

        [DataMember]
        public double QuaternionW => Movement?.Attitude.QuaternionW ?? 0;
    }
}
