/*
 * Holds one log entry's class name, method name, message and any extra strings, all as settable
 * properties.
 */
namespace CyleRa.Business.Log
{
    using System.Collections.Generic;

    public class AppLog
    {
        public string ClassName { get; set; }

        public string MethodName { get; set; }

        public string Message { get; set; }

        public IEnumerable<string> Extras { get; set; }
    }
}
