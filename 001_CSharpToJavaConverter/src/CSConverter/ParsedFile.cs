/*
 * Holds one parsed file: the path and conversion context given to the constructor, the root syntax
 * node, a node list that starts empty, and the parse errors.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CSConverter
{
    class ParsedFile
    {
        internal string FilePath;
        internal SyntaxNode RootNode;
        internal ConversionContext Context;
        internal List<SyntaxNode> Nodes = new List<SyntaxNode>();
        /// <summary>
        /// Unlike Nodes, this list is not created here and stays null until it is assigned.
        /// </summary>
        internal List<ParseError> Errors;

        internal ParsedFile(string filePath, ConversionContext context)
        {
            this.FilePath = filePath;
            this.Context = context;
        }
    }
}
