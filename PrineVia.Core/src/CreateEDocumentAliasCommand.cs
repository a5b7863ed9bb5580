/*
 * Builds a request for the alias route from an object id and an EDocContainerDtoV2 by copying the
 * container's participant, description, object type, voucher, validity, name, file name and
 * category fields one to one.
 */
using PrineVia.Global;
using System;

namespace PrineVia.Core
{
    public class CreateEDocumentAliasCommand : CommandBase
    {
        public const string Route = "api/ZalraRia/CreateEDocumentAlias";

        public override string ApiRoute => Route;

        public string ObjectId { get; set; }

        public string ParticipantId { get; set; }

        public string Description { get; set; }

        public string ObjType { get; set; }

        public string ObjTypeDesc { get; set; }

        public DateTime? Voucherdate { get; set; }

        public string Vouchernumber { get; set; }

        public string NumAtCard { get; set; }

        public DateTime? ValidFrom { get; set; }

        public DateTime? ValidUntil { get; set; }

        public string DocumentName { get; set; }

        public string FileName { get; set; }

        public string DocumentCategory { get; set; }

        /// <summary>
        /// Create reads the container at once, so a null container throws a NullReferenceException.
        /// The copied values are strings and nullable DateTimes, so later edits to the container do
        /// not change the command. Voucherdate, ValidFrom and ValidUntil stay null when the
        /// container leaves them unset.
        /// </summary>
        public static CreateEDocumentAliasCommand Create(string objectId, EDocContainerDtoV2 container) => new CreateEDocumentAliasCommand()
        {
            ObjectId = objectId,
            ParticipantId = container.ParticipantId,
            Description = container.Description,
            ObjType = container.ObjType,
            ObjTypeDesc = container.ObjTypeDesc,
            Voucherdate = container.Voucherdate,
            Vouchernumber = container.Vouchernumber,
            NumAtCard = container.NumAtCard,
            ValidFrom = container.ValidFrom,
            ValidUntil = container.ValidUntil,
            DocumentName = container.DocumentName,
            FileName = container.FileName,
            DocumentCategory = container.DocumentCategory
        };
    }
}
