using System;
using Android.Runtime;

namespace Java.Interop {

	/// <summary>
	/// This library registers no package mappings, so only its own bound types are known to the
	/// runtime.
	/// </summary>
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages(
				new string[] { /* No packages in this library */  },
				new Converter<string, Type> [] { /* No packages in this library */ }
			);
		}

		/// <summary>
		/// Returns null when no mapping names the Java type.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null) return null;
			return Type.GetType (type);
		}
	}
}
