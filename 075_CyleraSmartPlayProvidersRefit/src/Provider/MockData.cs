/*
 * Loads JSON files embedded in this assembly as manifest resources and deserializes them with
 * Json.NET into menu and invoice objects. Both loaders pass a full resource name to GetText.
 */
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Newtonsoft.Json;
using CyleRa.SmartPlay.WebApi.Contracts;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Cylera.Smart.Play.Providers.Refit.Provider
{
    public static class MockData
    {
        /// <summary>
        /// Returns the Menus list from the wrapper, or null when the JSON deserializes to null.
        /// </summary>
        public static IList<Menu> GenMenu()
        {
            var resourceName = $"Cylera.Smart.Play.Providers.Refit.Provider._MockData.menuData2.json";

            var data = GetText(resourceName);

            var menuList = JsonConvert.DeserializeObject<Cylera.Smart.Play.Model.DataContracts.Wrapper.MenuWrapper>(data);

            return menuList?.Menus;
        }


        public static CreatesInvoiceResponse GetInvoice()
        {
            var resourceName = $"Cylera.Smart.Play.Providers.Refit.Provider._MockData.createInvoiceResponse.json";
            var data = GetText(resourceName);
            var response = JsonConvert.DeserializeObject<CreatesInvoiceResponse>(data);
            return response;
        }

        /// <summary>
        /// The name must match an embedded resource name exactly; otherwise the stream is null and
        /// the StreamReader constructor throws.
        /// </summary>
        public static string GetText(string name)
        {
            var assembly = typeof(MockData).GetTypeInfo().Assembly;

            var res = assembly.GetManifestResourceNames();

            var stream = assembly.GetManifestResourceStream(name);

            var text = string.Empty;

            using (var reader = new System.IO.StreamReader(stream))
            {
                text = reader.ReadToEnd();
            }

            return text;
        }
    }
}
