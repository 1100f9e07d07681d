/*
 * Declares two Preserve attributes, an internal one carrying AllMembers and Conditional flags and
 * a public one in Provider. LinkerPreserve, marked with the Provider one, names
 * SQLitePersistentBlobCache in a static constructor that throws whenever it runs.
 */
using System;
using Refit;

namespace RefitInternalGenerated
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate)]
    internal sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}

namespace Provider
{
	[Preserve]
	public static class LinkerPreserve
	{
		static LinkerPreserve()
		{
			//Make sure the assemblies are fully included in build.
			throw new Exception(typeof(Akavache.Sqlite3.SQLitePersistentBlobCache).FullName);
		}
	}
	
	public class PreserveAttribute : Attribute
	{
		public PreserveAttribute () {}
	}
}
