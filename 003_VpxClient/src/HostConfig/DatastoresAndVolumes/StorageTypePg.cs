/*
 * Presents a wizard page of radio buttons for picking the kind of datastore to add, and reports
 * each choice to the parent wizard through ChangeDatastoreType together with a matching
 * table-of-contents entry. On each activation it fetches available diagnostic partitions,
 * capabilities and file-system volume info through the parent wizard, caching the last two on the
 * parent. It then hides or swaps buttons: a local-datastore button takes the disk/LUN slot, a CIFS
 * button takes the network-file-system slot, and the diagnostic option is hidden when there is no
 * diagnostic system or when partitions are available. OnActivate and OnRadioChanged read mParent,
 * which only the two-argument constructor sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
	public class StorageTypePg : VpxClientCommon.WizardFramework.TocWzPage
	{
		AddDatastoreWizard mParent;

		// Page Controls ---------------
		private System.Windows.Forms.RadioButton mDiskLUNRadioButton;
		private System.Windows.Forms.RadioButton mNetworkFileSystemRadioButton;
		private System.Windows.Forms.RadioButton mLocalDatastoreRadioButton;
		private System.Windows.Forms.RadioButton mCIFSRadioButton;
		private System.Windows.Forms.RadioButton mDiagnosticRadioButton;
		/// <summary>
		/// Set once the diagnostic option has been hidden because partitions were found, so the
		/// group box shrinks only once across repeated activations.
		/// </summary>
		private bool mCheckDiagnostic;
		/// <summary>
		/// Set once the diagnostic option has been hidden because there is no diagnostic system, so
		/// later activations do not shrink the group box again.
		/// </summary>
		private bool mResized;

		/// <summary> Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupBoxStorageType;
		private System.Windows.Forms.Label staticNASButtonText;
		private System.Windows.Forms.Label staticDiskLUNButtonText;
		private System.Windows.Forms.Label staticDiagnosticText;
		
		public StorageTypePg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Inherited Constructor
		/// </summary>
		public StorageTypePg(VpxClientCommon.WizardFramework.TocWizard parent, bool bDiagnostic) : base(parent)
		{
			InitializeComponent();

			// The cast throws if the page is placed in any wizard other than AddDatastoreWizard.
			mParent = (AddDatastoreWizard)parent;
			
			mGroupDepth = 0;

			// Page Attributes
			mTitle = VpxClient.Common.Localization.Resource.GetString( "AddDatastoreWizard.StorageTypePage.Title");
			mSubtitle = VpxClient.Common.Localization.Resource.GetString("AddDatastoreWizard.StorageTypePage.SubTitle");
			mTocEntry = VpxClient.Common.Localization.Resource.GetString("AddDatastoreWizard.StorageTypePage.TOCentry");
			
			// Disk/LUN is the default choice; OnActivate may move the check to the local-datastore
			// button.
			mDiskLUNRadioButton.Checked = true;
			
			// Event Handlers
			mDiskLUNRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioChanged);
			mNetworkFileSystemRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioChanged);
			mLocalDatastoreRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioChanged);
			
			// Determine if we need to resize appropriately for diagnostic
			if (bDiagnostic) 
			{
				// When bDiagnostic is true the diagnostic button and its label are hidden below,
				// so the box starts at the smaller height.
				this.groupBoxStorageType.Height = 164;	
			} 
			else 
			{
				this.groupBoxStorageType.Height = 232;	
			}
			this.mDiagnosticRadioButton.Visible = !bDiagnostic;
			this.staticDiagnosticText.Visible = !bDiagnostic;

		}

		public override void AddSummaryItems(ListView list)
		{
			// Clears this page's summary option before the base class builds the summary rows.
			mSummaryOption = "";
			base.AddSummaryItems(list);
		}
		
		public override void OnActivate()
		{
			RadioButton radioButton = null;
			if(mParent.DiagnosticSystem != null)
			{
				mParent.DsArr = mParent.DiagnosticSystem.QueryAvailablePartition();
				// The mCheckDiagnostic guard keeps this hide-and-shrink from running on a second
				// activation.
				if(mParent.DsArr.Count > 0 && !this.mCheckDiagnostic)
				{
					this.mDiagnosticRadioButton.Visible = false;
					staticDiagnosticText.Visible = false;
					this.mCheckDiagnostic = true;
					// Removes the space the hidden button and label occupied, e.g. 232 - (20 + 40)
					// = 172 for a button 20 high and a label 40 high.
					this.groupBoxStorageType.Height = this.groupBoxStorageType.Height - (this.mDiagnosticRadioButton.Height + this.staticDiagnosticText.Height);
				}
			}
			if (mParent.Capabilities == null)
			{
				try
				{
					// On failure the error is shown and Capabilities stays null, so the next
					// activation tries again.
					mParent.Capabilities = mParent.DatastoreSystem.GetCapabilities();
				}
				catch (Exception e)
				{
					VpxClientCommon.Util.Dialogs.ShowException(e);
				}
			}
			if (mParent.FsvInfo == null)
			{
				try
				{
					// On failure FsvInfo stays null and is fetched again on the next activation.
					mParent.FsvInfo = mParent.StorageSystem.GetFileSystemVolumeInfo();
				}
				catch (Exception e)
				{
					VpxClientCommon.Util.Dialogs.ShowException(e);
				}
			}

			// If the fetch above failed, FsvInfo is still null and the list is left unset.
			if (mParent.VolumeTypeList == null && mParent.FsvInfo != null)
				mParent.VolumeTypeList = mParent.FsvInfo.VolumeTypeList;
			
			if (mParent.DiagnosticSystem == null && !this.mResized)
			{
				this.groupBoxStorageType.Height = this.groupBoxStorageType.Height - (this.mDiagnosticRadioButton.Height + this.staticDiagnosticText.Height);
				this.mDiagnosticRadioButton.Visible = false;
				this.staticDiagnosticText.Visible = false;
				this.mResized = true;
			}

			if (mParent.Capabilities != null && mParent.Capabilities.LocalDatastoreSupported)
			{
				this.mDiskLUNRadioButton.Visible = false;
				staticDiskLUNButtonText.Text = VpxClient.Common.Localization.Resource.GetString("StorageTypePg.LocalDatastore");
				// The local button takes the disk/LUN button's position, so the existing label
				// beside it still lines up.
				this.mLocalDatastoreRadioButton.Location = this.mDiskLUNRadioButton.Location;
				this.mLocalDatastoreRadioButton.Visible = true;
				// Moves the default check onto the visible button so a hidden button is never the
				// selection.
				if (this.mDiskLUNRadioButton.Checked)
				{
					this.mDiskLUNRadioButton.Checked = false;
					this.mLocalDatastoreRadioButton.Checked = true;
				}
			}
			if (mParent.VolumeTypeList != null && mParent.VolumeTypeList.Contains("cifs")) // CIFS supported
			{
				this.mNetworkFileSystemRadioButton.Visible = false;
				// CIFS occupies the network-file-system slot, and the label text changes to match.
				this.mCIFSRadioButton.Location = this.mNetworkFileSystemRadioButton.Location;
				this.mCIFSRadioButton.Visible = true;
				staticNASButtonText.Text = VpxClient.Common.Localization.Resource.GetString("StorageTypePg.CifsDatastore");
			}
			// If no button is checked, radioButton stays null; OnRadioChanged does not use its
			// sender.
			if(this.mDiskLUNRadioButton.Checked)
				radioButton = this.mDiskLUNRadioButton;
			else if(this.mNetworkFileSystemRadioButton.Checked)
				radioButton = this.mNetworkFileSystemRadioButton;
			else if(this.mDiagnosticRadioButton.Checked)
				radioButton = this.mDiagnosticRadioButton;
			else if(this.mLocalDatastoreRadioButton.Checked)
				radioButton = this.mLocalDatastoreRadioButton;
			else if(this.mCIFSRadioButton.Checked)
				radioButton = this.mCIFSRadioButton;

			// Called directly so the parent learns the current type even when no CheckedChanged
			// event fired during activation.
			OnRadioChanged(radioButton, null);

			base.OnActivate();
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Only the designer container is disposed here; the child controls are
					// released by the base Dispose.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void OnRadioChanged(object sender, System.EventArgs e) 
		{
			// The states of all the buttons are read rather than the sender, so the result is the
			// same whichever button raised the event.
			AddDatastoreWizard.DatastoreType type = AddDatastoreWizard.DatastoreType.DiskOrLUN;
			if(mDiskLUNRadioButton.Checked)
			{
				type = AddDatastoreWizard.DatastoreType.DiskOrLUN;
				this.mTocEntry = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.StorageTypePg.DiskLUN");
			}
			else if(mNetworkFileSystemRadioButton.Checked)
			{
				type = AddDatastoreWizard.DatastoreType.NAS;
				this.mTocEntry = "NAS";
			}
			else if(this.mLocalDatastoreRadioButton.Checked)
			{
				type = AddDatastoreWizard.DatastoreType.LocalDatastore;
				this.mTocEntry = "Local";
			}
			else if(this.mCIFSRadioButton.Checked)
			{
				// CIFS reports the same NAS type as network file system and differs only in its
				// table-of-contents entry.
				type = AddDatastoreWizard.DatastoreType.NAS;
				this.mTocEntry = "CIFS";
			}
			else
			{
				// Reached for the diagnostic button and also when no button is checked.
				type = AddDatastoreWizard.DatastoreType.Diagnostic;
				this.mTocEntry = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.StorageTypePg.Diagnostic");
			}
			mParent.ChangeDatastoreType(type);

		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StorageTypePg));
			this.groupBoxStorageType = new System.Windows.Forms.GroupBox();
			this.mCIFSRadioButton = new System.Windows.Forms.RadioButton();
			this.mLocalDatastoreRadioButton = new System.Windows.Forms.RadioButton();
			this.staticDiagnosticText = new System.Windows.Forms.Label();
			this.mDiagnosticRadioButton = new System.Windows.Forms.RadioButton();
			this.staticNASButtonText = new System.Windows.Forms.Label();
			this.mNetworkFileSystemRadioButton = new System.Windows.Forms.RadioButton();
			this.staticDiskLUNButtonText = new System.Windows.Forms.Label();
			this.mDiskLUNRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBoxStorageType.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxStorageType
			// 
			resources.ApplyResources(this.groupBoxStorageType, "groupBoxStorageType");
			this.groupBoxStorageType.Controls.Add(this.mCIFSRadioButton);
			this.groupBoxStorageType.Controls.Add(this.mLocalDatastoreRadioButton);
			this.groupBoxStorageType.Controls.Add(this.staticDiagnosticText);
			this.groupBoxStorageType.Controls.Add(this.mDiagnosticRadioButton);
			this.groupBoxStorageType.Controls.Add(this.staticNASButtonText);
			this.groupBoxStorageType.Controls.Add(this.mNetworkFileSystemRadioButton);
			this.groupBoxStorageType.Controls.Add(this.staticDiskLUNButtonText);
			this.groupBoxStorageType.Controls.Add(this.mDiskLUNRadioButton);
			this.groupBoxStorageType.MinimumSize = new System.Drawing.Size(0, 100);
			this.groupBoxStorageType.Name = "groupBoxStorageType";
			this.groupBoxStorageType.TabStop = false;
			// 
			// mCIFSRadioButton
			// 
			resources.ApplyResources(this.mCIFSRadioButton, "mCIFSRadioButton");
			this.mCIFSRadioButton.Name = "mCIFSRadioButton";
			this.mCIFSRadioButton.TabStop = true;
			this.mCIFSRadioButton.UseVisualStyleBackColor = true;
			// 
			// mLocalDatastoreRadioButton
			// 
			resources.ApplyResources(this.mLocalDatastoreRadioButton, "mLocalDatastoreRadioButton");
			this.mLocalDatastoreRadioButton.Name = "mLocalDatastoreRadioButton";
			this.mLocalDatastoreRadioButton.TabStop = true;
			this.mLocalDatastoreRadioButton.UseVisualStyleBackColor = true;
			// 
			// staticDiagnosticText
			// 
			resources.ApplyResources(this.staticDiagnosticText, "staticDiagnosticText");
			this.staticDiagnosticText.Name = "staticDiagnosticText";
			// 
			// mDiagnosticRadioButton
			// 
			resources.ApplyResources(this.mDiagnosticRadioButton, "mDiagnosticRadioButton");
			this.mDiagnosticRadioButton.Name = "mDiagnosticRadioButton";
			// 
			// staticNASButtonText
			// 
			resources.ApplyResources(this.staticNASButtonText, "staticNASButtonText");
			this.staticNASButtonText.Name = "staticNASButtonText";
			// 
			// mNetworkFileSystemRadioButton
			// 
			resources.ApplyResources(this.mNetworkFileSystemRadioButton, "mNetworkFileSystemRadioButton");
			this.mNetworkFileSystemRadioButton.Name = "mNetworkFileSystemRadioButton";
			// 
			// staticDiskLUNButtonText
			// 
			resources.ApplyResources(this.staticDiskLUNButtonText, "staticDiskLUNButtonText");
			this.staticDiskLUNButtonText.Name = "staticDiskLUNButtonText";
			// 
			// mDiskLUNRadioButton
			// 
			resources.ApplyResources(this.mDiskLUNRadioButton, "mDiskLUNRadioButton");
			this.mDiskLUNRadioButton.Name = "mDiskLUNRadioButton";
			// 
			// StorageTypePg
			// 
			this.Controls.Add(this.groupBoxStorageType);
			resources.ApplyResources(this, "$this");
			this.Name = "StorageTypePg";
			this.groupBoxStorageType.ResumeLayout(false);
			this.groupBoxStorageType.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
