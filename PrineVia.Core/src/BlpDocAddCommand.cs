/*
 * Request for the BlpDocAdd route, with a batch size of 10 documents and Docuvita storage by
 * default.
 */
using PrineVia.Global;
using PrineVia.Standalone;
using Newtonsoft.Json;

namespace PrineVia.Core
{
    public class BlpDocAddCommand : CommandBase
    {
        public const string Route = "api/DMS/BlpDocAdd";

        public override string ApiRoute => Route;

        public int DocumentCount { get; set; } = 10;

        public bool AlwaysUseBank { get; set; }

        public bool CreateNewBank { get; set; }

        public DocumentStorageEnum DocumentStorage { get; set; } = DocumentStorageEnum.Docuvita;

        public bool BookCompleteDocuments { get; set; }

        public string AdditionalUserName { get; set; }

        /// <summary>
        /// Create sets nothing, so every field keeps its default: 10 documents, Docuvita, all
        /// switches false and no additional user name.
        /// </summary>
        public static BlpDocAddCommand Create() => new BlpDocAddCommand();
    }
}
