using System;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Holds the Modbus coil states, one field per coil, using the numbering in the comments.
    /// </summary>
    public class ModbusCoils
    {
        // Coil 40001 - Trip and Close Sequence
        public Boolean CapBankSwitchTripSequence;
        public Boolean CapBankSwitchCloseSequence;

        // Coil 40002 - Operating Mode
        public Boolean OperatingMode;

        // Coil 40003 - Initiate Voltage Monitoring Control Learning
        public Boolean VoltageWithCorrectionLearning;

        // Coil 40004 - Initiate VAr Comp Monitoring Cycle Block
        public Boolean DischargeDelay;

        // Coil 40005 - Initiate Anti-Oscillation Delay Block
        public Boolean AntiOscillateInhibit;

        // Coil 40006 - Return Cap Bank Control From Command To Automatic
        public Boolean ReturnToAuto;

        // Coil 40007 - Set SCADA Protocol For IDC
        public Boolean SCADAProtocol;

        // Coil 40008 - Set The Controller To Default Setings
        public Boolean ClearMemory;

        // Coil 40009 - Reset The Controller
        public Boolean Reset;


    }
}
