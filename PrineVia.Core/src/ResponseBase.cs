/*
 * Status base for responses: ResponseStatus defaults to OK, and IsOK is true only while the status
 * is exactly 200.
 */
using System.Net;

namespace PrineVia.Core;

public class ResponseBase
{
    public HttpStatusCode ResponseStatus { get; set; } = HttpStatusCode.OK;
    public string ResponseMessage { get; set; }
    public bool IsOK => ResponseStatus == HttpStatusCode.OK;
}
