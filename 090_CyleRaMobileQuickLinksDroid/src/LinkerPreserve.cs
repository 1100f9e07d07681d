using System;
using Akavache.Sqlite3;

namespace CyleRa.Mobile.QuickLinks.Droid
{
	[Preserve]
	public static class LinkerPreserve
	{
		/// <summary>
		/// Referencing the type keeps the linker from stripping it. The class is never meant to be
		/// run, so the throw is not reached in normal use.
		/// </summary>
		static LinkerPreserve()
		{
			// need to preserve the internal class of Akavache or this new method will get stripped if Build Options set to also link the SubSystem
			throw new Exception(typeof(SQLitePersistentBlobCache).FullName);
		}
	}

	/// <summary>
	/// A class or member marked with the Preserve attribute will not have its code trimmed.
	/// </summary>
	public class PreserveAttribute : Attribute
	{
		public PreserveAttribute()
		{
		}
	}
}
