using System;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClientCommon.WizardFramework;

namespace VpxClient.AddHostWizard
{
#region NWzDisableAdminSetting
/// <summary>
/// Page that records whether lockdown mode is turned on for the host and lists that choice in the
/// summary.
/// </summary>
public class NWzDisableAdminSetting : TocWzPage 
{
   private System.ComponentModel.IContainer components;
   private System.Windows.Forms.GroupBox groupBox1;
   private System.Windows.Forms.Label staticLabelExplanation;
   private System.Windows.Forms.CheckBox mchkEnableLockDownMode;

   public NWzDisableAdminSetting()
   {
      InitializeComponent();
   }

   public NWzDisableAdminSetting(TocWizard myBoss) 
      : base(myBoss)
   {
      InitializeComponent();
      mGroupDepth = 0;
      mTocEntry = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageDisableAdmin.TOCEntry");
      mTitle = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageDisableAdmin.Title");
      mSubtitle = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageDisableAdmin.Subtitle");
      staticLabelExplanation.Text =
         VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzDisableAdminSetting.Explanation");
   }

   /// <summary>
   /// Validation never fails on this page; it just copies the check box into the wizard's
   /// DisableAdmin.
   /// </summary>
   public override PageValidationResult ValidateData()
   {
      NWz wz = mWizard as NWz;
      // The check box's enable-lockdown state is stored directly in DisableAdmin.
      wz.DisableAdmin = mchkEnableLockDownMode.Checked;

      return PageValidationResult.SUCCESS;
   }

   public override void AddSummaryItems(ListView list) 
   {
      ListViewItem item = new ListViewItem(
         VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzDisableAdminSetting.HostLockdownMode")); 
      if (mchkEnableLockDownMode.Checked)
      {
         item.SubItems.Add(VpxClient.Common.Localization.Resource.GetString(
            "AddHostWizard.NWzDisableAdminSetting.EnableHostLockdown"));
      }
      else
      {
         item.SubItems.Add(VpxClient.Common.Localization.Resource.GetString(
            "AddHostWizard.NWzDisableAdminSetting.DisableHostLockdown"));
      }
      list.Items.Add(item);
   }

   protected override void Dispose( bool disposing )
   {
      if( disposing )
      {
         if (components != null)
         {
            components.Dispose();
         }
      }
      base.Dispose( disposing );
   }

   private void InitializeComponent()
   {
      System.ComponentModel.ComponentResourceManager resources = 
         new System.ComponentModel.ComponentResourceManager(typeof(NWzDisableAdminSetting));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.staticLabelExplanation = new System.Windows.Forms.Label();
      this.mchkEnableLockDownMode = new System.Windows.Forms.CheckBox();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.staticLabelExplanation);
      this.groupBox1.Controls.Add(this.mchkEnableLockDownMode);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // staticLabelExplanation
      // 
      resources.ApplyResources(this.staticLabelExplanation, "staticLabelExplanation");
      this.staticLabelExplanation.Name = "staticLabelExplanation";
      // 
      // mchkEnableLockDownMode
      // 
      resources.ApplyResources(this.mchkEnableLockDownMode, "mchkEnableLockDownMode");
      this.mchkEnableLockDownMode.Name = "mchkEnableLockDownMode";
      this.mchkEnableLockDownMode.UseVisualStyleBackColor = true;
      // 
      // NWzDisableAdminSetting
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox1);
      this.Name = "NWzDisableAdminSetting";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

   }
}
#endregion NWzDisableAdminSetting

#region NWzDRSClusterResourcePool
/// <summary>
/// Page for choosing whether the host's resources go into a new resource pool with a user-given
/// name or straight into the cluster.
/// </summary>
public class NWzDRSClusterResourcePool : TocWzPage
{
   private System.Windows.Forms.GroupBox groupBox1;
   private System.Windows.Forms.Label staticHelpLabel;
   private System.Windows.Forms.RadioButton mRadioNewResourcePool;
   private System.Windows.Forms.RadioButton mRadioNoNewResourcePool;
   private System.Windows.Forms.TextBox mTextRpName;
   private System.Windows.Forms.Label label1;
   private System.ComponentModel.Container components;

