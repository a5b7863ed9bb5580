/*
 * Response whose payload is a single string, carried by the generic SingleResponse base.
 */
namespace PrineVia.Core;
public class InvoiceAddResponse : SingleResponse<string>
{
}
