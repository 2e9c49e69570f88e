/*
 * Bundles the constructor's content, keys, operators and symbol lists into internal fields for
 * code in the same assembly.
 */
using System.Collections.Generic;

class CSharp
{
    internal string strContent;
    internal string strKeys;
    internal string strOperators;
    internal List<List<string>> listSymbols;
    internal CSharp(string content, string keys, string operators, List<List<string>> symbols)
    {
        this.strContent = content;
        this.strKeys = keys;
        this.strOperators = operators;
        // Only the list reference is stored, so the caller's later edits to the list appear here.
        this.listSymbols = symbols;
    }
}
