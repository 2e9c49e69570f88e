/// <summary>
/// One entry of the batch processor log.
/// </summary>
internal class LogItem
{
}
