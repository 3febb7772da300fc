/*
 * Lets the user pick saved chart settings to remove. Init fills the list and stores the settings
 * file and managed object, and each Delete click moves the selected name from the list into a
 * delete list that callers read through GetDeleteList. Init must run before Delete is clicked,
 * because the click handler uses the stored settings file. Deleting the current default setting
 * resets the default to "Default" at once.
 */
using System;
using System.Collections;

using System.Windows.Forms;

using VpxClient.Common.Util;

namespace VpxClient.Performance
{
	/// <summary>
	/// Dialog for removing saved chart settings.
	/// </summary>
	public class EditSelection : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox		groupBox1;
		private System.Windows.Forms.ListBox		mListBoxCharts;
		private System.Windows.Forms.Button			mButtonDelete;
		private System.Windows.Forms.Button			mButtonCancel;
		private System.Windows.Forms.Button			mButtonOk;

		private ArrayList							mDeleteList;
		private string								mManagedObj;
		private SettingsFile						mSettingsFile;

		private System.ComponentModel.Container		components;
    
		public EditSelection()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			DialogsDisplayParams.SetDialogDisplayParams(this);
			
			mDeleteList = new ArrayList();
			mListBoxCharts.SelectedIndexChanged+=new EventHandler(mListBoxCharts_SelectedIndexChanged);
		}

		/// <summary>
		/// Delete starts disabled when only one setting is given; selecting index 0 then fires the
		/// selection handler, which decides the button state again.
		/// </summary>
		public void Init(SettingsFile sf, string managedObj, ArrayList settings)
		{
			if(settings.Count == 1)
			{
				mButtonDelete.Enabled = false;
			}
			else
			{
				mButtonDelete.Enabled = true;
			}

			foreach(string charts in settings)
			{
				mListBoxCharts.Items.Add(charts);
			}

			mManagedObj = managedObj;
			mSettingsFile = sf;

			mListBoxCharts.SelectedIndex = 0;
			
		}

		/// <summary>
		/// Delete is disabled for the entry "Default" and for a lone remaining entry, so the last
		/// setting is not offered for deletion.
		/// </summary>
		private void mListBoxCharts_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(mListBoxCharts.SelectedItem == null)
			{
				mListBoxCharts.SelectedIndex = 0;
			}

			if(mListBoxCharts.SelectedItem.ToString() == "Default")
			{
				mButtonDelete.Enabled = false;
				return;
			}

			if(mListBoxCharts.Items.Count == 1)
			{
				mButtonDelete.Enabled = false;
				return;
			}

			mButtonDelete.Enabled = true;
		}

		public ArrayList GetDeleteList()
		{
			return mDeleteList;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if( components != null )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSelection));
            this.mListBoxCharts = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mButtonDelete = new System.Windows.Forms.Button();
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mListBoxCharts
            // 
            resources.ApplyResources(this.mListBoxCharts, "mListBoxCharts");
            this.mListBoxCharts.Name = "mListBoxCharts";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mButtonDelete);
            this.groupBox1.Controls.Add(this.mListBoxCharts);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mButtonDelete
            // 
            resources.ApplyResources(this.mButtonDelete, "mButtonDelete");
            this.mButtonDelete.Name = "mButtonDelete";
            this.mButtonDelete.Click += new System.EventHandler(this.mButtonDelete_Click);
            // 
            // mButtonCancel
            // 
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.Name = "mButtonCancel";
            // 
            // mButtonOk
            // 
            this.mButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.mButtonOk, "mButtonOk");
            this.mButtonOk.Name = "mButtonOk";
            // 
            // EditSelection
            // 
            this.AcceptButton = this.mButtonOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mButtonOk);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EditSelection";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void mButtonDelete_Click(object sender, EventArgs e)
		{
			object selected = mListBoxCharts.SelectedItem;
			
			if(mSettingsFile.IsDefaultSetting(mManagedObj, selected.ToString()))
			{
				mSettingsFile.SetDefaultSetting(mManagedObj, "Default");
			}

			// Only the name is recorded here; GetDeleteList hands these names to the caller.
			mDeleteList.Add(selected.ToString());
			mListBoxCharts.Items.Remove(selected);

			// Reselecting the first entry lets the selection handler update Delete for the
			// shortened list.
			mListBoxCharts.SelectedIndex = 0;
  		}
	}
}
