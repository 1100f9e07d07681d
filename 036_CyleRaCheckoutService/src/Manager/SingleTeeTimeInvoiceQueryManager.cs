using System;
using System.Threading;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Service.TeeTimeRateTag;

namespace CyleRa.Checkout.Service.Manager
{
    /// <summary>
    /// The main class for interacting with single teetime checkout flow. If you have the rate
    /// data that represents a teetime with which you would like to checkout (e.g. from query facility)
    /// you can instantiate this class and submit your datafrom there. This is the original implementation
    /// of processing a tee timer checkout. This class has a Dispose() function responsible for all cleanup
    /// activities when you use it, so you must dispose ;)
    /// </summary>
    public abstract class SingleTeeTimeInvoiceQueryManager : BaseTeeTimeCheckoutFlowManager, IDisposable
    {
        /// <summary>
        /// An instance of a Serial Cancellation Token manager which is responsible for making sure
        /// that all of our async tasks are cleaned up when and are respondeding to cancellation
        /// events which come in.
        /// </summary>
        protected readonly SerialCancellationTokenManager serialCts = new SerialCancellationTokenManager();

        public SingleTeeTimeInvoiceQueryManager(
            TeeTimeCheckoutData checkoutData,
            IAccountManager accountManager,
            CyleRaRateTagService rateTagService,
            ICyleRaFacilityService facilityService) : base(checkoutData, accountManager, rateTagService, facilityService) {}

        public virtual void Dispose()
        {
            serialCts.Dispose();
        }

        /// <summary>
        /// Cancels the running invoice query and disposes its token source; the next token request
        /// gets a fresh source.
        /// </summary>
        protected void CancelDisposeQueryInvoiceCts()
        {
            serialCts.CancelDisposeCts();
        }

        protected CancellationToken GetQueryInvoiceCancellationToken()
        {
            return serialCts.GetCancellationToken();
        }
    }
}
