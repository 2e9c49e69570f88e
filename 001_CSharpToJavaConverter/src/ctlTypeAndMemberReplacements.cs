/*
 * A Windows Forms panel with two linked lists. The left list holds types to replace; selecting a
 * type fills the right list with that type's member replacements. Every button and double-click
 * handler delegates the work to ReplacementListUI, passing the list views and the two
 * dictionaries. This panel itself only enables buttons and clears or reloads the member list when
 * ReplacementListUI reports a change. LoadSettings must run before any button is used, because it
 * supplies the owner form and the dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The type and member replacement lists of frmTypeAndMemberReplacements as a panel of the options
/// dialog: LoadSettings fills them, edits stay in this panel's copies, and the host calls
/// StoreCustomMemberReplacements to save them.
/// </summary>
internal class ctlTypeAndMemberReplacements : UserControl
{
	private System.ComponentModel.IContainer components;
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
	/// The dialogs opened from this panel are owned by the form passed to LoadSettings.
	/// </summary>
	private Form ownerForm;
	/// <summary>
	/// Both dictionaries start empty and are replaced in LoadSettings. Until then, storing would
	/// save empty collections.
	/// </summary>
	private Dictionary<string, List<ReplacementItem>> memberReplacements = new Dictionary<string, List<ReplacementItem>>();
	private Dictionary<string, string> typeReplacements = new Dictionary<string, string>();

	public ctlTypeAndMemberReplacements()
	{
		InitializeComponent();
	}

	public void LoadSettings(Form owner)
	{
		// ownerForm is null until this line runs, and the add and edit dialogs are opened with it.
		ownerForm = owner;

		// These are the objects the handlers pass to ReplacementListUI and that
		// StoreCustomMemberReplacements later saves.
		typeReplacements = TypeReplacementSettings.TypeReplacements;
		memberReplacements = MemberReplacementSettings.MemberReplacements;

		// Only the type list is set up here. The member list stays empty until a type is selected.
		ReplacementListUI.InitializeClassList(lsvClasses);

		// Nothing is selected yet, so every action that needs a selected type or member starts
		// disabled.
		cmdEditClassName.Enabled = false;
		cmdDeleteClassName.Enabled = false;
		cmdAddMember.Enabled = false;
		cmdEditMember.Enabled = false;
		cmdDeleteMember.Enabled = false;
	}

	/// <summary>
	/// Saves whatever the two dictionaries hold when this is called, including edits made since
	/// LoadSettings.
	/// </summary>
	public void StoreCustomMemberReplacements()
	{
		TypeReplacementSettings.SaveTypeReplacements(typeReplacements);
		MemberReplacementSettings.SaveMemberReplacements(memberReplacements);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Both lists allow one selected row and sort ascending, so ReplacementListUI works with at
	/// most one selected item in each.
	/// </summary>
	private void InitializeComponent()
	{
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
		cmdEditClassName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdEditClassName.Location = new System.Drawing.Point(84, 304);
		cmdEditClassName.Name = "cmdEditClassName";
		cmdEditClassName.Size = new System.Drawing.Size(75, 23);
		cmdEditClassName.TabIndex = 3;
		cmdEditClassName.Text = "Edit...";
		cmdEditClassName.UseVisualStyleBackColor = true;
		cmdEditClassName.Click += new System.EventHandler(cmdEditClassName_Click);
		cmdEditMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdEditMember.Location = new System.Drawing.Point(401, 304);
		cmdEditMember.Name = "cmdEditMember";
		cmdEditMember.Size = new System.Drawing.Size(75, 23);
		cmdEditMember.TabIndex = 8;
		cmdEditMember.Text = "Edit...";
		cmdEditMember.UseVisualStyleBackColor = true;
		cmdEditMember.Click += new System.EventHandler(cmdEditMember_Click);
		cmdDeleteMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdDeleteMember.Location = new System.Drawing.Point(477, 304);
		cmdDeleteMember.Name = "cmdDeleteMember";
		cmdDeleteMember.Size = new System.Drawing.Size(75, 23);
		cmdDeleteMember.TabIndex = 9;
		cmdDeleteMember.Text = "Delete";
		cmdDeleteMember.UseVisualStyleBackColor = true;
		cmdDeleteMember.Click += new System.EventHandler(cmdDeleteMember_Click);
		cmdAddMember.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdAddMember.Location = new System.Drawing.Point(325, 304);
		cmdAddMember.Name = "cmdAddMember";
		cmdAddMember.Size = new System.Drawing.Size(75, 23);
		cmdAddMember.TabIndex = 7;
		cmdAddMember.Text = "Add...";
		cmdAddMember.UseVisualStyleBackColor = true;
		cmdAddMember.Click += new System.EventHandler(cmdAddMember_Click);
		label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		label3.Location = new System.Drawing.Point(325, 8);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(362, 16);
		label3.TabIndex = 5;
		label3.Text = "Type member references to replace:";
		lsvMembers.Activation = System.Windows.Forms.ItemActivation.OneClick;
		lsvMembers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		lsvMembers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colMemberName, colMemberType, colArguments });
		lsvMembers.FullRowSelect = true;
		lsvMembers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		lsvMembers.HideSelection = false;
		lsvMembers.Location = new System.Drawing.Point(325, 27);
		lsvMembers.MultiSelect = false;
		lsvMembers.Name = "lsvMembers";
		lsvMembers.ShowItemToolTips = true;
		lsvMembers.Size = new System.Drawing.Size(362, 271);
		lsvMembers.Sorting = System.Windows.Forms.SortOrder.Ascending;
		lsvMembers.TabIndex = 6;
		lsvMembers.UseCompatibleStateImageBehavior = false;
		lsvMembers.View = System.Windows.Forms.View.Details;
		lsvMembers.SelectedIndexChanged += new System.EventHandler(lsvMembers_SelectedIndexChanged);
		lsvMembers.DoubleClick += new System.EventHandler(lsvMembers_DoubleClick);
		colMemberName.Text = "Member Name";
		colMemberName.Width = 130;
		colMemberType.Text = "Member Type";
		colMemberType.Width = 110;
		colArguments.Text = "Arguments";
		colArguments.Width = 90;
		cmdDeleteClassName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdDeleteClassName.Location = new System.Drawing.Point(160, 304);
		cmdDeleteClassName.Name = "cmdDeleteClassName";
		cmdDeleteClassName.Size = new System.Drawing.Size(75, 23);
		cmdDeleteClassName.TabIndex = 4;
		cmdDeleteClassName.Text = "Delete";
		cmdDeleteClassName.UseVisualStyleBackColor = true;
		cmdDeleteClassName.Click += new System.EventHandler(cmdDeleteClassName_Click);
		cmdAddClassName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		cmdAddClassName.Location = new System.Drawing.Point(8, 304);
		cmdAddClassName.Name = "cmdAddClassName";
		cmdAddClassName.Size = new System.Drawing.Size(75, 23);
		cmdAddClassName.TabIndex = 2;
		cmdAddClassName.Text = "Add...";
		cmdAddClassName.UseVisualStyleBackColor = true;
		cmdAddClassName.Click += new System.EventHandler(cmdAddClassName_Click);
		label1.Location = new System.Drawing.Point(8, 8);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(305, 16);
		label1.TabIndex = 0;
		label1.Text = "Full name of type to be replaced:";
		lsvClasses.Activation = System.Windows.Forms.ItemActivation.OneClick;
		lsvClasses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
		lsvClasses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colOriginalType, colReplacementType });
		lsvClasses.FullRowSelect = true;
		lsvClasses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		lsvClasses.HideSelection = false;
		lsvClasses.Location = new System.Drawing.Point(8, 27);
		lsvClasses.MultiSelect = false;
		lsvClasses.Name = "lsvClasses";
		lsvClasses.ShowItemToolTips = true;
		lsvClasses.Size = new System.Drawing.Size(305, 271);
		lsvClasses.Sorting = System.Windows.Forms.SortOrder.Ascending;
		lsvClasses.TabIndex = 1;
		lsvClasses.UseCompatibleStateImageBehavior = false;
		lsvClasses.View = System.Windows.Forms.View.Details;
		lsvClasses.SelectedIndexChanged += new System.EventHandler(lsvClasses_SelectedIndexChanged);
		lsvClasses.DoubleClick += new System.EventHandler(lsvClasses_DoubleClick);
		colOriginalType.Text = "Original External Type";
		colOriginalType.Width = 150;
		colReplacementType.Text = "Replacement Type";
		colReplacementType.Width = 150;
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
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
		Name = "ctlTypeAndMemberReplacements";
		Size = new System.Drawing.Size(698, 338);
		ResumeLayout(false);
	}

	/// <summary>
	/// The member selection disappears with the items, so editing and deleting a member are
	/// disabled. Adding a member stays as it was, since that depends on the selected type.
	/// </summary>
	private void ClearMembers()
	{
		lsvMembers.Items.Clear();
		cmdEditMember.Enabled = false;
		cmdDeleteMember.Enabled = false;
	}

	private void cmdAddClassName_Click(object sender, EventArgs e)
	{
		ReplacementListUI.AddClass(ownerForm, lsvClasses, memberReplacements, typeReplacements);
	}

	private void cmdEditClassName_Click(object sender, EventArgs e)
	{
		// The member list is emptied and reloaded only when EditClass returns true; otherwise it
		// is left as shown.
		if (ReplacementListUI.EditClass(ownerForm, lsvClasses, memberReplacements, typeReplacements))
		{
			ClearMembers();
			ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
		}
	}

	private void cmdDeleteClassName_Click(object sender, EventArgs e)
	{
		if (ReplacementListUI.DeleteClass(ownerForm, lsvClasses, memberReplacements, typeReplacements))
		{
			// After a deleted type, the member list is only emptied, not reloaded.
			ClearMembers();
		}
	}

	private void lsvClasses_DoubleClick(object sender, EventArgs e)
	{
		// A double-click on a type runs the same path as the Edit button.
		cmdEditClassName_Click(sender, e);
	}

	/// <summary>
	/// Any change of type selection enables the type actions and Add, then rebuilds the member list
	/// for the newly selected type.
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
		ReplacementListUI.AddMember(ownerForm, lsvClasses, lsvMembers, memberReplacements);
	}

	private void cmdEditMember_Click(object sender, EventArgs e)
	{
		// On a successful edit, the whole member list is rebuilt from memberReplacements rather
		// than updating one row.
		if (ReplacementListUI.EditMember(ownerForm, lsvClasses, lsvMembers, memberReplacements))
		{
			ClearMembers();
			ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
		}
	}

	private void cmdDeleteMember_Click(object sender, EventArgs e)
	{
		// Deleting a member needs no dialog, so no owner form is passed.
		if (ReplacementListUI.DeleteMember(lsvClasses, lsvMembers, memberReplacements))
		{
			ClearMembers();
			ReplacementListUI.LoadMembers(lsvClasses, lsvMembers, memberReplacements);
		}
	}

	private void lsvMembers_DoubleClick(object sender, EventArgs e)
	{
		cmdEditMember_Click(sender, e);
	}

	/// <summary>
	/// Edit and Delete become available on any member selection change. ClearMembers disables them
	/// again whenever the list is rebuilt.
	/// </summary>
	private void lsvMembers_SelectedIndexChanged(object sender, EventArgs e)
	{
		cmdEditMember.Enabled = true;
		cmdDeleteMember.Enabled = true;
	}
}
