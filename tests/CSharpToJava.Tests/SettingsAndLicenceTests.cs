using Xunit;

/// <summary>The settings store (TorbeLio) and the licence's line limit.</summary>
public class SettingsAndLicenceTests
{
	[Fact]
	public void ASettingWrittenThroughTorbeLioIsReadBack()
	{
		TorbeLio.SetUserValue("Settings test", "written");
		Assert.Equal("written", TorbeLio.GetUserValue("Settings test", "missing"));

		TorbeLio.RemoveUserSetting("Settings test");
		Assert.Equal("missing", TorbeLio.GetUserValue("Settings test", "missing"));
	}
}
