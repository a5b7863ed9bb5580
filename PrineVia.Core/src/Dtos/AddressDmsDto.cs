/*
 * Carries a postal address as five plain string fields with no validation.
 */
namespace PrineVia.Core.Dtos;

public class AddressDmsDto
{
    public string City { get; set; }

    public string Country { get; set; }

    public string PostBox { get; set; }

    public string PostalCode { get; set; }

    public string Street { get; set; }
}
