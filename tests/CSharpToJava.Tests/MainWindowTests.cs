using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>The program's main window, as Main creates it.</summary>
public class MainWindowTests
{
	[Fact]
	public void TheMainWindowHasTheSnippetProjectAndFolderTabs()
	{
		using (var window = new frmMain())
		{
			Assert.Equal(new[] { "Snippet", "Project", "Folder" }, window.tabControl.TabPages.Cast<TabPage>().Select(tab => tab.Text));
		}
	}
}
