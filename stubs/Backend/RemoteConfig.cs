// Stand-in for Firebase Remote Config's fetch service (firebaseremoteconfig.googleapis.com), which
// the apps' Remote Config SDK asks for their values: each app's values (by its package) are the
// data file's (Data/remoteconfig.json), answered as the strings the SDK activates; an app with none
// there has no template.
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
    public static class RemoteConfig
    {
        const string Host = "firebaseremoteconfig.googleapis.com";

        static readonly JsonNode data = Hosts.Data ("remoteconfig.json");

        public static void Map (WebApplication app)
        {
            Hosts.For (app, Host).MapPost ("/v1/projects/{project}/namespaces/firebase:fetch", (string project) => {
                if (data [project] is not JsonObject values)
                    return Results.Json (new JsonObject { ["state"] = "NO_TEMPLATE" });
                var entries = new JsonObject ();
                foreach (var value in values)
                    entries [value.Key] = value.Value is JsonValue text ? text.ToString () : value.Value.ToJsonString ();
                return Results.Json (new JsonObject { ["entries"] = entries, ["state"] = "UPDATE" });
            });
        }
    }
}
