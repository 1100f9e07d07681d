/*
 * Announcement model whose Id and Url serialize as "id" and "url", while the Click callback is
 * left out of serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Cylera.Mobile.TeetimesResult.Models
{
	[DataContract]
    public class Announcement
    {
		[DataMember(Name = "id")]
		public string Id { get; set; }
		[DataMember(Name = "url")]
		public string Url { get; set; }
		[IgnoreDataMember]
		public Action<ItemResult> Click { get; set; }
    }
}
