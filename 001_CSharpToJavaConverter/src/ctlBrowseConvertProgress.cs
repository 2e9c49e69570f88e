/*
 * Lets the user pick a source and a target path and shows conversion progress. The browse buttons
 * open a file or folder dialog chosen by the project type given in SetProjectProperties, and start
 * from the typed path or else the last directory stored in the settings. Convert raises
 * ConvertClick so the host runs the conversion and drives the progress UI through
 * InitializeProgressBar, SetPassLabelText, UpdateProgress and HideProgressBar. Cancel only sets
 * the shared cancel flag, and both browse handlers do nothing while the shared converting flag is
 * set.
 */
using System;
using System.IO;
using System.Windows.Forms;

internal partial class ctlBrowseConvertProgress : System.Windows.Forms.UserControl
{

	private bool initialized;
	/// <summary>
	/// Decides whether source browsing opens a project-file dialog or a folder dialog; folder mode
	/// applies until the host sets ProjectType.
	/// </summary>
	private ProjectType m_eProjectType = ProjectType.FolderSource;

	public ctlBrowseConvertProgress()
	{
		//This call is required by the designer.
		InitializeComponent();

		//Add any initialization after the InitializeComponent() call

	}

	//Overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Sets the labels and mode and hides the progress widgets. In non-demo editions the trailing
	/// dots are trimmed from the Browse captions, so "&amp;Browse..." becomes "&amp;Browse".
	/// </summary>
	public void SetProjectProperties(ProjectType eProjectType, string sInitialSourceName, string sInitialTargetName)
	{
		initialized = true;
		if (LicenseState.Edition != Edition.Demo)
		{
		    this.cmdSourceBrowse.Text = this.cmdSourceBrowse.Text.TrimEnd('.');
		    this.cmdTargetBrowse.Text = this.cmdTargetBrowse.Text.TrimEnd('.');
		}

		this.lblSource.Text = sInitialSourceName;
		this.lblTarget.Text = sInitialTargetName;
		this.ProjectType = eProjectType;
		ShowProgressUi(false);
	}

	/// <summary>
	/// Write-only; the mode is read only through the field inside this control.
	/// </summary>
	public ProjectType ProjectType
	{
		set
		{
			this.m_eProjectType = value;
		}
	}

	public string SourceLabelText
	{
		set
		{
			this.lblSource.Text = value;
		}
	}

	private void cmdSourceBrowse_Click(System.Object sender, System.EventArgs e)
	{
		if (CSCONV.modConvert.g_bConverting)
		{
			return;
		}

		var oDialog = new OpenFileDialog();

		//get the initial directory or file...dependent on what's stored in the txtSource
		string sInitialSelection = this.txtSource.Text.Trim();

		// Fallback order for the dialog's start: an existing file in the text box is preselected,
		// an existing folder becomes the start directory, then the last source project directory,
		// then an empty start.
		if (this.m_eProjectType == ProjectType.FileSource)
		{
			if (sInitialSelection.Length > 0 && File.Exists(sInitialSelection))
			{
				oDialog.FileName = sInitialSelection;
			}
			else if (sInitialSelection.Length > 0 && Directory.Exists(sInitialSelection))
			{
				oDialog.InitialDirectory = sInitialSelection;
			}
			else if (gSettings.g_sLastProjectFileDirSource.Length > 0 && Directory.Exists(gSettings.g_sLastProjectFileDirSource))
			{
				oDialog.InitialDirectory = gSettings.g_sLastProjectFileDirSource;
			}
			else
			{
				oDialog.InitialDirectory = "";
			}

			// The patterns *.vb*proj and *.cs*proj match any extension starting with vb or cs and
			// ending in proj. For any other source language no filter, extension or title is set.
			if (CSCONV.modOnDemandFuncs.g_eSourceLanguage == LanguageType.VisualBasic)
			{
				oDialog.DefaultExt = ".vbproj";
				oDialog.Filter = "VB Project Files (*.vbproj)|*.vb*proj";
				oDialog.Title = "Select the VB Project File";
			}
			else if (CSCONV.modOnDemandFuncs.g_eSourceLanguage == LanguageType.CSharpCode)
			{
				oDialog.DefaultExt = ".csproj";
				oDialog.Filter = "C# Project Files (*.csproj)|*.cs*proj";
				oDialog.Title = "Select the C# Project File";
			}

			// RestoreDirectory returns the process's current directory to where it was once the
			// dialog closes, and CheckFileExists rejects names of files that are not there.
			oDialog.RestoreDirectory = true;
			oDialog.CheckFileExists = true;
			oDialog.CheckPathExists = true;
			oDialog.AddExtension = true;
			if (oDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.txtSource.Text = oDialog.FileName;
			}
		}
		else
		{
			// Folder mode tests the typed text only with Directory.Exists, so a file path in the
			// box falls through to the stored directory.
			string sInitialFolder = null;
			if (sInitialSelection.Length > 0 && Directory.Exists(sInitialSelection))
			{
				sInitialFolder = sInitialSelection;
			}
			else if (gSettings.g_sLastProjectFileDirSource.Length > 0 && Directory.Exists(gSettings.g_sLastProjectFileDirSource))
			{
				sInitialFolder = gSettings.g_sLastProjectFileDirSource;
			}
			else
			{
				sInitialFolder = "";
			}
			var oFolderDialog = new FolderBrowserDialog();
			oFolderDialog.ShowNewFolderButton = false;
			oFolderDialog.SelectedPath = sInitialFolder;
			oFolderDialog.Description = "Select the " + CSCONV.modOnDemandFuncs.g_sSourceLanguageName + " source folder";
			if (oFolderDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.txtSource.Text = oFolderDialog.SelectedPath;
			}
		}
	}

