using System;

// The callback shapes that the generated Get...Handler methods hand to JNINativeWrapper: P is a
// pointer-sized argument (the JNI environment, the object or class, a reference), L a Java
// reference, V a void return.
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
