namespace CyleRa.Mobile.Services.FederatedSearch
{
    /// <summary>
    /// An entry shown in a section of the search screen.
    /// </summary>
    public class FederatedSearchItem
    {
    }
}
