/*
 * Schedule repeat periods, numbered from Daily as 0 up to Yearly as 3.
 */
namespace Priretia.Entities.ScheduleEnums
{
    public enum Frequency
    {
        Daily = 0,

        Weekly = 1,

        Monthly = 2,

        Yearly = 3
    }
}
