/*
 * An empty data contract, so it serializes with no members.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ProductMemberships 
    {
    }
}
