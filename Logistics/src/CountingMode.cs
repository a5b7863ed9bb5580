/*
 * Two states telling whether an entry is not counted or counted.
 */
namespace Logistics
{
    public enum CountingMode
    {
        NotCounted = 0,
        Counted = 1,
    }
}
