/*
 * Data contract for an event request body that maps each property to a camel-case name. Parameters
 * is typed as the swing frame interface, so whichever implementation is assigned supplies the
 * serialized payload.
 */
using CyleRa.Compete.Device.Data.Interfaces;
using System.Runtime.Serialization;

namespace CyleRa.Compete.DataRecording.Services
{
	[DataContract]
	public class EventRequestData
	{
		[DataMember(Name = "eventTimestamp")]
		public long EventTimestamp { get; set; }

		[DataMember(Name = "eventType")]
		public string EventType { get; set; }

		[DataMember(Name = "customerId")]
		public string CustomerId { get; set; }

		[DataMember(Name = "deviceId")]
		public string DeviceId { get; set; }

        [DataMember(Name = "parameters")]
        public IGolferSwingDataFrame Parameters { get; set; }
	}
}
