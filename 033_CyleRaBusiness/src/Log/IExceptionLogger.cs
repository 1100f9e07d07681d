using System;

namespace CyleRa.Business.Log
{
    public interface IExceptionLogger
    {
        void SetCustomValue(string key, object obj);

        void LogException(Exception ex, string className, string methodName, params (string key, string value)[] extras);
    }
}
