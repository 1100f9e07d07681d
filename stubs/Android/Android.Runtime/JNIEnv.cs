// Stand-in for Mono.Android's Android.Runtime.JNIEnv: class, method and field look-ups, object
// creation, strings and arrays. No Java VM runs here: look-ups give null handles, Java strings and
// arrays are never made, so reads of them give null.
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public static unsafe partial class JNIEnv
    {
        public static IntPtr FindClass (string classname) { return IntPtr.Zero; }
        public static IntPtr FindClass (Type type) { return IntPtr.Zero; }
        public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle) { return cachedJniClassHandle; }
        public static IntPtr GetMethodID (IntPtr kls, string name, string signature) { return IntPtr.Zero; }
        public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) { return IntPtr.Zero; }
        public static IntPtr GetFieldID (IntPtr kls, string name, string signature) { return IntPtr.Zero; }
        public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) { return IntPtr.Zero; }
        public static IntPtr GetObjectClass (IntPtr jobject) { return IntPtr.Zero; }
        public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) { return false; }
        public static string GetClassNameFromInstance (IntPtr jobject) { return null; }

        public static string GetJniName (Type type)
        {
            foreach (RegisterAttribute r in type.GetCustomAttributes (typeof (RegisterAttribute), false))
                return r.Name;
            return type.FullName.Replace ('.', '/');
        }

        public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, JValue* constructorParameters) { return IntPtr.Zero; }
        public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) { return IntPtr.Zero; }
        public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId) { }
        public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
        public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }
        public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
        public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }

        public static IntPtr NewGlobalRef (IntPtr jobject) { return jobject; }
        public static void DeleteGlobalRef (IntPtr jobject) { }
        public static IntPtr NewLocalRef (IntPtr jobject) { return jobject; }
        public static void DeleteLocalRef (IntPtr jobject) { }
        public static void DeleteWeakGlobalRef (IntPtr jobject) { }

        public static IntPtr ToJniHandle (IJavaObject value) { return value == null ? IntPtr.Zero : value.Handle; }
        public static IntPtr ToLocalJniHandle (IJavaObject value) { return value == null ? IntPtr.Zero : value.Handle; }

        public static IntPtr NewString (string text) { return IntPtr.Zero; }
        public static IntPtr NewString (Java.Lang.ICharSequence text) { return IntPtr.Zero; }
        public static string GetString (IntPtr value, JniHandleOwnership transfer) { return null; }
        public static string[] GetStringArray (IntPtr value) { return null; }
        public static string[] GetStringArray (IntPtr value, JniHandleOwnership transfer) { return null; }
        public static Java.Lang.ICharSequence GetCharSequence (IntPtr value, JniHandleOwnership transfer) { return null; }

        public static IntPtr NewArray<T> (T[] array) { return IntPtr.Zero; }
        public static IntPtr NewArray (Array value, Type elementType) { return IntPtr.Zero; }
        public static IntPtr NewObjectArray<T> (params T[] values) { return IntPtr.Zero; }
        public static T[] GetArray<T> (IntPtr array_ptr) { return null; }
        public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) { return null; }
        public static T GetArrayItem<T> (IntPtr array_ptr, int index) { return default (T); }
        public static int GetArrayLength (IntPtr array_ptr) { return 0; }
        public static void CopyArray<T> (IntPtr src, T[] dest) { }
        public static void CopyArray<T> (T[] src, IntPtr dest) { }
        public static void CopyArray (IntPtr src, Array dest, Type elementType) { }
        public static void CopyArray (Array source, Type elementType, IntPtr dest) { }

        public static void Throw (IntPtr obj) { }
        public static void ExceptionClear () { }
        public static IntPtr ExceptionOccurred () { return IntPtr.Zero; }
    }
}
