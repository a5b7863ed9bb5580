/*
 * Response type for quotation creation; it has no members beyond SingleResponse<string>.
 */
using PrineVia.Core;

namespace PrineVia.Core;

public class QuotationAddResponse : SingleResponse<string>
{
}
