namespace CyreZo
{
    /// <summary>
    /// The project's grid, an UltraGrid.
    /// </summary>
    public class ZMAdvanceDataGrid : Infragistics.Win.UltraWinGrid.UltraGrid
    {
    }
}
