namespace CyleRa.Compete.Device.Services.Interfaces
{
    /// <summary>
    /// Changes a sensor sample before the manager hands it to its listeners.
    /// </summary>
    public interface IDeviceDataTransformer<T>
    {
        T Transform(T data);
    }
}
