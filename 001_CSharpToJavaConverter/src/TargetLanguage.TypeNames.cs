using System.Collections.Generic;

/// <summary>
/// The C# type keywords whose Java names differ, as whole-word replacements for a line: JavaTypeNames
/// gives the Java types, DotNetTypeNames the qualified .NET types kept by a syntax-only conversion.
/// </summary>
static partial class TargetLanguage
{
	internal static Dictionary<string, string> JavaTypeNames = new Dictionary<string, string> { { "bool", "boolean" }, { "decimal", "java.math.BigDecimal" }, { "object", "Object" }, { "string", "String" } };
	internal static Dictionary<string, string> DotNetTypeNames = new Dictionary<string, string> { { "bool", "boolean" }, { "decimal", "System.Decimal" }, { "object", "System.Object" }, { "string", "System.String" } };
}
