/*
 * Provides a user control of paired caption and value labels for host license information: the
 * license source and server, the host license file, and one row per host or server feature.
 * InitializeComponent loads captions and layout from the control's resources. Callers then fill in
 * values through write-only string properties that copy straight into the labels' Text. Nothing is
 * read back or checked, and labels without a setter keep their resource text.
 */
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Admin
{
   public class HostLicensePanel : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Each row has a caption Label and a value Label. Only the value Labels, plus the host
      /// caption, are reachable from outside through the setters below.
      /// </summary>
      private System.Windows.Forms.Label mLicenseSourceLabel;
      private System.Windows.Forms.Label mLicenseServerLabel;
      private System.Windows.Forms.Label mLicenseServerText;
      private System.Windows.Forms.Label mHostLicenseFileText;
      private System.Windows.Forms.Label mHostLicenseFileLabel;
      private System.Windows.Forms.Label mHostFeaturesLabel;
      private System.Windows.Forms.Label mESXHostLabel;
      private System.Windows.Forms.Label mVirtualSMPLabel;
      private System.Windows.Forms.Label mVirtualSMPText;
      private System.Windows.Forms.Label mStorageAreaNetworkLabel;
      private System.Windows.Forms.Label mESXHostText;
      private System.Windows.Forms.Label mStorageAreaNetworkText;
      private System.Windows.Forms.Label mVCFeaturesLabel;
      private System.Windows.Forms.Label mManageESXHostLabel;
      private System.Windows.Forms.Label mDistributedAvailibilityServiceText;
      private System.Windows.Forms.Label mDistributedAvailibilityServiceLabel;
      private System.Windows.Forms.Label mVMotionLabel;
      private System.Windows.Forms.Label mManageESXHostText;
      private System.Windows.Forms.Label mDistributedResourceSchedulerText;
      private System.Windows.Forms.Label mDistributedResourceSchedulerLabel;
      private System.Windows.Forms.Label mVMotionText;
      private System.Windows.Forms.Label miSCSILabel;
      private System.Windows.Forms.Label miSCSIText;
      private System.Windows.Forms.Label mNASLabel;
      private System.Windows.Forms.Label mNASText;
      private System.Windows.Forms.Label mBackupLabel;
      private System.Windows.Forms.Label mBackupText;
      private System.Windows.Forms.Label mVCServerLabel;
      private System.Windows.Forms.Label mVCServerText;
      private System.Windows.Forms.Label mManageGSXHostLabel;
      private System.Windows.Forms.Label mManageGSXHostText;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      // Set Property methods
      public string LicenseServerText { set { mLicenseServerText.Text = value; } }
      /// <summary>
      /// These setters have no getters and do no checks. The displayed text is whatever was last
      /// assigned, handed to Label.Text unchanged.
      /// </summary>
      public string HostLicenseFileText { set { mHostLicenseFileText.Text = value; } }
      public string VCServerText { set { mVCServerText.Text = value; } }
      /// <summary>
      /// HostLabel writes the caption label mESXHostLabel rather than a value label, so callers can
      /// rename the host row. HostText sets the matching value.
      /// </summary>
      public string HostLabel { set { mESXHostLabel.Text = value; } }
      public string HostText { set { mESXHostText.Text = value; } }
      public string VirtualSMPText { set { mVirtualSMPText.Text = value; } }
      public string StorageAreaNetworkText { set { mStorageAreaNetworkText.Text = value; } }
      public string iSCSIText { set { miSCSIText.Text = value; } }
      public string NASText { set { mNASText.Text = value; } }
      public string BackupText { set { mBackupText.Text = value; } }
      public string DistributedResourceSchedulerText { set { mDistributedResourceSchedulerText.Text = value; } }
      public string ManageGSXHostText { set { mManageGSXHostText.Text = value; } }
      public string ManageESXHostText { set { mManageESXHostText.Text = value;  } }
      public string VMotionText { set { mVMotionText.Text = value; } }
      public string DistributedAvailibilityServiceText { set { mDistributedAvailibilityServiceText.Text = value; } }

      /// <summary>
      /// The setters dereference labels created in InitializeComponent, which is why it runs first
      /// here. Values assigned after construction replace the designer text.
      /// </summary>
      public HostLicensePanel()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Designer-owned components are released only on an explicit Dispose (disposing true).
         // Child controls in Controls are disposed by the base Control.Dispose call below.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostLicensePanel));
         this.mLicenseSourceLabel = new System.Windows.Forms.Label();
         this.mLicenseServerLabel = new System.Windows.Forms.Label();
         this.mLicenseServerText = new System.Windows.Forms.Label();
         this.mHostLicenseFileText = new System.Windows.Forms.Label();
         this.mHostLicenseFileLabel = new System.Windows.Forms.Label();
         this.mESXHostText = new System.Windows.Forms.Label();
         this.mHostFeaturesLabel = new System.Windows.Forms.Label();
         this.mESXHostLabel = new System.Windows.Forms.Label();
         this.mVirtualSMPLabel = new System.Windows.Forms.Label();
         this.mVirtualSMPText = new System.Windows.Forms.Label();
         this.mStorageAreaNetworkLabel = new System.Windows.Forms.Label();
         this.mStorageAreaNetworkText = new System.Windows.Forms.Label();
         this.mDistributedAvailibilityServiceText = new System.Windows.Forms.Label();
         this.mDistributedAvailibilityServiceLabel = new System.Windows.Forms.Label();
         this.mVMotionText = new System.Windows.Forms.Label();
         this.mVMotionLabel = new System.Windows.Forms.Label();
         this.mManageESXHostLabel = new System.Windows.Forms.Label();
         this.mVCFeaturesLabel = new System.Windows.Forms.Label();
         this.mManageESXHostText = new System.Windows.Forms.Label();
         this.mDistributedResourceSchedulerText = new System.Windows.Forms.Label();
         this.mDistributedResourceSchedulerLabel = new System.Windows.Forms.Label();
         this.miSCSILabel = new System.Windows.Forms.Label();
         this.miSCSIText = new System.Windows.Forms.Label();
         this.mNASLabel = new System.Windows.Forms.Label();
         this.mNASText = new System.Windows.Forms.Label();
         this.mBackupLabel = new System.Windows.Forms.Label();
         this.mBackupText = new System.Windows.Forms.Label();
         this.mVCServerLabel = new System.Windows.Forms.Label();
         this.mVCServerText = new System.Windows.Forms.Label();
         this.mManageGSXHostLabel = new System.Windows.Forms.Label();
         this.mManageGSXHostText = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mLicenseSourceLabel
         // 
         resources.ApplyResources(this.mLicenseSourceLabel, "mLicenseSourceLabel");
         this.mLicenseSourceLabel.Name = "mLicenseSourceLabel";
         // 
         // mLicenseServerLabel
         // 
         resources.ApplyResources(this.mLicenseServerLabel, "mLicenseServerLabel");
         this.mLicenseServerLabel.Name = "mLicenseServerLabel";
         // 
         // mLicenseServerText
         // 
         resources.ApplyResources(this.mLicenseServerText, "mLicenseServerText");
         this.mLicenseServerText.Name = "mLicenseServerText";
         // 
         // mHostLicenseFileText
         // 
         resources.ApplyResources(this.mHostLicenseFileText, "mHostLicenseFileText");
         this.mHostLicenseFileText.Name = "mHostLicenseFileText";
         // 
         // mHostLicenseFileLabel
         // 
         resources.ApplyResources(this.mHostLicenseFileLabel, "mHostLicenseFileLabel");
         this.mHostLicenseFileLabel.Name = "mHostLicenseFileLabel";
         // 
         // mESXHostText
         // 
         resources.ApplyResources(this.mESXHostText, "mESXHostText");
         this.mESXHostText.Name = "mESXHostText";
         // 
         // mHostFeaturesLabel
         // 
         resources.ApplyResources(this.mHostFeaturesLabel, "mHostFeaturesLabel");
         this.mHostFeaturesLabel.Name = "mHostFeaturesLabel";
         // 
         // mESXHostLabel
         // 
         resources.ApplyResources(this.mESXHostLabel, "mESXHostLabel");
         this.mESXHostLabel.Name = "mESXHostLabel";
         // 
         // mVirtualSMPLabel
         // 
         resources.ApplyResources(this.mVirtualSMPLabel, "mVirtualSMPLabel");
         this.mVirtualSMPLabel.Name = "mVirtualSMPLabel";
         // 
         // mVirtualSMPText
         // 
         resources.ApplyResources(this.mVirtualSMPText, "mVirtualSMPText");
         this.mVirtualSMPText.Name = "mVirtualSMPText";
         // 
         // mStorageAreaNetworkLabel
         // 
         resources.ApplyResources(this.mStorageAreaNetworkLabel, "mStorageAreaNetworkLabel");
         this.mStorageAreaNetworkLabel.Name = "mStorageAreaNetworkLabel";
         // 
         // mStorageAreaNetworkText
         // 
         resources.ApplyResources(this.mStorageAreaNetworkText, "mStorageAreaNetworkText");
         this.mStorageAreaNetworkText.Name = "mStorageAreaNetworkText";
         // 
         // mDistributedAvailibilityServiceText
         // 
         resources.ApplyResources(this.mDistributedAvailibilityServiceText, "mDistributedAvailibilityServiceText");
         this.mDistributedAvailibilityServiceText.Name = "mDistributedAvailibilityServiceText";
         // 
         // mDistributedAvailibilityServiceLabel
         // 
         resources.ApplyResources(this.mDistributedAvailibilityServiceLabel, "mDistributedAvailibilityServiceLabel");
         this.mDistributedAvailibilityServiceLabel.Name = "mDistributedAvailibilityServiceLabel";
         // 
         // mVMotionText
         // 
         resources.ApplyResources(this.mVMotionText, "mVMotionText");
         this.mVMotionText.Name = "mVMotionText";
         // 
         // mVMotionLabel
         // 
         resources.ApplyResources(this.mVMotionLabel, "mVMotionLabel");
         this.mVMotionLabel.Name = "mVMotionLabel";
         // 
         // mManageESXHostLabel
         // 
         resources.ApplyResources(this.mManageESXHostLabel, "mManageESXHostLabel");
         this.mManageESXHostLabel.Name = "mManageESXHostLabel";
         // 
         // mVCFeaturesLabel
         // 
         resources.ApplyResources(this.mVCFeaturesLabel, "mVCFeaturesLabel");
         this.mVCFeaturesLabel.Name = "mVCFeaturesLabel";
         // 
         // mManageESXHostText
         // 
         resources.ApplyResources(this.mManageESXHostText, "mManageESXHostText");
         this.mManageESXHostText.Name = "mManageESXHostText";
         // 
         // mDistributedResourceSchedulerText
         // 
         resources.ApplyResources(this.mDistributedResourceSchedulerText, "mDistributedResourceSchedulerText");
         this.mDistributedResourceSchedulerText.Name = "mDistributedResourceSchedulerText";
         // 
         // mDistributedResourceSchedulerLabel
         // 
         resources.ApplyResources(this.mDistributedResourceSchedulerLabel, "mDistributedResourceSchedulerLabel");
         this.mDistributedResourceSchedulerLabel.Name = "mDistributedResourceSchedulerLabel";
         // 
         // miSCSILabel
         // 
         resources.ApplyResources(this.miSCSILabel, "miSCSILabel");
         this.miSCSILabel.Name = "miSCSILabel";
         // 
         // miSCSIText
         // 
         resources.ApplyResources(this.miSCSIText, "miSCSIText");
         this.miSCSIText.Name = "miSCSIText";
         // 
         // mNASLabel
         // 
         resources.ApplyResources(this.mNASLabel, "mNASLabel");
         this.mNASLabel.Name = "mNASLabel";
         // 
         // mNASText
         // 
         resources.ApplyResources(this.mNASText, "mNASText");
         this.mNASText.Name = "mNASText";
         // 
         // mBackupLabel
         // 
         resources.ApplyResources(this.mBackupLabel, "mBackupLabel");
         this.mBackupLabel.Name = "mBackupLabel";
         // 
         // mBackupText
         // 
         resources.ApplyResources(this.mBackupText, "mBackupText");
         this.mBackupText.Name = "mBackupText";
         // 
         // mVCServerLabel
         // 
         resources.ApplyResources(this.mVCServerLabel, "mVCServerLabel");
         this.mVCServerLabel.Name = "mVCServerLabel";
         // 
         // mVCServerText
         // 
         resources.ApplyResources(this.mVCServerText, "mVCServerText");
         this.mVCServerText.Name = "mVCServerText";
         // 
         // mManageGSXHostLabel
         // 
         resources.ApplyResources(this.mManageGSXHostLabel, "mManageGSXHostLabel");
         this.mManageGSXHostLabel.Name = "mManageGSXHostLabel";
         // 
         // mManageGSXHostText
         // 
         resources.ApplyResources(this.mManageGSXHostText, "mManageGSXHostText");
         this.mManageGSXHostText.Name = "mManageGSXHostText";
         // 
         // HostLicensePanel
         // 
         this.Controls.Add(this.mVCServerText);
         this.Controls.Add(this.mLicenseServerText);
         this.Controls.Add(this.mLicenseServerLabel);
         this.Controls.Add(this.mLicenseSourceLabel);
         this.Controls.Add(this.mHostLicenseFileText);
         this.Controls.Add(this.mHostLicenseFileLabel);
         this.Controls.Add(this.mESXHostText);
         this.Controls.Add(this.mHostFeaturesLabel);
         this.Controls.Add(this.mESXHostLabel);
         this.Controls.Add(this.mVirtualSMPLabel);
         this.Controls.Add(this.mVirtualSMPText);
         this.Controls.Add(this.mStorageAreaNetworkLabel);
         this.Controls.Add(this.mStorageAreaNetworkText);
         this.Controls.Add(this.mDistributedAvailibilityServiceText);
         this.Controls.Add(this.mDistributedAvailibilityServiceLabel);
         this.Controls.Add(this.mVMotionText);
         this.Controls.Add(this.mVMotionLabel);
         this.Controls.Add(this.mManageESXHostLabel);
         this.Controls.Add(this.mVCFeaturesLabel);
         this.Controls.Add(this.mManageESXHostText);
         this.Controls.Add(this.mDistributedResourceSchedulerText);
         this.Controls.Add(this.mDistributedResourceSchedulerLabel);
         this.Controls.Add(this.miSCSILabel);
         this.Controls.Add(this.miSCSIText);
         this.Controls.Add(this.mNASLabel);
         this.Controls.Add(this.mNASText);
         this.Controls.Add(this.mBackupLabel);
         this.Controls.Add(this.mBackupText);
         this.Controls.Add(this.mVCServerLabel);
         this.Controls.Add(this.mManageGSXHostLabel);
         this.Controls.Add(this.mManageGSXHostText);
         resources.ApplyResources(this, "$this");
         this.Name = "HostLicensePanel";
         this.ResumeLayout(false);

      }
      #endregion
   }
}
