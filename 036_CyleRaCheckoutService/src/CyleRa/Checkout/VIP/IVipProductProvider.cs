using System.Threading.Tasks;
using CyleRa.Checkout.Model.OrderProduct;

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// Finds membership products and their prices.
    /// </summary>
    public interface IVipProductProvider
    {
        VipProduct GetVipProduct(VipProductType productType);
        Task<(VipProduct Product, ProductInformationPrice Price)> FetchProductAndProductPriceAsync(VipProductType productType);
        Task<ProductInformationPrice> FetchProductRenewalPriceByIdAsync(int productTypeId, int renewalPriceId);
    }
}