   public NWzDRSClusterResourcePool()
   {
      InitializeComponent();
   }

   public NWzDRSClusterResourcePool(TocWizard myBoss)
      : base(myBoss)
   {
      InitializeComponent();

      mGroupDepth = 0;
      mTocEntry = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzDRSClusterResourcePool.ChooseResourcePool");
      mTitle = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzDRSClusterResourcePool.ChooseDestinationPool");
      mSubtitle = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzDRSClusterResourcePool.PlaceHostVMPool");
   }

   public string NewResourcePoolName 
   {
      get 
      {
         return mTextRpName.Text;
      }
   }

   public override void OnActivate()
   {
      base.OnActivate();

      string hostname;
      // Uses the inventory name of the host being added to the cluster when there is one,
      // otherwise the host name typed into the wizard.
      if (((NWz)mWizard).HostToAddToCluster != null)
         hostname = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(((NWz)mWizard).HostToAddToCluster);
      else
         hostname = ((NWz)mWizard).Hostname;
      // The default pool name is filled in only when the box is empty, so a name the user typed
      // survives going back and forth.
      if (String.IsNullOrEmpty(mTextRpName.Text))
         mTextRpName.Text = String.Format(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzDRSClusterResourcePool.GraftedFromParams"), hostname);
   }

   public override PageValidationResult ValidateData()
   {
      // Only an exactly empty name is rejected; a name made of spaces passes.
      if (mRadioNewResourcePool.Checked && mTextRpName.Text == "")
      {
         VpxClientCommon.Util.Dialogs.ShowError(
            VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzDRSClusterResourcePool.EnterNewResourcePool"),
            VpxClient.Common.Localization.Resource.GetString("Common.Util.Error"));
         return PageValidationResult.INVALID;
      }
      return base.ValidateData();
   }

    public override void AddSummaryItems(ListView list)
   {
        ListViewItem item = new ListViewItem(
            VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzDRSClusterResourcePool.ResourcesDestination"));   
        // With no new pool, the summary shows the cluster's name as the destination.
        if (mRadioNewResourcePool.Checked)
            item.SubItems.Add(mTextRpName.Text);
        else
            item.SubItems.Add(VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(((NWz)mWizard).ClusterToAddHost));        
      list.Items.Add(item);
   }

   public bool CreateNewResourcePool
   {
      get
      {
         return mRadioNewResourcePool.Checked;
      }
   }

   protected override void Dispose(bool disposing)
   {
      if (disposing && components != null)
      {
         components.Dispose();
      }
      base.Dispose(disposing);
   }

   #region Component Designer generated code
   private void InitializeComponent()
   {
      System.ComponentModel.ComponentResourceManager resources = 
         new System.ComponentModel.ComponentResourceManager(typeof(NWzDRSClusterResourcePool));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.mTextRpName = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.mRadioNoNewResourcePool = new System.Windows.Forms.RadioButton();
      this.mRadioNewResourcePool = new System.Windows.Forms.RadioButton();
      this.staticHelpLabel = new System.Windows.Forms.Label();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.mTextRpName);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.mRadioNoNewResourcePool);
      this.groupBox1.Controls.Add(this.mRadioNewResourcePool);
      this.groupBox1.Controls.Add(this.staticHelpLabel);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // mTextRpName
      // 
      resources.ApplyResources(this.mTextRpName, "mTextRpName");
      this.mTextRpName.Name = "mTextRpName";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // mRadioNoNewResourcePool
      // 
      resources.ApplyResources(this.mRadioNoNewResourcePool, "mRadioNoNewResourcePool");
      this.mRadioNoNewResourcePool.Checked = true;
      this.mRadioNoNewResourcePool.Name = "mRadioNoNewResourcePool";
      this.mRadioNoNewResourcePool.TabStop = true;
      this.mRadioNoNewResourcePool.CheckedChanged += new System.EventHandler(this.mRadioNoNewResourcePool_CheckedChanged);
      // 
      // mRadioNewResourcePool
      // 
      resources.ApplyResources(this.mRadioNewResourcePool, "mRadioNewResourcePool");
      this.mRadioNewResourcePool.Name = "mRadioNewResourcePool";
      this.mRadioNewResourcePool.TabStop = true;
      // 
      // staticHelpLabel
      // 
      resources.ApplyResources(this.staticHelpLabel, "staticHelpLabel");
      this.staticHelpLabel.Name = "staticHelpLabel";
      // 
      // NWzDRSClusterResourcePool
      // 
      this.Controls.Add(this.groupBox1);
      this.Name = "NWzDRSClusterResourcePool";
      resources.ApplyResources(this, "$this");
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);

   }
   #endregion

   private void mRadioNoNewResourcePool_CheckedChanged(object sender, System.EventArgs e)
   {
      // The name box is editable only while the new-pool option is chosen; on creation the
      // no-new-pool option starts checked.
      mTextRpName.Enabled = !mRadioNoNewResourcePool.Checked;
   }
}
#endregion 

