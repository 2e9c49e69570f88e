/*
 * Holds start and end offsets for a source text and a target text, with -1 marking an unset
 * position. Copy returns a separate instance with the same four values, and HasSource and
 * HasTarget report whether a side has any position set.
 */
using System.Windows.Forms;

internal class PositionRange
{
    public int SourceStart = -1;
    public int SourceEnd = -1;
    public int TargetStart = -1;
    public int TargetEnd = -1;
    public PositionRange()
    {
    }
    public PositionRange(int sourceStart, int sourceEnd, int targetStart, int targetEnd)
    {
        this.SourceStart = sourceStart;
        this.SourceEnd = sourceEnd;
        this.TargetStart = targetStart;
        this.TargetEnd = targetEnd;
    }
    public PositionRange Copy
    {
        get
        {
            PositionRange e = new PositionRange();
            e.SourceStart = SourceStart;
            e.SourceEnd = SourceEnd;
            e.TargetStart = TargetStart;
            e.TargetEnd = TargetEnd;
            return e;
        }
    }
    internal bool HasSource
    {
        get
        {
            // Either end alone is enough, so a range with only SourceEnd = 5 set still has a
            // source.
            return ((SourceStart > -1) || (SourceEnd > -1));
        }
    }
    internal bool HasTarget
    {
        get
        {
            return ((TargetStart > -1) || (TargetEnd > -1));
        }
    }
}
