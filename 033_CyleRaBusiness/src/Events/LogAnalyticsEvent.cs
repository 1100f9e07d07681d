/*
 * Defines a named analytics event with a flat parameter list and an optional list of item
 * parameter sets, all serializable through DataContract. Builder gathers the top-level values into
 * one ItemParameter keyed by name, and AddItem hands out new ItemParameter objects for the caller
 * to fill. Build copies the top-level values into a list and attaches the items under "items" only
 * when at least one item was added. The public Put overloads accept string, long, double, int,
 * bool and decimal values, and null values and blank keys are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CyleRa.Business.Events
{
    [DataContract]
    public class LogAnalyticsEvent : AnalyticsEvent
    {
        [DataMember]
        public string EventKey { get; set; }
        
        [DataMember]
        public IList<Parameter> Parameters { get; set; }

        [DataMember]
        public string ItemsParameterKey { get; set; }
        
        [DataMember]
        public IList<ItemParameter> ItemParameters { get; set; }

        /// <summary>
        /// The key is required; a null parameter list is accepted and stored as it is.
        /// </summary>
        public LogAnalyticsEvent(string eventkey, IList<Parameter> parameters)
        {
            EventKey = eventkey ?? throw new ArgumentNullException(nameof(eventkey));
            Parameters = parameters;
        }

        /// <summary>
        /// Build calls this. A null key throws, and the item list is stored by reference, not
        /// copied.
        /// </summary>
        public virtual void AddItems(string itemsParameterKey, IList<ItemParameter> itemParameters)
        {
            ItemsParameterKey = itemsParameterKey ?? throw new ArgumentNullException(nameof(itemsParameterKey));
            ItemParameters = itemParameters;
        }

        public class Builder
        {
            protected string eventKey;
            protected ItemParameter parameters;
            protected IList<ItemParameter> items;

            protected virtual string ItemsKey => "items";

            public Builder(string eventKey)
            {
                this.eventKey = eventKey ?? throw new ArgumentNullException(nameof(eventKey));
                parameters = new ItemParameter();
                items = new List<ItemParameter>();
            }

            /// <summary>
            /// The typed public overloads box their value and end here, so every value goes through
            /// ItemParameter's filter for null values and blank keys.
            /// </summary>
            protected virtual Builder Put(string key, object value)
            {
                parameters.Put(key, value);
                return this;
            }

            /// <summary>
            /// The item is returned before it is filled. Values the caller puts on it later still
            /// appear in the built event, because the list holds the same object.
            /// </summary>
            public virtual ItemParameter AddItem()
            {
                var item = new ItemParameter();
                items.Add(item);
                return item;
            }

            public virtual Builder Put(string key, string value)
            {
                return Put(key, (object)value);
            }

            public virtual Builder Put(string key, long value)
            {
                return Put(key, (object)value);
            }

            public virtual Builder Put(string key, double value)
            {
                return Put(key, (object)value);
            }

            public virtual Builder Put(string key, int value)
            {
                return Put(key, (object)value);
            }

            public virtual Builder Put(string key, bool value)
            {
                return Put(key, (object)value);
            }

            public virtual Builder Put(string key, decimal value)
            {
                return Put(key, (object)value);
            }
            
            public virtual LogAnalyticsEvent Build()
            {
                // Values are copied in the dictionary's enumeration order. A key put twice appears
                // once with its last value: for example, Put("a", 1) followed by Put("a", "x")
                // yields a single parameter a = "x".
                var analyticsEvent = new LogAnalyticsEvent(eventKey, parameters.Values.Select(x => x.Value).ToList());
                if (items?.Count > 0)
                {
                    // The builder's own list is passed, so items added after Build also show up in
                    // this event.
                    analyticsEvent.AddItems(ItemsKey, items);
                }
                return analyticsEvent;
            }
        }

        public class Parameter
        {
            public string Key { get; set; }

            public object Value { get; set; }
        }

        public class ItemParameter
        {
            public IDictionary<string, Parameter> Values { get; set; }

            public ItemParameter()
            {
                Values = new Dictionary<string, Parameter>();
            }
        
            internal virtual ItemParameter Put(string key, object value)
            {
                if (!string.IsNullOrWhiteSpace(key) && value != null)
                {
                    // Assigning through the indexer overwrites an existing key instead of
                    // throwing. A null string value or a blank key returns without storing
                    // anything.
                    Values[key] = new Parameter {Key = key, Value = value};
                }
                return this;
            }

            public virtual ItemParameter Put(string key, string value)
            {
                return Put(key, (object)value);
            }

            public virtual ItemParameter Put(string key, long value)
            {
                return Put(key, (object)value);
            }

            public virtual ItemParameter Put(string key, double value)
            {
                return Put(key, (object)value);
            }

            public virtual ItemParameter Put(string key, int value)
            {
                return Put(key, (object)value);
            }

            public virtual ItemParameter Put(string key, bool value)
            {
                return Put(key, (object)value);
            }

            public virtual ItemParameter Put(string key, decimal value)
            {
                return Put(key, (object)value);
            }        
        }
    }
}
