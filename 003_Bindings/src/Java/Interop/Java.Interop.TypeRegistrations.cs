/*
 * Resolves Java class names from four packages to the managed binding types that wrap them.
 * RegisterPackages gives the runtime's TypeManager the package prefixes together with one lookup
 * delegate for each package. When a Java class from one of those packages needs a managed type,
 * the runtime calls the matching delegate. That delegate builds its package table on first use and
 * hands it to Lookup, which turns the stored managed name into a Type.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Java.Interop {
	internal class __TypeRegistrations {
		/// <summary>
		/// Each array holds "javaName:managedName" entries for one package and stays null until
		/// that package's lookup method first runs.
		/// </summary>
		static string[] package_com_crashlytics_android_mappings;
		
		static string[] package_com_crashlytics_android_beta_mappings;
		
		static string[] package_com_crashlytics_android_core_mappings;
		
		static string[] package_com_crashlytics_android_core_internal_models_mappings;
		
		public static void RegisterPackages ()
		{
			// Prefixes and converters are paired by position, so both arrays must keep the same
			// length and order.
			TypeManager.RegisterPackages (
					new string[]{
						"com/crashlytics/android",
						"com/crashlytics/android/beta",
						"com/crashlytics/android/core",
						"com/crashlytics/android/core/internal/models"
					},
					new Converter<string, global::System.Type>[]{
						new Converter<string, global::System.Type>(lookup_com_crashlytics_android_package),
						new Converter<string, global::System.Type>(lookup_com_crashlytics_android_beta_package),
						new Converter<string, global::System.Type>(lookup_com_crashlytics_android_core_package),
						new Converter<string, global::System.Type>(lookup_com_crashlytics_android_core_internal_models_package)
					}
			);
		}

		/// <summary>
		/// Returns null when the table has no entry for javaType. Nested managed types are written
		/// with '/', and Type.GetType expects '+'. For example,
		/// "Bindings.CrashlyticsKit.Crashlytics/Builder" becomes
		/// "Bindings.CrashlyticsKit.Crashlytics+Builder". Type.GetType also returns null when the
		/// name does not resolve.
		/// </summary>
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			return type == null ? null : global::System.Type.GetType(type.Replace ('/', '+'));
		}
		
		static global::System.Type lookup_com_crashlytics_android_package (string klass)
		{
			// The table is built on the first call and reused afterwards. A '$' in a Java name
			// marks a nested class, which maps to a '/'-separated managed name.
			if (package_com_crashlytics_android_mappings == null) {
				package_com_crashlytics_android_mappings = new string[]{
					"com/crashlytics/android/BuildConfig:Bindings.CrashlyticsKit.BuildConfig",
					"com/crashlytics/android/Crashlytics:Bindings.CrashlyticsKit.Crashlytics",
					"com/crashlytics/android/Crashlytics$Builder:Bindings.CrashlyticsKit.Crashlytics/Builder"
				};
			}
			// The table passed is the one for this package alone, so a class from another package
			// is not found here.
			return Lookup (package_com_crashlytics_android_mappings, klass);
		}
		
		static global::System.Type lookup_com_crashlytics_android_beta_package (string klass)
		{
			// Same lazy pattern; the Java class Beta maps to a managed name that differs from its
			// Java name.
			if (package_com_crashlytics_android_beta_mappings == null) {
				package_com_crashlytics_android_beta_mappings = new string[]{
					"com/crashlytics/android/beta/Beta:Bindings.CrashlyticsKit.Beta.CrashlyticsBeta",
					"com/crashlytics/android/beta/BuildConfig:Bindings.CrashlyticsKit.Beta.BuildConfig",
					"com/crashlytics/android/beta/DeviceTokenLoader:Bindings.CrashlyticsKit.Beta.DeviceTokenLoader"
				};
			}
			return Lookup (package_com_crashlytics_android_beta_mappings, klass);
		}
		
		static global::System.Type lookup_com_crashlytics_android_core_package (string klass)
		{
			if (package_com_crashlytics_android_core_mappings == null) {
				// This table has eight entries, and three of them are nested classes of
				// CrashlyticsCore.
				package_com_crashlytics_android_core_mappings = new string[]{
					"com/crashlytics/android/core/BuildConfig:Bindings.CrashlyticsKit.Core.BuildConfig",
					"com/crashlytics/android/core/CrashlyticsCore:Bindings.CrashlyticsKit.Core.CrashlyticsCore",
					"com/crashlytics/android/core/CrashlyticsCore$Builder:Bindings.CrashlyticsKit.Core.CrashlyticsCore/Builder",
					"com/crashlytics/android/core/CrashlyticsCore$CrashMarkerCheck:Bindings.CrashlyticsKit.Core.CrashlyticsCore/CrashMarkerCheck",
					"com/crashlytics/android/core/CrashlyticsCore$NoOpListener:Bindings.CrashlyticsKit.Core.CrashlyticsCore/NoOpListener",
					"com/crashlytics/android/core/CrashlyticsFileMarker:Bindings.CrashlyticsKit.Core.CrashlyticsFileMarker",
					"com/crashlytics/android/core/CrashTest:Bindings.CrashlyticsKit.Core.CrashTest",
					"com/crashlytics/android/core/UserMetaData:Bindings.CrashlyticsKit.Core.UserMetaData"
				};
			}
			return Lookup (package_com_crashlytics_android_core_mappings, klass);
		}
		
		static global::System.Type lookup_com_crashlytics_android_core_internal_models_package (string klass)
		{
			if (package_com_crashlytics_android_core_internal_models_mappings == null) {
				// The last entry maps the nested class ThreadData$FrameData to
				// ThreadData/FrameData, which Lookup turns into ThreadData+FrameData.
				package_com_crashlytics_android_core_internal_models_mappings = new string[]{
					"com/crashlytics/android/core/internal/models/BinaryImageData:Bindings.CrashlyticsKit.Core.Internal.Models.BinaryImageData",
					"com/crashlytics/android/core/internal/models/CustomAttributeData:Bindings.CrashlyticsKit.Core.Internal.Models.CustomAttributeData",
					"com/crashlytics/android/core/internal/models/DeviceData:Bindings.CrashlyticsKit.Core.Internal.Models.DeviceData",
					"com/crashlytics/android/core/internal/models/SessionEventData:Bindings.CrashlyticsKit.Core.Internal.Models.SessionEventData",
					"com/crashlytics/android/core/internal/models/SignalData:Bindings.CrashlyticsKit.Core.Internal.Models.SignalData",
					"com/crashlytics/android/core/internal/models/ThreadData:Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData",
					"com/crashlytics/android/core/internal/models/ThreadData$FrameData:Bindings.CrashlyticsKit.Core.Internal.Models.ThreadData/FrameData"
				};
			}
			return Lookup (package_com_crashlytics_android_core_internal_models_mappings, klass);
		}
	}
}
