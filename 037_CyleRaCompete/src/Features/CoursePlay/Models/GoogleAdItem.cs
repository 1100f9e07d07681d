using System.Collections.Generic;
using CyleRa.Compete.Base.Models;

namespace CyleRa.Compete.Features.CoursePlay.Models
{
	/// <summary>
	/// A banner ad row: the ad unit to load and the custom targeting sent with the request.
	/// </summary>
	public class GoogleAdItem : ViewItem
	{
		public string UnitID { get; set; }

		public Dictionary<string, string> AdParams { get; set; }
	}
}
