/*
 * Data-contract record naming a provider, with a free-text description and a flag saying whether
 * it is enabled.
 */
namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA
{
	using System.Runtime.Serialization;

	[DataContract]
    public class GPAProvider
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }
    }
}