	private void cmdTargetBrowse_Click(System.Object sender, System.EventArgs e)
	{
		if (CSCONV.modConvert.g_bConverting)
		{
			return;
		}

		var oDialog = new FolderBrowserDialog();
		//get the initial folder...dependent on what's stored in the txtTarget
		string sInitialSelection = this.txtTarget.Text.Trim();
		string sInitialFolder = null;
		// The target is always a folder; the two branches differ only in whether the description
		// mentions a project or files.
		if (this.m_eProjectType == ProjectType.FileSource)
		{
			if (sInitialSelection.Length > 0 && Directory.Exists(sInitialSelection))
			{
				sInitialFolder = sInitialSelection;
			}
			else if (gSettings.g_sLastProjectFileDirTarget.Length > 0 && Directory.Exists(gSettings.g_sLastProjectFileDirTarget))
			{
				sInitialFolder = gSettings.g_sLastProjectFileDirTarget;
			}
			else
			{
				sInitialFolder = "";
			}

			oDialog.ShowNewFolderButton = true;
			oDialog.SelectedPath = sInitialFolder;
			oDialog.Description = "Select the location for the converted " + CSCONV.modOnDemandFuncs.g_sTargetLanguageName + " project";
			if (oDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.txtTarget.Text = oDialog.SelectedPath;
			}
		}
		else
		{
			if (sInitialSelection.Length > 0 && Directory.Exists(sInitialSelection))
			{
				sInitialFolder = sInitialSelection;
			}
			else if (gSettings.g_sLastProjectFileDirTarget.Length > 0 && Directory.Exists(gSettings.g_sLastProjectFileDirTarget))
			{
				sInitialFolder = gSettings.g_sLastProjectFileDirTarget;
			}
			else
			{
				sInitialFolder = "";
			}
			oDialog.ShowNewFolderButton = true;
			oDialog.SelectedPath = sInitialFolder;
			oDialog.Description = "Select the location for the converted " + CSCONV.modOnDemandFuncs.g_sTargetLanguageName + " files";
			if (oDialog.ShowDialog(this) == DialogResult.OK)
			{
				this.txtTarget.Text = oDialog.SelectedPath;
			}
		}
	}

	public event ConvertClickEventHandler ConvertClick;

	public delegate void ConvertClickEventHandler();

	/// <summary>
	/// Hands control to the host, which performs the conversion.
	/// </summary>
	private void cmdConvert_Click(System.Object sender, System.EventArgs e)
	{
		ConvertClick();
	}

	/// <summary>
	/// The progress UI stays as it is here; stopping depends on the conversion code reading
	/// g_bCancelConvert.
	/// </summary>
	private void cmdCancel_Click(System.Object sender, System.EventArgs e)
	{
		CSCONV.modConvert.g_bCancelConvert = true;
	}

	public void ShowFocusSource()
	{
		this.txtSource.Focus();
	}

	public void ShowFocusTarget()
	{
		this.txtTarget.Focus();
	}

	public void ClearPathFields()
	{
		this.txtSource.Text = "";
		this.txtTarget.Text = "";
	}

	/// <summary>
	/// The getter trims surrounding whitespace; the setter stores the value unchanged.
	/// </summary>
	public string SourcePath
	{
		get
		{
			return this.txtSource.Text.Trim();
		}
		set
		{
			this.txtSource.Text = value;
		}
	}

	public string TargetPath
	{
		get
		{
			return this.txtTarget.Text.Trim();
		}
		set
		{
			this.txtTarget.Text = value;
		}
	}

	/// <summary>
	/// Hiding also clears the pass and file labels so a later run does not start with old text. The
	/// DesignMode check skips the clearing and repaints inside the designer.
	/// </summary>
	private void ShowProgressUi(bool bShow)
	{
		this.prgProgress.Visible = bShow;
		this.lblProgress.Visible = bShow;
		this.lblPass.Visible = bShow;
		this.lblFile.Visible = bShow;
		if (!this.DesignMode)
		{
			if (bShow)
			{
				this.lblProgress.Refresh();
			}
			else
			{
				this.lblPass.Text = "";
				this.lblPass.Refresh();
				this.lblFile.Text = "";
				this.lblFile.Refresh();
			}
		}
	}

