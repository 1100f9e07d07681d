namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Common
{
    /// <summary>
    /// API response codes
    /// </summary>
    public enum ResponseType
    {
        /// <summary>
        /// Indicates that the operation successfully completed
        /// </summary>
        Success = 0,

        /// <summary>
        /// The messages are informational
        /// </summary>
        Information = 1,

        /// <summary>
        /// The operation was partially successful however, a warning has occurred
        /// </summary>
        Warning = 2,

        /// <summary>
        /// The operation did not apply the action for an operation
        /// </summary>
        ValidationException = 3,

        /// <summary>
        /// The action did not complete because of a business validation rule
        /// </summary>
        BusinessException = 4,

        /// <summary>
        /// The API Gateway has encountered an exception from the server
        /// </summary>
        UnhandledException = 5
    }
}
