using System;

// The callback shape that the generated Get...Handler methods hand to JNINativeWrapper: P is a
// pointer-sized argument (the JNI environment, the object), V a void return.
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
