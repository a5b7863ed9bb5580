/*
 * Plain exception type that carries only an optional message.
 */
namespace PrineVia.Global.ZUGFeRD
{
    public class IllegalStreamException : Exception
    {
        public IllegalStreamException(string message = "") : base(message)
        {
        }
    }
}
