// Stand-in for Java.Interop's member-call types (JniInstanceMethods, JniStaticMethods, JniInstanceFields,
// JniStaticFields). No Java VM runs here, so calls into Java code return defaults.
using System;

namespace Java.Interop
{
    public sealed unsafe class JniInstanceMethods
    {
        internal JniInstanceMethods () { }

        public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) { return default (JniObjectReference); }
        public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

        public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return false; }
        public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return false; }
        public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return false; }
        public sbyte InvokeAbstractSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public sbyte InvokeVirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public sbyte InvokeNonvirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public char InvokeAbstractCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return '\0'; }
        public char InvokeVirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return '\0'; }
        public char InvokeNonvirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return '\0'; }
        public short InvokeAbstractInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public short InvokeVirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public short InvokeNonvirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public long InvokeNonvirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public float InvokeAbstractSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public float InvokeNonvirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public double InvokeNonvirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return 0; }
        public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return default (JniObjectReference); }
        public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return default (JniObjectReference); }
        public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { return default (JniObjectReference); }
    }

    public sealed unsafe class JniStaticMethods
    {
        internal JniStaticMethods () { }

        public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) { }
        public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) { return false; }
        public sbyte InvokeSByteMethod (string encodedMember, JniArgumentValue* parameters) { return 0; }
        public char InvokeCharMethod (string encodedMember, JniArgumentValue* parameters) { return '\0'; }
        public short InvokeInt16Method (string encodedMember, JniArgumentValue* parameters) { return 0; }
        public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) { return 0; }
        public long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) { return 0; }
        public float InvokeSingleMethod (string encodedMember, JniArgumentValue* parameters) { return 0; }
        public double InvokeDoubleMethod (string encodedMember, JniArgumentValue* parameters) { return 0; }
        public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) { return default (JniObjectReference); }
    }

    public sealed class JniInstanceFields
    {
        internal JniInstanceFields () { }

        public bool GetBooleanValue (string encodedMember, IJavaPeerable self) { return false; }
        public void SetValue (string encodedMember, IJavaPeerable self, bool value) { }
        public sbyte GetSByteValue (string encodedMember, IJavaPeerable self) { return 0; }
        public void SetValue (string encodedMember, IJavaPeerable self, sbyte value) { }
        public char GetCharValue (string encodedMember, IJavaPeerable self) { return '\0'; }
        public void SetValue (string encodedMember, IJavaPeerable self, char value) { }
        public short GetInt16Value (string encodedMember, IJavaPeerable self) { return 0; }
        public void SetValue (string encodedMember, IJavaPeerable self, short value) { }
        public int GetInt32Value (string encodedMember, IJavaPeerable self) { return 0; }
        public void SetValue (string encodedMember, IJavaPeerable self, int value) { }
        public long GetInt64Value (string encodedMember, IJavaPeerable self) { return 0; }
        public void SetValue (string encodedMember, IJavaPeerable self, long value) { }
        public float GetSingleValue (string encodedMember, IJavaPeerable self) { return 0; }
        public void SetValue (string encodedMember, IJavaPeerable self, float value) { }
        public double GetDoubleValue (string encodedMember, IJavaPeerable self) { return 0; }
        public void SetValue (string encodedMember, IJavaPeerable self, double value) { }
        public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) { return default (JniObjectReference); }
        public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) { }
    }

    public sealed class JniStaticFields
    {
        internal JniStaticFields () { }

        public bool GetBooleanValue (string encodedMember) { return false; }
        public void SetValue (string encodedMember, bool value) { }
        public sbyte GetSByteValue (string encodedMember) { return 0; }
        public void SetValue (string encodedMember, sbyte value) { }
        public char GetCharValue (string encodedMember) { return '\0'; }
        public void SetValue (string encodedMember, char value) { }
        public short GetInt16Value (string encodedMember) { return 0; }
        public void SetValue (string encodedMember, short value) { }
        public int GetInt32Value (string encodedMember) { return 0; }
        public void SetValue (string encodedMember, int value) { }
        public long GetInt64Value (string encodedMember) { return 0; }
        public void SetValue (string encodedMember, long value) { }
        public float GetSingleValue (string encodedMember) { return 0; }
        public void SetValue (string encodedMember, float value) { }
        public double GetDoubleValue (string encodedMember) { return 0; }
        public void SetValue (string encodedMember, double value) { }
        public JniObjectReference GetObjectValue (string encodedMember) { return default (JniObjectReference); }
        public void SetValue (string encodedMember, JniObjectReference value) { }
    }
}