#region NWzHostSummary
/// <summary>
/// Page that shows the connected host's details and VMs as labels stacked top to bottom, placing
/// each one at mNextControlY.
/// </summary>
public class NWzHostSummary : TocWzPage
{
   private System.Windows.Forms.Label mLabelDescription;
   private System.Windows.Forms.Panel mPanelInfo;
   private System.ComponentModel.Container components;
   private int mNextControlY;

   private int NAME_LABEL_X = 4;
   private int NAME_LABEL_WIDTH = 107;
   private int DESC_LABEL_X = 110;
   private int DESC_LABEL_WIDTH = 300;
    
   public NWzHostSummary()
   {
      InitializeComponent();
   }

   public NWzHostSummary(TocWizard myBoss) 
      : base(myBoss)
   {
      InitializeComponent();
      mGroupDepth = 0;
      mTocEntry = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageHostSummary.TOCEntry");
      mTitle = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageHostSummary.Title");
      mSubtitle = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageHostSummary.Subtitle");
   }

   /// <summary>
   /// The panel is rebuilt before the base activation runs; the rebuild can close the wizard if the
   /// user declines duplicate management.
   /// </summary>
   public override void OnActivate()
   {
      PopulateHostSummaryListView();

      base.OnActivate();   
   }

   protected void PopulateHostSummaryListView()
   {
      try
      {
         Cursor = Cursors.WaitCursor;
         // Clearing the panel and resetting the Y cursor makes each activation rebuild the list
         // from the top instead of appending below earlier labels.
         mPanelInfo.Controls.Clear();
         mNextControlY = 4;

         NWz wz = mWizard as NWz;
         Vmomi.Host.ConnectInfo connectInfo = wz.ConnectInfo;

         // A non-null ServerIp means another management server already manages this host;
         // answering No closes the whole wizard and skips filling the panel.
         if (connectInfo.ServerIp != null)
         {
            DialogResult rslt = VpxClientCommon.Util.Dialogs.ShowWarning(
               String.Format(
               VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzHostSummary.HostManaged"),
               connectInfo.ServerIp.ToString()),
               VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzHostSummary.DuplicateManagement"),
               MessageBoxButtons.YesNo,
               MessageBoxDefaultButton.Button2);
            if (rslt == DialogResult.No)
            {
               wz.Close();   
               return;
            }
         }

         AddLabel(
            VpxClient.Common.Localization.Resource.GetString(
               "AddHostWizard.NWzHostSummary.NameColon"), 
            connectInfo.Host.Config.Name);
         AddLabel(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzHostSummary.Vendor"),
            connectInfo.Host.Hardware.Vendor);
         AddLabel(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzHostSummary.Model"),
            connectInfo.Host.Hardware.Model);
         AddLabel(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzHostSummary.Version"),
            connectInfo.Host.Config.Product.FullName);
         // Leaves a 16-pixel gap between the host details and the virtual machine list.
         mNextControlY += 16;

         AddLabel(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzHostSummary.VM"),
            "");

         foreach (Vmomi.Vm.Summary vm in connectInfo.Vm)
         {
            AddVMLabel(vm);
         }

         Cursor = Cursors.Arrow;
      }
      catch(Exception e)
      {
         VpxClientCommon.Util.Dialogs.ShowException(e);
      }
      finally
      {
         Cursor = Cursors.Arrow;
      }
   }

