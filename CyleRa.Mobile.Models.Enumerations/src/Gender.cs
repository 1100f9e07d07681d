namespace CyleRa.Mobile.Models.Enumerations
{
    public enum Gender
    {
        Male,
        Female
    }
}
