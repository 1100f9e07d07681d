/*
 * Holds one recorded swing capture as a list of device samples plus metadata. Start and stop times
 * come from the first and last samples. The data-contract members expose the samples as sensor
 * frames in the IGolferSwingDataFrame shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.DataRecording.Models
{
    [DataContract]
	public class DataRecord : IGolferSwingDataFrame
    {
        public string Id { get; set; }
        public bool Uploaded { get; set; }
        public string Name { get; set; }

        public IList<DeviceData> Data {get; set;}

        public DeviceData FirstItem => Data?.FirstOrDefault();

        public DeviceData LastItem => Data?.LastOrDefault();

		/// <summary>
		/// Both times are null when Data is null or empty.
		/// </summary>
		public DateTime? StartTime => FirstItem?.Time;
		public DateTime? StopTime => LastItem?.Time;

		[DataMember]
		public string Identifier => Id;
		[DataMember]
		public SwingTemplate SwingTemplate { get; set; }
		[DataMember]
		public DeviceType DeviceType { get; set; }
		[DataMember]
		public DevicePosition DevicePosition { get; set; }
		/// <summary>
		/// A new array is built on each read. Id, Uploaded, Name and Data lack DataMember, so only
		/// the marked members go into the serialized contract.
		/// </summary>
		[DataMember]
		public ISensorDataFrame[] SensorData => Data?.ToArray();
    }
}
