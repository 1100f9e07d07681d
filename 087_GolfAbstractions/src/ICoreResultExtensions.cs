/*
 * Shortcuts that turn core results into responses by delegating to ResponseBuilder.Build.
 */
namespace Golf.Abstractions
{
    public static class ICoreResultExtensions
    {
        /// <summary>
        /// Wraps the current CoreResult inside a ResponseWrapper
        /// </summary>
        public static ResponseWrapper<TResult> ToResponseWrapper<TResult>(this ICoreResult<TResult> coreResult)
        {
            // Binds to Build<TEntity>, because TResult is open here, so enumerable data is passed
            // through without conversion to a list.
            return ResponseBuilder.Build(coreResult);
        }

        public static EmptyResponse ToEmptyResponseWrapper(this ICoreResult coreResult)
        {
            return ResponseBuilder.Build(coreResult);
        }

    }
}