   private void AddLabel(string name, string desc)
   {
      if (name != null)
      {
         LabelEx label = new LabelEx();
         label.AntiAliasedText = false;
         label.Text = name;
         label.Location = new Point(NAME_LABEL_X, mNextControlY);
         label.Size = new Size(NAME_LABEL_WIDTH, label.PreferredHeight);
         mPanelInfo.Controls.Add(label);
      }

      // With no name the description starts at the name column, so it uses the full left edge
      // instead of leaving the name column empty.
      int x = name == null ? NAME_LABEL_X : DESC_LABEL_X;
      LabelEx label2 = new LabelEx();
      label2.AntiAliasedText = false;
      label2.Text = desc;
      label2.Location = new Point(x, mNextControlY);
      label2.Size = new Size(DESC_LABEL_WIDTH, label2.PreferredHeight);
      mPanelInfo.Controls.Add(label2);

      // Advances by the label's actual height, the height its font needs as set just above.
      mNextControlY += label2.Height;
   }

   private void AddVMLabel(Vmomi.Vm.Summary vm)
   {
      // VMs without a config or with an empty name get no row and do not advance the Y position.
      if (vm.Config == null || 
         vm.Config.Name == "")
      {
         return;
      }

      Label label = new Label();
      // The leading spaces leave room for the top-left icon so the name does not draw over it.
      label.Text = "     " + vm.Config.Name;
      label.Location = new Point(NAME_LABEL_X, mNextControlY);
      // Width fills the panel minus the left offset and a 5-pixel margin; AutoEllipsis trims long
      // names to fit.
      label.Size = new Size(mPanelInfo.Width-NAME_LABEL_X-5, 17);
      label.Image = VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine");
      label.ImageAlign = ContentAlignment.TopLeft;
      label.TextAlign = ContentAlignment.MiddleLeft;
      label.AutoEllipsis = true;
      mPanelInfo.Controls.Add(label);

      // Fixed 17-pixel step matching the label height set above, so rows do not overlap.
      mNextControlY += 17;
   }

   public override void AddSummaryItems(ListView list) 
   {
      NWz wz = mWizard as NWz;
      Vmomi.Host.ConnectInfo connectInfo = wz.ConnectInfo;

      ListViewItem item;
      item = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageHostSummary.Host"));
      item.SubItems.Add(connectInfo.Host.Config.Name);
      list.Items.Add(item);

      item = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageHostSummary.Version"));
      item.SubItems.Add(connectInfo.Host.Config.Product.FullName);
      list.Items.Add(item);

      if (connectInfo.Network.Count > 0)
      {
         for (int i=0; i<connectInfo.Network.Count; i++)
         {
            // Only the first row carries the Networks caption; later rows use an empty caption so
            // the names read as one group.
            if (i == 0)
            {
               item = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageHostSummary.Networks"));
               item.SubItems.Add(connectInfo.Network[i].Summary.Name);
               list.Items.Add(item);
            }
            else
            {
               item = new ListViewItem("");
               item.SubItems.Add(connectInfo.Network[i].Summary.Name);
               list.Items.Add(item);
            }
         }
      }

      if (connectInfo.Datastore.Count > 0)
      {
         for (int i=0; i<connectInfo.Datastore.Count; i++)
         {
            // Same grouping as networks: caption on the first datastore row only.
            if (i == 0)
            {
               item = new ListViewItem(VpxClient.Common.Localization.Resource.GetString("AddHostWizard.PageHostSummary.Datastores"));
               item.SubItems.Add(connectInfo.Datastore[i].Summary.Name);
               list.Items.Add(item);
            }
            else
            {
               item = new ListViewItem("");
               item.SubItems.Add(connectInfo.Datastore[i].Summary.Name);
               list.Items.Add(item);
            }  
         }
      }
   }

