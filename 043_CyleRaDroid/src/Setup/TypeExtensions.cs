using System;

namespace CyleRa.Droid.Setup
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The Java class name of a managed type, as Fragment.Instantiate takes it.
        /// </summary>
        public static string GetClassName(this Type type) => Java.Lang.Class.FromType(type).Name;
    }
}
