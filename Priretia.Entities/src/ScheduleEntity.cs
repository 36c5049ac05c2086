/*
 * Describes when a job runs: a frequency with an interval and an option, a date window, a daily
 * time window, a repeat delay, and calendar details made up of a month, an ordinal day, a
 * relation, a relative day and a list of days. The fields follow the properties and carry defaults
 * that leave an unset schedule covering every date and the whole day.
 */
using System;
using System.Collections.Generic;

namespace Priretia.Entities
{
    /// <summary>
    /// Provides the Schedule data for a Job.
    /// </summary>
    public class ScheduleEntity
    {
        #region Constructors

        #endregion

        public TimeSpan RepeatDelay
        {
            get { return _repeatDelay; }
            set { _repeatDelay = value; }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public TimeSpan EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public TimeSpan StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        public ScheduleEnums.Frequency Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        public int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        public ScheduleEnums.FrequencyOption FrequencyOption
        {
            get { return _frequencyOption; }
            set { _frequencyOption = value; }
        }

        public ScheduleEnums.Month Month
        {
            get { return _month; }
            set { _month = value; }
        }

        public int OrdinalDay
        {
            get { return _ordinalDay; }
            set { _ordinalDay = value; }
        }

        public ScheduleEnums.Relation Relation
        {
            get { return _relation; }
            set { _relation = value; }
        }

        public ScheduleEnums.Day RelativeDay
        {
            get { return _relativeDay; }
            set { _relativeDay = value; }
        }


        public List<ScheduleEnums.Day> Days
        {
            get { return _days; }
            set { _days = value; }
        }

        /// <summary>
        /// Starts as an empty list and stays non-null unless a caller assigns null.
        /// </summary>
        private List<ScheduleEnums.Day> _days = new List<ScheduleEnums.Day>();
        private ScheduleEnums.Day _relativeDay = ScheduleEnums.Day.Monday;
        /// <summary>
        /// Ordinal day and interval start at 1 rather than 0.
        /// </summary>
        private int _ordinalDay = 1;
        private ScheduleEnums.Month _month = ScheduleEnums.Month.January;
        private int _interval = 1;
        /// <summary>
        /// The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so the
        /// default start and end times span a full day, from 00:00:00.000 to 23:59:59.999.
        /// </summary>
        private TimeSpan _startTime = new TimeSpan(0, 0, 0, 0, 0);
        private TimeSpan _endTime = new TimeSpan(0, 23, 59, 59, 999);
        /// <summary>
        /// MinValue through MaxValue leaves the date range unbounded until a caller narrows it.
        /// </summary>
        private DateTime _endDate = DateTime.MaxValue;
        private DateTime _startDate = DateTime.MinValue;
        /// <summary>
        /// A zero TimeSpan, so there is no delay between repeats unless one is set.
        /// </summary>
        private TimeSpan _repeatDelay = new TimeSpan(0);
        /// <summary>
        /// These three enums start at their zero value.
        /// </summary>
        private ScheduleEnums.Relation _relation;
        private ScheduleEnums.FrequencyOption _frequencyOption;
        private ScheduleEnums.Frequency _frequency;
    }
}
