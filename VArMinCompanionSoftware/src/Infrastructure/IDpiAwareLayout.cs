/*
 * Declares an interface with no members, so implementing it requires no code.
 */
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace VAr_Min_Companion_Software.Infrastructure
{
    public interface IDpiAwareLayout
    {
    }
}
