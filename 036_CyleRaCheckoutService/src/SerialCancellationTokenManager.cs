/*
 * Hands out one cancellation token at a time. Each GetCancellationToken call cancels and disposes
 * the previous source before creating a new one, so only the newest token stays uncancelled.
 * Dispose and CancelDisposeCts cancel the current source and leave none. Locking on the instance
 * serializes these steps.
 */
using System.Threading;

namespace CyleRa.Checkout.Service
{
    public class SerialCancellationTokenManager
    {
        CancellationTokenSource mCts;

        public CancellationToken GetCancellationToken()
        {
            lock (this) // i.e. should be thread safe
            {
                CancelDisposeCts();

                mCts = new CancellationTokenSource();
                return mCts.Token;
            }
        }

        public virtual void Dispose()
        {
            CancelDisposeCts();
        }

        public void CancelDisposeCts()
        {
            lock (this) // i.e. should be thread safe
            {
                if (mCts != null)
                {
                    mCts.Cancel();
                    mCts.Dispose();
                    mCts = null;
                }
            }
        }
    }
}
