namespace Golf.Abstractions.Caching
{
    /// <summary>
    /// Where a cached item is kept; no caller in this tree names a level.
    /// </summary>
    public enum CachingLevel
    {
    }
}
