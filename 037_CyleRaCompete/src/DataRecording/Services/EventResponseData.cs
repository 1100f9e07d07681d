/*
 * Wraps a response whose result is read as a JSON object. Error and Success give null and false
 * when Result is not a JObject or lacks that key.
 */
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;

namespace CyleRa.Compete.DataRecording.Services
{
	[DataContract]
	public class EventResponseData
    {
		[DataMember(Name = "result")]
		public object Result;

		public string Error => ( Result as JObject )?.GetValue("error")?.ToObject<string>();

		public bool Success => ( Result as JObject )?.GetValue("success")?.ToObject<bool>() ?? default;
    }
}
