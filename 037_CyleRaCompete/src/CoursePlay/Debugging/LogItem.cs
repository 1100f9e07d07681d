/*
 * A list row for one saved log, carrying its displayed name and an action that deletes it.
 */
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Base.Models;
using System;

namespace CyleRa.Compete.CoursePlay.Debugging {
	public class LogItem : ViewItem {

		#region Properties

		public string Name { get; set; }

    public Action Delete { get; set; }

		#endregion

	}
}
