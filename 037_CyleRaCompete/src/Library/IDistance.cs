namespace CyleRa.Compete.Library
{
    /// <summary>
    /// A distance between two values of T, never negative.
    /// </summary>
    public interface IDistance<T>
    {
        double Distance(T x, T y);
    }
}
