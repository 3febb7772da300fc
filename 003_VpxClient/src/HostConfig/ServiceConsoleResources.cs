/*
 * Shows a host's system resource allocation in a host configuration page, with two views. The
 * simple view summarizes the reservation of the "host/system" entry; the advanced view lists every
 * resource node in a tree and shows its CPU and memory settings. SetObject resets all cached state
 * and registers a property filter on the host's system resources. OnUpdates stores each root info
 * it receives and calls RefreshPage, which rebuilds the tree, locates the system entry and updates
 * the edit links and summary labels. Both edit links open a dialog on a clone of the chosen info
 * and send the result to the host asynchronously.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VmomiSupport;

#endregion

namespace VpxClient.HostConfig
{
   /// <summary>
   ///    Service Console Resources page.
   /// </summary>
   public class ServiceConsoleResources : HostConfigPage
   {
      #region Constants

      /// <summary>
      /// Key that FindResourceInfo searches for on each refresh; the entry it finds feeds the
      /// simple-view labels and the system reservation link.
      /// </summary>
      const string                        SYSTEM_KEY = "host/system";

      #endregion

      /// <summary>
      ///    Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private Panel                mSimplePanel;
      private Label                staticSimpleDesc;
      private LinkButton           mSimpleViewLink;
      private Panel                mAdvancedPanel;
      private Label                staticResPoolHeader;
      private Panel                mTreePanel;
      private Splitter             mSplitter;
      private Panel                mDetailsPanel;
      private LinkButton mAdvancedViewLink;
      private TreeView             mTreeResourcePools;
      private Panel                panelResourceDetails;
      private Label staticCPU;
        private Label staticCPUMin;
        private Label staticCPUMax;
        private Label staticCPUShares;
        private Label staticCPUAllowGrow;
        private Label labelCPUMin;
        private Label labelCPUMax;
        private Label labelCPUShares;
        private Label labelMemAllowToGrow;
        private Label labelMemShares;
        private Label labelMemMax;
        private Label labelMemMin;
        private Label staticMemory;
        private Label staticMemAllowToGrow;
        private Label staticMemShares;
        private Label staticMemMax;
        private Label staticMemMin;

        /// <summary>
        /// Root of the most recent resource tree received in a property update; null until the
        /// first update arrives and again after SetObject switches objects.
        /// </summary>
        private Vmomi.Host.SystemResourceInfo    mRootResInfo = null;
      /// <summary>
      /// Entry under the root whose key equals SYSTEM_KEY, looked up again on every RefreshPage;
      /// while null the summary labels stay "-" and the system reservation link does nothing.
      /// </summary>
      private Vmomi.Host.SystemResourceInfo    mSystemResInfo = null;

        private Label labelCPUAllowMinToGrow;

      private LinkButton           mAdvancedEditLink;
      private HeaderLabel          staticHeader;
      private HeaderLabel          staticDetails;
        private LinkButton mEditSystemReservation;
        private Label mSysMemory;
        private Label staticSysMemLabel;
        private Label mSysCPU;
        private Label staticSysCPULabel;
        private HeaderLabel staticSystemResourceHeader;

        /// <summary>
        /// Info of the node last shown by DisplayDetails, kept across tree rebuilds so
        /// MakeResourceTreeNode can find the node with the same key and store it in
        /// mSelectedResNode.
        /// </summary>
        Vmomi.Host.SystemResourceInfo mSelectedResInfo = null;
        TreeNode mSelectedResNode = null;

      public ServiceConsoleResources()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         // A LinkArea spanning the whole text makes the entire caption clickable; it reads Text
         // set by InitializeComponent, so it must come after that call.
         mSimpleViewLink.LinkArea = new LinkArea(0, mSimpleViewLink.Text.Length);
         mAdvancedViewLink.LinkArea = new LinkArea(0, mAdvancedViewLink.Text.Length);
         mAdvancedEditLink.LinkArea = new LinkArea(0, mAdvancedEditLink.Text.Length);

         staticHeader.Caption = VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.SecurityResourceApplication");
         staticDetails.Caption = VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.Details");
         staticSystemResourceHeader.Caption = VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.SystemResourceAllocation");

         mMinSize = Size;

         // The list holds one image at index 0, so every node uses it by default.
         mTreeResourcePools.ImageList = new ImageList();
         Image img = VpxClient.Common.Localization.Resource.GetImage("icons/resourcePool");
         mTreeResourcePools.ImageList.Images.Add(img);
         mTreeResourcePools.AfterSelect +=new TreeViewEventHandler(mTreeResourcePools_AfterSelect);

         mAdvancedEditLink.Click += new EventHandler(mAdvancedEditLink_Click);

         mEditSystemReservation.LinkClicked += new LinkLabelLinkClickedEventHandler(mEditSystemReservation_Click);
      }

      /// <summary>
      /// Depth-first, pre-order search by exact Key match that returns the first match or null. For
      /// example, searching for "host/system" checks the root's key first, then recurses into each
      /// child in order and stops at the first subtree that returns non-null.
      /// </summary>
      private Vmomi.Host.SystemResourceInfo FindResourceInfo(Vmomi.Host.SystemResourceInfo resInfoRoot, string sTarget)
      {
         Vmomi.Host.SystemResourceInfo resInfoTarget = null;
         if (resInfoRoot.Key.Equals(sTarget))
         {
            return resInfoRoot;
         }
         else
         {
            foreach (Vmomi.Host.SystemResourceInfo resInfo in resInfoRoot.Child)
            {
               resInfoTarget = FindResourceInfo(resInfo, sTarget);
               if (resInfoTarget != null)
                  return resInfoTarget;
            }
         }
         return null;
      }

      /// <summary>
      /// Recursively adds a node for resInfo and all of its descendants, tagging each node with its
      /// info so DisplayDetails and the edit links can read it back. The text is the part of the
      /// key after the last '/', so "host/system" shows as "system"; a key with no '/' gives
      /// LastIndexOf -1, and Substring(0) keeps the whole key.
      /// </summary>
      private void MakeResourceTreeNode(TreeNode nodeParent, Vmomi.Host.SystemResourceInfo resInfo)
      {
         TreeNode treeNode = new TreeNode();

         string  fullKey = resInfo.Key;
         int     len = fullKey.LastIndexOf('/');
         string  displayKey = fullKey.Substring(len + 1);

         treeNode.Text = displayKey;
         treeNode.Tag = resInfo;

         // Remembers the node whose key matches the previous selection so RefreshPage can restore
         // it after the rebuild.
         if (mSelectedResInfo != null && resInfo.Key == mSelectedResInfo.Key)
            mSelectedResNode = treeNode;

         if (nodeParent == null)
         {
            mTreeResourcePools.Nodes.Add(treeNode);
         }
         else
         {
            nodeParent.Nodes.Add(treeNode);
         }
         foreach (Vmomi.Host.SystemResourceInfo child in resInfo.Child)
         {
            MakeResourceTreeNode(treeNode, child);
         }
         // expand all the nodes when the first one is added
         if (nodeParent == null)
         {
            mTreeResourcePools.ExpandAll();
            // after the tree is created, select the first node
            if (0 < mTreeResourcePools.Nodes.Count)
            {
               mTreeResourcePools.SelectedNode = mTreeResourcePools.Nodes[0];
            }
         }
      }

      /// <summary>
      /// Returns early for the same object and keeps all state. Otherwise it clears the cached
      /// infos, the tree and the summary labels so the previous host's data is not shown.
      /// CreateFilter then subscribes to the SystemResources property, whose changes reach
      /// OnUpdates.
      /// </summary>
      public override void SetObject(VirtualInfrastructure.ManagedObject obj)
      {
         if (obj == ManagedObject)
            return;

         mAdvancedEditLink.Enabled = IsHostConnected;
         mEditSystemReservation.Enabled = IsHostConnected;

         base.SetObject(obj);

         mSelectedResInfo = null;
         mSelectedResNode = null;
         mRootResInfo = null;
         mSystemResInfo = null;
         mTreeResourcePools.Nodes.Clear();
         mSysCPU.Text = "-";
         mSysMemory.Text = "-";

         CreateFilter(VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.SystemResources);
      }

      /// <summary>
      /// Walks every filter update, object update and change; each change named SystemResources
      /// replaces the root and triggers a full refresh. Any exception is shown in a dialog instead
      /// of propagating.
      /// </summary>
      protected override void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         try
         {
            foreach (Vmomi.Core.PropertyCollector.FilterUpdate fu in fUpdates)
            {
               Vmomi.Core.PropertyCollector.ObjectUpdateArray ous = fu.ObjectSet;
               foreach (Vmomi.Core.PropertyCollector.ObjectUpdate ou in ous)
               {
                  foreach (Vmomi.Core.PropertyCollector.Change change in ou.ChangeSet)
                  {
                     if (change.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.SystemResources)
                     {
                        mRootResInfo = (Vmomi.Host.SystemResourceInfo)change.Val;
                        RefreshPage();
                     }
                  }
               }
            }
         }
         catch (Exception e)
         {
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }

      protected override void RefreshPage()
      {
         try
         {
            // Passing the current visibility reapplies the link states, and in the advanced view
            // it also redraws the details.
            ToggleSimpleView(mSimplePanel.Visible);

            if (mRootResInfo != null)
            {
               if (mRootResInfo != null)
               {
                  // Clearing first keeps a rebuild from adding a second root.
                  mTreeResourcePools.Nodes.Clear();
                  MakeResourceTreeNode(null, mRootResInfo);

                  mSystemResInfo = FindResourceInfo(mRootResInfo, SYSTEM_KEY);

                  // Selecting node 0 during the build raises AfterSelect, which sets
                  // mSelectedResInfo to the root. Assigning mSelectedResNode afterwards restores
                  // the node the user had chosen before.
                  if (mSelectedResNode != null)
                     mTreeResourcePools.SelectedNode = mSelectedResNode;
               }
                  // Both edit links need the Resources privilege and a connected host; the
                  // advanced link also needs CanEditNode to pass for the current selection.
                  bool isAllowedEditting = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity((Vmomi.HostSystem)mManagedObject, VmomiSupport.PrivilegeIds.Host.Config.Resources);
                  mAdvancedEditLink.Enabled = CanEditNode(mTreeResourcePools.SelectedNode) && isAllowedEditting && IsHostConnected;
                  mEditSystemReservation.Enabled = isAllowedEditting && IsHostConnected;
            }
            // Reset on every refresh so that a missing system entry shows the placeholder. MHzVar
            // and MBVar are format strings applied to the reservation values.
            mSysCPU.Text = "-";
            mSysMemory.Text = "-";
            String mhzVar = VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.MHzVar");
            String mbVar = VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.MBVar");

            if (mSystemResInfo != null)
            {
                mSysCPU.Text = String.Format(mhzVar, mSystemResInfo.Config.CpuAllocation.Reservation);
                mSysMemory.Text = String.Format(mbVar, mSystemResInfo.Config.MemoryAllocation.Reservation);
            }

         }
         catch (Exception e)
         {
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// Returns false for the root (no parent) and for nodes whose display text is "kernel" or
      /// "idle". Because the check uses the text, which is the last key segment, any node whose
      /// last segment matches is excluded. Other nodes need the Resources privilege on the host and
      /// a connected host.
      /// </summary>
      bool CanEditNode(TreeNode node)
      {
         if (node.Text == "kernel"
            || node.Text == "idle"
            || node.Parent == null)
            return false;
         else
            return VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity((Vmomi.HostSystem)mManagedObject, VmomiSupport.PrivilegeIds.Host.Config.Resources) && IsHostConnected;
      }

      /// <summary>
      ///    Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // The components container disposes only when called from Dispose(), not from a
         // finalizer.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      ///    Required method for Designer support - do not modify
      ///    the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceConsoleResources));
         this.mSimplePanel = new System.Windows.Forms.Panel();
         this.mEditSystemReservation = new VpxClient.HostConfig.LinkButton();
         this.mSysMemory = new System.Windows.Forms.Label();
         this.staticSysMemLabel = new System.Windows.Forms.Label();
         this.staticSysCPULabel = new System.Windows.Forms.Label();
         this.mSysCPU = new System.Windows.Forms.Label();
         this.staticSimpleDesc = new System.Windows.Forms.Label();
         this.staticHeader = new VpxClient.HeaderLabel();
         this.staticSystemResourceHeader = new VpxClient.HeaderLabel();
         this.mSimpleViewLink = new VpxClient.HostConfig.LinkButton();
         this.mAdvancedViewLink = new VpxClient.HostConfig.LinkButton();
         this.mAdvancedPanel = new System.Windows.Forms.Panel();
         this.mDetailsPanel = new System.Windows.Forms.Panel();
         this.mAdvancedEditLink = new VpxClient.HostConfig.LinkButton();
         this.panelResourceDetails = new System.Windows.Forms.Panel();
         this.labelCPUAllowMinToGrow = new System.Windows.Forms.Label();
         this.labelMemAllowToGrow = new System.Windows.Forms.Label();
         this.labelMemShares = new System.Windows.Forms.Label();
         this.labelMemMax = new System.Windows.Forms.Label();
         this.labelMemMin = new System.Windows.Forms.Label();
         this.staticMemAllowToGrow = new System.Windows.Forms.Label();
         this.staticMemShares = new System.Windows.Forms.Label();
         this.staticMemMax = new System.Windows.Forms.Label();
         this.staticMemMin = new System.Windows.Forms.Label();
         this.staticMemory = new System.Windows.Forms.Label();
         this.labelCPUShares = new System.Windows.Forms.Label();
         this.labelCPUMax = new System.Windows.Forms.Label();
         this.labelCPUMin = new System.Windows.Forms.Label();
         this.staticCPUAllowGrow = new System.Windows.Forms.Label();
         this.staticCPUShares = new System.Windows.Forms.Label();
         this.staticCPUMax = new System.Windows.Forms.Label();
         this.staticCPUMin = new System.Windows.Forms.Label();
         this.staticCPU = new System.Windows.Forms.Label();
         this.staticDetails = new VpxClient.HeaderLabel();
         this.mSplitter = new System.Windows.Forms.Splitter();
         this.mTreePanel = new System.Windows.Forms.Panel();
         this.mTreeResourcePools = new System.Windows.Forms.TreeView();
         this.staticResPoolHeader = new System.Windows.Forms.Label();
         this.mSimplePanel.SuspendLayout();
         this.mAdvancedPanel.SuspendLayout();
         this.mDetailsPanel.SuspendLayout();
         this.panelResourceDetails.SuspendLayout();
         this.mTreePanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // mSimplePanel
         // 
         resources.ApplyResources(this.mSimplePanel, "mSimplePanel");
         this.mSimplePanel.Controls.Add(this.mEditSystemReservation);
         this.mSimplePanel.Controls.Add(this.mSysMemory);
         this.mSimplePanel.Controls.Add(this.staticSysMemLabel);
         this.mSimplePanel.Controls.Add(this.staticSysCPULabel);
         this.mSimplePanel.Controls.Add(this.mSysCPU);
         this.mSimplePanel.Controls.Add(this.staticSimpleDesc);
         this.mSimplePanel.Controls.Add(this.staticHeader);
         this.mSimplePanel.Name = "mSimplePanel";
         // 
         // mEditSystemReservation
         // 
         resources.ApplyResources(this.mEditSystemReservation, "mEditSystemReservation");
         this.mEditSystemReservation.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mEditSystemReservation.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mEditSystemReservation.Name = "mEditSystemReservation";
         this.mEditSystemReservation.TabStop = true;
         this.mEditSystemReservation.UseCompatibleTextRendering = true;
         this.mEditSystemReservation.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         // 
         // mSysMemory
         // 
         resources.ApplyResources(this.mSysMemory, "mSysMemory");
         this.mSysMemory.Name = "mSysMemory";
         // 
         // staticSysMemLabel
         // 
         resources.ApplyResources(this.staticSysMemLabel, "staticSysMemLabel");
         this.staticSysMemLabel.Name = "staticSysMemLabel";
         // 
         // staticSysCPULabel
         // 
         resources.ApplyResources(this.staticSysCPULabel, "staticSysCPULabel");
         this.staticSysCPULabel.Name = "staticSysCPULabel";
         // 
         // mSysCPU
         // 
         resources.ApplyResources(this.mSysCPU, "mSysCPU");
         this.mSysCPU.Name = "mSysCPU";
         // 
         // staticSimpleDesc
         // 
         resources.ApplyResources(this.staticSimpleDesc, "staticSimpleDesc");
         this.staticSimpleDesc.Name = "staticSimpleDesc";
         // 
         // staticHeader
         // 
         resources.ApplyResources(this.staticHeader, "staticHeader");
         this.staticHeader.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
         this.staticHeader.Closed = false;
         this.staticHeader.Name = "staticHeader";
         // 
         // staticSystemResourceHeader
         // 
         resources.ApplyResources(this.staticSystemResourceHeader, "staticSystemResourceHeader");
         this.staticSystemResourceHeader.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
         this.staticSystemResourceHeader.Closed = false;
         this.staticSystemResourceHeader.Name = "staticSystemResourceHeader";
         // 
         // mSimpleViewLink
         // 
         resources.ApplyResources(this.mSimpleViewLink, "mSimpleViewLink");
         this.mSimpleViewLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mSimpleViewLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mSimpleViewLink.Name = "mSimpleViewLink";
         this.mSimpleViewLink.TabStop = true;
         this.mSimpleViewLink.UseCompatibleTextRendering = true;
         this.mSimpleViewLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mSimpleViewLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mSimpleViewLink_LinkClicked);
         // 
         // mAdvancedViewLink
         // 
         resources.ApplyResources(this.mAdvancedViewLink, "mAdvancedViewLink");
         this.mAdvancedViewLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mAdvancedViewLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mAdvancedViewLink.Name = "mAdvancedViewLink";
         this.mAdvancedViewLink.TabStop = true;
         this.mAdvancedViewLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mAdvancedViewLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mAdvancedViewLink_LinkClicked);
         // 
         // mAdvancedPanel
         // 
         resources.ApplyResources(this.mAdvancedPanel, "mAdvancedPanel");
         this.mAdvancedPanel.Controls.Add(this.mDetailsPanel);
         this.mAdvancedPanel.Controls.Add(this.mSplitter);
         this.mAdvancedPanel.Controls.Add(this.mTreePanel);
         this.mAdvancedPanel.Name = "mAdvancedPanel";
         // 
         // mDetailsPanel
         // 
         this.mDetailsPanel.Controls.Add(this.mAdvancedEditLink);
         this.mDetailsPanel.Controls.Add(this.panelResourceDetails);
         this.mDetailsPanel.Controls.Add(this.staticDetails);
         resources.ApplyResources(this.mDetailsPanel, "mDetailsPanel");
         this.mDetailsPanel.Name = "mDetailsPanel";
         // 
         // mAdvancedEditLink
         // 
         resources.ApplyResources(this.mAdvancedEditLink, "mAdvancedEditLink");
         this.mAdvancedEditLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mAdvancedEditLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mAdvancedEditLink.Name = "mAdvancedEditLink";
         this.mAdvancedEditLink.TabStop = true;
         this.mAdvancedEditLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         // 
         // panelResourceDetails
         // 
         resources.ApplyResources(this.panelResourceDetails, "panelResourceDetails");
         this.panelResourceDetails.Controls.Add(this.labelCPUAllowMinToGrow);
         this.panelResourceDetails.Controls.Add(this.labelMemAllowToGrow);
         this.panelResourceDetails.Controls.Add(this.labelMemShares);
         this.panelResourceDetails.Controls.Add(this.labelMemMax);
         this.panelResourceDetails.Controls.Add(this.labelMemMin);
         this.panelResourceDetails.Controls.Add(this.staticMemAllowToGrow);
         this.panelResourceDetails.Controls.Add(this.staticMemShares);
         this.panelResourceDetails.Controls.Add(this.staticMemMax);
         this.panelResourceDetails.Controls.Add(this.staticMemMin);
         this.panelResourceDetails.Controls.Add(this.staticMemory);
         this.panelResourceDetails.Controls.Add(this.labelCPUShares);
         this.panelResourceDetails.Controls.Add(this.labelCPUMax);
         this.panelResourceDetails.Controls.Add(this.labelCPUMin);
         this.panelResourceDetails.Controls.Add(this.staticCPUAllowGrow);
         this.panelResourceDetails.Controls.Add(this.staticCPUShares);
         this.panelResourceDetails.Controls.Add(this.staticCPUMax);
         this.panelResourceDetails.Controls.Add(this.staticCPUMin);
         this.panelResourceDetails.Controls.Add(this.staticCPU);
         this.panelResourceDetails.Name = "panelResourceDetails";
         // 
         // labelCPUAllowMinToGrow
         // 
         resources.ApplyResources(this.labelCPUAllowMinToGrow, "labelCPUAllowMinToGrow");
         this.labelCPUAllowMinToGrow.Name = "labelCPUAllowMinToGrow";
         // 
         // labelMemAllowToGrow
         // 
         resources.ApplyResources(this.labelMemAllowToGrow, "labelMemAllowToGrow");
         this.labelMemAllowToGrow.Name = "labelMemAllowToGrow";
         // 
         // labelMemShares
         // 
         resources.ApplyResources(this.labelMemShares, "labelMemShares");
         this.labelMemShares.Name = "labelMemShares";
         // 
         // labelMemMax
         // 
         resources.ApplyResources(this.labelMemMax, "labelMemMax");
         this.labelMemMax.Name = "labelMemMax";
         // 
         // labelMemMin
         // 
         resources.ApplyResources(this.labelMemMin, "labelMemMin");
         this.labelMemMin.Name = "labelMemMin";
         // 
         // staticMemAllowToGrow
         // 
         resources.ApplyResources(this.staticMemAllowToGrow, "staticMemAllowToGrow");
         this.staticMemAllowToGrow.Name = "staticMemAllowToGrow";
         // 
         // staticMemShares
         // 
         resources.ApplyResources(this.staticMemShares, "staticMemShares");
         this.staticMemShares.Name = "staticMemShares";
         // 
         // staticMemMax
         // 
         resources.ApplyResources(this.staticMemMax, "staticMemMax");
         this.staticMemMax.Name = "staticMemMax";
         // 
         // staticMemMin
         // 
         resources.ApplyResources(this.staticMemMin, "staticMemMin");
         this.staticMemMin.Name = "staticMemMin";
         // 
         // staticMemory
         // 
         resources.ApplyResources(this.staticMemory, "staticMemory");
         this.staticMemory.Name = "staticMemory";
         // 
         // labelCPUShares
         // 
         resources.ApplyResources(this.labelCPUShares, "labelCPUShares");
         this.labelCPUShares.Name = "labelCPUShares";
         // 
         // labelCPUMax
         // 
         resources.ApplyResources(this.labelCPUMax, "labelCPUMax");
         this.labelCPUMax.Name = "labelCPUMax";
         // 
         // labelCPUMin
         // 
         resources.ApplyResources(this.labelCPUMin, "labelCPUMin");
         this.labelCPUMin.Name = "labelCPUMin";
         // 
         // staticCPUAllowGrow
         // 
         resources.ApplyResources(this.staticCPUAllowGrow, "staticCPUAllowGrow");
         this.staticCPUAllowGrow.Name = "staticCPUAllowGrow";
         // 
         // staticCPUShares
         // 
         resources.ApplyResources(this.staticCPUShares, "staticCPUShares");
         this.staticCPUShares.Name = "staticCPUShares";
         // 
         // staticCPUMax
         // 
         resources.ApplyResources(this.staticCPUMax, "staticCPUMax");
         this.staticCPUMax.Name = "staticCPUMax";
         // 
         // staticCPUMin
         // 
         resources.ApplyResources(this.staticCPUMin, "staticCPUMin");
         this.staticCPUMin.Name = "staticCPUMin";
         // 
         // staticCPU
         // 
         resources.ApplyResources(this.staticCPU, "staticCPU");
         this.staticCPU.Name = "staticCPU";
         // 
         // staticDetails
         // 
         resources.ApplyResources(this.staticDetails, "staticDetails");
         this.staticDetails.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
         this.staticDetails.Closed = false;
         this.staticDetails.Name = "staticDetails";
         // 
         // mSplitter
         // 
         resources.ApplyResources(this.mSplitter, "mSplitter");
         this.mSplitter.Name = "mSplitter";
         this.mSplitter.TabStop = false;
         // 
         // mTreePanel
         // 
         this.mTreePanel.Controls.Add(this.mTreeResourcePools);
         this.mTreePanel.Controls.Add(this.staticResPoolHeader);
         resources.ApplyResources(this.mTreePanel, "mTreePanel");
         this.mTreePanel.Name = "mTreePanel";
         // 
         // mTreeResourcePools
         // 
         resources.ApplyResources(this.mTreeResourcePools, "mTreeResourcePools");
         this.mTreeResourcePools.HideSelection = false;
         this.mTreeResourcePools.ItemHeight = 16;
         this.mTreeResourcePools.Name = "mTreeResourcePools";
         // 
         // staticResPoolHeader
         // 
         resources.ApplyResources(this.staticResPoolHeader, "staticResPoolHeader");
         this.staticResPoolHeader.Name = "staticResPoolHeader";
         // 
         // ServiceConsoleResources
         // 
         this.Controls.Add(this.mSimplePanel);
         this.Controls.Add(this.mAdvancedPanel);
         this.Controls.Add(this.mAdvancedViewLink);
         this.Controls.Add(this.mSimpleViewLink);
         this.Controls.Add(this.staticSystemResourceHeader);
         resources.ApplyResources(this, "$this");
         this.Name = "ServiceConsoleResources";
         this.mSimplePanel.ResumeLayout(false);
         this.mAdvancedPanel.ResumeLayout(false);
         this.mDetailsPanel.ResumeLayout(false);
         this.panelResourceDetails.ResumeLayout(false);
         this.mTreePanel.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      #region Private methods

      /// <summary>
      /// The dialog edits a ValueClone, so changes made in it do not touch the cached tree. On OK
      /// the update is sent asynchronously with OnResourceEdited as its callback, and a wait cursor
      /// is set. The page shows new values only when a later property update reaches OnUpdates.
      /// </summary>
      private void EditResources(Vmomi.Host.SystemResourceInfo resInfo)
      {
         try
         {
            using (FormEditCpuResAlloc dialog = new FormEditCpuResAlloc())
            {
               dialog.Host = mManagedObject as Vmomi.HostSystem;
               dialog.ResInfo = resInfo.ValueClone() as Vmomi.Host.SystemResourceInfo;
               System.Windows.Forms.DialogResult res = dialog.ShowDialog();
               if (res == DialogResult.OK)
               {
                  // Host is null when the managed object is not a HostSystem, because of the
                  // as-cast; in that case nothing is sent.
                  if (dialog.Host != null)
                  {
                     dialog.Host.UpdateSystemResources(dialog.ResInfo,
                        new VirtualInfrastructure.MethodInvocationReturnHandler(OnResourceEdited));
                     System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                  }
               }
            }
         }
         catch (Exception e)
         {
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }

      }
      /// <summary>
      /// Completion callback that restores the cursor and reports the error message if the call
      /// failed; success shows nothing.
      /// </summary>
      private void OnResourceEdited(VirtualInfrastructure.MethodInvocation method)
      {
         System.Windows.Forms.Cursor.Current = Cursors.Default;
         if (method.Error != null)
         {
            VpxClientCommon.Util.Dialogs.ShowError(method.Error.Message);
         }
      }

      /// <summary>
      /// Exactly one panel is visible at a time, and the link for the view already shown is
      /// disabled. Switching to the advanced view focuses the tree and refreshes the details.
      /// </summary>
      private void ToggleSimpleView(bool bShowSimple)
      {
         mSimpleViewLink.Enabled = (!bShowSimple);
         mAdvancedViewLink.Enabled = (bShowSimple);
         mSimplePanel.Visible = (bShowSimple);
         mAdvancedPanel.Visible = (!bShowSimple);

         if (!bShowSimple)
         {
            mTreeResourcePools.Select();

            //update the right panel
            DisplayDetails();
         }
      }

      /// <summary>
      /// Returns at once while the tree is empty, which is the case before the first update or
      /// after SetObject. All eight value labels are cleared first, so a node without info shows
      /// blanks.
      /// </summary>
      private void DisplayDetails()
      {
         if (mTreeResourcePools.Nodes.Count == 0) // for when host is not connected
             return;

         Vmomi.Host.SystemResourceInfo resInfo = mTreeResourcePools.SelectedNode.Tag as Vmomi.Host.SystemResourceInfo;
         mSelectedResInfo = resInfo;
         //clear
         labelCPUMin.Text = "";
         labelCPUMax.Text = "";
         labelCPUShares.Text = "";
         labelCPUAllowMinToGrow.Text = "";
         labelMemMin.Text = "";
         labelMemMax.Text = "";
         labelMemShares.Text = "";
         labelMemAllowToGrow.Text = "";
         mAdvancedEditLink.Enabled = CanEditNode(mTreeResourcePools.SelectedNode);
         if (resInfo != null)
         {
            Vmomi.ResourceAllocationInfo cpuAlloc = resInfo.Config.CpuAllocation;
            Vmomi.ResourceAllocationInfo memAlloc = resInfo.Config.MemoryAllocation;
            //cpu
            labelCPUMin.Text = String.Format(VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.MHzVar"), cpuAlloc.Reservation);

            // A null limit or -1 shows the unlimited text; for example, a Limit of 500 shows
            // MHzVar formatted with 500.
            if (cpuAlloc.Limit != null
               && cpuAlloc.Limit != -1)
            {
               labelCPUMax.Text = String.Format(VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.MHzVar"), cpuAlloc.Limit);
            }
            else
            {
               labelCPUMax.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.Unlimited");
            }

            // A custom level shows the stored share count; any other level is turned into a number
            // by GetShareValue.
            if (cpuAlloc.Shares.Level_ == Vmomi.SharesInfo.Level.custom)
            {
               labelCPUShares.Text = cpuAlloc.Shares.Shares.ToString();
            }
            else
            {
               int cpushares = VpxClient.Common.Util.Helper.GetShareValue(VpxClient.Common.Util.Helper.ShareType.CPU, cpuAlloc.Shares.Level_, 4);
               labelCPUShares.Text = System.Convert.ToString(cpushares);
            }

            // If casting ExpandableReservation to bool throws, the catch shows the "No" text
            // instead.
            try
            {
                labelCPUAllowMinToGrow.Text = (bool)cpuAlloc.ExpandableReservation ? VpxClient.Common.Localization.Resource.GetString("BWz.Tables.CompliantYes") : VpxClient.Common.Localization.Resource.GetString("BWz.Tables.CompliantNo");
            }
            catch
            {
                labelCPUAllowMinToGrow.Text = VpxClient.Common.Localization.Resource.GetString("BWz.Tables.CompliantNo");
            }

            //memory
            labelMemMin.Text = String.Format(VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.MBVar"), memAlloc.Reservation);
                     
            // Memory follows the same rules as CPU but formats values with MBVar.
            if (memAlloc.Limit != null
               && memAlloc.Limit != -1)
            {
               labelMemMax.Text = String.Format(VpxClient.Common.Localization.Resource.GetString("HostConfig.ServiceConsoleResources.MBVar"), memAlloc.Limit);
            }
            else
            {
               labelMemMax.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.Unlimited");
            }

            if (memAlloc.Shares.Level_ == Vmomi.SharesInfo.Level.custom)
            {
               labelMemShares.Text = memAlloc.Shares.Shares.ToString();
            }
            else
            {
               int memShares = VpxClient.Common.Util.Helper.GetShareValue(VpxClient.Common.Util.Helper.ShareType.MEMORY, memAlloc.Shares.Level_, 16384);
                     labelMemShares.Text = System.Convert.ToString(memShares);
            }

            try
            {
                labelMemAllowToGrow.Text = (bool)memAlloc.ExpandableReservation ? VpxClient.Common.Localization.Resource.GetString("BWz.Tables.CompliantYes") : VpxClient.Common.Localization.Resource.GetString("BWz.Tables.CompliantNo");
            }
            catch
            {
                labelMemAllowToGrow.Text = VpxClient.Common.Localization.Resource.GetString("BWz.Tables.CompliantNo");
            }
         }
      }
      #endregion

      #region Event handlers
      private void mSimpleViewLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
      {
         ToggleSimpleView(true);
      }

      private void mAdvancedViewLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
      {
         ToggleSimpleView(false);
      }

      /// <summary>
      /// Each selection change, including the one made during a rebuild, refreshes the details
      /// panel and mSelectedResInfo.
      /// </summary>
      private void mTreeResourcePools_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
      {
         DisplayDetails();
      }

      /// <summary>
      /// Edits the selected node's info; the link is enabled only when CanEditNode passed for that
      /// node.
      /// </summary>
      private void mAdvancedEditLink_Click(object sender, EventArgs e)
      {
         Vmomi.Host.SystemResourceInfo resInfo = mTreeResourcePools.SelectedNode.Tag as Vmomi.Host.SystemResourceInfo;
         if (resInfo != null)
         {
            EditResources(resInfo);
         }
      }
      #endregion

      /// <summary>
      /// Edits the system entry and does nothing when no entry was found.
      /// </summary>
      private void mEditSystemReservation_Click(object sender, EventArgs e)
      {
         if (mSystemResInfo != null)
            EditResources(mSystemResInfo);
      }
   }
}
