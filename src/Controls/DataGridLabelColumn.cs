using System.Drawing;
using System.Windows.Forms;

namespace CyreZo
{
    /// <summary>
    /// A DataGrid column that shows its text as a label: its cells are never edited.
    /// </summary>
    public class DataGridLabelColumn : DataGridTextBoxColumn
    {
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
        }
    }
}
