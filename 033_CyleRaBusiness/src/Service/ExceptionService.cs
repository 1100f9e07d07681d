/*
 * Routes exceptions and custom values to a static IExceptionLogger and does nothing while Logger
 * is null. It also builds wrapper exceptions whose message is a JSON record of class, method,
 * message and extras.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.Log;
using Newtonsoft.Json;

namespace CyleRa.Business.Service
{
    public static class ExceptionService
    {
        public static IExceptionLogger Logger { get; set; }

        public static void SetCustomValue(string key, object obj)
        {
            try
            {
                Logger?.SetCustomValue(key, obj);
            }
            catch (Exception ex)
            {
                LogException(ex, nameof(SetCustomValue), nameof(ExceptionService));
            }
        }
        public static void LogException(
            Exception ex, string className = null, string methodName = null, params (string Key, string Value)[] extras)
        {
            // Logging runs on the thread pool and is not awaited, so the caller continues at once
            // and any logger failure is discarded.
            Task.Run(() =>
            {
                try
                {
                    Logger?.LogException(ex, className, methodName, extras);
                }
                catch (Exception)
                {
                    // ignored
                }
            });
        }
    }

    public static class ExceptionServiceExt
    {
        public static Exception WrapInExceptionDetails(this Exception ex, string className, string methodName,
            params (string Key, string Value)[] extras)
        {
            // The new message is the serialized AppLog, with extras written as "Key:Value"
            // strings, and the original exception becomes InnerException. A null ex gives a null
            // message.
            var msg = ex?.GetExceptionDetail(className, methodName, extras);

            return new Exception(msg, ex);
        }

        static string GetExceptionDetail(this Exception ex, string className, string methodName,
            params (string Key, string Value)[] extras)
        {
            var appLog = new AppLog()
            {
                ClassName = className,
                MethodName = methodName,
                Message = ex?.Message,
                Extras = extras?.Select(x => $"{x.Key}:{x.Value}"),
            };

            return JsonConvert.SerializeObject(appLog);
        }
    }
}
