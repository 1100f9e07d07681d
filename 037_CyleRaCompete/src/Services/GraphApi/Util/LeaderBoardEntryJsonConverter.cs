using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyleRa.Compete.Services.GraphApi.Util
{
    /// <summary>
    /// A leaderboard entry comes as the known type its "__type" names, as the data contract
    /// serializer writes it ("IndividualStrokeLeaderBoardEntry:#..."); with no known type it stays
    /// the type asked for.
    /// </summary>
    public class LeaderBoardEntryJsonConverter : JsonConverter<IndividualLeaderBoardEntryBase>
    {
        public override bool CanWrite => false;

        public override IndividualLeaderBoardEntryBase ReadJson(JsonReader reader, Type objectType, IndividualLeaderBoardEntryBase existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            var json = reader.TokenType == JsonToken.Null ? null : JObject.Load(reader);
            var name = ((string)json?["__type"])?.Split(':')[0];
            var known = typeof(IndividualLeaderBoardEntryBase).GetCustomAttributes<KnownTypeAttribute>().Select(x => x.Type);
            var entry = json == null ? null : (IndividualLeaderBoardEntryBase)Activator.CreateInstance(known.FirstOrDefault(x => x.Name == name) ?? objectType);

            // Populate fills the made entry; reading it as an entry again would come back here.
            if (entry != null) serializer.Populate(json.CreateReader(), entry);
            return entry;
        }

        public override void WriteJson(JsonWriter writer, IndividualLeaderBoardEntryBase value, JsonSerializer serializer) => throw new NotSupportedException();
    }
}
