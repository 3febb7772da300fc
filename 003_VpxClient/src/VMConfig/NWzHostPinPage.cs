/*
 * A wizard page that lets the user pick one host from the chosen cluster to pin the new virtual
 * machine to. OnActivate fills the host list from the wizard's OutCluster and preselects a host.
 * The preselection is the wizard's existing pin host, then the host set through InitialHost or
 * kept from an earlier visit, then the wizard's default. Every selection change clears the
 * wizard's pin host and runs the host validator, plus the migration compatibility tests in Clone
 * mode or in Deploy mode not from a VMX, and Next is enabled only if these pass. ValidateData
 * commits the choice with EstablishPinHost and, for OVF import, stores the hardware section from a
 * trial import on the wizard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;

using VpxClient.Ovf.Import ;

namespace VpxClient.VMConfig
{
   public class NWzHostPinPage : TocWzPage
   {
      /// <summary>
      /// Creates the controls only; mNWz, the titles and the help context stay unset, and the other
      /// members use mNWz.
      /// </summary>
      public NWzHostPinPage()
      {
         InitializeComponent();      
      }

      /// <summary>
      /// The cast requires myBoss to be an NWz, or it throws InvalidCastException. The subtitle is
      /// picked from the wizard mode at construction, so a later mode change does not alter it.
      /// </summary>
      public NWzHostPinPage(TocWizard myBoss) : base(myBoss)
      {
         InitializeComponent();      

         mNWz = (NWz) myBoss;
         mGroupDepth = 1;
         mTitle = Resource.GetString("NWz.HostPinPage.Title");
         if(mNWz.Mode == NWzModes.OvfImport)
         {
            mSubtitle = Resource.GetString("NWz.HostPinPage.ImportSubtitle");
         }
         else
         {
            mSubtitle = Resource.GetString("NWz.HostPinPage.Subtitle");
         }
         mTocEntry = Resource.GetString("NWz.HostPinPage.TOCentry");
         mPageContextID = 1235;
      }

      public override void OnActivate()
      {
         // While Complete is false, each activation rebuilds the list and reselects a host; once
         // it is true, returning to the page keeps the earlier list and selection.
         if(!Complete)
         {
            InitializePage();
         }

         listHosts.Focus();

         if (mNWz.Mode == NWzModes.OvfImport)
         {
            mLabelCompatibility.Visible = false;
            mUserControlCompatibility.Visible = false;
            // Expand the host list to the end to the page.

            Point p =  mUserControlCompatibility.Location; 
            // The list's new height runs from its top to the bottom edge of the hidden
            // compatibility panel. For example, a list at Y=40 and a panel at Y=200 with height
            // 100 gives 200 + 100 - 40 = 260.
            int newHeight = p.Y + mUserControlCompatibility.Size.Height - listHosts.Location.Y;
            listHosts.Size = new Size(listHosts.Size.Width,newHeight);
         }
      }

      /// <summary>
      /// Write-only. It seeds the selection InitializePage falls back to when the wizard has no pin
      /// host yet, so it matters only if set before the list is built.
      /// </summary>
      public Vmomi.HostSystem InitialHost
      {
         set
         {
            mSelHost = value;
         }
      }
		
      /// <summary>
      /// The asserts state the entry conditions: pinning is not forced, and a datacenter and a
      /// ClusterComputeResource that needs a pin host are chosen.
      /// </summary>
      private void InitializePage()
      {
         VpxDebug.Assert(!mNWz.mForcePinHost,
             "Shouldn't get to this page if forced");

         VpxDebug.Assert(mNWz.OutDatacenter != null,
             "OutDatacenter is null");

         VpxDebug.Assert(mNWz.OutCluster != null,
             "OutCluster is null");

         VpxDebug.Assert(mNWz.OutCluster is Vmomi.ClusterComputeResource,
             "OutCluster is not ClusterComputeResource");

         VpxDebug.Assert(mNWz.ClusterNeedsPin(mNWz.OutCluster),
             "ClusterNeedsPin is false");

         if (mNWz.OutPinHost != null)
         {
            mSelHost = mNWz.OutPinHost;
         }
         else if (mSelHost == null)
         {
            mSelHost = mNWz.mDefaultPinHost;
         }
		
         // HostSelectionChanged must follow PopulateHosts so that the wizard's pin host and the
         // Next button match the item the list finally selected.
         PopulateHosts();
         HostSelectionChanged();
      }

      /// <summary>
      /// Item order must equal mHosts order, because GetSelectedHost maps a list index straight
      /// back into mHosts.
      /// </summary>
      private void PopulateHosts()
      {
         listHosts.BeginUpdate();
         listHosts.Items.Clear();

         mHosts = mNWz.OutCluster.GetHost();
         foreach ( Vmomi.HostSystem hostSystem in mHosts )
         {
            string hostname = Globals.Vmomi.Service.Inventory.GetName(hostSystem);

            bool connected = true;
            // Called once per host. On success, GoodHostSystem also writes the success text into
            // the compatibility panel.
            bool goodHostSystem = GoodHostSystem(hostSystem);
            
            ListViewItem item = new ListViewItem(hostname);
            if (connected && goodHostSystem)
            {
               item.ImageIndex = (int) ix.HostOK;
            }
            else
            {
               // Failing hosts are greyed with the bad icon but remain selectable; selecting one
               // disables Next.
               item.ImageIndex = (int) ix.HostBad;
               item.ForeColor = SystemColors.GrayText;
            }
            // MultiSelect is off in the designer, so at most one item ends up selected.
            item.Selected = (hostSystem == mSelHost);

            listHosts.Items.Add(item);
         }

         // If no item matched mSelHost, the first host is selected instead. With an empty cluster
         // nothing is selected, and HostSelectionChanged then disables Next.
         if (listHosts.SelectedItems.Count != 1 && listHosts.Items.Count > 0)
         {
            listHosts.Items[0].Selected = true;
         }

         // A width of -2 makes the ListView size the column to fit both the header and the widest
         // item.
         colHostname.Width = - 2;
         listHosts.EndUpdate();
      }

      /// <summary>
      /// Returns the host at the first selected index, or null when nothing is selected.
      /// </summary>
      private Vmomi.HostSystem GetSelectedHost()
      {
         Vmomi.HostSystem hostSystem = null;
         if (listHosts.SelectedIndices.Count > 0)
         {
            int  lvSelectedHost = listHosts.SelectedIndices[0];
            hostSystem = mHosts[lvSelectedHost];
         }
         return hostSystem;
      }

      /// <summary>
      /// With no validator set, every host counts as good. Otherwise the validator's verdict is
      /// returned, and only a pass writes text to the compatibility panel; a failure leaves the
      /// panel as it was. Subclasses may override the test.
      /// </summary>
      protected virtual bool GoodHostSystem(Vmomi.HostSystem hostSystem)
      {
         if (null == HostValidator)
         {
            return true;
         }
         bool validated = HostValidator.Validate(hostSystem);
         if (validated)
         {
            string successMessage = Resource.GetString("VMMigration.MigrationWizardDest.ValidationSucceeded");
            mUserControlCompatibility.ShowText(successMessage);
         }
         return validated;
      }

      private void HostSelectionChanged()
      {
         //reset compat controls
         mUserControlCompatibility.Clear();
         // The wizard's pin host is cleared before any check, so a host that fails never stays
         // committed; ValidateData sets it again.
         mNWz.EstablishPinHost(null);

         Vmomi.HostSystem hostSystem = GetSelectedHost();
         bool status = true;
         if (null == hostSystem || !GoodHostSystem(hostSystem))
         {
            status = false; // HostUi retriction
         }

         // The compatibility tests run only after the basic check passed, and only for Clone, or
         // for Deploy when not deploying from a VMX; other modes rely on the basic check alone.
         if (status 
             && (mNWz.Mode == NWzModes.Clone || 
                 (mNWz.Mode == NWzModes.Deploy && !mNWz.DeployFromVmx)))
         {
            mNWz.MigrationValidator.HostSystem = hostSystem;
            // default(EnumTest) puts the enum's zero value into the test list alongside Compat.
            status = RunTests(default(VpxClient.VMMigration.EnumTest), VpxClient.VMMigration.EnumTest.Compat);
         }

         // mSelHost holds only a host that passed, or null with Next disabled; ValidateData's
         // assert relies on this.
         if (status)
         {
            mSelHost = hostSystem;
            mNWz.NextEnabled = true;
         }
         else
         {
            mSelHost = null;
            mNWz.NextEnabled = false;
         }
      }

      /// <summary>
      /// Commits the selected host to the wizard. For OVF import, it runs a trial import against
      /// the wizard's Options and Target. A null result, after TestImport has already shown the
      /// errors, returns Fail.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         VpxDebug.Assert(mSelHost != null);
         mNWz.EstablishPinHost(mSelHost);

         if (mNWz.Mode == NWzModes.OvfImport)
         {
            VirtualInfrastructure.Ovf.OvfVirtualHardwareSection importHardware 
               = NWzImportErrors.TestImport(
                                 mNWz.OvfImportEnvelope,
                                 mNWz.Options,
                                 mNWz.Target);
            if (importHardware == null)
            {
               return PageValidationResult.Fail;
            }
            mNWz.OvfImportHardware = importHardware;
         }
         return PageValidationResult.Success;
      }

      #region Summary
      /// <summary>
      /// Shows the pin host's inventory name; without a pin host, mSummaryValue is left as it was.
      /// </summary>
      public override void AddSummaryItems(ListView list)
      {
         mSummaryOption = Resource.GetString("NWz.Summary.SpecificHost");
         if (mNWz.OutPinHost != null)
         {
            mSummaryValue = 
                Globals.Vmomi.Service.Inventory.GetName(mNWz.OutPinHost);
         }
         base.AddSummaryItems(list);
      }
      #endregion

      #region Component Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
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
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzHostPinPage));
         this.label1 = new System.Windows.Forms.Label();
         this.lblSelect = new System.Windows.Forms.Label();
         this.listHosts = new System.Windows.Forms.ListView();
         this.colHostname = new System.Windows.Forms.ColumnHeader();
         this.imgHostOK = new System.Windows.Forms.ImageList(this.components);
         this.icnX = new System.Windows.Forms.PictureBox();
         this.lblX = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.mLabelCompatibility = new System.Windows.Forms.Label();
         this.mUserControlCompatibility = new VpxClient.VMMigration.MigrationCompatibilityUserControl();
         ((System.ComponentModel.ISupportInitialize)(this.icnX)).BeginInit();
         this.SuspendLayout();
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // lblSelect
         // 
         resources.ApplyResources(this.lblSelect, "lblSelect");
         this.lblSelect.Name = "lblSelect";
         // 
         // listHosts
         // 
         resources.ApplyResources(this.listHosts, "listHosts");
         this.listHosts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHostname});
         this.listHosts.FullRowSelect = true;
         this.listHosts.HideSelection = false;
         this.listHosts.MultiSelect = false;
         this.listHosts.Name = "listHosts";
         this.listHosts.SmallImageList = this.imgHostOK;
         this.listHosts.UseCompatibleStateImageBehavior = false;
         this.listHosts.View = System.Windows.Forms.View.Details;
         this.listHosts.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
         // 
         // colHostname
         // 
         resources.ApplyResources(this.colHostname, "colHostname");
         // 
         // imgHostOK
         // 
         this.imgHostOK.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgHostOK.ImageStream")));
         this.imgHostOK.TransparentColor = System.Drawing.Color.Transparent;
         this.imgHostOK.Images.SetKeyName(0, "");
         this.imgHostOK.Images.SetKeyName(1, "");
         // 
         // icnX
         // 
         resources.ApplyResources(this.icnX, "icnX");
         this.icnX.Name = "icnX";
         this.icnX.TabStop = false;
         // 
         // lblX
         // 
         resources.ApplyResources(this.lblX, "lblX");
         this.lblX.Name = "lblX";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // mLabelCompatibility
         // 
         resources.ApplyResources(this.mLabelCompatibility, "mLabelCompatibility");
         this.mLabelCompatibility.Name = "mLabelCompatibility";
         // 
         // mUserControlCompatibility
         // 
         resources.ApplyResources(this.mUserControlCompatibility, "mUserControlCompatibility");
         this.mUserControlCompatibility.Name = "mUserControlCompatibility";
         // 
         // NWzHostPinPage
         // 
         this.Controls.Add(this.mLabelCompatibility);
         this.Controls.Add(this.mUserControlCompatibility);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.lblX);
         this.Controls.Add(this.icnX);
         this.Controls.Add(this.listHosts);
         this.Controls.Add(this.lblSelect);
         this.Controls.Add(this.label1);
         this.Name = "NWzHostPinPage";
         resources.ApplyResources(this, "$this");
         ((System.ComponentModel.ISupportInitialize)(this.icnX)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #endregion

      private void OnSelectionChanged(object sender, EventArgs e)
      {
         HostSelectionChanged();
      }

      /// <summary>
      /// Runs the enum'd tests.
      /// </summary>
      /// <param name="enums">List of tests to take.</param>
      /// <returns>Status of these tests combined.</returns>
      private bool RunTests(params VpxClient.VMMigration.EnumTest [] enums)
      {
         // The validating text is shown and the panel is refreshed so it paints before the tests
         // run. Without a MigrationValidator, the result stays true and no results are shown.
         bool status = true;
         //reset compat controls
         mUserControlCompatibility.Clear();
         string validating = Resource.GetString("VMMigration.MigrationWizardDest.Validating");
         mUserControlCompatibility.ShowText(validating);
         mUserControlCompatibility.Refresh();

         if (mNWz.MigrationValidator != null)
         {
            if (mNWz.Mode == NWzModes.Clone)
            {
               // Only Clone sets this flag; other modes leave whatever value the validator already
               // had.
               mNWz.MigrationValidator.IsCloneOperation = true;
            }

            status = mNWz.MigrationValidator.RunTests(enums);
            ShowValidationResults();
         }
         return status;
      }

      private void ShowValidationResults()
      {
         bool testsSucceeded = mNWz.MigrationValidator.GetLastSucceeded();

         mUserControlCompatibility.Clear();
         Exception e = mNWz.MigrationValidator.GetLastException();
         Vmomi.Event.EventArray errors = 
            mNWz.MigrationValidator.GetLastEventArray();
         // Precedence: an exception message first, then any event errors, and only if neither
         // exists the success text.
         if (e != null)
         {
            mUserControlCompatibility.ShowText(Resource.GetString("VMCloneAndDeploy.ValidationException") + " - " + e.Message, false);
         }
         else if (null != errors && errors.Count > 0)
         {
            mUserControlCompatibility.ShowEventArray(errors);
         }
         else
         {
            string successMessage = Resource.GetString("VMMigration.MigrationWizardDest.ValidationSucceeded");
            mUserControlCompatibility.ShowText(successMessage);
         }
      }

      /// <summary>
      /// Defaults to a new HostValidator; setting null makes GoodHostSystem accept every host.
      /// </summary>
      private IHostValidator mHostValidator = new HostValidator();
      internal IHostValidator HostValidator
      {
         get { return mHostValidator; }
         set { mHostValidator = value; }
      }

      private NWz mNWz;

      private System.Windows.Forms.Label label1;
      protected System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label lblSelect;
      private System.Windows.Forms.PictureBox icnX;
      private System.Windows.Forms.Label lblX;
      private System.Windows.Forms.ImageList imgHostOK;
      private System.Windows.Forms.ListView listHosts;
      private System.Windows.Forms.ColumnHeader colHostname;
      
      /// <summary>
      /// The host that last passed validation, or null. InitialHost can set it before the page is
      /// built.
      /// </summary>
      private Vmomi.HostSystem mSelHost;
      /// <summary>
      /// The cluster's hosts, in the same order as the list items.
      /// </summary>
      private Vmomi.HostSystemArray mHosts;
      private System.Windows.Forms.Label mLabelCompatibility;
      private VpxClient.VMMigration.MigrationCompatibilityUserControl mUserControlCompatibility;
      /// <summary>
      /// Image indexes into imgHostOK.
      /// </summary>
      private enum ix {HostOK=0,HostBad=1};
      
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
   }
}
