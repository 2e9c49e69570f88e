/// <summary>
/// Enumerates comment kinds (note, warning and to-do), with Note as the default value.
/// </summary>
internal enum CommentTypes
{
	Note,
	Warning,
	ToDo
}
