using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Compete.CoursePlay.Debugging
{
	/// <summary>
	/// Service for managing log files.
	/// </summary>
	public interface ILogService
	{
		Task<List<string>> GetLogs();

		Task WriteLog(string contents);

		/// <summary>
		/// filepath names a single log file.
		/// </summary>
		Task<string> LoadLog(string filepath);

		Task DeleteLog(string filepath);
	}
}
