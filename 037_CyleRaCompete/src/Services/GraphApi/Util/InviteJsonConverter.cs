using System;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.CompetitionInvite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Invite;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CyleRa.Compete.Services.GraphApi.Util
{
    /// <summary>
    /// Reads an <see cref="InviteBase"/> as the invite its InviteType names; an unknown type reads
    /// as null.
    /// </summary>
    public class InviteJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(InviteBase);

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;

            var inviteObject = JObject.Load(reader);
            InviteBase invite = inviteObject["InviteType"]?.ToObject<InviteType>() switch
            {
                InviteType.CompeteCompetition => new CompetitionInvite(),
                InviteType.CompeteGroupScoring => new SharedScorecardInvite(),
                InviteType.CompeteGolfOuting => new GolfOutingInvite(),
                _ => null,
            };

            // Populate fills the invite made here; deserializing InviteBase again would come back
            // to this converter.
            if (invite != null) serializer.Populate(inviteObject.CreateReader(), invite);
            return invite;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
    }
}
