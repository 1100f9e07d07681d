namespace CyleRa.SmartPlay.WebApi.Contracts
{
    /// <summary>
    /// How an order reaches the golfer. Callers name the same two ways under several names, so
    /// those names share one value.
    /// </summary>
    public enum DeliveryMethod
    {
        NotSet = 0,
        Pickup = 1,
        PickUp = Pickup,
        PickUpOnSite = Pickup,
        Deliver = 2,
        Delivery = Deliver,
        OnCourse = Deliver,
        CourseStaffDelivers = Deliver
    }
}
