// Stand-in for Mono.Android's Android.Runtime.JNIEnv: the JNI calls that the binding code makes.
// No Java VM runs here, so calls into Java code return defaults (null handles, 0, false).
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public static unsafe partial class JNIEnv
    {
        public static IntPtr Handle { get { return IntPtr.Zero; } }

        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) { }
        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { }
        public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { }
        public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { }
        public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { }
        public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod) { }
        public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { }
        public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { }
        public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) { return IntPtr.Zero; }
        public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
        public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return IntPtr.Zero; }
        public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return IntPtr.Zero; }
        public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
        public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return IntPtr.Zero; }
        public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) { return IntPtr.Zero; }
        public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
        public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return IntPtr.Zero; }
        public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) { return false; }
        public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return false; }
        public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return false; }
        public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return false; }
        public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }
        public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return false; }
        public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod) { return false; }
        public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }
        public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return false; }
        public static sbyte CallByteMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
        public static sbyte CallByteMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static sbyte CallByteMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static sbyte CallNonvirtualByteMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static sbyte CallNonvirtualByteMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static sbyte CallNonvirtualByteMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static sbyte CallStaticByteMethod (IntPtr jclass, IntPtr jmethod) { return 0; }
        public static sbyte CallStaticByteMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static sbyte CallStaticByteMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static char CallCharMethod (IntPtr jobject, IntPtr jmethod) { return '\0'; }
        public static char CallCharMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return '\0'; }
        public static char CallCharMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return '\0'; }
        public static char CallNonvirtualCharMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return '\0'; }
        public static char CallNonvirtualCharMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return '\0'; }
        public static char CallNonvirtualCharMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return '\0'; }
        public static char CallStaticCharMethod (IntPtr jclass, IntPtr jmethod) { return '\0'; }
        public static char CallStaticCharMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return '\0'; }
        public static char CallStaticCharMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return '\0'; }
        public static short CallShortMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
        public static short CallShortMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static short CallShortMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static short CallNonvirtualShortMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static short CallNonvirtualShortMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static short CallNonvirtualShortMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static short CallStaticShortMethod (IntPtr jclass, IntPtr jmethod) { return 0; }
        public static short CallStaticShortMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static short CallStaticShortMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
        public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod) { return 0; }
        public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static long CallLongMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
        public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallNonvirtualLongMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod) { return 0; }
        public static long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallStaticLongMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
        public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static float CallStaticFloatMethod (IntPtr jclass, IntPtr jmethod) { return 0; }
        public static float CallStaticFloatMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallStaticFloatMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod) { return 0; }
        public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static double CallNonvirtualDoubleMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static double CallStaticDoubleMethod (IntPtr jclass, IntPtr jmethod) { return 0; }
        public static double CallStaticDoubleMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static double CallStaticDoubleMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) { return 0; }
        public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) { return IntPtr.Zero; }
        public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) { return IntPtr.Zero; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, IntPtr val) { }
        public static bool GetBooleanField (IntPtr jobject, IntPtr jfieldID) { return false; }
        public static bool GetStaticBooleanField (IntPtr jclass, IntPtr jfieldID) { return false; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, bool val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, bool val) { }
        public static sbyte GetByteField (IntPtr jobject, IntPtr jfieldID) { return 0; }
        public static sbyte GetStaticByteField (IntPtr jclass, IntPtr jfieldID) { return 0; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, sbyte val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, sbyte val) { }
        public static char GetCharField (IntPtr jobject, IntPtr jfieldID) { return '\0'; }
        public static char GetStaticCharField (IntPtr jclass, IntPtr jfieldID) { return '\0'; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, char val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, char val) { }
        public static short GetShortField (IntPtr jobject, IntPtr jfieldID) { return 0; }
        public static short GetStaticShortField (IntPtr jclass, IntPtr jfieldID) { return 0; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, short val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, short val) { }
        public static int GetIntField (IntPtr jobject, IntPtr jfieldID) { return 0; }
        public static int GetStaticIntField (IntPtr jclass, IntPtr jfieldID) { return 0; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, int val) { }
        public static long GetLongField (IntPtr jobject, IntPtr jfieldID) { return 0; }
        public static long GetStaticLongField (IntPtr jclass, IntPtr jfieldID) { return 0; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, long val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, long val) { }
        public static float GetFloatField (IntPtr jobject, IntPtr jfieldID) { return 0; }
        public static float GetStaticFloatField (IntPtr jclass, IntPtr jfieldID) { return 0; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, float val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, float val) { }
        public static double GetDoubleField (IntPtr jobject, IntPtr jfieldID) { return 0; }
        public static double GetStaticDoubleField (IntPtr jclass, IntPtr jfieldID) { return 0; }
        public static void SetField (IntPtr jobject, IntPtr jfieldID, double val) { }
        public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, double val) { }
    }
}
