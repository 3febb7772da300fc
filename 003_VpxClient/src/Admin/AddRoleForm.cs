/*
 * A modal dialog that creates a role: the user enters a name, picks privileges in a
 * RolePrivilegeControl, and OK sends both to Authorization.AddRoleUnique. Call Init before showing
 * the dialog so the privilege control is filled and OK starts disabled while the name is blank. If
 * creating the role fails, the OK handler resets DialogResult so the dialog stays open for
 * correction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VmomiSupport;
using VirtualInfrastructure;
using VpxClient;
using VpxClient.Common;

namespace VpxClient.Admin
{
	/// <summary>
	/// Summary description for AddRoleForm.
	/// </summary>
    public class AddRoleForm : System.Windows.Forms.Form
	{
      private System.Windows.Forms.Button okButton;
      private System.Windows.Forms.Button cancelButton;
      private EvteTo.CustomControls.PanelEx panelEx1;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.TextBox roleNameTextBox;
      private System.Windows.Forms.Label roleNameLabel;
      private System.Windows.Forms.GroupBox groupBox2;
      private System.Windows.Forms.Label instructionsLabel;
      private System.Windows.Forms.Panel panel1;
      private RolePrivilegeControl rolePrivilegeControl;
      private System.Windows.Forms.Button mHelpButton;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

		public AddRoleForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
         
         // Runs after InitializeComponent because the text box and form exist only from that
         // point.
         Common.Util.Helper.SetMaxLength(roleNameTextBox);
         Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
		}

      public void Init()
      {
         rolePrivilegeControl.Init();
         // Trimmed length is checked, so a name made only of spaces keeps OK disabled; the
         // TextChanged handler applies the same rule while typing.
         okButton.Enabled = roleNameTextBox.Text.Trim().Length > 0;
      }

      #region CodGen: SuppressFinalize for proper Dispose behavior.
      protected override void Dispose(bool disposing)
      {
          if (disposing && components != null)
              components.Dispose();

          base.Dispose(disposing);
      }
      #endregion

      #region CodeGenerated: Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRoleForm));
         this.okButton = new System.Windows.Forms.Button();
         this.cancelButton = new System.Windows.Forms.Button();
         this.panelEx1 = new EvteTo.CustomControls.PanelEx();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.panel1 = new System.Windows.Forms.Panel();
         this.instructionsLabel = new System.Windows.Forms.Label();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.roleNameTextBox = new System.Windows.Forms.TextBox();
         this.roleNameLabel = new System.Windows.Forms.Label();
         this.mHelpButton = new System.Windows.Forms.Button();
         this.rolePrivilegeControl = new VpxClient.Admin.RolePrivilegeControl();
         this.panelEx1.SuspendLayout();
         this.groupBox2.SuspendLayout();
         this.panel1.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // okButton
         // 
         resources.ApplyResources(this.okButton, "okButton");
         this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.okButton.Name = "okButton";
         this.okButton.Click += new System.EventHandler(this.okButton_Click);
         // 
         // cancelButton
         // 
         resources.ApplyResources(this.cancelButton, "cancelButton");
         this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cancelButton.Name = "cancelButton";
         // 
         // panelEx1
         // 
         resources.ApplyResources(this.panelEx1, "panelEx1");
         this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.panelEx1.Controls.Add(this.groupBox2);
         this.panelEx1.Controls.Add(this.groupBox1);
         this.panelEx1.Name = "panelEx1";
         this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
         // 
         // groupBox2
         // 
         resources.ApplyResources(this.groupBox2, "groupBox2");
         this.groupBox2.Controls.Add(this.panel1);
         this.groupBox2.Controls.Add(this.instructionsLabel);
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.TabStop = false;
         // 
         // panel1
         // 
         resources.ApplyResources(this.panel1, "panel1");
         this.panel1.Controls.Add(this.rolePrivilegeControl);
         this.panel1.Name = "panel1";
         // 
         // instructionsLabel
         // 
         resources.ApplyResources(this.instructionsLabel, "instructionsLabel");
         this.instructionsLabel.Name = "instructionsLabel";
         // 
         // groupBox1
         // 
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Controls.Add(this.roleNameTextBox);
         this.groupBox1.Controls.Add(this.roleNameLabel);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // roleNameTextBox
         // 
         this.roleNameTextBox.AcceptsReturn = true;
         resources.ApplyResources(this.roleNameTextBox, "roleNameTextBox");
         this.roleNameTextBox.Name = "roleNameTextBox";
         this.roleNameTextBox.TextChanged += new System.EventHandler(this.roleNameTextBox_TextChanged);
         // 
         // roleNameLabel
         // 
         resources.ApplyResources(this.roleNameLabel, "roleNameLabel");
         this.roleNameLabel.Name = "roleNameLabel";
         // 
         // mHelpButton
         // 
         resources.ApplyResources(this.mHelpButton, "mHelpButton");
         this.mHelpButton.Name = "mHelpButton";
         this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
         // 
         // rolePrivilegeControl
         // 
         resources.ApplyResources(this.rolePrivilegeControl, "rolePrivilegeControl");
         this.rolePrivilegeControl.Name = "rolePrivilegeControl";
         this.rolePrivilegeControl.ReadOnly = false;
         // 
         // AddRoleForm
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.mHelpButton);
         this.Controls.Add(this.panelEx1);
         this.Controls.Add(this.cancelButton);
         this.Controls.Add(this.okButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "AddRoleForm";
         this.ShowInTaskbar = false;
         this.panelEx1.ResumeLayout(false);
         this.groupBox2.ResumeLayout(false);
         this.panel1.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion
      
      private void okButton_Click(object sender, System.EventArgs e)
      {
         string roleName = roleNameTextBox.Text;
         VirtualInfrastructure.StringArray privIds = rolePrivilegeControl.PrivIds;

         this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
         
         bool fPass = Common.UICommands.Authorization.AddRoleUnique(roleName, privIds);
         
         // okButton has DialogResult OK, so the form would close after this click; setting None on
         // failure cancels that close.
         if (!fPass)
         {
            this.DialogResult = System.Windows.Forms.DialogResult.None;
         }

         this.Cursor = System.Windows.Forms.Cursors.Arrow;
      }

      private void roleNameTextBox_TextChanged(object sender, System.EventArgs e)
      {
         okButton.Enabled = roleNameTextBox.Text.Trim().Length > 0;
      }

      protected override void OnShown(EventArgs e)
      {
         base.OnShown(e);
         roleNameTextBox.Focus();
      }

      protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData) {
        // Enter moves focus to OK first, then the key still goes to the base handler.
        if (keyData == Keys.Return)
            okButton.Focus();

        return base.ProcessDialogKey(keyData);
      }

      private void mHelpButton_Click(object sender, System.EventArgs e)
      {
         // Opens the help topic with the fixed id 1047.
         Common.Util.Help.OpenHelp(1047);
      }
	}
}
