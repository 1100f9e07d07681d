/*
 * Registers a fallback lookup for the com/pellavex/library package so the runtime can map a Java
 * class name there to a managed type. The mapping table is built on the first lookup.
 */
using Android.Runtime;

namespace Java.Interop
{
	internal class __TypeRegistrations {
		static string[] package_com_pellavex_library_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[]{"com/pellavex/library"}, new global::System.Converter<string, global::System.Type>[]{new global::System.Converter<string, global::System.Type>(lookup_com_pellavex_library_package)});
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			// A Java name missing from the table yields null rather than an exception.
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			return global::System.Type.GetType (t);
		}
		static global::System.Type lookup_com_pellavex_library_package (string klass) { if (package_com_pellavex_library_mappings == null) {package_com_pellavex_library_mappings = new string[]{"com/pellavex/library/KolodaListener$DefaultImpls:Com.Pellavex.Library.KolodaListenerDefaultImpls",}; } return Lookup (package_com_pellavex_library_mappings, klass); }
	}
}
