namespace CyleRa.Business.CyleraAPI.Models.Products
{
    /// <summary>
    /// The product type codes an order line carries.
    /// </summary>
    public enum CourseProductType
    {
        FoodBeverage = 2
    }
}
