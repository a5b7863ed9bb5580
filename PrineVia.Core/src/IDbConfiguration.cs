/*
 * Contract with one parameterless method named for AutoMapper setup.
 */
namespace PrineVia.Core
{
    public interface IDbConfiguration
    {
        void AutoMapperConfig();
    }
}
