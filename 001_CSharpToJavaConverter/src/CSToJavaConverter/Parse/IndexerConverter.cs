using System.Collections.Generic;
using System.Text;

namespace CSToJavaConverter.Parse
{
    /// <summary>
    /// Rewrites an indexer used on a property whose type is an indexed collection, as Java has no
    /// indexers: "p.Items[i]" becomes "p.getItems().get(i)" and "p.Items[i] = v;" becomes
    /// "p.getItems().set(i, v);". The rewrite stays within the statement, so the lines and output
    /// of the caller are left as they are.
    /// </summary>
    internal static class IndexerConverter
    {
        internal static void Convert(ref string data, string name, ref int pos, bool isIndexed, bool isProperty, List<string> lines, ref int lineIndex, StringBuilder output, string indent, out bool handled)
        {
            handled = false;
            int openIndex = pos + name.Length;
            if (!isIndexed || openIndex >= data.Length || data[openIndex] != '[')
                return;

            int closeIndex = StringHelper.FindClosingBracket(data, openIndex, BracketType.Square);
            if (closeIndex == -1)
                return;

            string index = data.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();
            string access = isProperty ? ConstantData.GetterPrefix + name + "()" : name;
            string rest = data.Substring(closeIndex + 1);
            string trimmedRest = rest.TrimStart();
            // A plain assignment to the element becomes a call of set; "==" is a comparison and
            // reads the element like any other use.
            if (trimmedRest.StartsWith("=") && !trimmedRest.StartsWith("=="))
            {
                string value = trimmedRest.Substring(1).Trim().TrimEnd(';').TrimEnd();
                data = data.Substring(0, pos) + access + ".set(" + index + ", " + value + ");";
            }
            else
            {
                data = data.Substring(0, pos) + access + ".get(" + index + ")" + rest;
            }

            handled = true;
        }
    }
}
