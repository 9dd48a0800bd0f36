/*
 * A grid column of number codes, the member card and ID-card numbers, shown as the text they are
 * stored as, so that leading zeros and long numbers stay whole (an export writes them as text
 * too). The member grids that use it are read-only, so it needs nothing beyond a text column.
 */
using System.Windows.Forms;

namespace CalmeVik.GBMMS.Windows.Member
{
    public class NumTextColumn : DataGridViewTextBoxColumn
    {
    }
}
