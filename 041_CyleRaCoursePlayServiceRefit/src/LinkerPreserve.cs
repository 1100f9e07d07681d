/*
 * The static constructor refers to the Akavache SQLite blob cache type and throws whenever it
 * runs.
 */
using System;

namespace CyleRa.CoursePlay.Service.Refit
{
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve()
		{
			throw new Exception(typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
		}
	}
}
