/*
 * Tests whether two doubles are nearly equal within an absolute-or-relative tolerance.
 */
namespace PrineVia.Global;

public static class DoubleExtensions
{
    public static bool AlmostEqual(this double double1, double double2, double tolerance = 0.000001)
    {
        if (double1 == double2) return true;
        double difference = Math.Abs(double1 - double2);
        double double1Abs = Math.Abs(double1);
        double double2Abs = Math.Abs(double2);
        double maximum = double1Abs > double2Abs ? double1Abs : double2Abs;
        // With the default tolerance, 1000000 and 1000000.5 differ by 0.5, which is below the
        // bound of about 1.0, so they match.
        return difference < Math.Max(tolerance, maximum * tolerance);
    }
}
