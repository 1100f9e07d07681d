namespace CyleRa.Mobile.ImageService
{
    /// <summary>
    /// A screen host that hands its golfer photo service to the views it holds.
    /// </summary>
    public interface IGolferImageServiceProvider
    {
        IGolferImageService GolferImageService { get; }
    }
}
