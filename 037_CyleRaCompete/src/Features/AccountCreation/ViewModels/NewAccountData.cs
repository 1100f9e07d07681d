/*
 * Empty common base for the address, credentials and user data classes.
 */
namespace CyleRa.Compete.Features.AccountCreation.ViewModels
{
    public class NewAccountData
    {
        public NewAccountData()
        { }
    }
}
