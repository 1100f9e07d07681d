using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Mobile.TeetimesResult.Models
{
	/// <summary>
	/// The announcements placed among the results: one every Interval items, optionally repeated,
	/// and an optional one above the list.
	/// </summary>
	[DataContract]
	public class AnnouncementConfig
	{
		[DataMember(Name = "announcements")]
		public List<Announcement> Announcements { get; set; }

		[DataMember(Name = "interval")]
		public int Interval { get; set; }

		[DataMember(Name = "repeat")]
		public bool Repeat { get; set; }

		[DataMember(Name = "topAnnouncement")]
		public Announcement TopAnnouncement { get; set; }
	}
}
