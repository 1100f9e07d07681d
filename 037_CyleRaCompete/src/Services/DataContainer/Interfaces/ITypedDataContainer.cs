namespace CyleRa.Compete.Services.DataContainer.Interfaces
{
    /// <summary>
    /// Hands one value of each type from one screen to the next: the type is the key.
    /// </summary>
    public interface IDataContainer
    {
        void Put<TValue>(TValue data, bool overwriteExisting = true);

        /// <summary>
        /// The default value when nothing of that type was put.
        /// </summary>
        TValue Get<TValue>();
    }
}
