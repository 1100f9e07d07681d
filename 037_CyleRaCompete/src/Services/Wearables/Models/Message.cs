/*
 * Wire message exchanged with a wearable session. It is serialized under lower-case member names,
 * and StringEnumConverter writes Method and Phrase as enum names. The constructor is protected, so
 * code outside builds instances through the nested Builder; each Builder setter changes one
 * Message and returns the builder for chaining.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
namespace CyleRa.Compete.Services.Wearables.Models
{
    [DataContract]
    public class Message
    {
        /// <summary>
        /// Build returns the same instance every time, so calling a setter after Build still
        /// changes the message already returned.
        /// </summary>
        public class Builder
        {
            private Message message = new Message();

            public Message Build()
            {
                return this.message;
            }

            public Message.Builder ConfigureRequest()
            {
                message.Phrase = Phrase.Request;
                // A fresh random non-negative id lets the reply be matched to this request.
                message.RequestId = new Random().Next();
                return this;
            }

            /// <summary>
            /// Copies Method and RequestId from the request so the peer can pair this response with
            /// it. A null request throws here, unlike TryConfigureResponse.
            /// </summary>
            public Builder ConfigureResponse(Message request)
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }
                message.Method = request.Method;
                message.Phrase = Phrase.Response;
                message.RequestId = request.RequestId;
                return this;
            }

            public Message.Builder SetMethod(Method command)
            {
                message.Method = command;
                return this;
            }
            public Message.Builder SetPhrase(Phrase phrase)
            {
                message.Phrase = phrase;
                return this;
            }
            public Message.Builder SetRequestId(int requestId)
            {
                message.RequestId = requestId;
                return this;
            }

            public Message.Builder SetCommand(int command)
            {
                message.Command = command;
                return this;
            }
            public Message.Builder SetCommand<T>(T value) where T: Enum
            {
                // Boxing and then unboxing to int expects the enum's underlying type to be int; an
                // enum value of 3 becomes Command 3.
                message.Command = (int)(object)value;
                return this;
            }

            public Message.Builder SetPayload(string payload)
            {
                message.Payload = payload;
                return this;
            }
            
            public Message.Builder SetPayload<T>(T @object) where T : class
            {
                message.TrySetPayload<T>(@object);
                return this;
            }
        }

        [DataMember(Name = "requestId")]
        public int? RequestId { get; set; }

        [DataMember(Name = "command")]
        public int? Command { get; set; }

        [DataMember(Name = "payload")]
        public string Payload { get; set; } = null;

        [DataMember(Name = "method")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Method Method { get; set; } = Method.UpdateContext;

        [DataMember(Name = "phrase")]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public Phrase Phrase { get; set; } = Phrase.NoReply;

        protected Message() { }
    }
}
