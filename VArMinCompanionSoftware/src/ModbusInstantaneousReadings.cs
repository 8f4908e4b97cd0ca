/*
 * Groups device readings as public fields with no behavior: 16-bit firmware numbers, temperatures
 * and pending timers, single-precision floats for the electrical quantities, and a 32-bit
 * switch-operation count. Changing a field's type changes the range it can hold.
 */
using System;

namespace VAr_Min_Companion_Software
{
    public class ModbusInstantaneousReadings
    {
        // FirmwareVersion
        public Int16 FirmwareVersion;
        public Int16 FirmwareRevision;
        public float SecondaryVoltage_1phase;
        public float VoltageWithCorrection_1phase;
        public float Current_1phase;
        public float kW_1phaseX3;
        public float kVAr_1phaseX3;
        public float kVA_1phaseX3;
        public float PowerFactor_1phase;
        public float PhaseAngle_1phase;
        public float NeutralCurrent;
        public float Frequency;
        public float PrimaryVoltage;
        public Int16 AmbientTemperature;
        public Int16 IndoorTemperature;
        /// <summary>
        /// Int32 lets this count go past 32767, the Int16 limit of the neighbouring fields.
        /// </summary>
        public Int32 NumberOfSwitchOperations;
        public Int16 AntiOscillatePendingTimer;
        public Int16 DischargePendingTimer;
        public Int16 OpDelayPendingTimer;
    }
}
