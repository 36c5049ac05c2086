/*
 * Ordinal positions First to Fourth as 0 to 3, with Last as 4.
 */
namespace Priretia.Entities.ScheduleEnums
{
    public enum Relation
    {
        First = 0,

        Second = 1,

        Third = 2,

        Fourth = 3,

        Last = 4
    }
}
