/*
 * Passes user identifiers, typed key/value pairs and exceptions to the Crashlytics singleton as an
 * IExceptionLogger. Each call reads Crashlytics.Instance again through the Instance property.
 */
using System;
using CrashlyticsKit;
using CyleRa.Business.Log;
using CyleRa.Business.Service;

namespace CyleRa.CrashlyticsLib
{
    public class CrashlyticsExceptionLogger : IExceptionLogger
    {
        protected ICrashlytics Instance => Crashlytics.Instance;
        public void SetString(string key, string s)
        {
            Instance.SetStringValue(key, s);
        }

        public void SetLong(string key, long i)
        {
            Instance.SetLongValue(key, i);
        }

        public void SetBool(string key, bool b)
        {
            Instance.SetBoolValue(key, b);
        }

        public void SetCustomValue(string key, object obj)
        {
            // Bools go to SetBool and ints or longs are widened to long (5 becomes 5L). Every
            // other type, doubles included, is stored as its ToString text, and null is stored as
            // a null string.
            switch (obj)
            {
                case bool b:
                    SetBool(key, b);
                    break;
                case int or long:
                    SetLong(key, Convert.ToInt64(obj));
                    break;
                default:
                    SetString(key, obj?.ToString());
                    break;
            }
        }

        public void SetUserIdentifier(string identifier)
        {
            Instance.SetUserIdentifier(identifier);
        }

        public void LogException(Exception ex, string className, string methodName, params (string key, string value)[] extras)
        {
            // The exception goes through WrapInExceptionDetails with the caller's class, method
            // and extras, and the object that call returns is what gets recorded.
            var toLog = ex.WrapInExceptionDetails(className, methodName, extras);
            Instance.RecordException(toLog);
        }
    }
}
