/*
 * Modal dialog holding a minutes spin box inside a group box, with OK and Cancel buttons; text and
 * layout come from the form's resources. Enter and Esc map to OK and Cancel through AcceptButton
 * and CancelButton, and only OK runs code, setting DialogResult.OK before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
	/// <summary>
	/// Form to configure VM startup-related options
	/// </summary>
	public class FormOptionsStartup :  Form
	{
		private Button mBtnOk;
		private Button mBtnCancel;
		private GroupBox mGBxMode;
		private Label label1;
		private Label staticWaitFor;

		private NumericUpDown mUpDownNumMin;
		private Label staticMinutes;

		private System.ComponentModel.Container components = null;

    public FormOptionsStartup()
    {
      // A call is required for the Windows Forms Designer
      InitializeComponent();
      // Called after InitializeComponent, so it acts on the completed form and its controls.
      Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}


    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionsStartup));
      this.mBtnOk = new System.Windows.Forms.Button();
      this.mBtnCancel = new System.Windows.Forms.Button();
      this.mGBxMode = new System.Windows.Forms.GroupBox();
      this.staticMinutes = new System.Windows.Forms.Label();
      this.mUpDownNumMin = new System.Windows.Forms.NumericUpDown();
      this.staticWaitFor = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.mGBxMode.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mUpDownNumMin)).BeginInit();
      this.SuspendLayout();
      // 
      // mBtnOk
      // 
      resources.ApplyResources(this.mBtnOk, "mBtnOk");
      this.mBtnOk.Name = "mBtnOk";
      this.mBtnOk.Click += new System.EventHandler(this.mBtnOk_Click);
      // 
      // mBtnCancel
      // 
      this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
      this.mBtnCancel.Name = "mBtnCancel";
      // 
      // mGBxMode
      // 
      this.mGBxMode.Controls.Add(this.staticMinutes);
      this.mGBxMode.Controls.Add(this.mUpDownNumMin);
      this.mGBxMode.Controls.Add(this.staticWaitFor);
      this.mGBxMode.Controls.Add(this.label1);
      resources.ApplyResources(this.mGBxMode, "mGBxMode");
      this.mGBxMode.Name = "mGBxMode";
      this.mGBxMode.TabStop = false;
      // 
      // staticMinutes
      // 
      resources.ApplyResources(this.staticMinutes, "staticMinutes");
      this.staticMinutes.Name = "staticMinutes";
      // 
      // mUpDownNumMin
      // 
      resources.ApplyResources(this.mUpDownNumMin, "mUpDownNumMin");
      this.mUpDownNumMin.Name = "mUpDownNumMin";
      // 
      // staticWaitFor
      // 
      resources.ApplyResources(this.staticWaitFor, "staticWaitFor");
      this.staticWaitFor.Name = "staticWaitFor";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // FormOptionsStartup
      // 
      this.AcceptButton = this.mBtnOk;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.mBtnCancel;
      this.Controls.Add(this.mGBxMode);
      this.Controls.Add(this.mBtnCancel);
      this.Controls.Add(this.mBtnOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormOptionsStartup";
      this.mGBxMode.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mUpDownNumMin)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

		#region Internal methods
		/// <summary>
		/// The form is left undisposed here, so the caller can read it after OK. Cancel closes through
		/// its DialogResult without running this handler.
		/// </summary>
		private void mBtnOk_Click(object sender, EventArgs e)
    {
        // Set before Close so that ShowDialog returns OK.
        this.DialogResult = DialogResult.OK;
        this.Close();
    }
		#endregion
	}
}
