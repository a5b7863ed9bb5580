/*
 * Shapes a configuration payload: the root holds _embedded, whose settings array has application
 * entries with settings kept as raw strings.
 */
namespace Logistics.Models;

public class ConfigDto
{
    public _embedded _embedded { get; set; }
}

public class _embedded
{
    public Settings[] settings { get; set; }
}

public class Settings
{
    public string applicationName { get; set; }
    public string identification { get; set; }
    public string tenantName { get; set; }
    public string applicationSettings { get; set; }
    public int id { get; set; }
}
