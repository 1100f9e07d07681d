/*
 * Holds a cart for one course: products keyed by item id with their quantities, and an invoice id
 * that stays null until something assigns it.
 */
using System.Collections.Generic;
using Cylera.Smart.Play.Model.DataContracts;

namespace Cylera.Smart.Play.Model.Data
{
    public class Cart
    {
        /// <summary>
        /// Only the constructor or a subclass can change the course id.
        /// </summary>
        public string CourseId { get; protected set; }

        // <ItemID => Item>
        public Dictionary<string, BaseProductCart> ProductsCart { get; set; }

        public string InvoiceId { get; set; }
   
        public Cart(string courseId)
        {
            CourseId = courseId;
            // Starts empty, so callers can add items without a null check.
            ProductsCart = new Dictionary<string, BaseProductCart>();
            InvoiceId = null;
        }
    }

    public class BaseProductCart
    {
        public BaseProductCart(string id, int quantity)
        {
            Id = id;
            Quantity = quantity;
        }

        public string Id { get; set; }
        public int Quantity { get; set; }
    }
}
