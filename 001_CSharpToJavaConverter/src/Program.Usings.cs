using System.Collections.Generic;

/// <summary>
/// The using directives of the file being converted, as AssemblyInventory reads them (z_a1038's
/// lists, which the type scans of z_a1309 fill).
/// </summary>
internal static partial class Program
{
	internal static List<List<string>> Usings => z_a1038.z_a1051;
}
