/*
 * Wraps the Java classes com.jalvolio.EventInfo, PublisherConfiguration and PartnerConfiguration,
 * and the two nested builders, as managed peers that forward their calls through JNI. Public
 * methods take managed strings, dictionaries, booleans and handlers and pass them to private
 * Native methods. Those methods turn the arguments into JNI local references, invoke the Java
 * method by name and signature through the type's static _members table, and release the
 * references in finally blocks. Outside this assembly a builder comes from the static Builder
 * method of its configuration class; it is chained through setters that return a builder and
 * finished by Build, which wraps the Java configuration. Java can call back into destroyCppObject
 * through a delegate that each of the three configuration types caches.
 */
using System;


using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace JalvoLio {
    
    /// <summary>
    /// <para>Used to pass extra labels for a jalvoLio beacon.</para>
    /// </summary>
    /// <remarks>
    ///         <para>Used to pass extra labels for a jalvoLio beacon.</para>
    ///     
    /// <para>Java docs for <c>com.jalvolio.EventInfo</c>.</para>
    ///         <para>java.lang.Object</para><para>com.jalvolio.Configuration</para><para>com.jalvolio.EventInfo</para>
    /// 
    ///  
    /// <since version="1.0.0" />
    /// </remarks>
    [global::Android.Runtime.Register ("com/jalvolio/EventInfo", DoNotGenerateAcw=true)]
    public sealed class EventInfo : global::JalvoLio.Utils.Cpp.CppJavaBinder, global::JalvoLio.IEventInfo {

        /// <summary>
        /// Forwards name and value unchanged to the Java setLabel call. Both strings become JNI
        /// local references there and are deleted after the call returns or throws.
        /// </summary>
        public void SetLabel (string labelName, string labelValue) => 
            SetLabelNative (labelName, labelValue);

        /// <summary>
        /// The argument order changes here: publisherId moves to the end, so Java setPublisherLabel
        /// receives labelName, labelValue, publisherId in that order. Keep this mapping in step
        /// with SetPublisherLabelNative's argument slots if either side changes.
        /// </summary>
        public void SetPublisherLabel (string publisherId, string labelName, string labelValue) => 
            SetPublisherLabelNative (labelName, labelValue, publisherId);


        /// <summary>
        /// ToDictionary turns the read-only dictionary into the IDictionary form that
        /// AddLabelsNative accepts. AddLabelsNative then marshals it into a java.util.Map local
        /// reference.
        /// </summary>
        public void AddLabels (global::System.Collections.Generic.IReadOnlyDictionary<string, string> labels) => 
            AddLabelsNative (labels.ToDictionary ());

        /// <summary>
        /// The publisher id is passed straight through as the only argument of Java
        /// addIncludedPublisher.
        /// </summary>
        public void AddIncludedPublisher (string publisherId) => 
            AddIncludedPublisherNative (publisherId);

        /// <summary>
        /// Here publisherId stays first and the converted labels go second, matching the Java
        /// addPublisherLabels(String, Map) signature.
        /// </summary>
        public void AddPublisherLabels (string publisherId, global::System.Collections.Generic.IReadOnlyDictionary<string, string> labels) => 
            AddPublisherLabelsNative (publisherId, labels.ToDictionary ());
        /// <summary>
        /// JNI class handle for com/jalvolio/EventInfo, resolved through _members so every binding
        /// in this type shares one class lookup.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returns the shared _members table, so the base class resolves the Java class and method
        /// IDs through the same lookup that this type's own calls use.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this gives the base Java.Lang.Object the Java class and
        /// managed type this wrapper stands for. The base class can then compare them with an
        /// instance's actual runtime type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when the runtime wraps an already existing Java object, such as a GetObject result;
        /// transfer states whether this wrapper takes ownership of javaReference.
        /// </summary>
        protected EventInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe EventInfo ()
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java object is already attached by the time the base
            // constructor has run. Returning here keeps a second Java peer from being created for
            // the same managed object.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            // StartCreateInstance allocates the Java object for the runtime type of this. The
            // constructor id ()V selects the Java no-argument constructor.
            var __o = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), null);
            // TransferLocalRef makes this wrapper take over the returned local reference. The
            // handle has to be set before FinishCreateInstance, because that call runs the Java
            // constructor on the object bound to this.
            SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance (__id, this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='EventInfo']/method[@name='addIncludedPublisher' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("addIncludedPublisher", "(Ljava/lang/String;)V", "")]
        unsafe void AddIncludedPublisherNative (string p0)
        {
            // NewString creates a Java string as a local reference. The finally block deletes it
            // even when the Java call throws, so repeated calls do not fill the JNI local
            // reference table.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            try {
                const string __id = "addIncludedPublisher.(Ljava/lang/String;)V";
				// stackalloc puts the single argument slot on the stack. It lives only until this
				// method returns, which is long enough for the synchronous JNI call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Nonvirtual dispatch calls exactly com.jalvolio.EventInfo's method, with no
				// lookup through Java overrides.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='EventInfo']/method[@name='addLabels' and count(parameter)=1 and parameter[1][@type='java.util.Map<java.lang.String, java.lang.String>']]"
        [global::Android.Runtime.Register ("addLabels", "(Ljava/util/Map;)V", "")]
        unsafe void AddLabelsNative (global::System.Collections.Generic.IDictionary<string, string>? p0)
        {
            // ToLocalJniHandle turns the managed dictionary into a local reference to a
            // java.util.Map; the finally block deletes that reference.
            IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string,string>.ToLocalJniHandle (p0);
            try {
                const string __id = "addLabels.(Ljava/util/Map;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                // KeepAlive keeps p0 reachable until the Java call has returned, so the garbage
                // collector cannot reclaim it while Java still works with the map made from it.
                global::System.GC.KeepAlive (p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='EventInfo']/method[@name='addPublisherLabels' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map<java.lang.String, java.lang.String>']]"
        [global::Android.Runtime.Register ("addPublisherLabels", "(Ljava/lang/String;Ljava/util/Map;)V", "")]
        unsafe void AddPublisherLabelsNative (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
        {
            // Both local references are created before the try block, and the finally block
            // deletes them in the same order after the call.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string,string>.ToLocalJniHandle (p1);
            try {
                const string __id = "addPublisherLabels.(Ljava/lang/String;Ljava/util/Map;)V";
				// Argument slots follow the Java parameter order: the publisher string in slot 0
				// and the map in slot 1.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
                // The dictionary p1 is kept reachable until after the call for the same reason as
                // in AddLabelsNative; the string argument gets no KeepAlive.
                global::System.GC.KeepAlive (p1);
            }
        }

        /// <summary>
        /// Caches the delegate used when Java calls destroyCppObject on this class. It is built on
        /// first request and reused after that.
        /// </summary>
        static Delegate? cb_destroyCppObject;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on DestroyCppObject names this method as its connector. It hands
        /// the runtime the delegate bound to n_DestroyCppObject.
        /// </summary>
        static Delegate GetDestroyCppObjectHandler ()
        {
            // JNINativeWrapper.CreateDelegate wraps n_DestroyCppObject so the runtime can handle a
            // managed exception before it crosses back into Java.
            if (cb_destroyCppObject == null)
                cb_destroyCppObject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DestroyCppObject);
            return cb_destroyCppObject;
        }

        /// <summary>
        /// Java enters here with the JNI environment and a reference to the Java object. GetObject
        /// finds or creates the managed EventInfo wrapper for that reference.
        /// </summary>
        static void n_DestroyCppObject (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because native__this belongs to the JNI call frame, so the
            // wrapper must not delete it. The ! operator asserts that a wrapper was found.
            global::Java.Lang.Object.GetObject<JalvoLio.EventInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.DestroyCppObject ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='EventInfo']/method[@name='destroyCppObject' and count(parameter)=0]"
        [global::Android.Runtime.Register ("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
        protected override unsafe void DestroyCppObject ()
        {
            // Unlike the other calls in this class, which use InvokeNonvirtualVoidMethod, this one
            // goes through InvokeVirtualVoidMethod for destroyCppObject.
            const string __id = "destroyCppObject.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='EventInfo']/method[@name='setLabel' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("setLabel", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        unsafe void SetLabelNative (string p0, string p1)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            // Each string gets its own local reference, and all of them are deleted in finally in
            // the order they were created.
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
            try {
                // The id joins the Java method name and its JNI signature. _members uses it to
                // look up the matching method ID on com/jalvolio/EventInfo.
                const string __id = "setLabel.(Ljava/lang/String;Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='EventInfo']/method[@name='setPublisherLabel' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
        [global::Android.Runtime.Register ("setPublisherLabel", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
        unsafe void SetPublisherLabelNative (string p0, string p1, string p2)
        {
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
            IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
            try {
                const string __id = "setPublisherLabel.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The slots hold labelName, labelValue and publisherId in that order, because
				// SetPublisherLabel moved publisherId to the last argument.
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
            } finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// One member table serves the whole type, built from the Java class name
        /// com/jalvolio/EventInfo, which must match the Register attribute. class_ref, the
        /// Threshold properties and every invocation above read from it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/EventInfo", typeof (EventInfo));
    }
    
    /// <summary>
    /// <para>Serves as an intermediate step for creating a <c><see cref="T:JalvoLio.PublisherConfiguration" /></c>.</para>
    /// </summary>
    /// <remarks>
    ///         <para>Serves as an intermediate step for creating a <c><see cref="T:JalvoLio.PublisherConfiguration" /></c>.</para>
    /// <para>Client Applications can request a <c>PublisherConfigurationBuilder</c> instance by calling the <c>builder</c> method from <c><see cref="T:JalvoLio.PublisherConfiguration" /></c>.</para>
    ///     
    /// <para>Java docs for <c>com.jalvolio.PublisherConfiguration</c>.</para>
    ///         <para>java.lang.Object</para><para>com.jalvolio.Configuration</para><para>com.jalvolio.ClientConfiguration</para><para>com.jalvolio.PublisherConfiguration</para>
    /// 
    ///  
    /// <since version="1.0.0" />
    /// </remarks>
    [global::Android.Runtime.Register ("com/jalvolio/PublisherConfiguration", DoNotGenerateAcw=true)]
    public sealed class PublisherConfiguration : global::JalvoLio.ClientConfiguration {
        /// <summary>
        /// Each call creates a new builder with its own Java object. The return type is the
        /// interface, so callers chain through IPublisherConfigurationBuilder.
        /// </summary>
        public static IPublisherConfigurationBuilder Builder()
            => new PublisherConfigurationBuilder();


        /// <summary>
        /// This is the same class handle as ThresholdClass; both are read from this type's
        /// _members.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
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

        /// <summary>
        /// Wraps an existing Java PublisherConfiguration, for example the object that BuildNative
        /// gets back from Java build.
        /// </summary>
        protected PublisherConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// This follows the same callback pattern as EventInfo. The field is static per class, so
        /// each configuration type caches its own delegate.
        /// </summary>
        static Delegate? cb_destroyCppObject;
#pragma warning disable 0169
        static Delegate GetDestroyCppObjectHandler ()
        {
            if (cb_destroyCppObject == null)
                cb_destroyCppObject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DestroyCppObject);
            return cb_destroyCppObject;
        }

        static void n_DestroyCppObject (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer leaves native__this owned by the JNI call, and the call then runs this
            // type's DestroyCppObject.
            global::Java.Lang.Object.GetObject<JalvoLio.PublisherConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.DestroyCppObject ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='PublisherConfiguration']/method[@name='destroyCppObject' and count(parameter)=0]"
        [global::Android.Runtime.Register ("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
        protected override unsafe void DestroyCppObject ()
        {
            const string __id = "destroyCppObject.()V";
			try {
				// This is a virtual Java call of destroyCppObject with no arguments, resolved
				// through PublisherConfiguration's member table.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
        }

        /// <summary>
        /// The JNI name must match com/jalvolio/PublisherConfiguration in the Register attribute.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/PublisherConfiguration", typeof (PublisherConfiguration));

        /// <summary>
        /// <para>Used to create a new instance of <c><see cref="T:JalvoLio.PublisherConfiguration" /></c>.</para>
        /// </summary>
        /// <remarks>
        ///         <para>Used to create a new instance of <c><see cref="T:JalvoLio.PublisherConfiguration" /></c>.</para>
        ///     
        /// <para>Java docs for <c>com.jalvolio.PublisherConfiguration.Builder</c>.</para>
        ///         <para>java.lang.Object</para><para>com.jalvolio.Configuration.Builder</para><para>com.jalvolio.ClientConfiguration.Builder</para><para>com.jalvolio.PublisherConfiguration.Builder</para>
        ///  
        /// <since version="1.0.0" />
        /// </remarks>
        [global::Android.Runtime.Register ("com/jalvolio/PublisherConfiguration$Builder", DoNotGenerateAcw=true)]
        public sealed class PublisherConfigurationBuilder : global::JalvoLio.ClientConfiguration.ClientConfigurationBuilder, global::JalvoLio.IPublisherConfigurationBuilder {

            /// <summary>
            /// Each of these setters calls a native method inherited from
            /// ClientConfigurationBuilder and casts the result to IPublisherConfigurationBuilder.
            /// The cast throws InvalidCastException if the returned wrapper's type does not
            /// implement that interface.
            /// </summary>
            public IPublisherConfigurationBuilder PersistentLabels(IReadOnlyDictionary<string, string> labels)
                => (IPublisherConfigurationBuilder)PersistentLabelsNative(labels.ToDictionary());
            public IPublisherConfigurationBuilder StartLabels(IReadOnlyDictionary<string, string> labels)
                => (IPublisherConfigurationBuilder)StartLabelsNative(labels.ToDictionary());
            public IPublisherConfigurationBuilder KeepAliveMeasurement(bool enabled)
                => (IPublisherConfigurationBuilder)KeepAliveMeasurementNative(enabled);
            public IPublisherConfigurationBuilder SecureTransmission(bool secureTransmission)
                => (IPublisherConfigurationBuilder)SecureTransmissionNative(secureTransmission);
            public IPublisherConfigurationBuilder HttpRedirectCachingEnabled(bool enable)
                => (IPublisherConfigurationBuilder)HttpRedirectCachingEnabledNative(enable);
            /// <summary>
            /// PublisherIdNative already returns PublisherConfigurationBuilder, which implements
            /// the interface, so no cast is needed here.
            /// </summary>
            public IPublisherConfigurationBuilder PublisherId(string publisherId)
                => PublisherIdNative(publisherId);
            /// <summary>
            /// Build hands back the PublisherConfiguration wrapper produced by the Java build
            /// method.
            /// </summary>
            public PublisherConfiguration Build() => BuildNative();

            /// <summary>
            /// CreateFromHandler wraps the handler in a listener object that is passed to Java. The
            /// builder Java returns is discarded and this is returned, so chaining continues on the
            /// same managed wrapper.
            /// </summary>
            public IPublisherConfigurationBuilder PublisherUniqueDeviceIdListener(Action<string, string> handler) {
	            PublisherUniqueDeviceIdListenerNative (PublisherUniqueDeviceIdDelegateAdapter.CreateFromHandler (handler));
	            return this;
	        }

            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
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

            protected PublisherConfigurationBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// The constructor is internal, so code outside this assembly gets builders only
            /// through PublisherConfiguration.Builder.
            /// </summary>
            [global::Android.Runtime.Register (".ctor", "()V", "")]
            internal unsafe PublisherConfigurationBuilder ()
                : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // This uses the same guard as the EventInfo constructor: an already attached Java
                // object is kept, and no second one is created.
                if (Handle != IntPtr.Zero)
                    return;

                const string __id = "()V";
                var __o = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), null);
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='PublisherConfiguration.Builder']/method[@name='build' and count(parameter)=0]"
            [global::Android.Runtime.Register ("build", "()Lcom/jalvolio/PublisherConfiguration;", "")]
            unsafe global::JalvoLio.PublisherConfiguration BuildNative ()
            {
                var __id = "build.()Lcom/jalvolio/PublisherConfiguration;";
				try {
					// TransferLocalRef gives the new wrapper ownership of the local reference
					// returned by build. There is no null-forgiving operator here, so a null Java
					// result comes back as null.
					return global::Java.Lang.Object.GetObject<global::JalvoLio.PublisherConfiguration> (_members.InstanceMethods.InvokeNonvirtualObjectMethod  (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='PublisherConfiguration.Builder']/method[@name='publisherId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("publisherId", "(Ljava/lang/String;)Lcom/jalvolio/PublisherConfiguration$Builder;", "")]
            unsafe global::JalvoLio.PublisherConfiguration.PublisherConfigurationBuilder PublisherIdNative (string p0)
            {
                // The publisher id becomes a Java string local reference, which is deleted in
                // finally after the call.
                IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
                try {
                    const string __id = "publisherId.(Ljava/lang/String;)Lcom/jalvolio/PublisherConfiguration$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The builder returned by Java is wrapped with TransferLocalRef. When it is
					// the same Java object as this, GetObject can return the existing wrapper
					// rather than a new one.
					return global::Java.Lang.Object.GetObject<global::JalvoLio.PublisherConfiguration.PublisherConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='PublisherConfiguration.Builder']/method[@name='publisherUniqueDeviceIdListener' and count(parameter)=1 and parameter[1][@type='com.jalvolio.PublisherUniqueDeviceIdListener']]"
            [global::Android.Runtime.Register ("publisherUniqueDeviceIdListener", "(Lcom/jalvolio/PublisherUniqueDeviceIdListener;)Lcom/jalvolio/PublisherConfiguration$Builder;", "")]
            unsafe global::JalvoLio.PublisherConfiguration.PublisherConfigurationBuilder PublisherUniqueDeviceIdListenerNative (global::JalvoLio.IPublisherUniqueDeviceIdListener? p0)
            {
                try {
                    const string __id = "publisherUniqueDeviceIdListener.(Lcom/jalvolio/PublisherUniqueDeviceIdListener;)Lcom/jalvolio/PublisherConfiguration$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null listener becomes IntPtr.Zero, which passes Java a null. Any other p0
					// must be a Java.Lang.Object, or the cast throws InvalidCastException.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::JalvoLio.PublisherConfiguration.PublisherConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    // KeepAlive holds p0 until the call returns, so its Java peer stays valid
                    // while Java takes the listener.
                    global::System.GC.KeepAlive (p0);
                }
            }

            /// <summary>
            /// The nested Java class is named with $, and that name must match the Register
            /// attribute on PublisherConfigurationBuilder.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/PublisherConfiguration$Builder", typeof (PublisherConfigurationBuilder));
        }
    }
    
    /// <summary>
    /// <para>Partner-specific configuration parameters for the Client Library.</para>
    /// </summary>
    /// <remarks>
    ///         <para>Partner-specific configuration parameters for the Client Library.</para>
    ///     
    /// <para>Java docs for <c>com.jalvolio.PartnerConfiguration</c>.</para>
    ///         <para>java.lang.Object</para><para>com.jalvolio.Configuration</para><para>com.jalvolio.ClientConfiguration</para><para>com.jalvolio.PartnerConfiguration</para>
    /// 
    ///  
    /// <since version="1.0.0" />
    /// </remarks>
    [global::Android.Runtime.Register ("com/jalvolio/PartnerConfiguration", DoNotGenerateAcw=true)]
    public sealed class PartnerConfiguration : global::JalvoLio.ClientConfiguration {
        /// <summary>
        /// Like PublisherConfiguration.Builder, each call creates a fresh builder with its own Java
        /// object, typed as IPartnerConfigurationBuilder for chaining.
        /// </summary>
        public static IPartnerConfigurationBuilder Builder()
            => new PartnerConfigurationBuilder();

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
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

        /// <summary>
        /// Wraps an existing Java PartnerConfiguration, such as the result of the partner builder's
        /// build call.
        /// </summary>
        protected PartnerConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static Delegate? cb_destroyCppObject;
#pragma warning disable 0169
        static Delegate GetDestroyCppObjectHandler ()
        {
            if (cb_destroyCppObject == null)
                cb_destroyCppObject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DestroyCppObject);
            return cb_destroyCppObject;
        }

        static void n_DestroyCppObject (IntPtr jnienv, IntPtr native__this)
        {
            // Java calls in with a borrowed reference; the wrapper that is found runs
            // PartnerConfiguration's own DestroyCppObject.
            global::Java.Lang.Object.GetObject<JalvoLio.PartnerConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.DestroyCppObject ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='PartnerConfiguration']/method[@name='destroyCppObject' and count(parameter)=0]"
        [global::Android.Runtime.Register ("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
        protected override unsafe void DestroyCppObject ()
        {
            const string __id = "destroyCppObject.()V";
			try {
				// This is a virtual Java call of destroyCppObject, resolved through
				// PartnerConfiguration's member table.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
        }

        /// <summary>
        /// Must match com/jalvolio/PartnerConfiguration in the Register attribute.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/PartnerConfiguration", typeof (PartnerConfiguration));

        /// <summary>
        /// <para>Used to create a new instance of <c><see cref="T:JalvoLio.PartnerConfiguration" /></c>.</para>
        /// </summary>
        /// <remarks>
        ///         <para>Used to create a new instance of <c><see cref="T:JalvoLio.PartnerConfiguration" /></c>.</para>
        ///     
        /// <para>Java docs for <c>com.jalvolio.PartnerConfiguration.Builder</c>.</para>
        ///         <para>java.lang.Object</para><para>com.jalvolio.Configuration.Builder</para><para>com.jalvolio.ClientConfiguration.Builder</para><para>com.jalvolio.PartnerConfiguration.Builder</para>
        ///  
        /// <since version="1.0.0" />
        /// </remarks>
        [global::Android.Runtime.Register ("com/jalvolio/PartnerConfiguration$Builder", DoNotGenerateAcw=true)]
        public sealed class PartnerConfigurationBuilder : global::JalvoLio.ClientConfiguration.ClientConfigurationBuilder, global::JalvoLio.IPartnerConfigurationBuilder {

            /// <summary>
            /// These setters follow the same rule as the publisher builder: the inherited native
            /// result must cast to IPartnerConfigurationBuilder, or InvalidCastException is thrown.
            /// </summary>
            public IPartnerConfigurationBuilder PersistentLabels(IReadOnlyDictionary<string, string> labels)
                => (IPartnerConfigurationBuilder)PersistentLabelsNative(labels.ToDictionary());
            public IPartnerConfigurationBuilder StartLabels(IReadOnlyDictionary<string, string> labels)
                => (IPartnerConfigurationBuilder)StartLabelsNative(labels.ToDictionary());
            public IPartnerConfigurationBuilder KeepAliveMeasurement(bool enabled)
                => (IPartnerConfigurationBuilder)KeepAliveMeasurementNative(enabled);
            public IPartnerConfigurationBuilder SecureTransmission(bool secureTransmission)
                => (IPartnerConfigurationBuilder)SecureTransmissionNative(secureTransmission);
            public IPartnerConfigurationBuilder HttpRedirectCachingEnabled(bool enable)
                => (IPartnerConfigurationBuilder)HttpRedirectCachingEnabledNative(enable);
            /// <summary>
            /// The parameter is named publisherId, and it is passed as the only argument of the
            /// Java partnerId method.
            /// </summary>
            public IPartnerConfigurationBuilder PartnerId (string publisherId)
                => PartnerIdNative(publisherId);
            /// <summary>
            /// ExternalClientIdNative already returns the concrete builder type, so the result is
            /// returned without a cast.
            /// </summary>
            public IPartnerConfigurationBuilder ExternalClientId(string externalClientId)
                => ExternalClientIdNative(externalClientId);
            /// <summary>
            /// Build hands back the PartnerConfiguration wrapper made by the Java build method.
            /// </summary>
            public PartnerConfiguration Build() => BuildNative();


            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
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

            protected PartnerConfigurationBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            /// <summary>
            /// The constructor is internal, so code outside this assembly gets partner builders
            /// only through PartnerConfiguration.Builder.
            /// </summary>
            [global::Android.Runtime.Register (".ctor", "()V", "")]
            internal unsafe PartnerConfigurationBuilder ()
                : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // If a Java object is already attached, construction stops here, so one managed
                // builder never owns two Java peers.
                if (Handle != IntPtr.Zero)
                    return;

                const string __id = "()V";
                var __o = _members.InstanceMethods.StartCreateInstance (__id, this.GetType (), null);
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='PartnerConfiguration.Builder']/method[@name='build' and count(parameter)=0]"
            [global::Android.Runtime.Register ("build", "()Lcom/jalvolio/PartnerConfiguration;", "")]
            unsafe global::JalvoLio.PartnerConfiguration BuildNative ()
            {
                var __id = "build.()Lcom/jalvolio/PartnerConfiguration;";
				try {
					// TransferLocalRef gives the wrapper ownership of the reference returned by
					// build; a null result comes back as null.
					return global::Java.Lang.Object.GetObject<global::JalvoLio.PartnerConfiguration> (_members.InstanceMethods.InvokeNonvirtualObjectMethod  (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='PartnerConfiguration.Builder']/method[@name='externalClientId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("externalClientId", "(Ljava/lang/String;)Lcom/jalvolio/PartnerConfiguration$Builder;", "")]
            unsafe global::JalvoLio.PartnerConfiguration.PartnerConfigurationBuilder ExternalClientIdNative (string p0)
            {
                // The external client id becomes a Java string local reference, which is released
                // in finally.
                IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
                try {
                    const string __id = "externalClientId.(Ljava/lang/String;)Lcom/jalvolio/PartnerConfiguration$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The returned builder reference is owned by the wrapper; the ! operator
					// asserts that Java returned a builder.
					return global::Java.Lang.Object.GetObject<global::JalvoLio.PartnerConfiguration.PartnerConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.jalvolio']/class[@name='PartnerConfiguration.Builder']/method[@name='partnerId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [global::Android.Runtime.Register ("partnerId", "(Ljava/lang/String;)Lcom/jalvolio/PartnerConfiguration$Builder;", "")]
            unsafe global::JalvoLio.PartnerConfiguration.PartnerConfigurationBuilder PartnerIdNative (string p0)
            {
                // The partner id string is marshalled as a local reference and deleted in finally
                // once partnerId returns or throws.
                IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
                try {
                    const string __id = "partnerId.(Ljava/lang/String;)Lcom/jalvolio/PartnerConfiguration$Builder;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The wrapped builder is returned so calls can keep chaining; the same Java
					// object can map back to the existing wrapper.
					return global::Java.Lang.Object.GetObject<global::JalvoLio.PartnerConfiguration.PartnerConfigurationBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// This member table is keyed on com/jalvolio/PartnerConfiguration$Builder, which must
            /// match the Register attribute on PartnerConfigurationBuilder.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/jalvolio/PartnerConfiguration$Builder", typeof (PartnerConfigurationBuilder));
        }
    }
}
