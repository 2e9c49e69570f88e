/*
 * Holds an enabled flag with a name and value, both initially empty strings.
 */
using System.Windows.Forms;

internal class ConversionEntry
{
	internal bool _enabled;
	internal string _name = "";
	internal string _value = "";
}
