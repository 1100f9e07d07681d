namespace Cylera.Notifications.Model.Interfaces
{
    /// <summary>
    /// A person named in a notification.
    /// </summary>
    public interface ICustomer
    {
        string FirstName { get; }
        string LastName { get; }
        string Avatar { get; }
    }
}
