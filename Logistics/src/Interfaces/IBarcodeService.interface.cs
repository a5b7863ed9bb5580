/*
 * Barcode scanning contract: Init with optional context, Scan, plus resume and destroy lifecycle
 * hooks.
 */
namespace Logistics.Interfaces;

public interface IBarcodeService
{
    void Init(object context = null);
    void Scan();
    void OnResume();
    void OnDestroy();
} 
