/// <summary>
/// The statement record of the block helpers (Program.BlockHelpers.cs): the kind of block a statement opens,
/// kept on a stack while its lines are read. _g336 calls it _g2014.
/// </summary>
internal static class Syntax
{
    internal class StmntAndLine
    {
        internal BlockType stmntType;

        // The _g build's name of the kind.
        internal ref BlockType Copyright_LorriVik_g2010 => ref stmntType;
    }
}
