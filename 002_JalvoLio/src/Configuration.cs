/*
 * Exposes a Java configuration object to .NET code by forwarding every public setter, query and
 * event subscription to a Java method through JNI. Each public member calls a private Native
 * counterpart that turns its arguments into JNI values (Java strings, arrays, maps or object
 * handles). The counterpart then invokes the Java method by its name-and-signature key on the
 * shared _members table and turns any returned reference back into a managed object. Local
 * references created for arguments are deleted in finally blocks, and managed peers passed as
 * arguments are kept alive until the Java call returns. The device-id change event is bridged
 * through adapter objects, and a managed handler that already has an adapter is not registered
 * with Java a second time.
 */
namespace JalvoLio
{
    using System;
    using System.Collections.Generic;
    using Android.Runtime;
    using JalvoLio.Utils.Cpp;
    using Java.Interop;


    /// <summary>
    /// Binds the existing Java class com/jalvolio/Configuration. DoNotGenerateAcw stops the build
    /// from generating a Java callable wrapper, so every call here goes to the Java implementation
    /// through JNI.
    /// </summary>
    [Register("com/jalvolio/Configuration", DoNotGenerateAcw = true)]
    public sealed class Configuration : CppJavaBinder, IConfiguration
    {
        /// <summary>
        /// Cached marshalling delegate for the Java-to-managed destroyCppObject callback; it stays
        /// null until GetDestroyCppObjectHandler first runs, and that same delegate is returned on
        /// every later request.
        /// </summary>
        private static Delegate cb_destroyCppObject;

        /// <summary>
        /// The Java method behind this setter is registered as systemClockJumpDetection, taking a
        /// boolean; see SetSystemClockJumpDetectionEnabledNative.
        /// </summary>
        public void SetSystemClockJumpDetectionEnabled(bool enabled)
        {
            SetSystemClockJumpDetectionEnabledNative(enabled);
        }

        /// <summary>
        /// The long is passed unchanged as a Java long, matching the "J" in the Java signature.
        /// </summary>
        public void SetSystemClockJumpDetectionInterval(long interval)
        {
            SetSystemClockJumpDetectionIntervalNative(interval);
        }

        /// <summary>
        /// The int is widened to long when passed to the Native method, whose Java signature takes
        /// a long ("(J)V"); for example 500 arrives on the Java side as 500L.
        /// </summary>
        public void SetSystemClockJumpDetectionPrecision(int precision)
        {
            SetSystemClockJumpDetectionPrecisionNative(precision);
        }

        /// <summary>
        /// The enum is cast to its underlying int, so the numeric value of each
        /// LiveTransmissionMode member is what Java receives; renumbering the enum changes what the
        /// Java side sees.
        /// </summary>
        public void SetLiveTransmissionMode(LiveTransmissionMode mode)
        {
            SetLiveTransmissionModeNative((int)mode);
        }

        /// <summary>
        /// This and the following cache setters pass one int straight through with no range check
        /// on the managed side, so zero or negative values reach Java exactly as given.
        /// </summary>
        public void SetCacheMaxMeasurements(int max)
        {
            SetCacheMaxMeasurementsNative(max);
        }

        public void SetCacheMaxBatchFiles(int max)
        {
            SetCacheMaxBatchFilesNative(max);
        }

        public void SetCacheMaxFlushesInARow(int max)
        {
            SetCacheMaxFlushesInARowNative(max);
        }

        public void SetCacheMinutesToRetry(int minutes)
        {
            SetCacheMinutesToRetryNative(minutes);
        }

        public void SetCacheMeasurementExpiry(int days)
        {
            SetCacheMeasurementExpiryNative(days);
        }

        /// <summary>
        /// The value is forwarded as a plain Java int; no conversion between seconds and any other
        /// unit happens here.
        /// </summary>
        public void SetUsagePropertiesAutoUpdateInterval(int seconds)
        {
            SetUsagePropertiesAutoUpdateIntervalNative(seconds);
        }

        public void SetApplicationId(string appId)
        {
            SetApplicationIdNative(appId);
        }

        /// <summary>
        /// Each read builds a new managed string array from the Java array, so editing the returned
        /// array changes nothing until it is assigned back through the setter.
        /// </summary>
        public string[] LabelOrder
        {
            get
            {
                return GetLabelOrderNative();
            }
            set
            {
                SetLabelOrderNative(value);
            }
        }

