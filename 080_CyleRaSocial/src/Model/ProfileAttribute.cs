/*
 * A named string value attached to a profile, serialized with Name under the wire name
 * "Description". Typed subclasses read and write the same Value string, and Downcast builds one of
 * them from a plain instance.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model {
    [DataContract]
    public class ProfileAttribute
    {
        #region auto-generated properties and backing fields
        [DataMember(Name ="Description")]
        public string Name {get; set;}
        [DataMember]
        public string Value { get; set; }
        #endregion
        
        #region utility methods
        /// <summary>
        /// Creates a new T and copies Name and Value into it; the result is a separate object, so
        /// changes to it do not reach the source instance.
        /// </summary>
        public virtual T Downcast<T>() where T:ProfileAttribute, new()
        {
            var profileAttribute = new T();
            profileAttribute.Name = Name;
            profileAttribute.Value = Value;
            return profileAttribute;
        }
        #endregion
    }
}
