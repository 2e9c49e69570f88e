/// <summary>
/// Raised by the menu and toolbar control when one of its items is chosen.
/// </summary>
internal delegate void ToolStripButtonClickedEventHandler();
