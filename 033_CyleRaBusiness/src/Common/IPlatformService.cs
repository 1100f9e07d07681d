/*
 * Declares platform helpers: a login-view-showing flag, UI-thread dispatch and conversion of an
 * integer to platform measure.
 */
using System;

namespace CyleRa.Business.Common
{
    public interface IPlatformService
    {
        bool IsLoginViewShowing {
            get;
            set;
        }
        
        void InvokeActionOnUiThread(Action action);

        int ToPlatformMeasure(int n);
    }
}
