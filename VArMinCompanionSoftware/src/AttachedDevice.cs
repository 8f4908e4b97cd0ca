/*
 * Declares a public class with no members, so instances hold no state.
 */
namespace VAr_Min_Companion_Software
{
    public class AttachedDevice
    {

    }
}
