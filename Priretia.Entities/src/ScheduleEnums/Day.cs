/*
 * Days of the week numbered from Sunday as 0, one lower than the Settings Day enum, where Sunday
 * is 1.
 */
namespace Priretia.Entities.ScheduleEnums
{
    public enum Day
    {
        Sunday = 0,
        
        Monday = 1,
        
        Tuesday = 2,
        
        Wednesday = 3,
        
        Thursday = 4,
        
        Friday = 5,
        
        Saturday = 6,
        
        Day = 7,
        
        Weekday = 8,

        WeekendDay = 9
    }
}
