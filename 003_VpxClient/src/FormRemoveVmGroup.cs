/*
 * Modal yes/no confirmation dialog with one checkbox, whose state callers set or read through
 * RemoveFiles; Yes returns DialogResult.Yes, and No or Escape returns Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient
{
	public class FormRemoveVmGroup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button mButtonNo;
		private System.Windows.Forms.Button mButtonYes;
		private System.Windows.Forms.CheckBox mCheckRemoveFiles;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormRemoveVmGroup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent so the shared display settings apply to controls that
			// already exist.
			VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
		}

		/// <summary>
		/// Reads and writes the checkbox directly, so callers can preset it before showing the
		/// dialog and read it after it closes.
		/// </summary>
		public bool RemoveFiles
		{
			get { return mCheckRemoveFiles.Checked; }
			set { mCheckRemoveFiles.Checked = value; }
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Stays null here because InitializeComponent never creates the container.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRemoveVmGroup));
			this.mButtonNo = new System.Windows.Forms.Button();
			this.mButtonYes = new System.Windows.Forms.Button();
			this.mCheckRemoveFiles = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.mButtonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.mButtonNo, "mButtonNo");
			this.mButtonNo.Name = "mButtonNo";
			this.mButtonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			resources.ApplyResources(this.mButtonYes, "mButtonYes");
			this.mButtonYes.Name = "mButtonYes";
			resources.ApplyResources(this.mCheckRemoveFiles, "mCheckRemoveFiles");
			this.mCheckRemoveFiles.Name = "mCheckRemoveFiles";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.AcceptButton = this.mButtonYes;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.mButtonNo;
			this.Controls.Add(this.mButtonNo);
			this.Controls.Add(this.mButtonYes);
			this.Controls.Add(this.mCheckRemoveFiles);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormRemoveVmGroup";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
