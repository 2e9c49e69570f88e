/**
 * Loads the sample code into the main window and lists the samples in its menu.
 */
internal static class SampleLoader
{
	internal static void LoadSample(bool show, Sample sample)
	{
		// In batch mode there is no window to show samples in, so loading does nothing.
		if (App.IsBatchMode)
		{
			return;
		}
		string source, target;
		Samples.GetSourceAndTarget(sample, out source, out target);
		// What an earlier conversion left behind is cleared first, so a sample always converts the
		// same way.
		ConversionSettings.Reset();
		string converted = CodeConverter.Convert(source, true, "");
		if (show)
		{
			AppUI.MainForm.SourceCode = source;
			AppUI.MainForm.ShowConvertedCode(converted);
		}
	}

	internal static void AddSampleMenuItems()
	{
		AppUI.MainForm.AddSampleMenuItem("Attributes", Sample.Attributes);
		AppUI.MainForm.AddSampleMenuItem("Collections", Sample.Collections);
		// The doubled ampersand shows one "&" in a Windows Forms menu label; a single one would
		// mark the next letter as the access key.
		AppUI.MainForm.AddSampleMenuItem("Events && Delegates", Sample.EventsAndDelegates);
		AppUI.MainForm.AddSampleMenuItem("Generic Classes", Sample.GenericClasses);
		AppUI.MainForm.AddSampleMenuItem("Generic Methods", Sample.GenericMethods);
		AppUI.MainForm.AddSampleMenuItem("Inheritance", Sample.Inheritance);
		AppUI.MainForm.AddSampleMenuItem("Operator Overloading", Sample.OperatorOverloading);
		AppUI.MainForm.AddSampleMenuItem("Properties", Sample.Properties);
		AppUI.MainForm.AddSampleMenuItem("Switch Expressions", Sample.SwitchExpressions);
		AppUI.MainForm.AddSampleMenuItem("Type Comparison && Casting", Sample.TypeComparisonAndCasting);
		AppUI.MainForm.AddSampleMenuItem("Unmanaged DLL Access", Sample.UnmanagedDLLAccess);
	}
}
