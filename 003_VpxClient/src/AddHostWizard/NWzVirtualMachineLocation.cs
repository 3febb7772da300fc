/*
 * A wizard page where the user picks the folder that will hold the new virtual machine, using a
 * navigation tree of virtual machines and templates rooted at the wizard's datacenter. The
 * constructor connects the tree to the current service and loads the page's table-of-contents
 * entry, title and subtitle from resources. OnActivate rebuilds the tree every time the page is
 * shown and preselects the datacenter. ValidateData turns the selection into a folder and stores
 * it in the wizard's VMFolder before passing on to the base validation.
 */
using VpxClientCommon.WizardFramework;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClient.Common.Localization;

using VmomiSupport;
using VirtualInfrastructure;

namespace VpxClient.AddHostWizard
{
   ///<summary>
   /// This page lets a user pick the folder for the new virtual machine.  It consists
   /// of a NavView that is essentially a tree view of the available folders.
   ///</summary>
   public class NWzVirtualMachineLocation : TocWzPage
   {
      #region Private Instance Variables

      private System.Windows.Forms.Label mLabelDescription;
      private VpxClientCommon.NavView mNavView;

      #endregion

      #region Private Instance Variables

      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      #endregion

      #region Constructors

      /// <summary>
      /// Builds only the controls; unlike the other constructor it sets no service on the tree and
      /// no page title text.
      /// </summary>
      public NWzVirtualMachineLocation()
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();
      }

      public NWzVirtualMachineLocation(TocWizard myBoss) : base(myBoss)
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();

         mNavView.Service = Globals.Vmomi.Service;

