using System.Windows.Forms;

/// <summary>
/// The name the custom string replacements control uses for the grid members of Replacements, in
/// their order: columns, rows, save, column widths, defaults of a new row; each member calls the
/// existing one.
/// </summary>
internal static class GridUtil
{
    internal static void LoadStringReplacementsFromResources(DataGridView grid) { Replacements.CreateStringReplacementsList(grid); }
    internal static void SetColumnHeaders(DataGridView grid) { Replacements.DisplayReplacementTermsInGrid(grid); }
    internal static bool SaveStringReplacementsToFile(DataGridView grid) { return Replacements.CheckRegexValidityAndSaveReplacementTermsList(grid); }
    internal static void LoadStringReplacementsFromFile(DataGridView grid) { Replacements.SaveColumnWidthValues(grid); }
    internal static void SelectRow(DataGridView grid, int row) { Replacements.SetDefaultRowValues(grid, row); }
}
