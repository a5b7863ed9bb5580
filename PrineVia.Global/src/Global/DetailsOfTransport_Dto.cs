/*
 * Holds transport details and a party's bank details, the latter nesting an account holder record
 * and an institution record. Every text form joins its parts and trims only the outer ends.
 */
namespace PrineVia.Global
{
    public class DetailsOfTransport_Dto
    {
        public string CodeQualifier { get; set; }

        public string TransportModeNameCode { get; set; }

        public string TransportMeansDescriptionCode { get; set; }

        public string CarrierIdentifier { get; set; }

        public string CarrierName { get; set; }

        /// <summary>
        /// With every field null the text is "-  ()", because Trim leaves the inner spaces in
        /// place.
        /// </summary>
        public override string ToString() => $"{TransportModeNameCode} - {TransportMeansDescriptionCode} {CarrierName} ({CarrierIdentifier})".Trim();
    }

    public class FinancialInstitutionInformation_Dto
    {
        public string PartyFunctionCode { get; set; }
        
        public AccountHolderIdentification_Dto AccountHolder { get; set; }

        public InstitutionIdentification_Dto Institution { get; set; }

        public class AccountHolderIdentification_Dto
        {
            public string Identifier { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// Null parts become empty, so with both null the result is an empty string.
            /// </summary>
            public override string ToString() => (Identifier + " " + Name).Trim();
        }

        public class InstitutionIdentification_Dto
        {
            public string InstitutionNameCode { get; set; }

            public string IdentificationCode { get; set; }

            public string AgencyCode { get; set; }

            public string InstitutionNameCodeBranch { get; set; }

            public string IdentificationBranchCode { get; set; }

            public string AgencyCodeBranch { get; set; }

            public string InstitutionName { get; set; }

            public string InstitutionNameBranch { get; set; }

            /// <summary>
            /// Only the institution name appears; a null name gives an empty string.
            /// </summary>
            public override string ToString() => (InstitutionName ?? "").Trim();
        }

        /// <summary>
        /// Nested objects print through their own ToString, and null ones print as nothing.
        /// </summary>
        public override string ToString() => $"{PartyFunctionCode} {AccountHolder} {Institution}".Trim();
    }
}