         mGroupDepth = 0;
         mTocEntry		= Resource.GetString("AddHostWizard.PageVMLocation.TOCEntry");
         mTitle			= Resource.GetString("AddHostWizard.PageVMLocation.Title");
         mSubtitle		= Resource.GetString("AddHostWizard.PageVMLocation.Subtitle");
      }

      #endregion

      #region Public Instance Methods

      public override void OnActivate()
      {
         // The service is assigned again on each activation, so the tree is built against whatever
         // service is current when the page appears.
         mNavView.Service = Globals.Vmomi.Service;
         mNavView.TreeFilter = NavView.TreeFilters.VmsAndTemplates;
         mNavView.SelectionOnlyMode = true;
         mNavView.ShowDomainSelector = false;
         // The tree is rooted at the wizard's datacenter, and the same datacenter is preselected,
         // so if the user moves on without choosing, validation maps it to that datacenter's root
         // virtual machine folder.
         mNavView.InitTree(((NWz) mWizard).Datacenter);
         mNavView.SelectedObject = ((NWz) mWizard).Datacenter;

         mWizard.FocusNext();
      }

      public override PageValidationResult ValidateData()
      {
         // A datacenter selection is mapped to its root virtual machine folder. A folder
         // selection is used as is, and any other selection fails the page.
         if (mNavView.SelectedObject is Vmomi.Datacenter) 
         {
            // The cast assumes the inventory node for a datacenter is a DatacenterNode; a null
            // root folder is treated as missing permission, so an error is shown and the page does
            // not advance.
            VmomiSupport.DatacenterNode dn = (VmomiSupport.DatacenterNode) Globals.Vmomi.Service.Inventory.GetNode(mNavView.SelectedObject);
            if (dn.RootVirtualMachineFolder == null)
            {
               Dialogs.ShowError(Resource.GetString("AddHostWizard.NWzVirtualMachineLocation.NoPermissionVMDatacenter"),
                  Resource.GetString("Common.Util.Error"));
               return PageValidationResult.Fail;
            }
            ((NWz) mWizard).VMFolder = (Vmomi.Folder) dn.RootVirtualMachineFolder.ManagedObject;
         }
         else
         {
            Vmomi.Folder folder = mNavView.SelectedObject as Vmomi.Folder;
            // A null selection passes and stores a null VMFolder; only a selected object that is
            // not a folder fails, and it fails without showing a message.
            if (folder == null && mNavView.SelectedObject != null)
            {
               return PageValidationResult.Fail;
            }
            ((NWz) mWizard).VMFolder = folder;
         }
         return base.ValidateData();
      }
      /// <summary>
      /// Left empty, so this page adds no rows to the wizard's summary list.
      /// </summary>
      public override void AddSummaryItems(System.Windows.Forms.ListView list)
      {
         //Do not add Host selection
      }

      #endregion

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
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NWzVirtualMachineLocation));
         this.mLabelDescription = new System.Windows.Forms.Label();
         this.mNavView = new VpxClientCommon.NavView();
         this.SuspendLayout();
         // 
         // mLabelDescription
         // 
         this.mLabelDescription.AccessibleDescription = resources.GetString("mLabelDescription.AccessibleDescription");
         this.mLabelDescription.AccessibleName = resources.GetString("mLabelDescription.AccessibleName");
         this.mLabelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelDescription.Anchor")));
         this.mLabelDescription.AutoSize = ((bool)(resources.GetObject("mLabelDescription.AutoSize")));
         this.mLabelDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelDescription.Dock")));
         this.mLabelDescription.Enabled = ((bool)(resources.GetObject("mLabelDescription.Enabled")));
         this.mLabelDescription.Font = ((System.Drawing.Font)(resources.GetObject("mLabelDescription.Font")));
         this.mLabelDescription.Image = ((System.Drawing.Image)(resources.GetObject("mLabelDescription.Image")));
         this.mLabelDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelDescription.ImageAlign")));
         this.mLabelDescription.ImageIndex = ((int)(resources.GetObject("mLabelDescription.ImageIndex")));
         this.mLabelDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelDescription.ImeMode")));
         this.mLabelDescription.Location = ((System.Drawing.Point)(resources.GetObject("mLabelDescription.Location")));
         this.mLabelDescription.Name = "mLabelDescription";
         this.mLabelDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelDescription.RightToLeft")));
         this.mLabelDescription.Size = ((System.Drawing.Size)(resources.GetObject("mLabelDescription.Size")));
         this.mLabelDescription.TabIndex = ((int)(resources.GetObject("mLabelDescription.TabIndex")));
         this.mLabelDescription.Text = resources.GetString("mLabelDescription.Text");
         this.mLabelDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelDescription.TextAlign")));
         this.mLabelDescription.Visible = ((bool)(resources.GetObject("mLabelDescription.Visible")));
         // 
         // mNavView
         // 
         this.mNavView.AccessibleDescription = resources.GetString("mNavView.AccessibleDescription");
         this.mNavView.AccessibleName = resources.GetString("mNavView.AccessibleName");
         this.mNavView.Active = false;
         this.mNavView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNavView.Anchor")));
         this.mNavView.AutoArrangeButtons = false;
         this.mNavView.AutoScroll = ((bool)(resources.GetObject("mNavView.AutoScroll")));
         this.mNavView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mNavView.AutoScrollMargin")));
         this.mNavView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mNavView.AutoScrollMinSize")));
         this.mNavView.BackColor = System.Drawing.SystemColors.Control;
         this.mNavView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNavView.BackgroundImage")));
         this.mNavView.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.mNavView.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mNavView.BottomSeparator = false;
         this.mNavView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
         this.mNavView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.ShowText;
         this.mNavView.CanHideToolbar = true;
         this.mNavView.CanShowButtonsTextOptions = true;
         this.mNavView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNavView.Dock")));
         this.mNavView.Enabled = ((bool)(resources.GetObject("mNavView.Enabled")));
         this.mNavView.Font = ((System.Drawing.Font)(resources.GetObject("mNavView.Font")));
         this.mNavView.GapBetweenButtons = 4;
         this.mNavView.HasBorder = false;
         this.mNavView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNavView.ImeMode")));
         this.mNavView.LeftSeparator = false;
         this.mNavView.Location = ((System.Drawing.Point)(resources.GetObject("mNavView.Location")));
         this.mNavView.Name = "mNavView";
         this.mNavView.RightSeparator = false;
         this.mNavView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNavView.RightToLeft")));
         this.mNavView.SelectedObject = null;
         this.mNavView.SelectionOnlyMode = true;
         this.mNavView.Size = ((System.Drawing.Size)(resources.GetObject("mNavView.Size")));
         this.mNavView.SlidingBtnText = "";
         this.mNavView.StyleEx = ((long)(0));
         this.mNavView.TabIndex = ((int)(resources.GetObject("mNavView.TabIndex")));
         this.mNavView.TabStyleButtons = false;
         this.mNavView.TopSeparator = false;
         this.mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.HostsVMsTemplatesAndFolders;
         this.mNavView.ViewID = EvteTo.CustomControls.ViewID.Invalid;
         this.mNavView.ViewType = EvteTo.CustomControls.ViewType.ViewTab;
         this.mNavView.Visible = ((bool)(resources.GetObject("mNavView.Visible")));
         // 
         // NWzVirtualMachineLocation
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mNavView);
         this.Controls.Add(this.mLabelDescription);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "NWzVirtualMachineLocation";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);

      }
      #endregion

   }
}
