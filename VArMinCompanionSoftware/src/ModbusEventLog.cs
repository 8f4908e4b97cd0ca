/*
 * Holds one event record as plain integer fields for its type, date and time, next to an
 * enumeration of event codes; nothing here ties RecordType to that enum or range-checks the date
 * and time values.
 */
using System;

namespace VAr_Min_Companion_Software
{
    public class ModbusEventLog
    {
        /// <summary>
        /// Members take default values in declaration order, Voltage 0 through Manual 15, so
        /// inserting or reordering members shifts every later code.
        /// </summary>
        public enum EventCode_t
        {
            Voltage,
            Current,
            Power,
            ReactivePower,
            Frequency,
            Temperature,
            Date,
            Time,
            DayOfWeek,
            VoltageWithCorrection,
            Reserved1,
            Reserved2,
            External,
            RemoteFromMaster,
            RemoteFromLaptop,
            Manual,
        };

        public int RecordType;
        public int RecordDateYear;
        public int RecordDateMonth;
        public int RecordDateDays;
        public int RecordTimeHours;
        public int RecordTimeMinutes;
        public int RecordTimeSeconds;





    }
}
