/*
 * Keeps only the menus that have at least one product group containing products, trimming each
 * kept menu's groups down to those non-empty ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Smart.Play.Model.DataContracts;

namespace Cylera.Smart.Play.Services
{
    public static class MenuUtil
    {
        public static List<Menu> GetValidMenus(this IEnumerable<Menu> menus)
        {
            var result = new List<Menu>();
            // A null or empty input gives an empty list, never null.
            if (menus?.Count() > 0)
            {
                foreach (var menu in menus)
                {
                    var productGroups = new List<ProductGroup>();
                    if (menu.ProductGroups?.Count > 0)
                    {
                        productGroups.AddRange(menu.ProductGroups.Where(productGroup => productGroup.Products?.Count > 0));
                    }
                    if (productGroups.Count > 0)
                    {
                        // The caller's menu object is modified in place, so a second call on the
                        // result returns the same menus unchanged.
                        menu.ProductGroups = productGroups;
                        result.Add(menu);
                    }
                }
            }        
            return result;
        }
    }
}
