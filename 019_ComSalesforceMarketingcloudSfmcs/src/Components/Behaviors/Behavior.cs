/*
 * Wraps the Java Behavior class and its nested classes so managed code can create Behavior objects
 * and read their values through JNI. Each wrapper type holds a static peer-member table that names
 * its Java class. Every getter and constructor looks up a Java member in that table by a JNI
 * signature string and calls it on the object's Handle. The base constructor turns three strings
 * into Java local references, creates the Java object, binds its handle and then frees those
 * references. The nested event types and companions follow the same Java nesting; the event types
 * have only handle constructors, so they can only wrap Java objects that already exist.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior", DoNotGenerateAcw=true)]
	public abstract class Behavior : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior']/field[@name='KEY_TIME']"
		[Register ("KEY_TIME")]
		public const string KeyTime = "timestamp";

		/// <summary>
		/// Lookup table for the Java class Behavior. Method and constructor IDs are found through
		/// it by their JNI signature strings, so each __id below has to match the Java member
		/// exactly or the call fails when it first runs.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior", typeof (Behavior));

		/// <summary>
		/// Hides the inherited class_ref and returns the handle of Behavior's own Java class
		/// reference.
		/// </summary>
		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the Behavior table, so members invoked through the base Java.Lang.Object code
		/// resolve against Behavior and not against a Java base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the runtime the Java class and managed type that
		/// this wrapper stands for, so it can tell a plain Behavior wrapper apart from a managed
		/// subclass.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the given JNI
		/// reference or leaves it with the caller.
		/// </summary>
		protected Behavior (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior']/constructor[@name='Behavior' and count(parameter)=5 and parameter[1][@type='long'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
		[global::Android.Runtime.Register (".ctor", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		public unsafe Behavior (long timestamp, string? appVersion, string? appName, string? previousVersion, global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker)
			: base (
				global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java object is already bound to this peer, so the
			// constructor returns instead of creating a second Java instance.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// Each string becomes a Java string local reference, and the finally block must
			// release all three whether or not construction succeeds.
			global::System.IntPtr native_appVersion = global::Android.Runtime.JNIEnv.NewString (appVersion);
			global::System.IntPtr native_appName = global::Android.Runtime.JNIEnv.NewString (appName);
			global::System.IntPtr native_previousVersion = global::Android.Runtime.JNIEnv.NewString (previousVersion);
			try {
				// The signature is a long, three strings and the Kotlin marker, returning void; it
				// must match the Java constructor exactly.
				const string __id = "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/internal/DefaultConstructorMarker;)V";
				// Five argument slots on the stack, filled in the same order as the signature.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue (timestamp);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_appVersion);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_appName);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_previousVersion);
				// A null marker is sent as a zero handle, which is Java null.
				__args [4] = new global::Java.Interop.JniArgumentValue ((_constructor_marker == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
				// Passing GetType lets the runtime pick the Java class that fits the actual
				// managed type, which matters when a managed subclass runs this constructor.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The handle is bound before FinishCreateInstance, so the Java object is already
				// linked to this peer when the constructor call completes; TransferLocalRef hands
				// the local reference over to the peer.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Frees the three string references made above; without this they would stay in
				// the JNI local reference table after the constructor returns.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_appVersion);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_appName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_previousVersion);
				// Only the marker's raw handle was copied into __args, so this keeps its wrapper
				// alive until the call ends; otherwise it could be collected and release that
				// reference while Java is still using it.
				global::System.GC.KeepAlive (_constructor_marker);
			}
		}

		public unsafe string? AppName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior']/method[@name='getAppName' and count(parameter)=0]"
			[Register ("getAppName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAppName.()Ljava/lang/String;";
				try {
					// A nonvirtual call runs Behavior's own getAppName on this object and skips
					// any override declared in a Java subclass.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Converts the returned Java string to a .NET string and releases the local
					// reference; a Java null comes back as null.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? AppVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior']/method[@name='getAppVersion' and count(parameter)=0]"
			[Register ("getAppVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAppVersion.()Ljava/lang/String;";
				try {
					// Same nonvirtual call and string conversion as AppName, but for
					// getAppVersion.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe string? PreviousVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior']/method[@name='getPreviousVersion' and count(parameter)=0]"
			[Register ("getPreviousVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getPreviousVersion.()Ljava/lang/String;";
				try {
					// Same pattern again, for getPreviousVersion, and the result may be null.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public unsafe long Timestamp {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior']/method[@name='getTimestamp' and count(parameter)=0]"
			[Register ("getTimestamp", "()J", "")]
			get {
				const string __id = "getTimestamp.()J";
				try {
					// The Java long comes back unchanged as a C# long, so there is no conversion
					// and no reference to release.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.AppBackgrounded']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$AppBackgrounded", DoNotGenerateAcw=true)]
		public sealed class AppBackgrounded : global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior {

			/// <summary>
			/// Separate table for the nested Java class Behavior$AppBackgrounded, so its lookups
			/// target that class and not the outer Behavior.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$AppBackgrounded", typeof (AppBackgrounded));

			internal static new global::System.IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// This is the type's only constructor, so managed code cannot create an
			/// AppBackgrounded; instances come only from wrapping Java objects.
			/// </summary>
			internal AppBackgrounded (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.AppForegrounded']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$AppForegrounded", DoNotGenerateAcw=true)]
		public sealed class AppForegrounded : global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior {

			/// <summary>
			/// Table for Behavior$AppForegrounded. Like AppBackgrounded, this type adds no members
			/// beyond the getters it inherits from Behavior.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$AppForegrounded", typeof (AppForegrounded));

			internal static new global::System.IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// A handle-only constructor, so instances only wrap Java objects that already exist.
			/// </summary>
			internal AppForegrounded (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.AppVersionChanged']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$AppVersionChanged", DoNotGenerateAcw=true)]
		public sealed class AppVersionChanged : global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior {

			/// <summary>
			/// Table for the nested Java class Behavior$AppVersionChanged.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$AppVersionChanged", typeof (AppVersionChanged));

			internal static new global::System.IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// This type also has only a handle constructor, so it cannot be created from managed
			/// code.
			/// </summary>
			internal AppVersionChanged (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.Companion']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {

			/// <summary>
			/// Table for Behavior$Companion. This type derives from Java.Lang.Object, not from
			/// Behavior, and declares only constructors besides the peer overrides.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$Companion", typeof (Companion));

			internal static new global::System.IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java companion object without creating a new one.
			/// </summary>
			internal Companion (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.Companion']/constructor[@name='Behavior.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker)
				: base (
					global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already bound to this peer.
				if (Handle != global::System.IntPtr.Zero)
					return;

				try {
					// Signature of the constructor whose only parameter is the Kotlin
					// DefaultConstructorMarker.
					const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";
					var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// A null marker is sent as Java null.
					__args [0] = new global::Java.Interop.JniArgumentValue ((_constructor_marker == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the marker's wrapper alive until the JNI call has used its handle.
					global::System.GC.KeepAlive (_constructor_marker);
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.ScreenEntry']"
		[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$ScreenEntry", DoNotGenerateAcw=true)]
		public sealed class ScreenEntry : global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.ScreenEntry']/field[@name='KEY_NAME']"
			[Register ("KEY_NAME")]
			public const string KeyName = "screen_name";

			/// <summary>
			/// Table for Behavior$ScreenEntry, so Name resolves on that class and not on Behavior.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$ScreenEntry", typeof (ScreenEntry));

			internal static new global::System.IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Handle-only constructor: a ScreenEntry can only wrap an existing Java object.
			/// </summary>
			internal ScreenEntry (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public unsafe string? Name {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.ScreenEntry']/method[@name='getName' and count(parameter)=0]"
				[Register ("getName", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getName.()Ljava/lang/String;";
					try {
						// Nonvirtual call to Behavior$ScreenEntry.getName; the string is converted
						// as in the base getters, and null stays null.
						var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
						return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.ScreenEntry.Companion']"
			[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$ScreenEntry$Companion", DoNotGenerateAcw=true)]
			public sealed class Companion : global::Java.Lang.Object {

				/// <summary>
				/// Inside ScreenEntry, this Companion hides the outer Behavior.Companion; its table
				/// targets Behavior$ScreenEntry$Companion.
				/// </summary>
				static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior$ScreenEntry$Companion", typeof (Companion));

				internal static new global::System.IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				protected override global::System.IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				internal Companion (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='Behavior.ScreenEntry.Companion']/constructor[@name='Behavior.ScreenEntry.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
				[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
				public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker)
					: base (
						global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
				{
					// As in the outer Companion, creation is skipped when a Java object is already
					// bound.
					if (Handle != global::System.IntPtr.Zero)
						return;

					try {
						const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";
						var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
						// A null marker becomes a zero handle, which is Java null.
						__args [0] = new global::Java.Interop.JniArgumentValue ((_constructor_marker == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
						var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
						SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
					} finally {
						// Keeps the marker's wrapper reachable until the constructor call has
						// finished.
						global::System.GC.KeepAlive (_constructor_marker);
					}
				}

			}
		}
	}
}
