/*
 * Implements ILogger; Debug drops null arguments and joins any remaining ones with spaces into a
 * local string.
 */
using System.Linq;

namespace CyleRa.Business.Log
{
    public class ConsoleLogger : ILogger
    {
        public void Debug(params object[] os)
        {
            var debugs = os.Where(o => o != null);
            if (debugs.Any())
            {
                var log = string.Join(" ", debugs);
            }
        }
    }
}
