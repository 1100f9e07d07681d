// Stand-in for the Marketing Cloud SDK's module identities (com.salesforce.marketingcloud.sfmcsdk
// .components.identity) that the course app's subscriber-key provider (043) reads and sets: each
// module's identity keeps its profile id and custom properties for the run; the SDK's identity holds
// the modules' identities (none until a module registers, which never happens here).
using System.Collections.Generic;

namespace Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity
{
    public partial class Identity
    {
        public virtual IDictionary<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.ModuleIdentifier, ModuleIdentity> ModuleIdentities { get; } =
            new Dictionary<global::Com.Salesforce.Marketingcloud.Sfmcsdk.Modules.ModuleIdentifier, ModuleIdentity> ();
    }

    public partial class ModuleIdentity
    {
        public virtual string ProfileId { get; set; }

        public virtual IDictionary<string, global::Java.Lang.Object> CustomProperties { get; } = new Dictionary<string, global::Java.Lang.Object> ();
    }
}