   protected override void Dispose( bool disposing )
   {
      if( disposing )
      {
         if( components != null )
            components.Dispose();
      }
      base.Dispose( disposing );
   }

   #region Component Designer generated code
   private void InitializeComponent()
   {
      System.Resources.ResourceManager resources = 
         new System.Resources.ResourceManager(typeof(NWzHostSummary));
      this.mLabelDescription = new System.Windows.Forms.Label();
      this.mPanelInfo = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // mLabelDescription
      // 
      this.mLabelDescription.AccessibleDescription = 
         resources.GetString("mLabelDescription.AccessibleDescription");
      this.mLabelDescription.AccessibleName = 
         resources.GetString("mLabelDescription.AccessibleName");
      this.mLabelDescription.Anchor = 
         ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelDescription.Anchor")));
      this.mLabelDescription.AutoSize = 
         ((bool)(resources.GetObject("mLabelDescription.AutoSize")));
      this.mLabelDescription.Dock = 
         ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelDescription.Dock")));
      this.mLabelDescription.Enabled = 
         ((bool)(resources.GetObject("mLabelDescription.Enabled")));
      this.mLabelDescription.Font = 
         ((System.Drawing.Font)(resources.GetObject("mLabelDescription.Font")));
      this.mLabelDescription.Image = 
         ((System.Drawing.Image)(resources.GetObject("mLabelDescription.Image")));
      this.mLabelDescription.ImageAlign = 
         ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelDescription.ImageAlign")));
      this.mLabelDescription.ImageIndex = 
         ((int)(resources.GetObject("mLabelDescription.ImageIndex")));
      this.mLabelDescription.ImeMode = 
         ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelDescription.ImeMode")));
      this.mLabelDescription.Location = 
         ((System.Drawing.Point)(resources.GetObject("mLabelDescription.Location")));
      this.mLabelDescription.Name = "mLabelDescription";
      this.mLabelDescription.RightToLeft = 
         ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelDescription.RightToLeft")));
      this.mLabelDescription.Size = 
         ((System.Drawing.Size)(resources.GetObject("mLabelDescription.Size")));
      this.mLabelDescription.TabIndex = 
         ((int)(resources.GetObject("mLabelDescription.TabIndex")));
      this.mLabelDescription.Text = resources.GetString("mLabelDescription.Text");
      this.mLabelDescription.TextAlign = 
         ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelDescription.TextAlign")));
      this.mLabelDescription.Visible = 
         ((bool)(resources.GetObject("mLabelDescription.Visible")));
      // 
      // mPanelInfo
      // 
      this.mPanelInfo.AccessibleDescription = resources.GetString("mPanelInfo.AccessibleDescription");
      this.mPanelInfo.AccessibleName = resources.GetString("mPanelInfo.AccessibleName");
      this.mPanelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPanelInfo.Anchor")));
      this.mPanelInfo.AutoScroll = ((bool)(resources.GetObject("mPanelInfo.AutoScroll")));
      this.mPanelInfo.AutoScrollMargin = 
         ((System.Drawing.Size)(resources.GetObject("mPanelInfo.AutoScrollMargin")));
      this.mPanelInfo.AutoScrollMinSize = 
         ((System.Drawing.Size)(resources.GetObject("mPanelInfo.AutoScrollMinSize")));
      this.mPanelInfo.BackColor = System.Drawing.SystemColors.Window;
      this.mPanelInfo.BackgroundImage = 
         ((System.Drawing.Image)(resources.GetObject("mPanelInfo.BackgroundImage")));
      this.mPanelInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.mPanelInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPanelInfo.Dock")));
      this.mPanelInfo.Enabled = ((bool)(resources.GetObject("mPanelInfo.Enabled")));
      this.mPanelInfo.Font = ((System.Drawing.Font)(resources.GetObject("mPanelInfo.Font")));
      this.mPanelInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPanelInfo.ImeMode")));
      this.mPanelInfo.Location = ((System.Drawing.Point)(resources.GetObject("mPanelInfo.Location")));
      this.mPanelInfo.Name = "mPanelInfo";
      this.mPanelInfo.RightToLeft = 
         ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPanelInfo.RightToLeft")));
      this.mPanelInfo.Size = ((System.Drawing.Size)(resources.GetObject("mPanelInfo.Size")));
      this.mPanelInfo.TabIndex = ((int)(resources.GetObject("mPanelInfo.TabIndex")));
      this.mPanelInfo.Text = resources.GetString("mPanelInfo.Text");
      this.mPanelInfo.Visible = ((bool)(resources.GetObject("mPanelInfo.Visible")));
      // 
      // NWzHostSummary
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(this.mPanelInfo);
      this.Controls.Add(this.mLabelDescription);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "NWzHostSummary";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.ResumeLayout(false);

   }
   #endregion
}
#endregion NWzHostSummary

