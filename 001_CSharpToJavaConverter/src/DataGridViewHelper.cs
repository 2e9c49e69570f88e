using System.Windows.Forms;

/// <summary>
/// The name the custom string replacements use for the grid column helpers of
/// ConversionUtilities; each member calls the existing one.
/// </summary>
internal static class DataGridViewHelper
{
    internal static void CreateCheckBoxColumn(DataGridView grid, string header, int width) { ConversionUtilities.AddCheckBoxColumn(grid, header, width); }
    internal static void CreateTextColumn(DataGridView grid, string header, int width, int maxInputLength, bool wrap) { ConversionUtilities.AddTextBoxColumn(grid, header, width, maxInputLength, wrap); }
    internal static void CreateComboBoxColumn(DataGridView grid, string header, int width, params string[] items) { ConversionUtilities.AddComboBoxColumn(grid, header, width, items); }
}
