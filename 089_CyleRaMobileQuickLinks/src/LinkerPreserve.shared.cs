/*
 * Declares a Preserve-marked static class whose static constructor names Akavache's
 * SQLitePersistentBlobCache type, and the PreserveAttribute that marks it.
 */
using System;
using Akavache.Sqlite3;
namespace CyleRa.Mobile.QuickLinks
{
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve()
		{
			throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
		}
	}

	public class PreserveAttribute : System.Attribute
	{
		public PreserveAttribute()
		{
		}
	}
}
