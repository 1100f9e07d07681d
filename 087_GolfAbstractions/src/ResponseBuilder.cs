/*
 * Builds response objects from core results or from explicit error data. The Build overloads copy
 * status, error code, error list and log id from an ICoreResult, and ResponseWrapper variants add
 * its data. Success returns metadata left at its defaults, which means ResponseType.Success and
 * code 0. The error builders fix the ResponseType and record the calling member as Source through
 * CallerMemberName. Source and StackTrace are never taken from core results, since ICoreResult has
 * neither.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Golf.Abstractions
{
    public static class ResponseBuilder
    {

        /// <summary>
        /// Binds when the static type is the non-generic ICoreResult; a typed result goes to
        /// Build&lt;TEntity&gt; instead, because its identity match is the better conversion.
        /// </summary>
        public static EmptyResponse Build(ICoreResult coreResult)
        {
            // ErrorDetails is assigned by reference, so the response shares the core result's list
            // rather than a copy. A null coreResult throws NullReferenceException when its members
            // are read.
            return new EmptyResponse()
            {
                ResultMetadata = new ResponseResult
                {
                    ErrorCode = coreResult.ErrorCode,
                    ErrorDetails = coreResult.ErrorDetails,
                    ResponseType = coreResult.ResponseType,
                    LogId = coreResult.LogId
                },
            };
        }

        /// <summary>
        /// Build a ResponseWrapper with the values from CoreResult
        /// </summary>
        public static ResponseWrapper<TEntity> Build<TEntity>(ICoreResult<TEntity> coreResult)
        {
            // Chosen for any ICoreResult<T> whose static type is not exactly
            // ICoreResult<IEnumerable<T>>; ResultData is stored as is.
            return new ResponseWrapper<TEntity>
            {
                ResultMetadata = new ResponseResult
                {
                    ErrorCode = coreResult.ErrorCode,
                    ErrorDetails = coreResult.ErrorDetails,
                    ResponseType = coreResult.ResponseType,
                    LogId = coreResult.LogId
                },
                Data = coreResult.ResultData
            };
        }

        /// <summary>
        /// Build a ResponseWrapper with the values from CoreResult
        /// </summary>
        public static ResponseWrapper<List<TEntity>> Build<TEntity>(ICoreResult<IEnumerable<TEntity>> coreResult)
        {
            // Only ICoreResult<IEnumerable<T>> binds here, since ICoreResult<T> is invariant, so
            // an ICoreResult<List<T>> goes to the generic overload instead. ToList materialises
            // the data, running any deferred query now, and throws ArgumentNullException if
            // ResultData is null.
            return new ResponseWrapper<List<TEntity>>
            {
                ResultMetadata = new ResponseResult
                {
                    ErrorCode = coreResult.ErrorCode,
                    ErrorDetails = coreResult.ErrorDetails,
                    ResponseType = coreResult.ResponseType,
                    LogId = coreResult.LogId
                },
                Data = coreResult.ResultData.ToList()
            };
        }

        /// <summary>
        /// Builds a response indicating the request was successful.
        /// </summary>
        public static EmptyResponse Success()
        {
            // A new ResponseResult has ResponseType.Success and ErrorCode 0 by default, with null
            // details and log id. Assigning it also stops ResponseBase from creating its failure
            // placeholder.
            return new EmptyResponse
            {
                ResultMetadata = new ResponseResult()
            };
        }

        /// <summary>
        ///  Builds a response indicating the request was successful.
        /// </summary>
        public static ResponseWrapper<T> Success<T>(T obj)
        {
            // Same default metadata as Success(), with obj stored as Data; a null obj is stored as
            // null.
            return new ResponseWrapper<T>
            {
                Data = obj,
                ResultMetadata = new ResponseResult()
            };
        }

        /// <summary>
        /// Used to wrap all input validation errors.
        /// </summary>
        public static ErrorResponse ValidationException(
            int          errorCode,
            IEnumerable<ErrorMessageEntry> errorDetails,
            string       logId,
            [CallerMemberName]
            string       source = null)
        {
            // errorDetails is copied into a new list, and null stays null. StackTrace is left
            // null, so serialization omits it.
            return new ErrorResponse()
            {
                ResultMetadata = new ResponseResult
                {
                    ErrorCode     = errorCode,
                    LogId         = logId,
                    ErrorDetails  = errorDetails?.ToList(),
                    ResponseType  = ResponseType.ValidationException,
                    Source        = source,
                }
            };
        }

        /// <summary>
        /// Used for business errors
        /// </summary>
        public static ErrorResponse BusinessException(
            int          errorCode,
            IEnumerable<ErrorMessageEntry> errorDetails,
            string       logId,
            [CallerMemberName]
            string       source     = null,
            string       stackTrace = null)
        {
            // Same shape as the validation builder, but tagged BusinessException and carrying the
            // supplied stack trace, which may be null.
            return new ErrorResponse()
            {
                ResultMetadata = new ResponseResult
                {
                    ErrorCode    = errorCode,
                    LogId        = logId,
                    ResponseType = ResponseType.BusinessException,
                    ErrorDetails = errorDetails?.ToList(),
                    Source       = source,
                    StackTrace   = stackTrace
                },
            };
        }

        /// <summary>
        /// Used for business errors
        /// </summary>
        public static ErrorResponse BusinessException(Exceptions.GolfException exception,
                                                        int errorCode,
                                                        IEnumerable<ErrorMessageEntry> errorDetails,
                                                        string logId,
                                                        [CallerMemberName] string source = null,
                                                        string stackTrace = null)
        {
            // A null exception routes to the overload without one. Source is passed on explicitly,
            // so it keeps this method's caller instead of becoming this method's own name.
            if (exception == null)
            {
                return BusinessException(errorCode, errorDetails, logId, source);
            }

            return new ErrorResponse()
            {
                ResultMetadata = new ResponseResult
                {
                    ErrorCode = errorCode,
                    LogId = logId,
                    ResponseType = ResponseType.BusinessException,
                    ErrorDetails = errorDetails?.ToList(),
                    Source = source,
                    StackTrace = stackTrace
                },
            };
        }

        /// <summary>
        /// Used for system exceptions that cannot be handled.
        /// </summary>
        public static ErrorResponse UnhandledException(
            int          errorCode,
            IEnumerable<ErrorMessageEntry> errorDetails,
            string logId,
            [CallerMemberName]
            string       source     = null,
            string       stackTrace = null)
        {
            // Marks the response UnhandledException; the caller's error code, log id and details
            // are copied the same way as in the other error builders.
            return new ErrorResponse()
            {
                ResultMetadata = new ResponseResult
                {
                    ErrorCode    = errorCode,
                    LogId        = logId,
                    ResponseType = ResponseType.UnhandledException,
                    ErrorDetails = errorDetails?.ToList(),
                    Source       = source,
                    StackTrace   = stackTrace
                },
            };
        }

        /// <summary>
        /// Used for system exceptions that cannot be handled.
        /// </summary>
        public static ErrorResponse UnhandledException(Exceptions.GolfException exception,
                                                       int errorCode,
                                                       IEnumerable<ErrorMessageEntry> errorDetails,
                                                       string logId,
                                                       [CallerMemberName]string source = null,
                                                       string stackTrace = null)
        {
            if (exception == null)
            {
                // As in the business variant, source is passed on so CallerMemberName does not
                // replace it with this method's name.
                return UnhandledException(errorCode, errorDetails, logId, source);
            }

            return new ErrorResponse()
            {
                ResultMetadata = new ResponseResult
                {
                    ErrorCode = errorCode,
                    LogId = logId,
                    ResponseType = ResponseType.UnhandledException,
                    ErrorDetails = errorDetails?.ToList(),
                    Source = source,
                    StackTrace = stackTrace
                },
            };
        }
    }
}
