/*
 * Extends the inherited contact information with one communication object.
 */
namespace PrineVia.Global
{
    public class Contact_Dto : ContactInformation_Dto
    {
        public ContactCommunication_Dto Communication { get; set; }
    }
}
