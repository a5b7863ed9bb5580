/*
 * Declares a single asynchronous step that sets indexes, with no arguments.
 */
namespace PrineVia.Core;

public interface ISetIndex
{
    Task SetIndexAsync();
}
