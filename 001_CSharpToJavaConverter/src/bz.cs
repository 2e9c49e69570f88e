using System.Windows.Forms;

/// <summary>
/// The obfuscated build's dialog helpers: the window that owns the dialogs, a message, and the
/// file dialogs that TorbeLio's backup uses. A file dialog gives the chosen path, or an empty
/// string when it is cancelled.
/// </summary>
internal static class bz
{
    internal static IWin32Window apy() => Program.MainForm;

    internal static void apy(string message)
    {
        MessageBox.Show(bz.apy(), message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    internal static string apy(string title, string initialDirectory, string defaultExtension, string filter, string fileName, IWin32Window owner)
    {
        using (SaveFileDialog dialog = new SaveFileDialog())
        {
            return bz.ShowFileDialog(dialog, title, initialDirectory, defaultExtension, filter, fileName, owner);
        }
    }

    internal static string apz(string title, string initialDirectory, string defaultExtension, string filter, string fileName, IWin32Window owner)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            return bz.ShowFileDialog(dialog, title, initialDirectory, defaultExtension, filter, fileName, owner);
        }
    }

    /// <summary>
    /// Empty arguments keep the dialog's defaults; with an extension and no filter the dialog lists
    /// the files with that extension and all files.
    /// </summary>
    private static string ShowFileDialog(FileDialog dialog, string title, string initialDirectory, string defaultExtension, string filter, string fileName, IWin32Window owner)
    {
        dialog.Title = title;
        dialog.InitialDirectory = initialDirectory;
        dialog.FileName = fileName;
        dialog.RestoreDirectory = true;
        if (defaultExtension.Length > 0)
        {
            dialog.DefaultExt = defaultExtension;
            dialog.AddExtension = true;
        }
        if (filter.Length > 0)
        {
            dialog.Filter = filter;
        }
        else if (defaultExtension.Length > 0)
        {
            dialog.Filter = "*" + defaultExtension + "|*" + defaultExtension + "|All Files (*.*)|*.*";
        }
        if (dialog.ShowDialog(owner) == DialogResult.OK)
        {
            return dialog.FileName;
        }
        return string.Empty;
    }
}
