/// <summary>
/// A parameterless notification, raised by the Snippet pane and by the main window for its edit
/// commands.
/// </summary>
internal delegate void ParametrizedDelegate();
