/*
 * Declares one parameterless method for applying a DPI-aware layout.
 */
namespace VAr_Min_Companion_Software.Infrastructure
{
    public interface IDpiAwareLayout
    {
        void ApplyDpiAwareLayout();
    }
}