        public void SetLiveEndpointUrl(string url)
        {
            SetLiveEndpointUrlNative(url);
        }

        public void SetOfflineFlushEndpointUrl(string url)
        {
            SetOfflineFlushEndpointUrlNative(url);
        }

        public void SetApplicationName(string name)
        {
            SetApplicationNameNative(name);
        }

        public void SetApplicationVersion(string version)
        {
            SetApplicationVersionNative(version);
        }

        public void SetKeepAliveMeasurementEnabled(bool enabled)
        {
            SetKeepAliveMeasurementEnabledNative(enabled);
        }

        /// <summary>
        /// Queries Java on every call; the enabled state is not cached on the managed side, so it
        /// reflects a Disable call made earlier.
        /// </summary>
        public bool IsEnabled()
        {
            return IsEnabledNative;
        }

        public void Disable()
        {
            DisableNative();
        }

        public void SetPersistentLabel(string labelName, string labelValue)
        {
            SetPersistentLabelNative(labelName, labelValue);
        }

        public void RemovePersistentLabel(string labelName)
        {
            RemovePersistentLabelNative(labelName);
        }

        public void RemoveAllPersistentLabels()
        {
            RemoveAllPersistentLabelsNative();
        }

        public void SetStartLabel(string labelName, string labelValue)
        {
            SetStartLabelNative(labelName, labelValue);
        }

        public void RemoveStartLabel(string labelName)
        {
            RemoveStartLabelNative(labelName);
        }

        public void RemoveAllStartLabels()
        {
            RemoveAllStartLabelsNative();
        }

        /// <summary>
        /// A null argument is sent to Java as a null reference; see AddClientNative.
        /// </summary>
        public void AddClient(ClientConfiguration clientConfiguration)
        {
            AddClientNative(clientConfiguration);
        }

        public PartnerConfiguration GetPartnerConfiguration(string partnerId)
        {
            return GetPartnerConfigurationNative(partnerId);
        }

        public PublisherConfiguration GetPublisherConfiguration(string publisherId)
        {
            return GetPublisherConfigurationNative(publisherId);
        }

        public event System.EventHandler<CrossPublisherUniqueDeviceIdChangedEventArgs> OnCrossPublisherUniqueDeviceIdChange
        {
            add
            {
                // If GetFromHandler already returns an adapter for this handler, nothing is
                // registered, so subscribing the same delegate again does not add a second Java
                // listener.
                var handler = CrossPublisherUniqueDeviceIdChangeDelegateAdapter.GetFromHandler(value);
                if (handler == null)
                {
                    handler = CrossPublisherUniqueDeviceIdChangeDelegateAdapter.CreateFromHandler(this, value);
                    AddCrossPublisherUniqueDeviceIdChangeListenerNative(handler);
                }
            }
            remove
            {
                // Unsubscribing a handler that has no adapter does nothing; otherwise the managed
                // mapping is dropped first, and then the same adapter object that was registered
                // is passed to Java for removal.
                var handler = CrossPublisherUniqueDeviceIdChangeDelegateAdapter.GetFromHandler(value);
                if (handler != null)
                {
                    CrossPublisherUniqueDeviceIdChangeDelegateAdapter.RemoveHandler(value);
                    RemoveCrossPublisherUniqueDeviceIdChangeListenerNative(handler);
                }
            }
        }

        /// <summary>
        /// The read-only dictionary is converted to an IDictionary because the map conversion in
        /// AddPersistentLabelsNative takes that interface.
        /// </summary>
        public void AddPersistentLabels(IReadOnlyDictionary<string, string> persistentLabels)
        {
            AddPersistentLabelsNative(ReadOnlyDictionaryExt.ToDictionary(persistentLabels));
        }

        /// <summary>
        /// Same conversion as AddPersistentLabels, but the Java map goes to addStartLabels.
        /// </summary>
        public void AddStartLabels(IReadOnlyDictionary<string, string> startLabels)
        {
            AddStartLabelsNative(ReadOnlyDictionaryExt.ToDictionary(startLabels));
        }

        public void EnableImplementationValidationMode()
        {
            EnableImplementationValidationModeNative();
        }

        public void AddIncludedPublisher(string publisherId)
        {
            AddIncludedPublisherNative(publisherId);
        }

        public void DisableTcfIntegration()
        {
            DisableTcfIntegrationNative();
        }

        public void EnableChildDirectedApplicationMode()
        {
            EnableChildDirectedApplicationModeNative();
        }

