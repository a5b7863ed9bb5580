/*
 * Loads a JSONata expression from a named file and applies it to source JSON, returning an object,
 * a typed T or a string.
 */
namespace PrineVia.Core;

public interface IJsonConverter
{
    Task<string> GetJsonataConvertExpression(string fileName, string basePath = "");
    Task<object> ConvertJsonWithJsonata(object sourceJson, string convertExpression);
    Task<T> ConvertJsonWithJsonata<T>(object sourceJson, string convertExpression);
    Task<string> ConvertJsonWithJsonataToString(object sourceJson, string convertExpression);
}
