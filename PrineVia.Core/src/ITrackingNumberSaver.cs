/*
 * Set DocEntry and TrackingNumber before calling SaveTrackingNumber, which takes no arguments.
 */
using System.Threading.Tasks;
namespace PrineVia.Core;

public interface ITrackingNumberSaver
{
    public int DocEntry { get; set; }
    public string TrackingNumber { get; set; }
    
    Task SaveTrackingNumber();
}
