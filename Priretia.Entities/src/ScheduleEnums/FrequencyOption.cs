/*
 * Schedule options numbered from 0, so Interval is the default value of this enum.
 */
namespace Priretia.Entities.ScheduleEnums
{
    public enum FrequencyOption
    {
        Interval = 0,

        EveryWeekday = 1,
        
        Ordinal = 2,
        
        Relative = 3
    }
}
