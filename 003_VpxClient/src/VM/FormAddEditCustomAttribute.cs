/*
 * Collects a name, an optional value and a scope for one custom attribute in a modal dialog. The
 * constructor chosen decides which scopes the combo offers and which one is preselected. The OK
 * handler checks and trims the name, stores both text boxes and closes with DialogResult.OK, so
 * callers should read the properties only after that result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;


using VpxClientCommon.Util;
using VpxClient.Common.Util;
using VmomiSupport;
using VirtualInfrastructure.Utils;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.VM {
   public class FormAddEditCustomAttribute : System.Windows.Forms.Form {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.TextBox mTextName;
      private System.Windows.Forms.Label mLabelName;
      private System.Windows.Forms.TextBox mTextValue;
      private System.Windows.Forms.Label mLabelValue;
      private System.Windows.Forms.Button mButtonCancel;
      private System.Windows.Forms.Button mButtonOk;
      /// <summary>
      /// This and mAttributeValue are filled only by a successful OK click, so they stay empty
      /// strings if the dialog is cancelled.
      /// </summary>
      private string mAttributeName = string.Empty;
      private string mAttributeValue = string.Empty;
      private System.Windows.Forms.ComboBox mComboType;
      private System.Windows.Forms.Label mLabelType;

      public string AttributeName {
         get { return mAttributeName; }
      }

      public string AttributeValue {
         get { return mAttributeValue; }
      }

      /// <summary>
      /// Maps the combo's current text to an inventory type. Host or virtual machine scope gives
      /// that class, and any other text, such as the global entry, gives null.
      /// </summary>
      public Type Type {
         get {
            if (mComboType.Text == FieldType.HOST) {
               return typeof(Vmomi.HostSystem);
            } else if (mComboType.Text == FieldType.VIRTUAL_MACHINE) {
               return typeof(Vmomi.VirtualMachine);
            } else {
               return null;
            }
         }
      }

      /// <summary>
      /// Offers all three scopes with the global one preselected at index 0, and leaves the value
      /// box disabled.
      /// </summary>
      public FormAddEditCustomAttribute() {
         InitializeComponent();

         mComboType.Items.Add(FieldType.GLOBAL);
         mComboType.Items.Add(FieldType.VIRTUAL_MACHINE);
         mComboType.Items.Add(FieldType.HOST);
         mComboType.SelectedIndex = 0;
         //Values are unsupported in VC.
         mLabelValue.Enabled = mTextValue.Enabled = false;
      }

      /// <summary>
      /// Lists the entity's own scope first so that index 0 preselects it; for a virtual machine
      /// the items are VIRTUAL_MACHINE, then GLOBAL. Any other entity kind gets only GLOBAL. Here
      /// the value box stays enabled.
      /// </summary>
      public FormAddEditCustomAttribute(Vmomi.ManagedEntity mManagedEntity) {
         InitializeComponent();
         if (mManagedEntity is Vmomi.VirtualMachine) {
            mComboType.Items.Add(FieldType.VIRTUAL_MACHINE);
         } else if (mManagedEntity is Vmomi.HostSystem) {
            mComboType.Items.Add(FieldType.HOST);
         }
         
         mComboType.Items.Add(FieldType.GLOBAL);
         mComboType.SelectedIndex = 0;
      }

      /// <summary>
      /// Checks for empty attribute name. Returns true if everything is fine.
      /// </summary>
      private bool ValidateInput() {
         // A name made only of spaces counts as empty, matching the trim applied when the name is
         // stored.
         if(mTextName.Text.Trim() == string.Empty) {
            Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("vpxClient.CustomAttributes.AttributeName"));
            return false;
         }
         return true;
      }

      /// <summary>
      /// Sets the attribute name and value and returns the form status to OK.
      /// </summary>
      private void mButtonOk_Click(object sender, System.EventArgs e) {
         // When validation fails, the error has already been shown and the dialog stays open with
         // nothing stored.
         if(ValidateInput()) {
            mAttributeName = mTextName.Text.Trim();
            mAttributeValue = mTextValue.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing) {
            if(components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddEditCustomAttribute));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.mComboType = new System.Windows.Forms.ComboBox();
      this.mLabelType = new System.Windows.Forms.Label();
      this.mTextValue = new System.Windows.Forms.TextBox();
      this.mLabelValue = new System.Windows.Forms.Label();
      this.mTextName = new System.Windows.Forms.TextBox();
      this.mLabelName = new System.Windows.Forms.Label();
      this.mButtonCancel = new System.Windows.Forms.Button();
      this.mButtonOk = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      //
      //groupBox1
      //
      this.groupBox1.Controls.Add(this.mComboType);
      this.groupBox1.Controls.Add(this.mLabelType);
      this.groupBox1.Controls.Add(this.mTextValue);
      this.groupBox1.Controls.Add(this.mLabelValue);
      this.groupBox1.Controls.Add(this.mTextName);
      this.groupBox1.Controls.Add(this.mLabelName);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      //
      //mComboType
      //
      this.mComboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mComboType.FormattingEnabled = true;
      resources.ApplyResources(this.mComboType, "mComboType");
      this.mComboType.Name = "mComboType";
      //
      //mLabelType
      //
      resources.ApplyResources(this.mLabelType, "mLabelType");
      this.mLabelType.Name = "mLabelType";
      //
      //mTextValue
      //
      resources.ApplyResources(this.mTextValue, "mTextValue");
      this.mTextValue.Name = "mTextValue";
      //
      //mLabelValue
      //
      resources.ApplyResources(this.mLabelValue, "mLabelValue");
      this.mLabelValue.Name = "mLabelValue";
      //
      //mTextName
      //
      resources.ApplyResources(this.mTextName, "mTextName");
      this.mTextName.Name = "mTextName";
      //
      //mLabelName
      //
      resources.ApplyResources(this.mLabelName, "mLabelName");
      this.mLabelName.Name = "mLabelName";
      //
      //mButtonCancel
      //
      resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
      this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mButtonCancel.Name = "mButtonCancel";
      //
      //mButtonOk
      //
      resources.ApplyResources(this.mButtonOk, "mButtonOk");
      this.mButtonOk.Name = "mButtonOk";
      this.mButtonOk.Click += new System.EventHandler(this.mButtonOk_Click);
      //
      //FormAddEditCustomAttribute
      //
      this.AcceptButton = this.mButtonOk;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mButtonCancel;
      this.Controls.Add(this.mButtonCancel);
      this.Controls.Add(this.mButtonOk);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FormAddEditCustomAttribute";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      }
         #endregion
   }
}
