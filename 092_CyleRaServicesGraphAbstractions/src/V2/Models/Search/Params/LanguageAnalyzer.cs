namespace CyleRa.Services.Graph.Abstractions.V2.Models.Search.Params
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents one of many specialized text analyzers.
    /// Reference these values when enumerating language analyzers: <see href="https://learn.microsoft.com/en-us/dotnet/api/microsoft.azure.search.models.languages" /> and <see href="https://learn.microsoft.com/en-us/azure/search/index-add-language-analyzers?toc=%2Fazure%2Fsearch%2Ftoc.json&bc=%2Fazure%2Fsearch%2Fbreadcrumb%2Ftoc.json#list-of-language-analyzers" />.
    /// </summary>
    [DataContract]
    public enum LanguageAnalyzer : byte
    {
        /// <summary>
        /// To evaluate Arabic texts.
        /// </summary>
        [EnumMember]
        Arabic = 0,

        /// <summary>
        /// To evaluate English texts.
        /// </summary>
        [EnumMember]
        English = 11,

        /// <summary>
        /// To evaluate French texts.
        /// </summary>
        [EnumMember]
        French = 14,

        /// <summary>
        /// To evaluate German texts.
        /// </summary>
        [EnumMember]
        German = 16,

        /// <summary>
        /// To evaluate Portuguese texts.
        /// </summary>
        [EnumMember]
        Portuguese = 26,

        /// <summary>
        /// To evaluate Spanish texts.
        /// </summary>
        [EnumMember]
        Spanish = 30,
    }
}
