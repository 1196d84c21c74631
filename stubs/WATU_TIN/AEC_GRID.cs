// Stand-in for Aec_Grid.AEC_GRID, the maker's grid control (a DataGridView with its own members),
// which no registry serves. Written from the callers in WATU_TIN's dialogs: only the members they
// call.
using System.Windows.Forms;

namespace Aec_Grid
{
    public class AEC_GRID : DataGridView
    {
    }
}
