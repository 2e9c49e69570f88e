using System.Linq;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono and the tools' child processes are not to run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
