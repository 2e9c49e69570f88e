/*
 * Holds one piece of source text tagged with a segment kind, and appends that text to a builder
 * only when it is not empty.
 */
using System.Linq;
using System.Text;

namespace Prototype1.Symbols
{
    internal class CodeSegment
    {
        internal SegmentKind Kind;
        internal string Text;
        internal void AppendTo(StringBuilder builder)
        {
            if (Text.Length > 0)
            {
                builder.Append(Text);
            }
        }
    }
}
