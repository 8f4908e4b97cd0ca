/*
 * Six public boolean flags with no methods or validation; each is false when the class is
 * constructed and is set and read directly.
 */
namespace VAr_Min_Companion_Software
{
    public class ModbusBinaryInputs
    {
        // ADdress 10001
        public bool CapBankSwitchStatus;
        public bool CapBankSwitchLastCommanded;
        public bool PendingOperation;
        public bool AutoManualSwitch;
        public bool SwitchMalfunction;
        public bool CapacitorNeutralCurrent;
    }
}
