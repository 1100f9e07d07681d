/*
 * Receives the list of GPS log items and, once a log is opened, its file name and full contents.
 */
using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.Debugging
{
	public interface IGpsLogReaderViewManager : IBaseViewManager
	{
		void OnLogItems(IList<LogItem> items);

		void OnLogOpened(string filename, string contents);
	}
}
