// Stand-in for Mono.Android's Android.Runtime types that bound code names: [Register], JValue,
// JniHandleOwnership, IJavaObject, JNINativeWrapper, XAPeerMembers, [GeneratedEnum].
using System;
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 16,
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute (string name)
        {
            Name = name;
        }

        public RegisterAttribute (string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; set; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    [AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class NamespaceMappingAttribute : Attribute
    {
        public string Java { get; set; }
        public string Managed { get; set; }
    }

    [AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    public struct JValue
    {
        readonly long value;

        public static JValue Zero = new JValue (IntPtr.Zero);

        public JValue (bool value) : this () { this.value = value ? 1 : 0; }
        public JValue (sbyte value) : this () { this.value = value; }
        public JValue (char value) : this () { this.value = value; }
        public JValue (short value) : this () { this.value = value; }
        public JValue (int value) : this () { this.value = value; }
        public JValue (long value) : this () { this.value = value; }
        public JValue (float value) : this () { this.value = BitConverter.SingleToInt32Bits (value); }
        public JValue (double value) : this () { this.value = BitConverter.DoubleToInt64Bits (value); }
        public JValue (IntPtr value) : this () { this.value = (long) value; }
        public JValue (IJavaObject value) : this () { this.value = value == null ? 0 : (long) value.Handle; }
    }

    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate (Delegate dlg)
        {
            return dlg;
        }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers (string jniPeerTypeName, Type managedPeerType)
            : base (jniPeerTypeName, managedPeerType)
        {
        }

        public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
            : base (jniPeerTypeName, managedPeerType, isInterface)
        {
        }
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Generated Resource classes call this to take the ids of their libraries; the ids here are
    /// the ones the Resource classes hold, so there is nothing to update.
    /// </summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues ()
        {
        }
    }
}

namespace Android.Runtime
{
    /// <summary>
    /// Turns C# text into a Java char sequence handle; no Java strings are made here, so the
    /// handle is empty.
    /// </summary>
    public static class CharSequence
    {
        public static IntPtr ToLocalJniHandle (string value) { return IntPtr.Zero; }
        public static IntPtr ToLocalJniHandle (Java.Lang.ICharSequence value) { return value == null ? IntPtr.Zero : value.Handle; }
    }
}
