/*
 * Loads the menus of the active vendor and facility, keeps them in memory and in Akavache's
 * local-machine cache, and answers lookups from the in-memory copy. LoadMenuListAsync first reads
 * the stored entry and reuses it only when its vendor, facility and cache minutes match the
 * current ones. Otherwise it takes the facility's own menu list or calls the API, filters the
 * result, sorts the product groups and stores it. Results go out both as the return value and
 * through LoadMenuResponse, and failures go through Error. The lookup methods return null or false
 * until a load has filled MenuCached.
 */
using Cylera.Smart.Play.Model;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Services;
using Cylera.Smart.Play.Model.Services.Menus;
using Cylera.Smart.Play.Model.Services.Vendor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Cylera.Smart.Play.Model.Providers;

namespace Cylera.Smart.Play.Services.Menus
{
    public class SmartPlayMenuService : ISmartPlayMenuService
    {
        protected readonly ISmartPlayMenuApiProvider menuApiProvider;
        protected readonly ISmartPlayVendorService vendorProvider;
        public IGnGeneralProvider GeneralProvider { get; protected set; }
        /// <summary>
        /// Product groups are sorted by their index in this list, compared in lowercase; a name not
        /// listed gets index -1 and so sorts ahead of "specials".
        /// </summary>
        private List<string> _menuOrdering = new List<string>() { "specials", "alcohol", "drinks", "snacks", "food", "other" };

        public SmartPlayMenuService(ISmartPlayMenuApiProvider menuApiProvider, ISmartPlayVendorService vendorProvider, IGnGeneralProvider generalProvider)
        {
            this.menuApiProvider = menuApiProvider ?? throw new ArgumentNullException("menuApiProvider");
            this.vendorProvider = vendorProvider ?? throw new ArgumentNullException("vendorProvider");
            this.GeneralProvider = generalProvider; ;
        }

        public event EventHandler<IList<Menu>> LoadMenuResponse;
        public event EventHandler<Exception> Error;

        #region private
        /// <summary>
        /// The in-memory copy that every lookup reads; each load replaces it, and it stays null
        /// after a failed fresh load.
        /// </summary>
        private MenuCached MenuCached { get; set; }
        private readonly string menuCacheKey = "menuCacheKey";
        #endregion

        public void LoadMenuList()
        {
            // Fire-and-forget: the menus reach callers only through LoadMenuResponse, while a
            // fault is unwrapped from its AggregateException and sent to Error.
            Task.Run(LoadMenuListAsync).ContinueWith(t => HandleError(t.Exception?.GetBaseException()), TaskContinuationOptions.OnlyOnFaulted);
        }

