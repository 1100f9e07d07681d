/*
 * Refers to SQLitePersistentBlobCache by type; the static constructor throws whenever it runs.
 */
using System;
using Akavache.Sqlite3;

namespace CyleRa.Checkout.Service.Refit
{
	[PreserveAttribute]
	public static class LinkerPreserve
	{
		static LinkerPreserve()
		{
			throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
		}
	}
}
