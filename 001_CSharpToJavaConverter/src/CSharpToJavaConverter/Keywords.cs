/*
 * Adds keyword text to the partial Keywords class: the literals instanceof and readonly, plus
 * properties that return the Super, This and New members.
 */
using System;

namespace CSharpToJavaConverter
{
    internal static partial class Keywords
    {
        internal static readonly string InstanceOf = "instanceof";
        internal static readonly string ReadOnly = "readonly";

        internal static string SuperKeyword
        {
            get { return Super; }
        }

        internal static string ThisKeyword
        {
            get { return This; }
        }

        internal static string NewKeyword
        {
            get { return New; }
        }
    }
}

// END OF FILE
