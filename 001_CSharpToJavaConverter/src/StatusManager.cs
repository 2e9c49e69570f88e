/// <summary>
/// The program's busy state under the name SystemReferencer uses: the busy flag of Globals and the
/// wait cursor of BusyCursor.
/// </summary>
internal sealed class StatusManager
{
    internal static readonly StatusManager Instance = new StatusManager();

    internal void SetStatus(bool busy, string message, bool refresh)
    {
        Globals.IsBusy = busy;
        if (busy)
        {
            BusyCursor.Add();
        }
        else
        {
            BusyCursor.Remove();
        }
    }
}
