/*
 * A Windows Forms user control with source and target path boxes, browse buttons, a Convert/Cancel
 * button and a progress bar with two labels. The host calls Initialize to set the labels and the
 * source mode; the mode decides whether source browsing opens a project or solution file dialog or
 * a folder dialog. Pressing the button raises ConvertClick with the current conversion state, and
 * the host sets ConversionState to switch the caption between Convert and Cancel. Progress is
 * shown with ShowProgress and SetProgressMaximum, advanced through the exposed ProgressBar, and
 * hidden again by ResetProgress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal class ctlBrowseConvertProgress : UserControl
{
	private bool _formLoaded; // Whether we've done the initial form load

	/// <summary>
	/// Passed to ConvertClick handlers and drives the button caption through the ConversionState
	/// setter. It keeps the enum's default value until the host assigns it.
	/// </summary>
	private _a244 _conversionState; // Whether we're converting or not

	/// <summary>
	/// In ProjectSource mode the source browse opens a file dialog and the target dialog speaks of
	/// a project. Every other mode uses folder dialogs and speaks of files.
	/// </summary>
	private _a245 _sourceMode = _a245.FolderSource;

	#region Windows Form Designer generated code

	public ctlBrowseConvertProgress() : base()
	{

		// This call is required by the Windows.Forms Designer.
		InitializeComponent();

	}

	// UserControl overrides dispose to clean up the component list.
	protected override void Dispose(bool disposing)
	{
		// The designer's components container is released only on an explicit Dispose call, not
		// during finalization.
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private System.Windows.Forms.Button cmdConvert;
	private System.Windows.Forms.TextBox txtSource;
	private System.Windows.Forms.TextBox txtTarget;
	private System.Windows.Forms.Label lblStatus;
	private System.Windows.Forms.Label lblProgress;
	private System.Windows.Forms.Button cmdTargetBrowse;
	private System.Windows.Forms.Button cmdSourceBrowse;
	private System.Windows.Forms.ProgressBar prgProgress;
	private System.Windows.Forms.Label lblTarget;
	private System.Windows.Forms.Label lblSource;
	private System.Windows.Forms.ToolTip toolTip;

	// Required by the Windows Form Designer
	private System.ComponentModel.IContainer components;

	// NOTE: The following procedure is required by the Windows Form Designer
	// It can be modified using the Windows Form Designer.  
	// Do not modify it using the code editor.
	[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.cmdConvert = new System.Windows.Forms.Button();
		this.txtSource = new System.Windows.Forms.TextBox();
		this.txtTarget = new System.Windows.Forms.TextBox();
		this.lblStatus = new System.Windows.Forms.Label();
		this.lblProgress = new System.Windows.Forms.Label();
		this.cmdTargetBrowse = new System.Windows.Forms.Button();
		this.cmdSourceBrowse = new System.Windows.Forms.Button();
		this.prgProgress = new System.Windows.Forms.ProgressBar();
		this.lblTarget = new System.Windows.Forms.Label();
		this.lblSource = new System.Windows.Forms.Label();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.SuspendLayout();
		//
		//cmdConvert
		//
		this.cmdConvert.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
		this.cmdConvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		this.cmdConvert.Location = new System.Drawing.Point(658, 59);
		this.cmdConvert.Name = "cmdConvert";
		this.cmdConvert.Size = new System.Drawing.Size(64, 22);
		this.cmdConvert.TabIndex = 8;
		this.cmdConvert.Text = "Con&vert";
		this.cmdConvert.Click += new System.EventHandler(this.cmdConvert_Click);
		//
		//txtSource
		//
		this.txtSource.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | (AnchorStyles.Left | AnchorStyles.Right));
		this.txtSource.Location = new System.Drawing.Point(121, 3);
		this.txtSource.Name = "txtSource";
		this.txtSource.Size = new System.Drawing.Size(530, 20);
		this.txtSource.TabIndex = 1;
		this.txtSource.Enter += new System.EventHandler(this.txtSource_Enter);
		//
		//txtTarget
		//
		this.txtTarget.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | (AnchorStyles.Left | AnchorStyles.Right));
		this.txtTarget.Location = new System.Drawing.Point(121, 31);
		this.txtTarget.Name = "txtTarget";
		this.txtTarget.Size = new System.Drawing.Size(530, 20);
		this.txtTarget.TabIndex = 4;
		this.txtTarget.DoubleClick += new System.EventHandler(this.txtTarget_DoubleClick);
		this.txtTarget.Enter += new System.EventHandler(this.txtTarget_Enter);
		//
		//lblStatus
		//
		this.lblStatus.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | (AnchorStyles.Left | AnchorStyles.Right));
		this.lblStatus.Location = new System.Drawing.Point(3, 87);
		this.lblStatus.Name = "lblStatus";
		this.lblStatus.Size = new System.Drawing.Size(720, 16);
		this.lblStatus.TabIndex = 11;
		//
		//lblProgress
		//
		this.lblProgress.Location = new System.Drawing.Point(3, 63);
		this.lblProgress.Name = "lblProgress";
		this.lblProgress.Size = new System.Drawing.Size(108, 20);
		this.lblProgress.TabIndex = 6;
		this.lblProgress.Text = "Progress:";
		//
		//cmdTargetBrowse
		//
		this.cmdTargetBrowse.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
		this.cmdTargetBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		this.cmdTargetBrowse.Location = new System.Drawing.Point(658, 31);
		this.cmdTargetBrowse.Name = "cmdTargetBrowse";
		this.cmdTargetBrowse.Size = new System.Drawing.Size(64, 22);
		this.cmdTargetBrowse.TabIndex = 5;
		this.cmdTargetBrowse.Text = "B&rowse...";
		this.cmdTargetBrowse.Click += new System.EventHandler(this.cmdTargetBrowse_Click);
		//
		//cmdSourceBrowse
		//
		this.cmdSourceBrowse.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
		this.cmdSourceBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
		this.cmdSourceBrowse.Location = new System.Drawing.Point(658, 3);
		this.cmdSourceBrowse.Name = "cmdSourceBrowse";
		this.cmdSourceBrowse.Size = new System.Drawing.Size(64, 22);
		this.cmdSourceBrowse.TabIndex = 2;
		this.cmdSourceBrowse.Text = "&Browse...";
		this.cmdSourceBrowse.UseVisualStyleBackColor = false;
		this.cmdSourceBrowse.Click += new System.EventHandler(this.cmdSourceBrowse_Click);
		//
		//prgProgress
		//
		this.prgProgress.Anchor = (System.Windows.Forms.AnchorStyles)(AnchorStyles.Top | (AnchorStyles.Left | AnchorStyles.Right));
		this.prgProgress.Location = new System.Drawing.Point(121, 59);
		this.prgProgress.Name = "prgProgress";
		this.prgProgress.Size = new System.Drawing.Size(530, 22);
		this.prgProgress.TabIndex = 7;
		//
		//lblTarget
		//
		this.lblTarget.Location = new System.Drawing.Point(3, 35);
		this.lblTarget.Name = "lblTarget";
		this.lblTarget.Size = new System.Drawing.Size(112, 20);
		this.lblTarget.TabIndex = 3;
		this.lblTarget.Text = "<target>";
		//
		//lblSource
		//
		this.lblSource.Location = new System.Drawing.Point(3, 7);
		this.lblSource.Name = "lblSource";
		this.lblSource.Size = new System.Drawing.Size(120, 20);
		this.lblSource.TabIndex = 0;
		this.lblSource.Text = "<source>";
		//
		//ctlBrowseConvertProgress
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.cmdConvert);
		this.Controls.Add(this.txtSource);
		this.Controls.Add(this.txtTarget);
		this.Controls.Add(this.lblStatus);
		this.Controls.Add(this.lblProgress);
		this.Controls.Add(this.cmdTargetBrowse);
		this.Controls.Add(this.cmdSourceBrowse);
		this.Controls.Add(this.prgProgress);
		this.Controls.Add(this.lblTarget);
		this.Controls.Add(this.lblSource);
		this.Name = "ctlBrowseConvertProgress";
		this.Size = new System.Drawing.Size(725, 107);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion

	/// <summary>
	/// Call once after construction. It also hides every progress widget, so the control starts
	/// with no progress shown.
	/// </summary>
	public void Initialize(_a245 eInitialSourceMode, string sSourceLabel, string sTargetLabel)
	{
		this._formLoaded = true;

		this.lblSource.Text = sSourceLabel;
		this.lblTarget.Text = sTargetLabel;

		this.SourceMode = eInitialSourceMode;

		this.ResetProgress();
	}

	/// <summary>
	/// Write-only. A new mode affects only later browse clicks and leaves the typed paths alone.
	/// </summary>
	public _a245 SourceMode
	{
		set
		{
			this._sourceMode = value;
		}
	}

	public string SourceLabel
	{
		set
		{
			this.lblSource.Text = value;
		}
	}

	private void cmdSourceBrowse_Click(object sender, System.EventArgs e)
	{
		string sFilePath;
		sFilePath = this.txtSource.Text.Trim();
		// The dialog's start point is the typed path if it exists as a file (preselected) or as a
		// folder. Otherwise it is a stored folder setting on _a47, chosen by the application's
		// product name, or an empty string when that folder is missing.
		if (this._sourceMode == _a245.ProjectSource)
		{
			// Project or solution file
			var dlg = new System.Windows.Forms.OpenFileDialog();

			if (sFilePath.Length > 0 && System.IO.File.Exists(sFilePath))
			{
				dlg.FileName = sFilePath;
			}
			else if (sFilePath.Length > 0 && System.IO.Directory.Exists(sFilePath))
			{
				dlg.InitialDirectory = sFilePath;
			}
			else if (System.Windows.Forms.Application.ProductName == "C# to Java Converter" || System.Windows.Forms.Application.ProductName == "VB to Java Converter")
			{
				if (_a47._a51.Length > 0 && System.IO.Directory.Exists(_a47._a51))
				{
					dlg.InitialDirectory = _a47._a51;
				}
				else
				{
					dlg.InitialDirectory = "";
				}
			}
			else if (_a47._a53.Length > 0 && System.IO.Directory.Exists(_a47._a53))
			{
				dlg.InitialDirectory = _a47._a53;
			}
			else
			{
				dlg.InitialDirectory = "";
			}

			// The filter is picked first by product name, then by the source language in
			// _a1352._a1370. If nothing matches, the dialog keeps its default filter and title.
			if (System.Windows.Forms.Application.ProductName == "Instant C#")
			{
				dlg.DefaultExt = ".vbproj";
				dlg.Filter = "VB Project or Solution Files (*.vbproj;*.sln)|*.vb*proj;*.sln";
				dlg.Title = "Select the VB Project or Solution File";
			}
			else if (System.Windows.Forms.Application.ProductName == "Instant VB")
			{
				dlg.DefaultExt = ".csproj";
				dlg.Filter = "C# Project or Solution Files (*.csproj;*.sln)|*.cs*proj;*.sln";
				dlg.Title = "Select the C# Project or Solution File";
			}
			else if (_a1352._a1370 == _a0.VBCode)
			{
				dlg.DefaultExt = ".vbproj";
				dlg.Filter = "VB Project Files (*.vbproj)|*.vb*proj";
				dlg.Title = "Select the VB Project File";
			}
			else if (_a1352._a1370 == _a0.CSharpCode)
			{
				dlg.DefaultExt = ".csproj";
				dlg.Filter = "C# Project Files (*.csproj)|*.cs*proj";
				dlg.Title = "Select the C# Project File";
			}
			// RestoreDirectory puts the process's current directory back after the dialog closes,
			// so relative paths elsewhere are not affected.
			dlg.RestoreDirectory = true;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.AddExtension = true;

			// The text box changes only on OK. Cancelling keeps whatever was typed.
			System.Windows.Forms.DialogResult result = dlg.ShowDialog(this);
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				this.txtSource.Text = dlg.FileName;
			}
		}
		else
		{
			// Folder
			string initFolder;
			// A typed file path fails Directory.Exists here, so in folder mode it falls back to
			// the stored folder.
			if (sFilePath.Length > 0 && System.IO.Directory.Exists(sFilePath))
			{
				initFolder = sFilePath;
			}
			else if (_a47._a51.Length > 0 && System.IO.Directory.Exists(_a47._a51))
			{
				initFolder = _a47._a51;
			}
			else
			{
				initFolder = "";
			}

			var dlg = new System.Windows.Forms.FolderBrowserDialog();

			dlg.ShowNewFolderButton = false;
			dlg.SelectedPath = initFolder;

			dlg.Description = "Select the " + _a1352._a1377 + " source folder";

			System.Windows.Forms.DialogResult result = dlg.ShowDialog(this);
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				this.txtSource.Text = dlg.SelectedPath;
			}
		}
	}

	private void cmdTargetBrowse_Click(object sender, System.EventArgs e)
	{
		var dlg = new System.Windows.Forms.FolderBrowserDialog();
		string sDirPath;
		sDirPath = this.txtTarget.Text.Trim();

		if (this._sourceMode == _a245.ProjectSource)
		{
			// target for a project or solution
			string initFolder;

			// The fallback folder depends on the product name, so different converters remember
			// different target locations.
			if (sDirPath.Length > 0 && System.IO.Directory.Exists(sDirPath))
			{
				initFolder = sDirPath;
			}
			else if (System.Windows.Forms.Application.ProductName == "C# to Java Converter" || System.Windows.Forms.Application.ProductName == "VB to Java Converter" || System.Windows.Forms.Application.ProductName == "C# to C++ Converter" || System.Windows.Forms.Application.ProductName == "VB to C++ Converter")
			{
				// Target folder for Java or C++ conversion
				if (_a47._a52.Length > 0 && System.IO.Directory.Exists(_a47._a52))
				{
					initFolder = _a47._a52;
				}
				else
				{
					initFolder = "";
				}
			}
			else if (_a47._a57.Length > 0 && System.IO.Directory.Exists(_a47._a57))
			{
				initFolder = _a47._a57;
			}
			else
			{
				initFolder = "";
			}

			dlg.ShowNewFolderButton = true;
			dlg.SelectedPath = initFolder;

			if (System.Windows.Forms.Application.ProductName == "Instant C#" || System.Windows.Forms.Application.ProductName == "Instant VB")
			{
				dlg.Description = "Select the location for the converted " + _a1352._a1374 + " project or solution";
			}
			else
			{
				// Other converts
				dlg.Description = "Select the location for the converted " + _a1352._a1374 + " project";
			}

			System.Windows.Forms.DialogResult result = dlg.ShowDialog(this);
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				this.txtTarget.Text = dlg.SelectedPath;
			}
		}
		else
		{
			string initialPath;

			// File mode tries the typed folder first, then the stored target folder _a47._a52,
			// then an empty start path.
			if (sDirPath.Length > 0 && System.IO.Directory.Exists(sDirPath))
			{
				initialPath = sDirPath;
			}
			else if (_a47._a52.Length > 0 && System.IO.Directory.Exists(_a47._a52))
			{
				initialPath = _a47._a52;
			}
			else
			{
				initialPath = "";
			}
			dlg.ShowNewFolderButton = true;
			dlg.SelectedPath = initialPath;
			dlg.Description = "Select the location for the converted " + _a1352._a1374 + " files";

			System.Windows.Forms.DialogResult result = dlg.ShowDialog(this);
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				this.txtTarget.Text = dlg.SelectedPath;
			}
		}
	}

	/// <summary>
	/// The control never changes _conversionState itself. Handlers receive the state and decide
	/// whether to start or cancel.
	/// </summary>
	public event ConvertClickDelegate ConvertClick;

	private void cmdConvert_Click(object sender, System.EventArgs e)
	{
		this.ConvertClick(this._conversionState);
	}

	// Reset the progress bar and label
	public void ResetProgress()
	{
		// The status text is cleared as well as hidden, so an old message does not reappear at the
		// next ShowProgress.
		this.prgProgress.Visible = false;
		this.lblProgress.Visible = false;
		this.lblStatus.Visible = false;
		this.lblStatus.Text = "";
	}

	/// <summary>
	/// Shows the bar and both labels. The status label becomes visible but keeps its current text.
	/// </summary>
	public void ShowProgress()
	{
		this.prgProgress.Visible = true;
		this.lblProgress.Visible = true;
		// Make sure these get displayed
		// under busier conditions
		this.lblProgress.Refresh();
		this.lblStatus.Visible = true;
	}

	// Sets the upper limit of the progress bar
	public void SetProgressMaximum(int iMax)
	{
		// The bar is rebased to run from 0 up to iMax and starts empty. For example,
		// SetProgressMaximum(40) gives an empty 0..40 bar that the host fills through
		// ProgressBar.Value.
		this.prgProgress.Maximum = iMax;
		this.prgProgress.Minimum = 0;
		this.prgProgress.Value = 0;
		// Refresh the control to ensure it's drawn correctly
		this.prgProgress.Refresh();

		// DoEvents handles pending window messages so the bar repaints even when the work runs on
		// the UI thread.
		System.Windows.Forms.Application.DoEvents();
	}

	public _a244 ConversionState
	{
		get
		{
			return this._conversionState;
		}
		set
		{
			this._conversionState = value;
			// Ready shows "Con&vert", with V as the access key. Any other state shows "Cancel".
			if (this._conversionState == _a244.Ready)
			{
				this.cmdConvert.Text = "Con&vert";
			}
			else
			{
				this.cmdConvert.Text = "Cancel";
			}
		}
	}

	public bool ConvertEnabled
	{
		set
		{
			// Only enables or disables the button. The state and caption are left unchanged.
			this.cmdConvert.Enabled = value;
		}
	}

	public void FocusSource()
	{
		this.txtSource.Focus();
	}

	public void FocusTarget()
	{
		this.txtTarget.Focus();
	}

	public void ClearPaths()
	{
		this.txtSource.Text = "";
		this.txtTarget.Text = "";
	}

	/// <summary>
	/// The getter trims but the setter stores the value as given. Reading back a value with spaces
	/// therefore differs from what was assigned.
	/// </summary>
	public string SourcePath
	{
		get
		{
			// Remove surrounding spaces on property, to simplify client code.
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
			// Remove surrounding spaces on property, to simplify client code.
			return this.txtTarget.Text.Trim();
		}
		set
		{
			this.txtTarget.Text = value;
		}
	}

	public System.Windows.Forms.ProgressBar ProgressBar
	{
		get
		{
			return this.prgProgress;
		}
	}

	public System.Windows.Forms.Label ProgressLabel
	{
		get
		{
			return this.lblProgress;
		}
	}

	public System.Windows.Forms.Label StatusLabel
	{
		get
		{
			return this.lblStatus;
		}
	}

	/// <summary>
	/// Selecting everything on entry lets the user overwrite a path by typing.
	/// </summary>
	private void txtSource_Enter(object sender, System.EventArgs e)
	{
		this.txtSource.SelectAll();
	}

	private void txtTarget_Enter(object sender, System.EventArgs e)
	{
		this.txtTarget.SelectAll();
	}

	/// <summary>
	/// Fills the target only when it is empty and a source is given. The suggested target is the
	/// source folder, or the project's folder, followed by " - " and the _a1352._a1374 text; for
	/// example, source folder "work" becomes "work - " plus that text.
	/// </summary>
	private void txtTarget_DoubleClick(object sender, System.EventArgs e)
	{
		if (this.txtTarget.Text.Trim().Length == 0 && this.txtSource.Text.Trim().Length > 0)
		{
			string sFile;
			sFile = this.txtSource.Text.Trim();
			// .vbproj and .csproj are checked with a culture-sensitive, case-sensitive EndsWith.
			// .sln goes through _a987._a998.
			if (sFile.EndsWith(".vbproj") || sFile.EndsWith(".csproj") || _a987._a998(sFile, ".sln"))
			{
				// Project or Solution file
				string sFullSoln;
				sFullSoln = sFile;
				// Nothing is filled in when the named project or solution file does not exist.
				if (File.Exists(sFullSoln))
				{
					FileInfo fi = new FileInfo(sFullSoln);
					this.txtTarget.Text = fi.DirectoryName + " - " + _a1352._a1374;
				}
			}
			else
			{
				if (sFile.Length > 0 && Directory.Exists(sFile))
				{
					this.txtTarget.Text = sFile + " - " + _a1352._a1374;
				}
			}
		}
	}
}
