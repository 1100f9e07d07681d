using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Device.Services.DataTypes;
using CyleRa.Compete.Device.Services.Interfaces;

namespace CyleRa.Compete.Device.Services.Managers
{
    /// <summary>
    /// The common part of the device services: asks for the user's authorization once and runs an
    /// operation only when the service is available and authorized, asking first when it is not.
    /// </summary>
    public abstract class BaseDeviceServiceManager : IBaseDeviceServiceManager
    {
        private TaskCompletionSource<AuthorizationStatus> authorizationRequest;

        public abstract bool IsAvailable { get; }

        public abstract AuthorizationType PreferredAuthorization { get; }

        public abstract AuthorizationStatus AuthorizationStatus { get; }

        /// <summary>
        /// Asks the platform for the preferred authorization; the task completes when the platform
        /// answers through CompleteAuthorizationRequest. An authorized service answers at once.
        /// </summary>
        public Task<AuthorizationStatus> RequestAuthorization()
        {
            if (AuthorizationStatus.IsAuthorized())
            {
                return Task.FromResult(AuthorizationStatus);
            }

            // The platform may answer, and clear the field, before RequestServiceAuthorization
            // returns, so the task is taken from a local.
            var request = authorizationRequest;
            if (request == null)
            {
                request = authorizationRequest = new TaskCompletionSource<AuthorizationStatus>();
                RequestServiceAuthorization(PreferredAuthorization);
            }

            return request.Task;
        }

        protected abstract void RequestServiceAuthorization(AuthorizationType authorizationType);

        /// <summary>
        /// The platform's answer to the pending authorization request.
        /// </summary>
        protected void CompleteAuthorizationRequest(AuthorizationStatus status)
        {
            var request = authorizationRequest;
            authorizationRequest = null;
            request?.TrySetResult(status);
        }

        /// <summary>
        /// Runs the operation once the service is available and authorized; nothing runs when it is
        /// unavailable or the user refuses.
        /// </summary>
        protected async void PerformOperation(Action operation)
        {
            if (await EnsureAuthorizedAsync())
            {
                operation();
            }
        }

        /// <summary>
        /// Runs the operation once the service is available and authorized; an unavailable or
        /// refused service faults the task.
        /// </summary>
        protected async Task<T> PerformOperation<T>(Func<Task<T>> operation)
        {
            if (!await EnsureAuthorizedAsync())
            {
                throw new InvalidOperationException($"{GetType().Name} is not available or not authorized");
            }

            return await operation();
        }

        /// <summary>
        /// Hands the sample through each transformer in turn; no transformers leave it as it is.
        /// </summary>
        protected static void ApplyDataTransforms<T>(IList<IDeviceDataTransformer<T>> transformers, ref T data)
        {
            if (transformers == null)
            {
                return;
            }

            foreach (var transformer in transformers)
            {
                data = transformer.Transform(data);
            }
        }

        private async Task<bool> EnsureAuthorizedAsync()
        {
            if (!IsAvailable)
            {
                return false;
            }

            var status = AuthorizationStatus;
            if (!status.IsAuthorized())
            {
                status = await RequestAuthorization();
            }

            return status.IsAuthorized();
        }
    }
}
