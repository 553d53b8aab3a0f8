/*
 * Names seven time units, Second through Year, numbered 0 to 6.
 */
namespace ralroNor
{
    public enum DateInterval : int
    {
       Second,
       Minute,
       Hour,
       Day,
       PreciseDay,
       Month,
       Year
    }

}
