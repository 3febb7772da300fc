/*
 * A wizard page with two radio buttons and their explanatory labels, whose choice is read and
 * written as a swap placement value through the SwapPlacementType property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.Cluster.NewClusterWizard
{
   /// <summary>
   /// The swap file page of a cluster: the machines keep their swap files in their own directory,
   /// or in the datastore their host names.
   /// </summary>
   public class UserControlSwapFile : UserControl
   {
      #region Fields

      private Label staticDescription;
      private RadioButton mVmDirectoryRadioButton;
      private Label staticVmDirectoryDetails;
      private RadioButton mHostLocalRadioButton;
      private Label staticHostLocalDetails;

      #endregion

      public UserControlSwapFile()
      {
         InitializeComponent();
         // Starts on the machine-directory choice, so the property yields vmDirectory until a
         // caller or the user picks otherwise.
         mVmDirectoryRadioButton.Checked = true;
      }

      /// <summary>Where the swap files go; a cluster keeps them beside the machines unless the host's datastore is chosen.</summary>
      public Vmomi.Vm.ConfigInfo.SwapPlacementType SwapPlacementType
      {
         get
         {
            return mHostLocalRadioButton.Checked ? Vmomi.Vm.ConfigInfo.SwapPlacementType.hostLocal
                                                 : Vmomi.Vm.ConfigInfo.SwapPlacementType.vmDirectory;
         }
         set
         {
            mHostLocalRadioButton.Checked = value == Vmomi.Vm.ConfigInfo.SwapPlacementType.hostLocal;
            // Any value other than hostLocal selects the machine-directory button; setting both
            // buttons keeps exactly one checked.
            mVmDirectoryRadioButton.Checked = !mHostLocalRadioButton.Checked;
         }
      }

      #region Component Designer generated code

      private void InitializeComponent()
      {
         this.staticDescription = new Label();
         this.mVmDirectoryRadioButton = new RadioButton();
         this.staticVmDirectoryDetails = new Label();
         this.mHostLocalRadioButton = new RadioButton();
         this.staticHostLocalDetails = new Label();
         this.SuspendLayout();
         // 
         // staticDescription
         // 
         this.staticDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticDescription.Location = new Point(8, 8);
         this.staticDescription.Size = new Size(424, 32);
         this.staticDescription.Name = "staticDescription";
         this.staticDescription.Text = Resource.GetString("NewClusterWizard.UserControlSwapFile.Description");
         // 
         // mVmDirectoryRadioButton
         // 
         this.mVmDirectoryRadioButton.Location = new Point(12, 48);
         this.mVmDirectoryRadioButton.Size = new Size(420, 20);
         this.mVmDirectoryRadioButton.Name = "mVmDirectoryRadioButton";
         this.mVmDirectoryRadioButton.Text = Resource.GetString("NewClusterWizard.UserControlSwapFile.VmDirectory");
         this.staticVmDirectoryDetails.Location = new Point(30, 70);
         this.staticVmDirectoryDetails.Size = new Size(400, 30);
         this.staticVmDirectoryDetails.Name = "staticVmDirectoryDetails";
         this.staticVmDirectoryDetails.Text = Resource.GetString("NewClusterWizard.UserControlSwapFile.VmDirectoryDetails");
         // 
         // mHostLocalRadioButton
         // 
         this.mHostLocalRadioButton.Location = new Point(12, 108);
         this.mHostLocalRadioButton.Size = new Size(420, 20);
         this.mHostLocalRadioButton.Name = "mHostLocalRadioButton";
         this.mHostLocalRadioButton.Text = Resource.GetString("NewClusterWizard.UserControlSwapFile.HostLocal");
         this.staticHostLocalDetails.Location = new Point(30, 130);
         this.staticHostLocalDetails.Size = new Size(400, 44);
         this.staticHostLocalDetails.Name = "staticHostLocalDetails";
         this.staticHostLocalDetails.Text = Resource.GetString("NewClusterWizard.UserControlSwapFile.HostLocalDetails");
         // 
         // UserControlSwapFile
         // 
         this.Controls.Add(this.staticDescription);
         this.Controls.Add(this.mVmDirectoryRadioButton);
         this.Controls.Add(this.staticVmDirectoryDetails);
         this.Controls.Add(this.mHostLocalRadioButton);
         this.Controls.Add(this.staticHostLocalDetails);
         this.Name = "UserControlSwapFile";
         this.Size = new Size(442, 200);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
