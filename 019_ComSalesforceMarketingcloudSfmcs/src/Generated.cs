/*
 * Wraps three Java classes from an Android library as .NET peer types. Each wrapper keeps one
 * static JniPeerMembers table, built from the Java class name, and its class_ref, JniPeerMembers,
 * ThresholdClass and ThresholdType members all read from that table. The components wrapper's
 * getters and CreateNetworkManager overloads call Java methods by a "name.signature" id. They then
 * wrap the returned local reference as a managed object or string, and the wrapper owns that
 * reference. The status wrapper reads its int through a virtual invocation and carries a nested
 * constants class. The last wrapper has only the peer plumbing. None declares a public
 * constructor, so instances come only from wrapping existing Java objects.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk']/class[@name='SFMCSdkComponents']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/SFMCSdkComponents", DoNotGenerateAcw=true)]
	public sealed unsafe class SFMCSdkComponents : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle held by the shared _members table. The runtime initializes
		/// _members before first use, even though the field is declared further down.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's own Java class and managed type
		/// to the base class. Both come from the same _members table, so they always agree with
		/// class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Called by the binding runtime to wrap an existing Java instance. transfer tells the base
		/// class whether to take over, copy or leave the given reference.
		/// </summary>
		internal SFMCSdkComponents (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Keyed by the JNI class name. Every member lookup below resolves against this class, so
		/// this name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/SFMCSdkComponents", typeof (SFMCSdkComponents));

		/// <summary>
		/// <para>public final BehaviorManager getBehaviorManager()</para>
		/// </summary>
		/// <returns>
		/// <para>com.salesforce.marketingcloud.sfmcsdk.components.behaviors.BehaviorManager</para>
		/// </returns>
		/// <java-name>
		/// getBehaviorManager
		/// </java-name>
		public global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorManager BehaviorManager {
			// The name and JNI signature registered here must match the id used inside the getter.
			[global::Android.Runtime.Register ("getBehaviorManager", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorManager;", "")]
			get {
				// The id joins the Java method name and its JNI signature with a dot. "()L...;"
				// means the method takes no arguments and returns an object of the named class.
				const string __id = "getBehaviorManager.()Lcom/salesforce/marketingcloud/sfmcsdk/components/behaviors/BehaviorManager;";

				// A non-virtual call runs this class's own Java implementation. null stands for an
				// empty argument list.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the local reference to the wrapper, so nothing is left to
				// delete here. A zero handle, meaning Java returned null, gives null. The result
				// is typed as the interface IBehaviorManager rather than a concrete class.
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Behaviors.IBehaviorManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// TAG
		/// </java-name>
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register ("TAG")]
		public const string Tag = "SFMCSdkComponents";

		/// <summary>
		/// <para>public final EncryptionManager getEncryptionManager()</para>
		/// </summary>
		/// <returns>
		/// <para>com.salesforce.marketingcloud.sfmcsdk.components.encryption.EncryptionManager</para>
		/// </returns>
		/// <java-name>
		/// getEncryptionManager
		/// </java-name>
		public global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Encryption.EncryptionManager EncryptionManager {
			[global::Android.Runtime.Register ("getEncryptionManager", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/encryption/EncryptionManager;", "")]
			get {
				const string __id = "getEncryptionManager.()Lcom/salesforce/marketingcloud/sfmcsdk/components/encryption/EncryptionManager;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same call-and-wrap steps as BehaviorManager, but the result is typed as a
				// concrete wrapper class.
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Encryption.EncryptionManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>public final EventManager getEventManager()</para>
		/// </summary>
		/// <returns>
		/// <para>com.salesforce.marketingcloud.sfmcsdk.components.events.EventManager</para>
		/// </returns>
		/// <java-name>
		/// getEventManager
		/// </java-name>
		public global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.EventManager EventManager {
			[global::Android.Runtime.Register ("getEventManager", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/events/EventManager;", "")]
			get {
				const string __id = "getEventManager.()Lcom/salesforce/marketingcloud/sfmcsdk/components/events/EventManager;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Each read makes a fresh JNI call and wraps what Java returns at that moment;
				// nothing is cached on the managed side.
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Events.EventManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>public final SdkExecutors getExecutors()</para>
		/// </summary>
		/// <returns>
		/// <para>com.salesforce.marketingcloud.sfmcsdk.components.utils.SdkExecutors</para>
		/// </returns>
		/// <java-name>
		/// getExecutors
		/// </java-name>
		public global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Utils.SdkExecutors Executors {
			[global::Android.Runtime.Register ("getExecutors", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/utils/SdkExecutors;", "")]
			get {
				const string __id = "getExecutors.()Lcom/salesforce/marketingcloud/sfmcsdk/components/utils/SdkExecutors;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned reference is owned by the new wrapper, as in the other object
				// getters.
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Utils.SdkExecutors> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>public final Identity getIdentity()</para>
		/// </summary>
		/// <returns>
		/// <para>com.salesforce.marketingcloud.sfmcsdk.components.identity.Identity</para>
		/// </returns>
		/// <java-name>
		/// getIdentity
		/// </java-name>
		public global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity.Identity Identity {
			[global::Android.Runtime.Register ("getIdentity", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/identity/Identity;", "")]
			get {
				const string __id = "getIdentity.()Lcom/salesforce/marketingcloud/sfmcsdk/components/identity/Identity;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity.Identity> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>public final String getModuleApplicationId()</para>
		/// </summary>
		/// <returns>
		/// <para>java.lang.String</para>
		/// </returns>
		/// <java-name>
		/// getModuleApplicationId
		/// </java-name>
		public string ModuleApplicationId {
			[global::Android.Runtime.Register ("getModuleApplicationId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getModuleApplicationId.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// JNIEnv.GetString copies the Java string into a .NET string and, under
				// TransferLocalRef, frees the local reference. A zero handle gives null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>public final String getRegistrationId()</para>
		/// </summary>
		/// <returns>
		/// <para>java.lang.String</para>
		/// </returns>
		/// <java-name>
		/// getRegistrationId
		/// </java-name>
		public string RegistrationId {
			[global::Android.Runtime.Register ("getRegistrationId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getRegistrationId.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same string conversion as ModuleApplicationId, so a null Java string becomes a
				// null .NET string.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>public final StorageManager getStorageManager()</para>
		/// </summary>
		/// <returns>
		/// <para>com.salesforce.marketingcloud.sfmcsdk.components.storage.StorageManager</para>
		/// </returns>
		/// <java-name>
		/// getStorageManager
		/// </java-name>
		public global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Storage.StorageManager StorageManager {
			[global::Android.Runtime.Register ("getStorageManager", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/storage/StorageManager;", "")]
			get {
				const string __id = "getStorageManager.()Lcom/salesforce/marketingcloud/sfmcsdk/components/storage/StorageManager;";

				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same pattern as the other object getters, typed as the concrete storage wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Storage.StorageManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>public final NetworkManager createNetworkManager()</para>
		/// </summary>
		/// <returns>
		/// <para>com.salesforce.marketingcloud.sfmcsdk.components.http.NetworkManager</para>
		/// </returns>
		[global::Android.Runtime.Register ("createNetworkManager", "()Lcom/salesforce/marketingcloud/sfmcsdk/components/http/NetworkManager;", "")]
		public unsafe global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.NetworkManager CreateNetworkManager ()
		{
			// The id differs from the one-argument overload below only in its parameter list, and
			// that is how the two Java overloads are told apart.
			const string __id = "createNetworkManager.()Lcom/salesforce/marketingcloud/sfmcsdk/components/http/NetworkManager;";
			try {

				// No arguments, so null is passed in place of an argument array.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.NetworkManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// <para>public final NetworkManager createNetworkManager(Authenticator authenticator)</para>
		/// </summary>
		/// <returns>
		/// <para>com.salesforce.marketingcloud.sfmcsdk.components.http.NetworkManager</para>
		/// </returns>
		/// <java-name>
		/// createNetworkManager
		/// </java-name>
		[global::Android.Runtime.Register ("createNetworkManager", "(Lcom/salesforce/marketingcloud/sfmcsdk/components/http/Authenticator;)Lcom/salesforce/marketingcloud/sfmcsdk/components/http/NetworkManager;", "")]
		public unsafe global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.NetworkManager CreateNetworkManager (global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.Authenticator authenticator)
		{
			const string __id = "createNetworkManager.(Lcom/salesforce/marketingcloud/sfmcsdk/components/http/Authenticator;)Lcom/salesforce/marketingcloud/sfmcsdk/components/http/NetworkManager;";
			try {
				// One argument slot is stack-allocated for this frame only, which is why the
				// method is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null authenticator is passed as IntPtr.Zero, which Java sees as null.
				// Otherwise its Handle, the raw JNI reference, is passed.
				__args [0] = new JniArgumentValue ((authenticator == null) ? IntPtr.Zero : ((global::Java.Lang.Object) authenticator).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Http.NetworkManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the authenticator reachable until the Java call has returned. Only its raw
				// handle was passed, so without this the peer could be collected mid-call and the
				// handle would become invalid.
				GC.KeepAlive (authenticator);
			}
		}
	}
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk']/class[@name='SFMCSdkInitializationStatus']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/SFMCSdkInitializationStatus", DoNotGenerateAcw=true)]
	public sealed unsafe class SFMCSdkInitializationStatus : global::Java.Lang.Object, global::Com.Salesforce.Marketingcloud.Sfmcsdk.IInitializationStatus {

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal SFMCSdkInitializationStatus (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/SFMCSdkInitializationStatus", typeof (SFMCSdkInitializationStatus));

		/// <summary>
		/// Holds the status codes as constants: Failure is -1 and Success is 1, for comparison with
		/// Status.
		/// </summary>
		public static class InterfaceConsts {

			/// <java-name>
			/// FAILURE
			/// </java-name>
			[global::Android.Runtime.Register ("FAILURE")]
			public const int Failure = -1;

			/// <java-name>
			/// SUCCESS
			/// </java-name>
			[global::Android.Runtime.Register ("SUCCESS")]
			public const int Success = 1;

			/// <summary>
			/// Companion is read as a static Java field, not a method, and each get returns a newly
			/// wrapped reference.
			/// </summary>
			[global::Android.Runtime.Register ("Companion")]
			public static global::Com.Salesforce.Marketingcloud.Sfmcsdk.InitializationStatusCompanion Companion {
				get {
					// The field key is "name.type signature", resolved through this class's
					// _members table. The wrapper takes ownership of the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Salesforce.Marketingcloud.Sfmcsdk.InitializationStatusCompanion> (_members.StaticFields.GetObjectValue ("Companion.Lcom/salesforce/marketingcloud/sfmcsdk/InitializationStatus$Companion;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}

		/// <returns>
		/// <para>int</para>
		/// </returns>
		/// <java-name>
		/// getStatus
		/// </java-name>
		public int Status {
			// getStatus takes no arguments and returns a Java int, shown by the signature "()I".
			[global::Android.Runtime.Register ("getStatus", "()I", "")]
			get {
				const string __id = "getStatus.()I";

				// Called through the abstract-method path, which dispatches virtually because
				// Status implements an interface member. The int comes back as a plain value with
				// no handle to release. For example, a Java result of 1 equals
				// InterfaceConsts.Success.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}
	}
}

namespace Com.Salesforce.Marketingcloud.Sfmcsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.salesforce.marketingcloud.sfmcsdk']/class[@name='SFMCSdkKt']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/sfmcsdk/SFMCSdkKt", DoNotGenerateAcw=true)]
	public sealed class SFMCSdkKt : global::Java.Lang.Object {

		/// <summary>
		/// Same peer plumbing as the other two wrappers; this class exposes no callable Java
		/// members.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal SFMCSdkKt (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Keyed by this class's JNI name; it is only used by the plumbing properties above.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/salesforce/marketingcloud/sfmcsdk/SFMCSdkKt", typeof (SFMCSdkKt));
	}
}
