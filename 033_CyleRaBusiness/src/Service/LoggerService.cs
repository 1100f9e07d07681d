/*
 * Passes debug values to the static Logger only while IsLogOn is true and a Logger is set;
 * otherwise they are dropped.
 */
using CyleRa.Business.Log;

namespace CyleRa.Business.Service
{
    public static class LoggerService
    {
        public static bool IsLogOn { get; set; }
        public static ILogger Logger { get; set; }

        public static void Debug(params object[] os)
        {
            if (!IsLogOn)
            {
                return;
            }

            Logger?.Debug(os);
        }
    }
}
