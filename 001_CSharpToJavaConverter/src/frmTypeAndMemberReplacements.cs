/*
 * Runs a dialog for editing two maps: one that maps original external type names to replacement
 * types, and one of per-type member replacement lists. All list edits are passed to
 * ReplacementListUI together with the list views and both maps. This form only keeps the buttons'
 * enabled states in step with the selection and reloads the member list after a change. The maps
 * are only written back to settings when OK is clicked. Form position and size are restored on
 * opening and saved on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

class frmTypeAndMemberReplacements : Form
{
	private System.ComponentModel.IContainer components;
	private Button cmdCancel;
	private Button cmdOK;
	private LinkLabel linkCustomMemberReplacements;
	private Button cmdEditClassName;
	private Button cmdEditMember;
	private Button cmdDeleteMember;
	private Button cmdAddMember;
	private Label label3;
	private ListView lsvMembers;
	private ColumnHeader colMemberName;
	private ColumnHeader colMemberType;
	private ColumnHeader colArguments;
	private Button cmdDeleteClassName;
	private Button cmdAddClassName;
	private Label label1;
	private ListView lsvClasses;
	private ColumnHeader colOriginalType;
	private ColumnHeader colReplacementType;
	/// <summary>
	/// Both maps are replaced in the constructor by copies of the settings objects; edits stay in
	/// those copies until OK saves them.
	/// </summary>
	private Dictionary<string, List<ReplacementItem>> memberReplacements = new Dictionary<string, List<ReplacementItem>>();
	private Dictionary<string, string> typeReplacements = new Dictionary<string, string>();

	public frmTypeAndMemberReplacements()
	{
		InitializeComponent();

		FormSettings.RestoreFormState(this);

		AppUI.SetupHelpLink(linkCustomMemberReplacements, this);

		// The maps must be loaded before InitializeClassList, which fills the class list from
		// them.
		typeReplacements = TypeReplacementSettings.TypeReplacements;
		memberReplacements = MemberReplacementSettings.MemberReplacements;

		ReplacementListUI.InitializeClassList(lsvClasses);

		// Nothing is selected yet, so every button except Add class stays disabled. Member buttons
		// need a selected class, and member edits also need a selected member.
		cmdEditClassName.Enabled = false;
		cmdDeleteClassName.Enabled = false;
		cmdAddMember.Enabled = false;
		cmdEditMember.Enabled = false;
		cmdDeleteMember.Enabled = false;
	}

	private void linkCustomMemberReplacements_Click(object sender, EventArgs e)
	{
		AppUI.ShowHelp("html\\hs50.htm");
	}

	private void cmdOK_Click(object sender, EventArgs e)
	{
		// OK saves both maps and then sets the result by hand. The designer gives cmdOK no
		// DialogResult, unlike cmdCancel.
		TypeReplacementSettings.SaveTypeReplacements(typeReplacements);
		MemberReplacementSettings.SaveMemberReplacements(memberReplacements);
		DialogResult = System.Windows.Forms.DialogResult.OK;
		Close();
	}

	private void cmdCancel_Click(object sender, EventArgs e)
	{
		// Closing without saving discards every edit made to the maps. The designer gives
		// cmdCancel DialogResult.Cancel, so the result is Cancel.
		Close();
	}

	/// <summary>
	/// After the member list is emptied no member is selected, so member Edit and Delete are
	/// disabled until a new selection.
	/// </summary>
	private void ClearMembers()
	{
		lsvMembers.Items.Clear();
		cmdEditMember.Enabled = false;
		cmdDeleteMember.Enabled = false;
	}

	private void cmdAddClassName_Click(object sender, EventArgs e)
	{
		ReplacementListUI.AddClass(this, lsvClasses, memberReplacements, typeReplacements);
	}

	private void cmdEditClassName_Click(object sender, EventArgs e)
	{
		// A true result means the class changed. The member list is rebuilt from the map for the
		// class now selected.
		if (ReplacementListUI.EditClass(this, lsvClasses, memberReplacements, typeReplacements))
		{
			ClearMembers();
			ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
		}
	}

	private void cmdDeleteClassName_Click(object sender, EventArgs e)
	{
		if (ReplacementListUI.DeleteClass(this, lsvClasses, memberReplacements, typeReplacements))
		{
			// The deleted class's members have nothing left to show, so the member list is only
			// cleared, not reloaded.
			ClearMembers();
		}
	}

	private void lsvClasses_DoubleClick(object sender, EventArgs e)
	{
		if (ReplacementListUI.EditClass(this, lsvClasses, memberReplacements, typeReplacements))
		{
			ClearMembers();
			ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
		}
	}

	/// <summary>
	/// Runs on every selection change in the class list. It enables the class-level buttons and
	/// reloads the member list for the chosen class.
	/// </summary>
	private void lsvClasses_SelectedIndexChanged(object sender, EventArgs e)
	{
		cmdAddMember.Enabled = true;
		cmdEditClassName.Enabled = true;
		cmdDeleteClassName.Enabled = true;
		ClearMembers();
		ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
	}

	private void cmdAddMember_Click(object sender, EventArgs e)
	{
		ReplacementListUI.AddMember(this, lsvClasses, lsvMembers, memberReplacements);
	}

	private void cmdEditMember_Click(object sender, EventArgs e)
	{
		if (ReplacementListUI.EditMember(this, lsvClasses, lsvMembers, memberReplacements))
		{
			ClearMembers();
			ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
		}
	}

	private void cmdDeleteMember_Click(object sender, EventArgs e)
	{
		if (ReplacementListUI.DeleteMember(lsvClasses, lsvMembers, memberReplacements))
		{
			ClearMembers();
			ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
		}
	}

	private void lsvMembers_DoubleClick(object sender, EventArgs e)
	{
		if (ReplacementListUI.EditMember(this, lsvClasses, lsvMembers, memberReplacements))
		{
			ClearMembers();
			ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
		}
	}

	/// <summary>
	/// Member Edit and Delete become available once a member selection change occurs.
	/// </summary>
	private void lsvMembers_SelectedIndexChanged(object sender, EventArgs e)
	{
		cmdEditMember.Enabled = true;
		cmdDeleteMember.Enabled = true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTypeAndMemberReplacements));
		cmdCancel = new System.Windows.Forms.Button();
		cmdOK = new System.Windows.Forms.Button();
		linkCustomMemberReplacements = new System.Windows.Forms.LinkLabel();
		cmdEditClassName = new System.Windows.Forms.Button();
		cmdEditMember = new System.Windows.Forms.Button();
		cmdDeleteMember = new System.Windows.Forms.Button();
		cmdAddMember = new System.Windows.Forms.Button();
		label3 = new System.Windows.Forms.Label();
		lsvMembers = new System.Windows.Forms.ListView();
		colMemberName = new System.Windows.Forms.ColumnHeader();
		colMemberType = new System.Windows.Forms.ColumnHeader();
		colArguments = new System.Windows.Forms.ColumnHeader();
		cmdDeleteClassName = new System.Windows.Forms.Button();
		cmdAddClassName = new System.Windows.Forms.Button();
		label1 = new System.Windows.Forms.Label();
		lsvClasses = new System.Windows.Forms.ListView();
		colOriginalType = new System.Windows.Forms.ColumnHeader();
		colReplacementType = new System.Windows.Forms.ColumnHeader();
		SuspendLayout();
		cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		cmdCancel.Location = new System.Drawing.Point(549, 285);
		cmdCancel.Name = "cmdCancel";
		cmdCancel.Size = new System.Drawing.Size(75, 23);
		cmdCancel.TabIndex = 11;
		cmdCancel.Text = "Cancel";
		cmdCancel.UseVisualStyleBackColor = true;
		cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
		cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		cmdOK.Location = new System.Drawing.Point(469, 285);
		cmdOK.Name = "cmdOK";
		cmdOK.Size = new System.Drawing.Size(75, 23);
		cmdOK.TabIndex = 10;
		cmdOK.Text = "OK";
		cmdOK.UseVisualStyleBackColor = true;
		cmdOK.Click += new System.EventHandler(cmdOK_Click);
		linkCustomMemberReplacements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		linkCustomMemberReplacements.Image = (System.Drawing.Image)resources.GetObject("linkCustomMemberReplacements.Image");
		linkCustomMemberReplacements.Location = new System.Drawing.Point(608, 10);
		linkCustomMemberReplacements.Name = "linkCustomMemberReplacements";
		linkCustomMemberReplacements.Size = new System.Drawing.Size(16, 16);
		linkCustomMemberReplacements.TabIndex = 12;
		linkCustomMemberReplacements.Click += new System.EventHandler(linkCustomMemberReplacements_Click);
		cmdEditClassName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdEditClassName.Location = new System.Drawing.Point(88, 246);
		cmdEditClassName.Name = "cmdEditClassName";
		cmdEditClassName.Size = new System.Drawing.Size(75, 23);
		cmdEditClassName.TabIndex = 3;
		cmdEditClassName.Tag = "";
		cmdEditClassName.Text = "Edit...";
		cmdEditClassName.UseVisualStyleBackColor = true;
		cmdEditClassName.Click += new System.EventHandler(cmdEditClassName_Click);
		cmdEditMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdEditMember.Location = new System.Drawing.Point(380, 246);
		cmdEditMember.Name = "cmdEditMember";
		cmdEditMember.Size = new System.Drawing.Size(75, 23);
		cmdEditMember.TabIndex = 8;
		cmdEditMember.Tag = "";
		cmdEditMember.Text = "Edit...";
		cmdEditMember.UseVisualStyleBackColor = true;
		cmdEditMember.Click += new System.EventHandler(cmdEditMember_Click);
		cmdDeleteMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdDeleteMember.Location = new System.Drawing.Point(456, 246);
		cmdDeleteMember.Name = "cmdDeleteMember";
		cmdDeleteMember.Size = new System.Drawing.Size(75, 23);
		cmdDeleteMember.TabIndex = 9;
		cmdDeleteMember.Tag = "3";
		cmdDeleteMember.Text = "Delete";
		cmdDeleteMember.UseVisualStyleBackColor = true;
		cmdDeleteMember.Click += new System.EventHandler(cmdDeleteMember_Click);
		cmdAddMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdAddMember.Location = new System.Drawing.Point(304, 246);
		cmdAddMember.Name = "cmdAddMember";
		cmdAddMember.Size = new System.Drawing.Size(75, 23);
		cmdAddMember.TabIndex = 7;
		cmdAddMember.Tag = "";
		cmdAddMember.Text = "Add...";
		cmdAddMember.UseVisualStyleBackColor = true;
		cmdAddMember.Click += new System.EventHandler(cmdAddMember_Click);
		label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		label3.Location = new System.Drawing.Point(304, 16);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(284, 16);
		label3.TabIndex = 5;
		label3.Text = "Type member references to replace:";
		lsvMembers.Activation = System.Windows.Forms.ItemActivation.OneClick;
		lsvMembers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		lsvMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colMemberName, colMemberType, colArguments });
		lsvMembers.FullRowSelect = true;
		lsvMembers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		lsvMembers.HideSelection = false;
		lsvMembers.Location = new System.Drawing.Point(304, 35);
		lsvMembers.MultiSelect = false;
		lsvMembers.Name = "lsvMembers";
		lsvMembers.ShowItemToolTips = true;
		lsvMembers.Size = new System.Drawing.Size(320, 205);
		lsvMembers.Sorting = System.Windows.Forms.SortOrder.Ascending;
		lsvMembers.TabIndex = 6;
		lsvMembers.UseCompatibleStateImageBehavior = false;
		lsvMembers.View = System.Windows.Forms.View.Details;
		lsvMembers.SelectedIndexChanged += new System.EventHandler(lsvMembers_SelectedIndexChanged);
		lsvMembers.DoubleClick += new System.EventHandler(lsvMembers_DoubleClick);
		colMemberName.Text = "Member Name";
		colMemberName.Width = 110;
		colMemberType.Text = "Member Type";
		colMemberType.Width = 100;
		colArguments.Text = "Arguments";
		colArguments.Width = 90;
		cmdDeleteClassName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdDeleteClassName.Location = new System.Drawing.Point(164, 246);
		cmdDeleteClassName.Name = "cmdDeleteClassName";
		cmdDeleteClassName.Size = new System.Drawing.Size(75, 23);
		cmdDeleteClassName.TabIndex = 4;
		cmdDeleteClassName.Tag = "3";
		cmdDeleteClassName.Text = "Delete";
		cmdDeleteClassName.UseVisualStyleBackColor = true;
		cmdDeleteClassName.Click += new System.EventHandler(cmdDeleteClassName_Click);
		cmdAddClassName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdAddClassName.Location = new System.Drawing.Point(12, 246);
		cmdAddClassName.Name = "cmdAddClassName";
		cmdAddClassName.Size = new System.Drawing.Size(75, 23);
		cmdAddClassName.TabIndex = 2;
		cmdAddClassName.Tag = "";
		cmdAddClassName.Text = "Add...";
		cmdAddClassName.UseVisualStyleBackColor = true;
		cmdAddClassName.Click += new System.EventHandler(cmdAddClassName_Click);
		label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		label1.Location = new System.Drawing.Point(12, 16);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(284, 16);
		label1.TabIndex = 0;
		label1.Text = "Full name of type to be replaced:";
		lsvClasses.Activation = System.Windows.Forms.ItemActivation.OneClick;
		lsvClasses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		lsvClasses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colOriginalType, colReplacementType });
		lsvClasses.FullRowSelect = true;
		lsvClasses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		lsvClasses.HideSelection = false;
		lsvClasses.Location = new System.Drawing.Point(12, 35);
		lsvClasses.MultiSelect = false;
		lsvClasses.Name = "lsvClasses";
		lsvClasses.ShowItemToolTips = true;
		lsvClasses.Size = new System.Drawing.Size(284, 205);
		lsvClasses.Sorting = System.Windows.Forms.SortOrder.Ascending;
		lsvClasses.TabIndex = 1;
		lsvClasses.UseCompatibleStateImageBehavior = false;
		lsvClasses.View = System.Windows.Forms.View.Details;
		lsvClasses.SelectedIndexChanged += new System.EventHandler(lsvClasses_SelectedIndexChanged);
		lsvClasses.DoubleClick += new System.EventHandler(lsvClasses_DoubleClick);
		colOriginalType.Text = "Original External Type";
		colOriginalType.Width = 140;
		colReplacementType.Text = "Replacement Type";
		colReplacementType.Width = 140;
		AcceptButton = cmdOK;
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		BackColor = System.Drawing.SystemColors.Control;
		CancelButton = cmdCancel;
		ClientSize = new System.Drawing.Size(636, 317);
		Controls.Add(cmdEditClassName);
		Controls.Add(cmdEditMember);
		Controls.Add(cmdDeleteMember);
		Controls.Add(cmdAddMember);
		Controls.Add(label3);
		Controls.Add(lsvMembers);
		Controls.Add(cmdDeleteClassName);
		Controls.Add(cmdAddClassName);
		Controls.Add(label1);
		Controls.Add(lsvClasses);
		Controls.Add(linkCustomMemberReplacements);
		Controls.Add(cmdCancel);
		Controls.Add(cmdOK);
		MinimizeBox = false;
		MinimumSize = new System.Drawing.Size(561, 251);
		Name = "frmTypeAndMemberReplacements";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "Type & Member Replacements";
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmTypeAndMemberReplacements_FormClosing);
		ResumeLayout(false);
	}

	/// <summary>
	/// This handler runs on OK, on Cancel and on the title-bar close, so the window state is saved
	/// on every exit.
	/// </summary>
	private void frmTypeAndMemberReplacements_FormClosing(object sender, FormClosingEventArgs e)
	{
		FormSettings.SaveFormState(this);
	}
}