        /// <summary>
        /// The Java-backed list is copied into a new List, so the caller gets a snapshot; adding or
        /// removing items in it does not touch the Java side.
        /// </summary>
        public List<PublisherConfiguration> GetPublisherConfigurations()
        {
            return new List<PublisherConfiguration>(PublisherConfigurationsNative);
        }

        public List<PartnerConfiguration> GetPartnerConfigurations()
        {
            return new List<PartnerConfiguration>(PartnerConfigurationsNative);
        }

        /// <summary>
        /// Raw JNI class handle for com/jalvolio/Configuration, read from the peer member table
        /// each time.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the Java.Interop base types the member table through which this binding's Java
        /// methods are resolved.
        /// </summary>
        public override JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Both this and ThresholdType come from _members, so they always name the same Java class
        /// and managed type registered on this binding.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object reference; transfer tells the base class how to treat that
        /// reference. No other constructor is declared, so instances come from wrapping Java
        /// objects.
        /// </summary>
        protected Configuration(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The Java method returns a boolean ("()Z") and is invoked nonvirtually on this object.
        /// </summary>
        private unsafe bool IsEnabledNative
        {
            [Register("isEnabled", "()Z", "")]
            get
            {
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod("isEnabled.()Z", this, null);
            }
        }

        private unsafe IList<PartnerConfiguration> PartnerConfigurationsNative
        {
            [Register("getPartnerConfigurations", "()Ljava/util/List;", "")]
            get
            {
                // InvokeNonvirtualObjectMethod returns a local reference; passing it with
                // TransferLocalRef makes the resulting list own and release it, so no
                // DeleteLocalRef appears here.
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getPartnerConfigurations.()Ljava/util/List;", this, null);
                return JavaList<PartnerConfiguration>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private unsafe IList<PublisherConfiguration> PublisherConfigurationsNative
        {
            [Register("getPublisherConfigurations", "()Ljava/util/List;", "")]
            get
            {
                // Same ownership handoff as PartnerConfigurationsNative;
                // GetPublisherConfigurations copies the resulting IList into a managed List.
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getPublisherConfigurations.()Ljava/util/List;", this, null);
                return JavaList<PublisherConfiguration>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("addClient", "(Lcom/jalvolio/ClientConfiguration;)V", "")]
        private unsafe void AddClientNative(ClientConfiguration clientConfiguration)
        {
            try
            {
                // One stack slot per Java parameter; the buffer lives only for this call, which is
                // all JNI needs.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null configuration is passed as IntPtr.Zero, which Java sees as null.
                args[0] = new JniArgumentValue(clientConfiguration == null ? IntPtr.Zero : clientConfiguration.Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("addClient.(Lcom/jalvolio/ClientConfiguration;)V", this, args);
            }
            finally
            {
                // KeepAlive keeps the managed peer reachable until the Java call has returned, so
                // the handle stored in args cannot be released by a collection partway through the
                // call.
                GC.KeepAlive(clientConfiguration);
            }
        }

        [Register("addCrossPublisherUniqueDeviceIdChangeListener", "(Lcom/jalvolio/CrossPublisherUniqueDeviceIdChangeListener;)V", "")]
        internal unsafe void AddCrossPublisherUniqueDeviceIdChangeListenerNative(ICrossPublisherUniqueDeviceIdChangeListener listener)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // Listener implementations must derive from Java.Lang.Object to supply a handle;
                // otherwise this cast throws InvalidCastException before Java is called.
                args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("addCrossPublisherUniqueDeviceIdChangeListener.(Lcom/jalvolio/CrossPublisherUniqueDeviceIdChangeListener;)V", this, args);
            }
            finally
            {
                GC.KeepAlive(listener);
            }
        }

        [Register("addIncludedPublisher", "(Ljava/lang/String;)V", "")]
        private unsafe void AddIncludedPublisherNative(string publisherId)
        {
            // NewString creates a local reference to a Java copy of the string. The finally block
            // deletes it even when the Java method throws, so repeated calls do not fill the JNI
            // local reference table.
            IntPtr nativePublisherId = JNIEnv.NewString(publisherId);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativePublisherId);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("addIncludedPublisher.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativePublisherId);
            }
        }

        [Register("addPersistentLabels", "(Ljava/util/Map;)V", "")]
        private unsafe void AddPersistentLabelsNative(IDictionary<string, string> labels)
        {
            // ToLocalJniHandle builds a Java map from the dictionary and returns a local reference
            // that this method owns and deletes in finally.
            IntPtr nativeLabels = JavaDictionary<string, string>.ToLocalJniHandle(labels);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeLabels);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("addPersistentLabels.(Ljava/util/Map;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeLabels);
                GC.KeepAlive(labels);
            }
        }

        [Register("addStartLabels", "(Ljava/util/Map;)V", "")]
        private unsafe void AddStartLabelsNative(IDictionary<string, string> labels)
        {
            IntPtr nativeLabels = JavaDictionary<string, string>.ToLocalJniHandle(labels);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeLabels);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("addStartLabels.(Ljava/util/Map;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeLabels);
                GC.KeepAlive(labels);
            }
        }

