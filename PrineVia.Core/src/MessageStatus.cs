/*
 * Message statuses, including HTTP result codes mapped to 5, 6 and 7.
 */
namespace PrineVia.Core;

public enum MessageStatus
{
    Fehler = 0,
    Warnung = 1,
    OK = 2,
    Information = 3,
    Exist = 4,
    Http_OK_200 = 5,
    Http_BadRequest_400 = 6,
    Http_InternalServerError_500 = 7,
    InProgress = 8
}
