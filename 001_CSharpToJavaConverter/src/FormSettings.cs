using System.Windows.Forms;

/// <summary>
/// The name the type and member replacements form uses for the window state members of
/// WindowSettings; each member calls the existing one.
/// </summary>
internal static class FormSettings
{
    internal static void RestoreFormState(Form form) { WindowSettings.RestoreWindow(form); }
    internal static void SaveFormState(Form form) { WindowSettings.SaveWindow(form); }
}
