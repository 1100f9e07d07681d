/*
 * Outcome of an operation: status, error code, error entries and log identifier.
 */
using System.Collections.Generic;

namespace Golf.Abstractions
{
    public interface ICoreResult
    {
        int ErrorCode { get; }
        ResponseType ResponseType { get;  }
        List<ErrorMessageEntry> ErrorDetails { get; }
        string LogId { get; }
    }
}
