/*
 * Carries a package type as an integer code with its display name.
 */
namespace PrineVia.Core;

public class PackageDto
{
    public int PackageCode { get; set; }
    public string PackageName { get; set; }
}
