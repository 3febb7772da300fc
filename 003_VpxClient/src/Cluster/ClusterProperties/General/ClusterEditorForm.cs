/*
 * Dialog for editing a cluster's settings through one shared cluster editor. Initialize loads the
 * editor from the cluster and builds a tree whose nodes each carry a settings page in Tag;
 * selecting a node swaps that page into the right-hand panel. Toggling the DAS or DRS enable state
 * rebuilds the tree, so those branches appear only while enabled. OK checks the name, copies the
 * power management page and the swap file choice into the editor and calls Reconfigure, and keeps
 * the dialog open on failure. Help opens a topic chosen by the active page's type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon.Util;
using Vmomi;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Common;
using VpxClient.Cluster.ClusterProperties.DRS;
using VpxClient.Cluster.ClusterProperties.DRS.Rules;
using VpxClient.Cluster.ClusterProperties.DAS;
using VpxClient.Common.ControlBinding;
using VpxClient.Cluster.NewClusterWizard;
using VpxClient.Cluster.ClusterProperties.EVC;

namespace VpxClient.Cluster.ClusterProperties.General
{
   /// <summary>
   /// Cluster Editor Form.
   /// </summary>
   public class ClusterEditorForm : System.Windows.Forms.Form
   {
      #region Variables

      /// <summary>
      /// Base of the per-page help IDs in GetCurrentPageHelpID; for example, the DRS rules page
      /// gets 1200 + 3 = 1203.
      /// </summary>
      const int helpOffset = 1200;

      Vmomi.ClusterComputeResource mCluster;
      /// <summary>
      /// Created with the form and handed to every page control, so all pages edit the same pending
      /// settings that Reconfigure applies.
      /// </summary>
      IClusterEditorImpl mClusterEditor = new IClusterEditorImpl();
      System.Windows.Forms.Button mButtonHelp;
      System.Windows.Forms.Button mButtonOK;
      System.Windows.Forms.Button mButtonCancel;
      System.Windows.Forms.ImageList mTreeImageList;
      private EvteTo.CustomControls.PanelEx panelEx1;
      private EvteTo.CustomControls.TreeViewEx mTreeViewCluster;
      private System.Windows.Forms.Panel mPanelContainer;
      private System.Windows.Forms.Splitter splitter2;
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Read only in OnLoad, to decide whether to open on the DRS page.
      /// </summary>
      private bool mOpenToStarPage;

      /// <summary>
      /// Kept as a field because the OK handler reads its ClusterName.
      /// </summary>
      ClusterGeneralPropertiesControl mGeneralControl = new ClusterGeneralPropertiesControl();
      System.Windows.Forms.TreeNode mNodeGeneral;

      System.Windows.Forms.TreeNode mNodeClusterDas;
      System.Windows.Forms.TreeNode mNodeClusterDasVms;

      System.Windows.Forms.TreeNode mNodeClusterDrsVms;
      System.Windows.Forms.TreeNode mNodeClusterDrs;
      System.Windows.Forms.TreeNode mNodeClusterDrsRules;
      System.Windows.Forms.TreeNode mNodeClusterSwapFile;


      /// <summary>
      /// Kept as a field because Initialize seeds its SwapPlacementType from the editor and the OK
      /// handler copies it back.
      /// </summary>
      VpxClient.Cluster.NewClusterWizard.UserControlSwapFile mUserControlSwapFile = new UserControlSwapFile();

      System.Windows.Forms.TreeNode mNodeClusterDrsPowerManagement;


      System.Windows.Forms.TreeNode mNodeClusterEVC;
      #endregion

      #region Constructor, Destructor

      /// <summary>
      /// Default constructor.
      /// </summary>
      public ClusterEditorForm()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
         mOpenToStarPage = false;
      }

      /// <summary>
      /// Unlike the default constructor, this one also turns off in-place editing of the tree's
      /// labels.
      /// </summary>
      public ClusterEditorForm(bool openToStarPage)
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
         mOpenToStarPage = openToStarPage;
         mTreeViewCluster.LabelEdit = false;
      }

      #endregion

      #region Public


      /// <summary>
      /// Must be called before the form is shown. The editor has to be initialized before the pages
      /// attach to its sub-editors, and this call creates the tree nodes that OnLoad and the event
      /// handlers use.
      /// </summary>
      public void Initialize( Vmomi.ClusterComputeResource cluster )
      {
         mCluster = cluster ;
         mClusterEditor.Initialize( mCluster );
         PopulateContentTree();
         this.Text = String.Format(VpxClient.Common.Localization.Resource.GetString("General.ClusterEditorForm.Settings"),
                                    VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(mCluster));
         mUserControlSwapFile.SwapPlacementType = mClusterEditor.SwapPlacement ;
      }

      #endregion

      #region Private

      protected override void OnLoad (  EventArgs e  )
      {
         base.OnLoad (e);
         // RepopulateTreeNodes left the General node selected. If DRS is enabled, selecting the
         // DRS node opens its page instead; otherwise the DRS node is not in the tree and General
         // stays.
         if (mOpenToStarPage)
         {
            if (mClusterEditor.ClusterDrsEditor.EnableService.State)
            {
               mTreeViewCluster.SelectedNode = mNodeClusterDrs;
            }
         }
      }

      /// <summary>
      /// Creates each node once, with its page control in Tag, which mTreeViewCluster_AfterSelect
      /// relies on. Later rebuilds only re-link these same nodes, so a page keeps its state when
      /// its feature is toggled off and on.
      /// </summary>
      private void PopulateContentTree()
      {
         String generalLabel = Resource.GetString ("Cluster.Properties.General");
         mGeneralControl.Attach (mClusterEditor);
         mNodeGeneral = new System.Windows.Forms.TreeNode (generalLabel);
         mNodeGeneral.Tag = mGeneralControl;

         //
         // das
         //
         String clusterDasLabel = Resource.GetString ("Cluster.Properties.Das");
         ClusterDasPropertiesControl dasControl = new ClusterDasPropertiesControl ();
         dasControl.Initialize ( mClusterEditor.ClusterDasEditor );

         String dasVMsLabel = Resource.GetString ("Cluster.Properties.DasVMs");
         ClusterDasPerVmControl dasVMsControl = new ClusterDasPerVmControl ();
         dasVMsControl.Attach (mClusterEditor.VmAvailabilityEditor);

         mNodeClusterDas = new System.Windows.Forms.TreeNode (clusterDasLabel);
         mNodeClusterDas.Tag = dasControl;

         mNodeClusterDasVms = new System.Windows.Forms.TreeNode (dasVMsLabel);
         mNodeClusterDasVms.Tag = dasVMsControl;


         //
         // drs
         //
         String clusterDrsLabel = Resource.GetString ("Cluster.Properties.Drs");
         ClusterDrsPropertiesControl drsControl = new ClusterDrsPropertiesControl ();
         drsControl.Attach (mClusterEditor.ClusterDrsEditor);
         
         String drsRulesLabel = Resource.GetString ("Cluster.Properties.DrsRules");
         ClusterDrsRulesControl clusterRulesControl = new ClusterDrsRulesControl ();
         clusterRulesControl.Attach (mClusterEditor.ClusterRulesEditor);

         String drsVMsLabel = Resource.GetString ("Cluster.Properties.DrsVMs");
         mNodeClusterDrsVms = new System.Windows.Forms.TreeNode (drsVMsLabel);
         ClusterDrsPerVmControl drsVmsControl = new ClusterDrsPerVmControl ();
         drsVmsControl.Attach (mClusterEditor.VmAutomationEditor);
         mNodeClusterDrsVms.Tag = drsVmsControl;
         
         //
         // power management
         //
         String powerMgmtLabel = Resource.GetString ("Cluster.Properties.PowerMgmt");
         mNodeClusterDrsPowerManagement = new System.Windows.Forms.TreeNode (powerMgmtLabel);
         // The power management page is built from the cluster and its config info instead of
         // being attached to a sub-editor. The OK handler later hands this same control to the
         // editor.
         ClusterDrsPowerManagementControl dpmControl = new ClusterDrsPowerManagementControl (mCluster, mClusterEditor.ClusterConfigInfo);
         mNodeClusterDrsPowerManagement.Tag = dpmControl;

         //
         // Cluster Drs
         //
         mNodeClusterDrs = new System.Windows.Forms.TreeNode (clusterDrsLabel);
         mNodeClusterDrs.Tag = drsControl;

         mNodeClusterDrsRules = new System.Windows.Forms.TreeNode (drsRulesLabel);
         mNodeClusterDrsRules.Tag = clusterRulesControl;

         //
         // EVC
         //

         if (EVCClusterCapable.EVCCapable == true)
         {
            // The EVC node exists only when EVCCapable is true, and RepopulateTreeNodes checks the
            // same flag before adding it.
            String evcLabel = Resource.GetString("Cluster.Properties.EVC");
            mNodeClusterEVC = new System.Windows.Forms.TreeNode(evcLabel);
            EVCPropertiesControl evcControl = new EVCPropertiesControl ();
            evcControl.Attach(mClusterEditor.ClusterEVCEditor);
            mNodeClusterEVC.Tag = evcControl;
         }

         //
         // swapfile location
         //
         String swapFileLabel = Resource.GetString ("Cluster.Properties.SwapfileLocation");
         mNodeClusterSwapFile = new System.Windows.Forms.TreeNode (swapFileLabel);
         mNodeClusterSwapFile.Tag = mUserControlSwapFile;

         RepopulateTreeNodes ();

         // Any change to either enable flag, such as ticking a box on the General page, rebuilds
         // the tree.
         mClusterEditor.ClusterDasEditor.EnableService.StateChanged += new EventHandler (EnableService_StateChanged);
         mClusterEditor.ClusterDrsEditor.EnableService.StateChanged += new EventHandler (EnableService_StateChanged);
      }

      void EnableService_StateChanged (object sender, EventArgs e)
      {
         this.RepopulateTreeNodes ();
      }

      /// <summary>
      /// Rebuilds the tree from the fixed nodes. For example, DAS off, DRS on and EVC capable give
      /// the roots General, DRS, EVC and swap file, with Rules, VMs and power management under DRS.
      /// </summary>
      private void RepopulateTreeNodes ()
      {
         // BeginUpdate and EndUpdate stop redrawing while the node set is rebuilt.
         mTreeViewCluster.BeginUpdate();
         mTreeViewCluster.Nodes.Clear();

         // A TreeNode can belong to only one collection, so the children must be detached from the
         // DAS and DRS nodes before they are added again. Clearing the root list alone leaves them
         // attached to their parents.
         mNodeClusterDas.Nodes.Clear ();

         mNodeClusterDrs.Nodes.Clear ();

         //
         // general
         //
         mTreeViewCluster.Nodes.Add (mNodeGeneral);

         //
         // das
         //
         if (mClusterEditor.ClusterDasEditor.EnableService.State)
         {
            mTreeViewCluster.Nodes.Add (mNodeClusterDas);
            mNodeClusterDas.Nodes.Add (mNodeClusterDasVms);
         }

         //
         // drs
         //
         if (mClusterEditor.ClusterDrsEditor.EnableService.State)
         {
            mTreeViewCluster.Nodes.Add (mNodeClusterDrs);
            mNodeClusterDrs.Nodes.Add (mNodeClusterDrsRules);
            mNodeClusterDrs.Nodes.Add (mNodeClusterDrsVms);
            mNodeClusterDrs.Nodes.Add (mNodeClusterDrsPowerManagement);

         }

         if (EVCClusterCapable.EVCCapable == true)
         {
            mTreeViewCluster.Nodes.Add(mNodeClusterEVC);
         }

         //
         // swapfile location
         // 
         mTreeViewCluster.Nodes.Add (mNodeClusterSwapFile);
      
         // Selection returns to General after every rebuild. If General is already showing, the
         // AfterSelect handler returns early and the page stays put.
         mTreeViewCluster.SelectedNode = mNodeGeneral;

         mTreeViewCluster.EndUpdate();
         // Runs after EndUpdate so the child nodes show expanded.
         mTreeViewCluster.ExpandAll();

      }
      #region Windows Form Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // components holds the tree image list the designer creates.
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClusterEditorForm));
			this.mButtonHelp = new System.Windows.Forms.Button();
			this.mButtonOK = new System.Windows.Forms.Button();
			this.mButtonCancel = new System.Windows.Forms.Button();
			this.mTreeImageList = new System.Windows.Forms.ImageList(this.components);
			this.panelEx1 = new EvteTo.CustomControls.PanelEx();
			this.mPanelContainer = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.mTreeViewCluster = new EvteTo.CustomControls.TreeViewEx();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mButtonHelp
			// 
			resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
			this.mButtonHelp.Name = "mButtonHelp";
			this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
			// 
			// mButtonOK
			// 
			resources.ApplyResources(this.mButtonOK, "mButtonOK");
			this.mButtonOK.Name = "mButtonOK";
			this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
			// 
			// mButtonCancel
			// 
			resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
			this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mButtonCancel.Name = "mButtonCancel";
			// 
			// mTreeImageList
			// 
			this.mTreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.mTreeImageList, "mTreeImageList");
			this.mTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panelEx1
			// 
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
			this.panelEx1.Controls.Add(this.mPanelContainer);
			this.panelEx1.Controls.Add(this.splitter2);
			this.panelEx1.Controls.Add(this.mTreeViewCluster);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
			// 
			// mPanelContainer
			// 
			resources.ApplyResources(this.mPanelContainer, "mPanelContainer");
			this.mPanelContainer.Name = "mPanelContainer";
			// 
			// splitter2
			// 
			resources.ApplyResources(this.splitter2, "splitter2");
			this.splitter2.Name = "splitter2";
			this.splitter2.TabStop = false;
			// 
			// mTreeViewCluster
			// 
			this.mTreeViewCluster.AntiAliasedText = false;
			this.mTreeViewCluster.BackColor = System.Drawing.Color.White;
			this.mTreeViewCluster.DisplayMessage = "";
			resources.ApplyResources(this.mTreeViewCluster, "mTreeViewCluster");
			this.mTreeViewCluster.FireNodeAddedEvent = false;
			this.mTreeViewCluster.ItemHeight = 16;
			this.mTreeViewCluster.MaxLengthInlineEditing = 80;
			this.mTreeViewCluster.Name = "mTreeViewCluster";
			this.mTreeViewCluster.PropagateUp = true;
			this.mTreeViewCluster.ShowLines = false;
			this.mTreeViewCluster.ShowRootLines = false;
			this.mTreeViewCluster.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mTreeViewCluster_AfterSelect);
			// 
			// ClusterEditorForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mButtonCancel);
			this.Controls.Add(this.mButtonOK);
			this.Controls.Add(this.mButtonHelp);
			this.Controls.Add(this.panelEx1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClusterEditorForm";
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

      }
      #endregion

      #endregion

      /// <summary>
      /// While the DRS per-VM page is active, Enter in its filter box and any key the list view
      /// claims are reported as not handled here. They then reach the focused control instead of
      /// triggering form-level dialog handling.
      /// </summary>
      protected override bool ProcessDialogKey(Keys keyData)
      {
         if (this.mActivePage is ClusterDrsPerVmControl)
         {
            // The node's Tag is the same object as mActivePage here, read back as the concrete
            // type.
            ClusterDrsPerVmControl control = mNodeClusterDrsVms.Tag as ClusterDrsPerVmControl;
            DrsPerVmVewData viewData = control.GetViewData();
            if (keyData == Keys.Return && viewData.FilterControl.FilterTextBox.Focused)
            {
               return false;
            }
            ListViewExDrs list = viewData.GetListViewData();
            if (list.DoProcessKey(keyData))
            {
               return false;
            }
         }
         return base.ProcessDialogKey(keyData);
      }

      /// <summary>
      /// Swaps pages. The old page is hidden and removed from the container but not disposed,
      /// because its node still holds it, so its edits remain. The new page is then added, docked
      /// to fill and shown.
      /// </summary>
      private void mTreeViewCluster_AfterSelect(object sender, TreeViewEventArgs e)
      {
         VpxDebug.Assert (null != e) ;
         TreeNode node = e.Node ;
         VpxDebug.Assert (null != node);
         VpxDebug.Assert (null != node.Tag);
         VpxDebug.Assert (node.Tag is UserControl);
         UserControl uc = node.Tag as UserControl ;
         // Reselecting the active page, which each tree rebuild can do, changes nothing.
         if (null == uc || mActivePage == uc)
            return ;

         if (null != mActivePage)
         {
            mActivePage.Hide() ;
            if (mPanelContainer.Controls.Contains (mActivePage))
            {
               mPanelContainer.Controls.Remove (mActivePage) ;
            }
            VpxDebug.Assert (null == mActivePage.Parent);
            mActivePage = null ;
         }

         mPanelContainer.Controls.Add (uc);
         mActivePage = uc ;
         VpxDebug.Assert (mPanelContainer == mActivePage.Parent);
         mActivePage.Dock = System.Windows.Forms.DockStyle.Fill ;
         mActivePage.Show() ;
      }

      /// <summary>
      /// Null until the first node selection; only mTreeViewCluster_AfterSelect sets it.
      /// </summary>
      private UserControl mActivePage ;

      private void mButtonOK_Click(object sender, System.EventArgs e)
      {
         // Checks the General page's text box, so a name made only of spaces is rejected before
         // anything is sent.
         if (mGeneralControl.ClusterName.Trim() == "")
         {
            Dialogs.ShowError(String.Format(VpxClient.Common.Localization.Resource.GetString("General.ClusterEditorForm.NameError"), mGeneralControl.ClusterName));
            // DialogResult None keeps the modal dialog open so the user can correct the name.
            this.DialogResult = DialogResult.None ;
            return ;
         }

         if (null != mClusterEditor)
         {
            // The power management settings reach the editor as the control object itself,
            // together with the swap placement, before Reconfigure runs.
            mClusterEditor.ClusterDPMHostEditor = (ClusterDrsPowerManagementControl)this.mNodeClusterDrsPowerManagement.Tag;
            mClusterEditor.SwapPlacement = mUserControlSwapFile.SwapPlacementType ;
            // On success the dialog closes with OK; on failure it stays open with the user's edits
            // intact.
            if (mClusterEditor.Reconfigure())
            {
               this.DialogResult = DialogResult.OK ;
               Close() ;
               return ;
            }
            this.DialogResult = DialogResult.None ;
         }
      }

      private void mButtonHelp_Click(object sender, System.EventArgs e)
      {
         int helpId = GetCurrentPageHelpID();
         VpxClient.Common.Util.Help.OpenHelp(helpId);
      }

      /// <summary>
      /// Maps the active page's type to a help ID, checked in the order shown. The General page, or
      /// no page yet, gets 1021.
      /// </summary>
      private int GetCurrentPageHelpID ()
      {
         if (mActivePage is ClusterDasPropertiesControl)
         {
            return helpOffset;
         }
         if (mActivePage is ClusterDasPerVmControl)
         {
            return helpOffset + 1;
         }
         if (mActivePage is ClusterDrsPropertiesControl)
         {
            return helpOffset + 2;
         }
         if (mActivePage is ClusterDrsRulesControl)
         {
            return helpOffset + 3;
         }
         if (mActivePage is ClusterDrsPerVmControl)
         {
            return helpOffset + 4;
         }
         if (mActivePage is ClusterDrsPowerManagementControl)
         {
            return helpOffset + 5;
         }
         if (mActivePage is UserControlSwapFile)
         {
            return helpOffset + 6;
         }
         if (mActivePage is EVCPropertiesControl)
         {
            return helpOffset + 34; // 1234
         }

         return 1021;
      }
   }
}
