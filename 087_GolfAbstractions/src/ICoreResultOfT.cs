/*
 * Core result that also carries a typed payload, copied into ResponseWrapper.Data.
 */
namespace Golf.Abstractions
{
    public interface ICoreResult<T> : ICoreResult
    {
        T ResultData { get; }
    }
}
