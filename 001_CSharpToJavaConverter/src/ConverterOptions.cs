/*
 * Holds shared converter settings: a notice, a header and a name-preservation flag.
 */
using System.Windows;
using System.Windows.Forms;

partial class ConverterOptions
{
    internal string CopyrightNotice = "Example Code Tools -  www.codetools.example";
    internal string Header = "";
    internal bool PreserveFullNames;
}
