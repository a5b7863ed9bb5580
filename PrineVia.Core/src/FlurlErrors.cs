/*
 * Models a nested JSON error body: a numeric code plus a message that holds a language and a text.
 */
namespace PrineVia.Core;

public class Message
{
    public string? lang { get; set; }
    public string? value { get; set; }
}

public class Error
{
    public int code { get; set; }
    public Message? message { get; set; }
}

public class HanaSapError
{
    public Error? error { get; set; }
}