	/// <summary>
	/// Disables Convert and shows Cancel for the run; DoEvents lets the form repaint before the
	/// long work begins.
	/// </summary>
	public void InitializeProgressBar(int iTotalCount)
	{
		ShowProgressUi(true);

		this.cmdConvert.Enabled = false;
		this.cmdCancel.Visible = true;
		// ProgressBar.Value has to lie between Minimum and Maximum, so the range is set before the
		// value is reset to 0.
		this.prgProgress.Maximum = iTotalCount;
		this.prgProgress.Minimum = 0;
		this.prgProgress.Value = 0;
		this.prgProgress.Refresh();
		Application.DoEvents();
	}

	public void HideProgressBar()
	{
		ShowProgressUi(false);

		this.cmdConvert.Enabled = true;
		this.cmdCancel.Visible = false;
		Application.DoEvents();
	}

	/// <summary>
	/// Lets the host change the total while a run is under way, for example between passes.
	/// </summary>
	public void SetProgressMaxValue(int iMax)
	{
		this.prgProgress.Maximum = iMax;
	}

	public void SetPassLabelText(string sText)
	{
		this.lblPass.Text = sText;
		this.lblPass.Refresh();
	}

	/// <summary>
	/// A value outside the bar's range makes Value throw; the empty catch drops that so the file
	/// label below is still updated.
	/// </summary>
	public void UpdateProgress(string sText, int iProgress)
	{
	    try
	    {
	        this.prgProgress.Value = iProgress;
	        this.prgProgress.Refresh();
        }
	    catch
	    {
	    }

		// iLen is a character budget taken from the main form's width. A width of 870 gives
		// (870-220)/6.5 = 100, a width of 500 gives 280/7 = 40, and 300 or less gives 20. Non-demo
		// editions then scale it by 0.7, giving 70 or 28.
		int iLen = 0;
		if (CSCONV.modOnDemandFuncs.g_oFormMain.Width > 600)
		{
			iLen = (int)((CSCONV.modOnDemandFuncs.g_oFormMain.Width - 220) / 6.5);
		}
		else if (CSCONV.modOnDemandFuncs.g_oFormMain.Width > 300)
		{
			iLen = (CSCONV.modOnDemandFuncs.g_oFormMain.Width - 220) / 7;
		}
		else
		{
			iLen = 20;
		}

		if (LicenseState.Edition != Edition.Demo)
		{
			iLen = (int)(iLen * 0.7);
		}

		// Long paths keep only their last iLen characters behind "... ", so a 120-character path
		// with iLen 70 shows "... " plus its final 70 characters.
		if (sText.Length > iLen)
		{
			this.lblFile.Text = "... " + sText.Substring(sText.Length - iLen);
		}
		else
		{
			this.lblFile.Text = sText;
		}
		this.lblFile.Refresh();
	}

	/// <summary>
	/// Selecting everything on focus means typing replaces the whole path.
	/// </summary>
	private void txtSource_Enter(System.Object sender, System.EventArgs e)
	{
		this.txtSource.SelectAll();
	}

	private void txtTarget_Enter(System.Object sender, System.EventArgs e)
	{
		this.txtTarget.SelectAll();
	}

	/// <summary>
	/// Fills the target only when it is empty and a source is set. An existing project or solution
	/// file gives its folder plus " - " and the target language name, so C:\src\App\App.csproj
	/// becomes C:\src\App followed by that suffix. An existing folder gets the suffix appended
	/// directly.
	/// </summary>
	private void txtTarget_DoubleClick(System.Object sender, System.EventArgs e)
	{
		//pre-populate the destination path when the user double clicks on it

		if (this.txtTarget.Text.Trim().Length == 0 && this.txtSource.Text.Trim().Length > 0)
		{
			string sInitialSelection = this.txtSource.Text.Trim();
			if (modStringFuncs.EndsWithIgnoreCase(sInitialSelection, ".vbproj") || modStringFuncs.EndsWithIgnoreCase(sInitialSelection, ".csproj") || StringFunctions.EndsWithWord(sInitialSelection, ".sln", false, false))
			{
				string sFile = sInitialSelection;
				if (File.Exists(sFile) == true)
				{
					this.txtTarget.Text = Path.GetDirectoryName(sFile) + " - " + CSCONV.modOnDemandFuncs.g_sTargetLanguageName;
				}
			}
			else if (Directory.Exists(sInitialSelection) == true)
			{
				this.txtTarget.Text = sInitialSelection + " - " + CSCONV.modOnDemandFuncs.g_sTargetLanguageName;
			}
		}
	}

}
