using System;
using System.Diagnostics;

namespace CyleRa.Checkout.Service
{
    public static class TeeTimeCheckoutExceptionUtil
    {
        /// <summary>
        /// Replaceable hook; by default it only writes to the debug output.
        /// </summary>
        public static Action<Exception> LogException = new Action<Exception>(e =>
        {
            // Something weird might be going on if this is firing
            Debug.WriteLine(e);
        });
    }
}
