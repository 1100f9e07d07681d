/*
 * Wraps a Java enum of behavior kinds and a Kotlin helper class that converts a Behavior into an
 * Event. Reading an enum constant property looks up a Java static field through JNI, while ValueOf
 * and Values call the enum's static Java methods. Each of them wraps the returned Java reference
 * as a managed object and releases the local reference. The intent-filter strings are plain
 * compile-time constants and need no JNI call. BehaviorTypeKt offers only the static ToEvent,
 * which passes a Behavior's handle to Java and wraps the Event that comes back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType", DoNotGenerateAcw=true)]
	public sealed class BehaviorType : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/field[@name='INTENT_FILTER_APPLICATION_BACKGROUNDED']"
		[Register ("INTENT_FILTER_APPLICATION_BACKGROUNDED")]
		public const string IntentFilterApplicationBackgrounded = "com.salesforce.marketingcloud.sfmcsdk.sdk.APPLICATION_BACKGROUNDED";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/field[@name='INTENT_FILTER_APPLICATION_FOREGROUNDED']"
		[Register ("INTENT_FILTER_APPLICATION_FOREGROUNDED")]
		public const string IntentFilterApplicationForegrounded = "com.salesforce.marketingcloud.sfmcsdk.sdk.APPLICATION_FOREGROUNDED";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/field[@name='INTENT_FILTER_APP_VERSION_CHANGED']"
		[Register ("INTENT_FILTER_APP_VERSION_CHANGED")]
		public const string IntentFilterAppVersionChanged = "com.salesforce.marketingcloud.sfmcsdk.sdk.APP_VERSION_CHANGED";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/field[@name='INTENT_FILTER_SCREEN_ENTRY']"
		[Register ("INTENT_FILTER_SCREEN_ENTRY")]
		public const string IntentFilterScreenEntry = "com.salesforce.marketingcloud.sfmcsdk.sdk.SCREEN_ENTRY";

		/// <summary>
		/// Table for the Java BehaviorType class, used by the static field reads, the static method
		/// calls and the peer overrides below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType", typeof (BehaviorType));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/field[@name='APPLICATION_BACKGROUNDED']"
		[Register ("APPLICATION_BACKGROUNDED")]
		public static global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType ApplicationBackgrounded {
			// Nothing is cached here: every read of this property repeats the JNI static-field
			// lookup.
			get {
				// The field key is the Java field name, a dot, then the field's type signature.
				const string __id = "APPLICATION_BACKGROUNDED.Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType;";

				// Returns a local reference to the enum constant.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// GetObject wraps that reference as a BehaviorType and takes over the local
				// reference; the ! only silences the nullable warning, and no null check runs.
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/field[@name='APPLICATION_FOREGROUNDED']"
		[Register ("APPLICATION_FOREGROUNDED")]
		public static global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType ApplicationForegrounded {
			// Java enum constants are single objects, so repeated reads return the same Java
			// instance even though each read goes through JNI again.
			get {
				const string __id = "APPLICATION_FOREGROUNDED.Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/field[@name='APP_VERSION_CHANGED']"
		[Register ("APP_VERSION_CHANGED")]
		public static global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType AppVersionChanged {
			// Same static-field read, for the APP_VERSION_CHANGED constant.
			get {
				const string __id = "APP_VERSION_CHANGED.Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/field[@name='SCREEN_ENTRY']"
		[Register ("SCREEN_ENTRY")]
		public static global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType ScreenEntry {
			// ValueOf("SCREEN_ENTRY") returns this same Java constant, because a Java enum field
			// carries the name of its constant.
			get {
				const string __id = "SCREEN_ENTRY.Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Hides the inherited class_ref and returns the handle of the BehaviorType Java class.
		/// </summary>
		internal static new global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the BehaviorType table, so base-class calls resolve against this enum class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		/// wrapper stands for.
		/// </summary>
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps existing Java objects; enum constants are never created from managed code.
		/// </summary>
		internal BehaviorType (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType;", "")]
		public static unsafe global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType ValueOf (string? value)
		{
			// valueOf takes the constant's name as a Java string and returns the matching
			// constant.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType;";
			// The Java copy of the name is a local reference, and the finally block frees it even
			// when valueOf throws.
			var native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
				// Static call on BehaviorType. Name matching is exact, so "screen_entry" in lower
				// case matches no constant and Java's enum lookup throws, which reaches managed
				// code as an exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType;", "")]
		public static unsafe global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType [] Values ()
		{
			const string __id = "values.()[Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorType;";
			try {
				// values takes no arguments, so null is passed in place of an argument array.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray builds a new managed array from the Java array, wraps each element as a
				// BehaviorType and releases the array's local reference; changing the returned
				// array leaves the Java side untouched.
				return (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType[]) global::Android.Runtime.JNIEnv.GetArray  (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.BehaviorType));
			} finally {
			}
		}
	}

	/// <summary>
	/// Wraps the Java class BehaviorTypeKt, which holds the Kotlin top-level function toEvent; its
	/// only constructor takes a handle, so the class is used through its static method.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorTypeKt", DoNotGenerateAcw=true)]
	public sealed class BehaviorTypeKt : global::Java.Lang.Object {

		/// <summary>
		/// Table for BehaviorTypeKt, through which the static toEvent method is resolved.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorTypeKt", typeof (BehaviorTypeKt));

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
		/// Wraps an existing Java object; it is not needed to call ToEvent.
		/// </summary>
		internal BehaviorTypeKt (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk.components.behaviors']/class[@name='BehaviorTypeKt']/method[@name='toEvent' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.sfmcsdk.components.behaviors.Behavior']]"
		[Register ("toEvent", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior;)Lcom/salesforce/marketingcloud/sfmcsdk/components/events/Event;", "")]
		public static unsafe global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.Event ToEvent (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.Behavior obj)
		{
			// toEvent takes a Behavior and returns an Event from the events package.
			const string __id = "toEvent.(Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/Behavior;)Lcom/salesforce/marketingcloud/sfmcsdk/components/events/Event;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null obj is sent as Java null; any other value is sent as the Behavior's Java
				// handle.
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// Static call, so there is no receiver object, only the single argument.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned Java Event and takes over its local reference; the ! performs
				// no null check.
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.Event> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the Behavior wrapper alive until toEvent has returned, because only its
				// raw handle was placed in the arguments.
				global::System.GC.KeepAlive (obj);
			}
		}
	}
}
