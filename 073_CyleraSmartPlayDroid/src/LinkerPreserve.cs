/*
 * Marks a static class with a locally declared Preserve attribute, and references the SQLite
 * persistent blob cache type inside that class's static constructor.
 */
using Akavache.Sqlite3;
using System;

namespace Cylera.Smart.Play.Droid
{	
	[Preserve]
	public static class LinkerPreserve
	{
        static LinkerPreserve()
        {
            throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
        }
	}

	public class PreserveAttribute : Attribute
	{
		public PreserveAttribute() { }
	}
}