#region NWzSelectFolder
/// <summary>
/// Page for choosing the datacenter or folder under a datacenter where the host is placed; it sets
/// the wizard's Datacenter and HostFolder.
/// </summary>
public class NWzSelectFolder : TocWzPage
{
   private System.Windows.Forms.Label lblFolder;
   private VpxClientCommon.NavView mFolders;
   private LabelEx staticInvalidEntity;
   private System.ComponentModel.Container components;

   public NWzSelectFolder(TocWizard myBoss)
      : base(myBoss)
   {
      InitializeComponent();
      mFolders.TreeFilter = NavView.TreeFilters.DATACENTER_AND_SUBORDS;
      mTitle = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzSelectFolder.SelectLocationHost");
      mSubtitle = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzSelectFolder.SelectDatacenterHost");
      mTocEntry = VpxClient.Common.Localization.Resource.GetString("AddHostWizard.NWzSelectFolder.SelectLocationHost");

      mFolders.SelectionChanged += new SelectionChangedEventHandler(mFolders_SelectionChanged);
   }

   public override void OnActivate()
   {
      base.OnActivate();

      // Next starts disabled on every activation and is enabled only by the selection handler once
      // a datacenter, or a folder under one, is picked.
      mWizard.NextEnabled = false;
      mFolders.Service = VpxClient.Common.Globals.Vmomi.Service;
      // The service must be set before InitTree so the tree is built from the current connection.
      mFolders.InitTree(null);
   }

   public override PageValidationResult ValidateData()
   {  
      NWz wz = mWizard as NWz;
      VirtualInfrastructure.ManagedObject element = mFolders.SelectedObject;
      Vmomi.Folder hostFolder = null;
      Vmomi.Datacenter dc;

      if (element is Vmomi.Datacenter)
      {
         wz.Datacenter = element as Vmomi.Datacenter;
         hostFolder = (element as Vmomi.Datacenter).GetHostFolder();        
         // Only a non-null host folder replaces the wizard's HostFolder; otherwise the previous
         // value is kept while Datacenter has already been updated.
         if (hostFolder != null && null != hostFolder)
         {
            wz.HostFolder = hostFolder;
         }
      }
      else if (element is Vmomi.Folder)
      {
         // A folder is accepted only when a datacenter sits somewhere above it; without one
         // neither Datacenter nor HostFolder is changed.
         dc = GetFolderDatacenter(element as Vmomi.Folder);
         if (dc != null)
         {
            wz.Datacenter = dc;
            wz.HostFolder = element as Vmomi.Folder;
         }
      }      
      
      // Permissions are checked against whatever HostFolder the wizard already holds, so if
      // neither branch above assigned one, the check runs on the value left from earlier.
      if (!wz.ValidateTaskPermissions(wz.HostFolder))
      {
         return PageValidationResult.INVALID;
      }
      
      return PageValidationResult.SUCCESS;
   }

   private Vmomi.Datacenter GetFolderDatacenter(Vmomi.Folder folder)
   {
      VmomiSupport.InventoryTreeNode node = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(folder);
      // Walks up from the folder's parent, not the folder itself, and returns the nearest
      // enclosing datacenter; reaching the root without one yields null.
      for (VmomiSupport.InventoryTreeNode node2 = node.ParentNode; node2 != null; node2 = node2.ParentNode)
      {
         if (node2 is VmomiSupport.DatacenterNode)
         {
            return node2.ManagedObject as Vmomi.Datacenter;
         }
      }
      return null;
   }

