using System.Collections.Generic;

internal class Module
{
	internal string Code;
	internal string FileName;
	internal bool IsGenerated = false;
	internal bool IsModified;

	internal List<ImportStatement> Imports = new List<ImportStatement>();

	internal Module(string code, string fileName, bool isGenerated, bool isModified)
	{
		this.Code = code;
		this.FileName = fileName;
		this.IsGenerated = isGenerated;
		this.IsModified = isModified;
		// Imports are parsed once from the code given here; later changes to Code do not refresh
		// them.
		this.Imports = ImportParser.GetImports(this.Code, this.Code);
	}

	/// <summary>
	/// Leaves Imports as the empty list from its initializer, which Clone then fills.
	/// </summary>
	private Module()
	{
	}

	/// <summary>
	/// This property returns a copy of this particular Module
	/// </summary>
	internal Module Clone
	{
		get
		{
			// create the new object
			Module copy = new Module();

			// add the imports to the list
			if (this.Imports != null && this.Imports.Count > 0)
			{
				// copy the imports to a temp array
				ImportStatement[] importsArray = new ImportStatement[this.Imports.Count];
				// The clone gets its own Imports list, so adding or removing imports on either
				// module does not affect the other.
				this.Imports.CopyTo(importsArray, 0);

				// add temp array to new list
				copy.Imports.AddRange(importsArray);
			}
			copy.IsGenerated = this.IsGenerated;
			copy.Code = this.Code;
			copy.FileName = this.FileName;
			copy.IsModified = this.IsModified;

			//send the source object to the new object
			return copy;
		}
	}
}
