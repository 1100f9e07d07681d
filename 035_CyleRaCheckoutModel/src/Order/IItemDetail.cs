/*
 * Empty abstract data-contract base shared by the order item detail types.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public abstract class IItemDetail
    {
    }
}
