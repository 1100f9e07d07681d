/*
 * Declares an empty marker attribute and a static class whose only code names one Akavache cache
 * type.
 */
using System;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{

	public class PreserveAttribute : System.Attribute
	{

		public PreserveAttribute()
		{
		}
	}

	[Preserve]
	public static class LinkerPreserve
	{

		static LinkerPreserve()
		{
			// The first use of this class throws, with that type's full name as the message.
			throw new Exception(typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
		}


	}
}