        /// <summary>
        /// Connector named in the Register attribute on DestroyCppObject; it wraps
        /// n_DestroyCppObject with JNINativeWrapper.CreateDelegate for calls coming from Java.
        /// </summary>
        private static Delegate GetDestroyCppObjectHandler()
        {
            if (cb_destroyCppObject == null)
            {
                cb_destroyCppObject = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_DestroyCppObject));
            }
            return cb_destroyCppObject;
        }

        private static void n_DestroyCppObject(IntPtr jnienv, IntPtr native__this)
        {
            // Looks up the managed Configuration peer for the Java object with DoNotTransfer,
            // because that reference belongs to the calling JNI frame, then runs its
            // DestroyCppObject.
            Java.Lang.Object.GetObject<Configuration>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).DestroyCppObject();
        }

        /// <summary>
        /// Unlike the other Java calls in this type, this one is invoked virtually, so the Java
        /// implementation chosen at run time for destroyCppObject is the one that runs.
        /// </summary>
        [Register("destroyCppObject", "()V", "GetDestroyCppObjectHandler")]
        protected override unsafe void DestroyCppObject()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod("destroyCppObject.()V", this, null);
        }

        [Register("disable", "()V", "")]
        private unsafe void DisableNative()
        {
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("disable.()V", this, null);
        }

        /// <summary>
        /// The key string must match the Java method name exactly, here disableTfcIntegration, or
        /// the method lookup on _members fails.
        /// </summary>
        [Register("disableTfcIntegration", "()V", "")]
        private unsafe void DisableTcfIntegrationNative()
        {
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("disableTfcIntegration.()V", this, null);
        }

        [Register("enableChildDirectedApplicationMode", "()V", "")]
        private unsafe void EnableChildDirectedApplicationModeNative()
        {
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("enableChildDirectedApplicationMode.()V", this, null);
        }

        [Register("enableImplementationValidationMode", "()V", "")]
        private unsafe void EnableImplementationValidationModeNative()
        {
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("enableImplementationValidationMode.()V", this, null);
        }

        [Register("getLabelOrder", "()[Ljava/lang/String;", "")]
        private unsafe string[] GetLabelOrderNative()
        {
            // The call returns a local reference to a Java String array.
            var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getLabelOrder.()[Ljava/lang/String;", this, null);
            // GetArray copies the Java strings into a new managed array and, with
            // TransferLocalRef, releases the returned local reference.
            return (string[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(string));
        }

        [Register("getPartnerConfiguration", "(Ljava/lang/String;)Lcom/jalvolio/PartnerConfiguration;", "")]
        private unsafe PartnerConfiguration GetPartnerConfigurationNative(string partnerId)
        {
            IntPtr nativePartnerId = JNIEnv.NewString(partnerId);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativePartnerId);
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getPartnerConfiguration.(Ljava/lang/String;)Lcom/jalvolio/PartnerConfiguration;", this, args);
                // The returned local reference is handed to GetObject with TransferLocalRef, so
                // the wrapper owns it; only the argument string is deleted in finally.
                return Java.Lang.Object.GetObject<PartnerConfiguration>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativePartnerId);
            }
        }

        [Register("getPublisherConfiguration", "(Ljava/lang/String;)Lcom/jalvolio/PublisherConfiguration;", "")]
        private unsafe PublisherConfiguration GetPublisherConfigurationNative(string publisherId)
        {
            IntPtr nativePublisherId = JNIEnv.NewString(publisherId);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativePublisherId);
                JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getPublisherConfiguration.(Ljava/lang/String;)Lcom/jalvolio/PublisherConfiguration;", this, args);
                // Same handoff as GetPartnerConfigurationNative: the result reference goes to the
                // wrapper and the publisher id string is released.
                return Java.Lang.Object.GetObject<PublisherConfiguration>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativePublisherId);
            }
        }

        [Register("removeAllPersistentLabels", "()V", "")]
        private unsafe void RemoveAllPersistentLabelsNative()
        {
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("removeAllPersistentLabels.()V", this, null);
        }

        [Register("removeAllStartLabels", "()V", "")]
        private unsafe void RemoveAllStartLabelsNative()
        {
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("removeAllStartLabels.()V", this, null);
        }

        [Register("removeCrossPublisherUniqueDeviceIdChangeListener", "(Lcom/jalvolio/CrossPublisherUniqueDeviceIdChangeListener;)V", "")]
        internal unsafe void RemoveCrossPublisherUniqueDeviceIdChangeListenerNative(ICrossPublisherUniqueDeviceIdChangeListener listener)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // As in the add method, a null listener is passed as IntPtr.Zero and a non-null
                // one must be a Java.Lang.Object.
                args[0] = new JniArgumentValue(listener == null ? IntPtr.Zero : ((Java.Lang.Object)listener).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("removeCrossPublisherUniqueDeviceIdChangeListener.(Lcom/jalvolio/CrossPublisherUniqueDeviceIdChangeListener;)V", this, args);
            }
            finally
            {
                GC.KeepAlive(listener);
            }
        }

        [Register("removePersistentLabel", "(Ljava/lang/String;)V", "")]
        private unsafe void RemovePersistentLabelNative(string labelName)
        {
            IntPtr nativeLabelName = JNIEnv.NewString(labelName);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeLabelName);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("removePersistentLabel.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeLabelName);
            }
        }

        [Register("removeStartLabel", "(Ljava/lang/String;)V", "")]
        private unsafe void RemoveStartLabelNative(string labelName)
        {
            IntPtr nativeLabelName = JNIEnv.NewString(labelName);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeLabelName);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("removeStartLabel.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeLabelName);
            }
        }

        [Register("setApplicationId", "(Ljava/lang/String;)V", "")]
        private unsafe void SetApplicationIdNative(string appId)
        {
            IntPtr nativeAppId = JNIEnv.NewString(appId);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeAppId);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setApplicationId.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeAppId);
            }
        }

        [Register("setApplicationName", "(Ljava/lang/String;)V", "")]
        private unsafe void SetApplicationNameNative(string name)
        {
            IntPtr nativeName = JNIEnv.NewString(name);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeName);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setApplicationName.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeName);
            }
        }

        [Register("setApplicationVersion", "(Ljava/lang/String;)V", "")]
        private unsafe void SetApplicationVersionNative(string version)
        {
            IntPtr nativeVersion = JNIEnv.NewString(version);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeVersion);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setApplicationVersion.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeVersion);
            }
        }

        [Register("setCacheMaxBatchFiles", "(I)V", "")]
        private unsafe void SetCacheMaxBatchFilesNative(int max)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(max);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setCacheMaxBatchFiles.(I)V", this, args);
        }

        [Register("setCacheMaxFlushesInARow", "(I)V", "")]
        private unsafe void SetCacheMaxFlushesInARowNative(int max)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(max);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setCacheMaxFlushesInARow.(I)V", this, args);
        }

        [Register("setCacheMaxMeasurements", "(I)V", "")]
        private unsafe void SetCacheMaxMeasurementsNative(int max)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(max);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setCacheMaxMeasurements.(I)V", this, args);
        }

        [Register("setCacheMeasurementExpiry", "(I)V", "")]
        private unsafe void SetCacheMeasurementExpiryNative(int days)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(days);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setCacheMeasurementExpiry.(I)V", this, args);
        }

        [Register("setCacheMinutesToRetry", "(I)V", "")]
        private unsafe void SetCacheMinutesToRetryNative(int minutes)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(minutes);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setCacheMinutesToRetry.(I)V", this, args);
        }

        [Register("setKeepAliveMeasurementEnabled", "(Z)V", "")]
        private unsafe void SetKeepAliveMeasurementEnabledNative(bool enabled)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(enabled);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setKeepAliveMeasurementEnabled.(Z)V", this, args);
        }

        [Register("setLabelOrder", "([Ljava/lang/String;)V", "")]
        private unsafe void SetLabelOrderNative(string[] labelOrder)
        {
            // NewArray creates a Java String array holding the managed elements, as a local
            // reference.
            IntPtr nativeLabelOrder = JNIEnv.NewArray(labelOrder);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeLabelOrder);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setLabelOrder.([Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // Only when a managed array was supplied is the Java array copied back and its
                // local reference released; CopyArray writes the Java array's elements after the
                // call into labelOrder, so it holds whatever Java left there.
                if (labelOrder != null)
                {
                    JNIEnv.CopyArray(nativeLabelOrder, labelOrder);
                    JNIEnv.DeleteLocalRef(nativeLabelOrder);
                }
                GC.KeepAlive(labelOrder);
            }
        }

        [Register("setLiveEndpointUrl", "(Ljava/lang/String;)V", "")]
        private unsafe void SetLiveEndpointUrlNative(string url)
        {
            IntPtr nativeUrl = JNIEnv.NewString(url);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeUrl);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setLiveEndpointUrl.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeUrl);
            }
        }

        /// <summary>
        /// mode is the int already cast from LiveTransmissionMode by the public setter.
        /// </summary>
        [Register("setLiveTransmissionMode", "(I)V", "")]
        private unsafe void SetLiveTransmissionModeNative(int mode)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(mode);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setLiveTransmissionMode.(I)V", this, args);
        }

        [Register("setOfflineFlushEndpointUrl", "(Ljava/lang/String;)V", "")]
        private unsafe void SetOfflineFlushEndpointUrlNative(string url)
        {
            IntPtr nativeUrl = JNIEnv.NewString(url);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeUrl);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setOfflineFlushEndpointUrl.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeUrl);
            }
        }

        [Register("setPersistentLabel", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        private unsafe void SetPersistentLabelNative(string labelName, string labelValue)
        {
            IntPtr nativeLabelName = JNIEnv.NewString(labelName);
            // Both Java strings are created before the try so the finally block can release both
            // references.
            IntPtr nativeLabelValue = JNIEnv.NewString(labelValue);
            try
            {
                // Two argument slots in the order of the Java signature: label name first, then
                // label value.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeLabelName);
                args[1] = new JniArgumentValue(nativeLabelValue);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setPersistentLabel.(Ljava/lang/String;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeLabelName);
                JNIEnv.DeleteLocalRef(nativeLabelValue);
            }
        }

        [Register("setStartLabel", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        private unsafe void SetStartLabelNative(string labelName, string labelValue)
        {
            IntPtr nativeLabelName = JNIEnv.NewString(labelName);
            IntPtr nativeLabelValue = JNIEnv.NewString(labelValue);
            try
            {
                // Same two-argument layout as SetPersistentLabelNative, but sent to setStartLabel.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeLabelName);
                args[1] = new JniArgumentValue(nativeLabelValue);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("setStartLabel.(Ljava/lang/String;Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeLabelName);
                JNIEnv.DeleteLocalRef(nativeLabelValue);
            }
        }

        [Register("setSystemClockJumpDetectionInterval", "(J)V", "")]
        private unsafe void SetSystemClockJumpDetectionIntervalNative(long interval)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(interval);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setSystemClockJumpDetectionInterval.(J)V", this, args);
        }

        /// <summary>
        /// Takes a long to match the "(J)V" signature even though the public setter accepts an int.
        /// </summary>
        [Register("setSystemClockJumpDetectionPrecision", "(J)V", "")]
        private unsafe void SetSystemClockJumpDetectionPrecisionNative(long precision)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(precision);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setSystemClockJumpDetectionPrecision.(J)V", this, args);
        }

        [Register("setUsagePropertiesAutoUpdateInterval", "(I)V", "")]
        private unsafe void SetUsagePropertiesAutoUpdateIntervalNative(int seconds)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(seconds);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("setUsagePropertiesAutoUpdateInterval.(I)V", this, args);
        }

        /// <summary>
        /// Registered as systemClockJumpDetection with one boolean argument ("(Z)V"), not under a
        /// set-prefixed name.
        /// </summary>
        [Register("systemClockJumpDetection", "(Z)V", "")]
        private unsafe void SetSystemClockJumpDetectionEnabledNative(bool enabled)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(enabled);
            _members.InstanceMethods.InvokeNonvirtualVoidMethod("systemClockJumpDetection.(Z)V", this, args);
        }

        /// <summary>
        /// Peer member table shared by all calls. Each key joins a Java method name and its JNI
        /// signature, for example "setCacheMaxBatchFiles.(I)V", where I, J and Z are int, long and
        /// boolean and V is void.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/jalvolio/Configuration", typeof(Configuration));
    }
}
