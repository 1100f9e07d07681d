/*
 * Forwards an exception to ExceptionService.LogException, tagged with this class and method name.
 */
using System;

namespace CyleRa.Business.Service
{
    public static class AsyncErrorHandler
    {
        public static void HandleException(Exception ex)
        {
            ExceptionService.LogException(ex, nameof(AsyncErrorHandler), nameof(HandleException));
        }
    }
}
