/*
 * Gives each find-and-replace grid column an index, from ActiveColumn at 0 through
 * MatchInStringLiteralsColumn at 8.
 */
using System.Windows.Forms;





internal enum FindReplaceGridColumns
{
	ActiveColumn,
	RegexColumn,
	FindTextColumn,
	ReplacementTextColumn,
	TimingColumn,
	MatchCaseColumn,
	MatchWholeWordColumn,
	MatchInCommentsColumn,
	MatchInStringLiteralsColumn
}
