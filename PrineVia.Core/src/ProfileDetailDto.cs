/*
 * Profile data for an account: public identifier, NikName, first and last name, and postal address
 * parts, all as plain strings.
 */
namespace PrineVia.Core;
public class ProfileDetailDto
{
    public string PublicId { get; set; }
    public string NikName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Street1 { get; set; }
    public string Street2 { get; set; }
    public string Zip { get; set; }
    public string City { get; set; }
    public string Region { get; set; }
    public string Country { get; set; }
}
