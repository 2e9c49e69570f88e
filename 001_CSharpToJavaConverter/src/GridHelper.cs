using System.Windows.Forms;

/// <summary>
/// Grid column helpers of the message activation control: the columns of ConversionUtilities, with
/// text columns that can be read-only.
/// </summary>
internal static class GridHelper
{
    internal static void AddCheckBoxColumn(DataGridView grid, string header, int width)
    {
        ConversionUtilities.AddCheckBoxColumn(grid, header, width);
    }

    internal static void AddTextBoxColumn(DataGridView grid, string header, int width, int maxInputLength, bool wrap, bool readOnly)
    {
        ConversionUtilities.AddTextBoxColumn(grid, header, width, maxInputLength, wrap);
        grid.Columns[grid.Columns.Count - 1].ReadOnly = readOnly;
    }

    /// <summary>
    /// A wrapped text column grows its rows to show the whole text.
    /// </summary>
    internal static void AddMultiLineTextBoxColumn(DataGridView grid, string header, int width, int maxInputLength, bool wrap, bool readOnly)
    {
        AddTextBoxColumn(grid, header, width, maxInputLength, wrap, readOnly);
        grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
    }
}
