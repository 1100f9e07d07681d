/*
 * Exposes a Java enum of affinity calculation strategies to .NET by reading its static constants
 * and calling its methods through JNI. Each constant property calls GetStaticValue on every
 * access, which reads the static field and maps the returned handle to a managed wrapper.
 * CalculateAffinityOfMask passes a mask and a caret string to the Java method and returns its
 * integer result. ValueOf and Values wrap the enum's standard lookup methods. Every field read and
 * call resolves its Java target through the shared _members table.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace InputMask.Helper
{
    [Register("com/redmadrobot/inputmask/helper/AffinityCalculationStrategy", DoNotGenerateAcw = true)]
    public sealed class AffinityCalculationStrategy : Java.Lang.Enum
    {
        /// <summary>
        /// Binds the Java class name to this managed type. Every static field, static method and
        /// instance method below is looked up through this table, so the class string must match
        /// the Java class exactly.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/helper/AffinityCalculationStrategy", typeof(AffinityCalculationStrategy));

        /// <summary>
        /// The Register name ties the property to the Java constant. The string passed to
        /// GetStaticValue joins the field name and its JNI type signature with a dot.
        /// </summary>
        [Register("CAPACITY")]
        public static AffinityCalculationStrategy Capacity =>
            GetStaticValue("CAPACITY.Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;");

        [Register("EXTRACTED_VALUE_CAPACITY")]
        public static AffinityCalculationStrategy ExtractedValueCapacity =>
            GetStaticValue("EXTRACTED_VALUE_CAPACITY.Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;");

        [Register("PREFIX")]
        public static AffinityCalculationStrategy Prefix =>
            GetStaticValue("PREFIX.Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;");

        [Register("WHOLE_STRING")]
        public static AffinityCalculationStrategy WholeString =>
            GetStaticValue("WHOLE_STRING.Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;");

        /// <summary>
        /// Raw JNI handle of the resolved Java class, for callers that need the class reference
        /// itself rather than an instance.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used by the runtime to wrap an existing Java constant. The transfer argument says
        /// whether this wrapper takes over the given reference.
        /// </summary>
        internal AffinityCalculationStrategy(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private static AffinityCalculationStrategy GetStaticValue(string encodedField)
        {
            // The encoded string carries both the field name and its type signature, so the JNI
            // field lookup needs nothing else.
            var field = _members.StaticFields.GetObjectValue(encodedField);
            // TransferLocalRef hands the local reference to GetObject, which then owns it; nothing
            // here may delete it again.
            return GetObject<AffinityCalculationStrategy>(field.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("calculateAffinityOfMask", "(Lcom/redmadrobot/inputmask/helper/Mask;Lcom/redmadrobot/inputmask/model/CaretString;)I", "")]
        public unsafe int CalculateAffinityOfMask(Mask mask, Model.CaretString text)
        {
            // The argument block lives on the stack only for this call. A null mask or text
            // becomes a zero handle, which Java receives as null.
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(mask == null ? IntPtr.Zero : mask.Handle);
            args[1] = new JniArgumentValue(text == null ? IntPtr.Zero : text.Handle);
            // Calls the Java method by its exact name and signature, and the returned int is
            // passed back unchanged.
            int affinity = _members.InstanceMethods.InvokeNonvirtualInt32Method("calculateAffinityOfMask.(Lcom/redmadrobot/inputmask/helper/Mask;Lcom/redmadrobot/inputmask/model/CaretString;)I", this, args);
            // Keeps both wrappers reachable until the call has returned, so their Java objects
            // cannot be released while the raw handles above are still in use.
            GC.KeepAlive(mask);
            GC.KeepAlive(text);
            return affinity;
        }

        [Register("valueOf", "(Ljava/lang/String;)Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;", "")]
        public static unsafe AffinityCalculationStrategy ValueOf(string p0)
        {
            // Creates a temporary Java string for the name. The finally block deletes it whether
            // the lookup succeeds or throws.
            IntPtr nativeName = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeName);
                // An unknown name makes the Java valueOf throw, and that error surfaces here as an
                // exception before any wrapper is built.
                var result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;", args);
                return GetObject<AffinityCalculationStrategy>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeName);
            }
        }

        [Register("values", "()[Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;", "")]
        public static unsafe AffinityCalculationStrategy[] Values()
        {
            // No argument block is needed because values takes none. The returned Java array is
            // converted into a managed array of wrappers, one per constant, in declaration order.
            var result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/redmadrobot/inputmask/helper/AffinityCalculationStrategy;", null);
            return (AffinityCalculationStrategy[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(AffinityCalculationStrategy));
        }

        /// <summary>
        /// Wraps a nested Java helper class. Only its JNI plumbing is exposed here, with no members
        /// callable from .NET.
        /// </summary>
        [Register("com/redmadrobot/inputmask/helper/AffinityCalculationStrategy$WhenMappings", DoNotGenerateAcw = true)]
        public sealed class WhenMappings : Java.Lang.Object
        {
            internal static readonly JniPeerMembers _members = new XAPeerMembers("com/redmadrobot/inputmask/helper/AffinityCalculationStrategy$WhenMappings", typeof(WhenMappings));

            internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            public override JniPeerMembers JniPeerMembers => _members;

            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            protected override Type ThresholdType => _members.ManagedPeerType;

            internal WhenMappings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