        public async Task<IList<Menu>> LoadMenuListAsync()
        {
            //First we try to get the cached Menu
            this.MenuCached = await LoadCachedMenu();

            //If it is diferent that correspond with the new menu ,or the cached date is expirated, we retrive the new menu
            if (this.MenuCached == null || this.MenuCached.VendorId != this.vendorProvider.ActiveVendor.VendorId
                || this.MenuCached.FacilityId != this.vendorProvider.ActiveFacility.ID
                || this.MenuCached.Time != GeneralProvider.MenuCacheTimeMinutes)
            {
                // Reached when nothing is stored or the stored entry was built for another vendor,
                // facility or cache-minutes setting; clearing it first keeps a failed load from
                // leaving the old menus visible.
                this.MenuCached = null;
                // A non-empty menu list already held by the facility is wrapped as a response and
                // used without calling the API.
                var menus = vendorProvider.ActiveFacility.CachedMenu?.Count > 0 ? await Task.FromResult(new Cylera.Mobile.Services.Common.Models.HttpQueryResponse<IList<Menu>>(vendorProvider.ActiveFacility.CachedMenu)) : await menuApiProvider.GetMenuByLocationAsync(vendorProvider.ActiveVendor.VendorId, vendorProvider.ActiveFacility.ID);
                if(menus.Success && menus.Result?.Count > 0)
                {
                    IList<Menu> validMenus = MenuUtil.GetValidMenus(menus.Result);

                    // If filtering leaves no menus, the load fails the same way as an empty
                    // response does.
                    if (validMenus?.Count > 0)
                    {
                        this.MenuCached = new MenuCached
                        {
                            Menus = validMenus,
                            FacilityId = vendorProvider.ActiveFacility.ID,
                            VendorId = vendorProvider.ActiveVendor.VendorId,
                            Time = GeneralProvider.MenuCacheTimeMinutes
                        };
                        foreach (var menu in MenuCached.Menus)
                        {
                            menu.ProductGroups = menu.ProductGroups.OrderBy(pg => _menuOrdering.IndexOf(pg.Name.ToLower())).ToList();
                        }
                        // The sorted menus are stored, so a later cache hit returns them already
                        // ordered.
                        SaveMenuOnCache(this.MenuCached);
                    }
                    else
                    {
                        HandleError(menus.Error);

                        return null;
                    }
                    
                }
                else
                {
                    HandleError(menus.Error);

                    return null;
                }
            }

            // Raised for both cache hits and fresh loads; the failure paths return before this
            // line and never raise it.
            LoadMenuResponse?.Invoke(this, MenuCached?.Menus);
            return MenuCached?.Menus;
        }

        public IList<Menu> GetMenus()
        {
            if (MenuCached?.Menus == null)
            {
                // The error is reported, but the method does not throw and still returns null.
                HandleError(new Exception("Load menus firts"));
            }

            return MenuCached?.Menus;
        }

        public IList<ProductGroup> GetProductGroupList(string menuId)
        {
            // Takes the first menu with a matching id; returns null when nothing is loaded or the
            // id is unknown.
            return MenuCached?.Menus?.Where(m => m.Id == menuId).FirstOrDefault()?.ProductGroups;
        }

        public IList<Product> GetProductList(string menuId, string productGroupId)
        {
            return MenuCached?.Menus?.Where(m => m.Id == menuId).FirstOrDefault()?.ProductGroups?.Where(g => g.Id == productGroupId).FirstOrDefault()?.Products;
        }

        public bool ExistProduct(string id)
        {
            // Matches against product variant ids rather than product ids, skips null collections,
            // and gives false when no menus are loaded.
            return MenuCached?.Menus?.Where(x => x.ProductGroups != null).SelectMany(x => x.ProductGroups).Where(x => x.Products != null).SelectMany(x => x.Products).Where(x => x.ProductVariants != null).SelectMany(x => x.ProductVariants).Where(x => x.Id == id).Any() ?? false;
        }

        /// <summary>
        /// Reports a failure to the Error subscribers.
        /// </summary>
        public virtual void HandleError(Exception ex)
        {
            Error?.Invoke(this, ex);
        }

        #region protected
        protected virtual async Task<MenuCached> LoadCachedMenu()
        {
            // The factory returns null, so a missing or expired entry comes back as null and
            // forces a fresh load.
            return await Akavache.JsonSerializationMixin.GetOrCreateObject<MenuCached>(Akavache.BlobCache.LocalMachine, menuCacheKey, () =>
            {
                return null;
            });
        }

        protected virtual void SaveMenuOnCache(MenuCached menu)
        {
            // The entry expires MenuCacheTimeMinutes from now; for example, 30 gives a TimeSpan of
            // 0h 30m 0s.
            Akavache.RelativeTimeMixin.InsertObject<MenuCached>(Akavache.BlobCache.LocalMachine, menuCacheKey, menu, new TimeSpan(0, GeneralProvider.MenuCacheTimeMinutes, 0));
        }

        #endregion

        public void InvalidateCache()
        {
            // Drops only the stored entry; the in-memory MenuCached stays in place until the next
            // load replaces it.
            Akavache.BlobCache.LocalMachine.Invalidate(menuCacheKey);
        }
    }
}
