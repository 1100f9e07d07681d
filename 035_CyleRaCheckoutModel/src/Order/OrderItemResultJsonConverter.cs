/*
 * Json.NET converter that reads an order item result's "__type" to pick TeeTimeOrderItemResult,
 * ProductOrderItemResult or the requested type. It then fills that instance from the same JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyleRa.Checkout.Model.Order
{
    /// <summary>
    /// Converter for <see cref="OrderItemResult"/>. This will
    /// interpret the __type="" field into the appropriate type
    /// </summary>
    public class OrderItemResultJsonConverter : JsonConverter
    {
        private static readonly ISet<Type> ConvertibleTypes = new HashSet<Type>
        {
            typeof(OrderItemResult),
            typeof(TeeTimeOrderItemResult),
            typeof(ProductOrderItemResult),
        };

        public override bool CanConvert(Type objectType) => ConvertibleTypes.Contains(objectType);

        public override object ReadJson(JsonReader reader,
            Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            JObject itemObject = JObject.Load(reader);
            // A missing "__type" gives null here, which matches neither constant, so the code
            // falls back to objectType.
            string type = (string)itemObject.Property("__type");

            Type target = null;
            // For example, a TEE_TIME_ORDER_ITEM_TYPE value yields TeeTimeOrderItemResult even
            // when OrderItemResult was requested.
            if (type == OrderItemResult.TEE_TIME_ORDER_ITEM_TYPE)
                target = typeof(TeeTimeOrderItemResult);
            else if (type == OrderItemResult.PRODUCT_ORDER_ITEM_TYPE)
                target = typeof(ProductOrderItemResult);
            else
                target = objectType;

            //All the types here have no constructor, and Json.Net has a fallback for instancing them
            existingValue = serializer.ContractResolver.ResolveContract(target).DefaultCreator();
            // Populates from a new reader over the buffered object, because JObject.Load consumed
            // the original reader.
            serializer.Populate(itemObject.CreateReader(), existingValue);
            return existingValue;
        }

        /// <summary>
        /// JObject.FromObject uses a default serializer, so the passed serializer's settings do not
        /// apply when writing.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            JObject.FromObject(value).WriteTo(writer);
    }
}
