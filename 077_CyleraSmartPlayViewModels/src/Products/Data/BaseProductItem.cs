/*
 * Base data for a product row: identifier, display name, text color and a virtual quantity that
 * subclasses may compute instead of storing.
 */
namespace Cylera.Smart.Play.ViewModels.Products.Data
{
    public abstract class BaseProductItem : BaseExtendedMenuItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public System.Drawing.Color TextColor { get; set; }
        public virtual int Quantity { get; set; }
        public BaseProductItem() { }

        public BaseProductItem(
            string id,
            string name,
            System.Drawing.Color textColor,
            int quantity
            )
        {
            Id = id;
            Name = name;
            TextColor = textColor;
            // Goes through the virtual property, so a derived override's setter runs before the
            // derived constructor body and must not rely on derived fields yet.
            Quantity = quantity;
        }
    }
}
