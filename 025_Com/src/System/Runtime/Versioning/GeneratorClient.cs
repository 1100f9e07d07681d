/*
 * Marks the assembly as Android-only and declares a private SupportedOSPlatformAttribute. Its
 * Conditional("NEVER") drops every use of it from compiled code unless NEVER is defined, and
 * __TypeRegistrations registers no packages with TypeManager.
 */
[assembly: global::System.Runtime.Versioning.SupportedOSPlatform("android")]
namespace System.Runtime.Versioning {
	[global::System.Diagnostics.Conditional ("NEVER")]
	[global::System.AttributeUsage (global::System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	internal sealed class SupportedOSPlatformAttribute : global::System.Attribute {
		public SupportedOSPlatformAttribute (string platformName)
		{
		}
	}
}
namespace Java.Interop {
	internal class __TypeRegistrations {
		
		public static void RegisterPackages ()
		{
			global::Java.Interop.TypeManager.RegisterPackages (
					new string[]{
							/* empty */
					},
					new global::System.Converter<string, global::System.Type> [] {
							/* empty */
					}
			);
		}

		/// <summary>
		/// Returns null when the mapping has no entry for javaType or when Type.GetType cannot
		/// resolve the name it gives.
		/// </summary>
		static System.Type? Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			return t == null ? null : System.Type.GetType (t);
		}
	}
}
