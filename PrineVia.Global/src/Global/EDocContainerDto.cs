/*
 * Holds one electronic document's data as settable properties with no logic of its own: a document
 * type and participant fields, then document, mail, partner, accounting, project, batch and
 * article fields, plus a status that starts with a fixed value.
 */
using System;

namespace PrineVia.Global
{
    public class EDocContainerDto
    {

        /// <summary>
        /// None of these four properties is checked or derived here; whatever the caller assigns is
        /// carried as is.
        /// </summary>
        public EdocTypeEnum EDocType { get; set; }
        public string ParticipantId { get; set; }
        public string SharedSecret { get; set; }
        public string ParticipantPartnerId { get; set; }

        /// <summary>
        /// Id is a plain int, so an unassigned object reports 0 rather than null, unlike the
        /// nullable numbers below.
        /// </summary>
        public int Id { get; set; }
        public string Fulltext { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Fileextension { get; set; }
        /// <summary>
        /// Nullable numbers and dates such as this one stay null until set, so null means "not
        /// given" and stays distinct from 0.
        /// </summary>
        public int? Versioncount { get; set; }
        public string Barcode { get; set; }
        public string ObjType { get; set; }
        public string ObjTypeDesc { get; set; }
        public DateTime? Voucherdate { get; set; }
        public string Vouchernumber { get; set; }
        public string NumAtCard { get; set; }
        public string Mailfrom { get; set; }
        public string Mailto { get; set; }
        public string Mailcc { get; set; }
        public string Mailbcc { get; set; }
        public string Mailsubject { get; set; }
        public string Mailmessageid { get; set; }
        public DateTime? Mailsenddate { get; set; }
        public string PartnerNr { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Adresse1 { get; set; }
        public string Adresse2 { get; set; }
        public string Plz { get; set; }
        public string Ort { get; set; }
        public string Land { get; set; }
        public string IBAN { get; set; }
        public string UID { get; set; }
        public string MandantNr { get; set; }
        public string Nummer { get; set; }
        public string ESR { get; set; }
        public int? Jahr { get; set; }
        public string Konto { get; set; }
        public int? Freigabestufe { get; set; }
        public string Zahlungsart { get; set; }
        public DateTime? Zahlungsdatum { get; set; }
        public string Bank { get; set; }
        public string Aufbewahrungsfrist { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidUntil { get; set; }
        public string ProjectNr { get; set; }
        public string ProjectType { get; set; }
        public string ChargenType { get; set; }
        public string ChargenNr { get; set; }
        public string FremdChargenNr { get; set; }
        public DateTime? ChargenDatum { get; set; }
        public string ArtikelArtNr { get; set; }
        public string ArtikelArt { get; set; }
        public string ArtikelNr { get; set; }
        public string ArtikelBezeichnung { get; set; }
        /// <summary>
        /// The only property with an initial value: a new object already carries this status
        /// string, while the other string properties start as null.
        /// </summary>
        public string Status { get; set; } = "1 - eingegangen";

    }
}
