/*
 * Marker interface adding no members to IBarcodeService.
 */
namespace Logistics.Interfaces;

public interface IZebraScanner : IBarcodeService
{
}