   /// <summary>
   /// This page adds nothing to the summary.
   /// </summary>
   public override void AddSummaryItems(ListView list) 
   {
   }

   protected override void Dispose(bool disposing)
   {
      if (disposing && components != null)
      {
         components.Dispose();
      }
      base.Dispose(disposing);
   }

   #region Component Designer generated code
   private void InitializeComponent()
   {
      System.ComponentModel.ComponentResourceManager resources = 
         new System.ComponentModel.ComponentResourceManager(typeof(NWzSelectFolder));
      this.mFolders = new VpxClientCommon.NavView();
      this.lblFolder = new System.Windows.Forms.Label();
      this.staticInvalidEntity = new EvteTo.CustomControls.LabelEx();
      this.SuspendLayout();
      // 
      // mFolders
      // 
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).Active = false;
      resources.ApplyResources(this.mFolders, "mFolders");
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).AutoArrangeButtons = false;
      this.mFolders.BackColor = System.Drawing.SystemColors.Control;
      this.mFolders.Behavior = VpxClientCommon.NavView.Options.NONE;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).BorderColor = System.Drawing.SystemColors.ControlDark;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).BottomSeparator = false;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).ButtonsStartPosition = new System.Drawing.Point(4, 6);
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.NONE;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).CanHideToolbar = true;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).CanShowButtonsTextOptions = true;
      this.mFolders.CanShowVMs = true;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).ControlIndex = 0;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).DockPaddingExtend = 6;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).GapBetweenButtons = 4;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).HasBorder = false;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).InsertControl = false;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).LeftSeparator = false;
      this.mFolders.Name = "mFolders";
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).RightSeparator = false;
      this.mFolders.SelectedObject = null;
      this.mFolders.SelectionOnlyMode = true;
      this.mFolders.Service = null;
      this.mFolders.ShowDomainSelector = false;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).SlidingBtnText = "";
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).StyleEx = ((long)(0));
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).TabStyleButtons = false;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).ToolbarProp = "";
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).TopSeparator = false;
      this.mFolders.TreeStyle = VpxClientCommon.NavView.TreeStyles.EXPANDABLE;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).ViewID = EvteTo.CustomControls.ViewID.NONE;
      ((EvteTo.CustomControls.ViewEx)(this.mFolders)).ViewType = EvteTo.CustomControls.ViewType.NONE;
      // 
      // lblFolder
      // 
      resources.ApplyResources(this.lblFolder, "lblFolder");
      this.lblFolder.Name = "lblFolder";
      // 
      // staticInvalidEntity
      // 
      resources.ApplyResources(this.staticInvalidEntity, "staticInvalidEntity");
      this.staticInvalidEntity.AntiAliasedText = false;
      this.staticInvalidEntity.Name = "staticInvalidEntity";
      // 
      // NWzSelectFolder
      // 
      this.Controls.Add(this.staticInvalidEntity);
      this.Controls.Add(this.lblFolder);
      this.Controls.Add(this.mFolders);
      this.Name = "NWzSelectFolder";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

   }
   #endregion

   private void mFolders_SelectionChanged(object sender)
   {
      VirtualInfrastructure.ManagedObject selObj = mFolders.SelectedObject;
      if (selObj != null)
      {
         if (selObj is Vmomi.Datacenter)
         {
            mWizard.NextEnabled = true;
            return;
         }
         else if (selObj is Vmomi.Folder)
         {
            Vmomi.Datacenter dc = GetFolderDatacenter(selObj as Vmomi.Folder);
            if (dc != null)
            {
               mWizard.NextEnabled = true;
               return;
            }
         }
      }
      // Reached when nothing is selected, the selection is neither a datacenter nor a folder, or
      // the folder has no datacenter above it; Next stays off so ValidateData never sees such a
      // selection from the tree.
      mWizard.NextEnabled = false;
   }
}
#endregion NWzSelectFolder
}
