/*
 * Turns an injected IWelveVel client into HttpQueryResponse results. It covers device positions,
 * device-order links, customer info, order lookup, delivery options and location search. Each call
 * returns a result object whose IsSuccessful flag decides the outcome: on success the payload, or
 * nothing, is wrapped; otherwise its ErrorMessage is thrown as a plain Exception and caught in the
 * same method. A Refit ApiException keeps the body text and status code. There is no separate
 * timeout clause, so a cancelled request is wrapped like any other exception.
 */
using Cylera.Mobile.Services.Common.Models;
using Cylera.Smart.Play.Model.Utils;
using CyleRa.SmartPlay.WebApi.Contracts;
using CyleRa.SmartPlay.WebApi.Interfaces.WelveVel;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Providers.Refit.Provider
{
    public class SmartPlayWebApiProvider : Cylera.Smart.Play.Model.Providers.ISmartPlayWebApiProvider
    {
        /// <summary>
        /// Client interface used for every request; assigned once in the constructor.
        /// </summary>
        protected readonly IWelveVel api;

        public SmartPlayWebApiProvider(IWelveVel api)
        {
            this.api = api;
        }

        /// <summary>
        /// Virtual, like every method here, so a derived provider can override individual calls.
        /// </summary>
        public virtual async Task<HttpQueryResponse> AddPositionForDeviceAsync(string deviceId, DevicePosition position)
        {
            try
            {
                var response = await this.api.AddPositionForDevice(deviceId, position);
                // Reaching the server is not enough: a false IsSuccessful is turned into a failure
                // carrying the server's ErrorMessage.
                if (response.IsSuccessful)
                {
                    return new HttpQueryResponse();
                }

                // Caught by the general clause below, not the ApiException one, so no status code
                // is passed along with this failure.
                throw new Exception(response.ErrorMessage);
            }
            catch (global::Refit.ApiException ex)
            {
                // Non-success HTTP status: the body text and status code go into the response,
                // with the original exception as inner.
                return new HttpQueryResponse(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (Exception ex)
            {
                // Also receives the IsSuccessful failures thrown above and any
                // TaskCanceledException from a timed-out request.
                return new HttpQueryResponse(ex);
            }
        }

        /// <summary>
        /// Links the given order ids to a device; an empty list is sent as is, with no local check.
        /// </summary>
        public virtual async Task<HttpQueryResponse> AssociateOrderIdsWithDeviceAsync(string deviceId, List<int> orderIds)
        {
            try
            {
                var response = await api.AssociateOrderIdsWithDevice(deviceId, orderIds);
                if (response.IsSuccessful)
                {
                    return new HttpQueryResponse();
                }

                throw new Exception(response.ErrorMessage);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }

        /// <summary>
        /// Returns the single Result of the call on success, where SearchLocationsAsync reads the
        /// plural Results instead.
        /// </summary>
        public virtual async Task<HttpQueryResponse<Order>> GetOrderAsync(int orderId)
        {
            try
            {
                var response = await api.GetOrder(orderId);
                if (response.IsSuccessful)
                {
                    return new HttpQueryResponse<Order>(response.Result);
                }
                throw new Exception(response.ErrorMessage);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse<Order>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<Order>(ex);
            }
        }

        /// <summary>
        /// Coordinates, radius, limit and the optional channel id go to the client unchanged; on
        /// success the Results list is returned.
        /// </summary>
        public virtual async Task<HttpQueryResponse<IList<LocationResult>>> SearchLocationsAsync(double latitude, double longitude, double radius, int limit, int? channelId)
        {
            try
            {
                var response = await this.api.SearchLocations(latitude, longitude, radius, limit, channelId);
                if (response.IsSuccessful)
                {
                    return new HttpQueryResponse<IList<LocationResult>>(response.Results);
                }

                throw new Exception(response.ErrorMessage);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse<IList<LocationResult>>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<IList<LocationResult>>(ex);
            }
        }

        /// <summary>
        /// Same success-flag flow as AddPositionForDeviceAsync, with no payload returned.
        /// </summary>
        public virtual async Task<HttpQueryResponse> UpdateCustomerInfoForDeviceAsync(string deviceId, Customer customer)
        {
            try
            {
                var response = await api.UpdateCustomerInfoForDevice(deviceId, customer);
                if (response.IsSuccessful)
                {
                    return new HttpQueryResponse();
                }

                throw new Exception(response.ErrorMessage);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }

        /// <summary>
        /// Returns the order as updated by the server, read from Result, rather than the options
        /// that were sent.
        /// </summary>
        public virtual async Task<HttpQueryResponse<Order>> UpdateDeliveryOptionsForOrderAsync(int orderId, DeliveryOptions deliveryOptions)
        {
            try
            {
                var response = await api.UpdateDeliveryOptionsForOrder(orderId, deliveryOptions);
                if (response.IsSuccessful)
                {
                    return new HttpQueryResponse<Order>(response.Result);
                }

                throw new Exception(response.ErrorMessage);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse<Order>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<Order>(ex);
            }
        }
    }
}
