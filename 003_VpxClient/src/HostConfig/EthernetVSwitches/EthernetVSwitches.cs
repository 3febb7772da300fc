/*
 * Shows a host's virtual switches as a column of headed diagrams, each with Edit and Remove links,
 * and keeps that view current from two sources: a property-collector filter and the host inventory
 * node's network-change event. RefreshManagedObjectRelatedData gathers the network system,
 * capabilities, vMotion system and PCI device map, subscribes to the node, and creates the filter.
 * OnUpdates folds each batch into the network info and the two VM/network dictionaries, then calls
 * Redraw, which links VMs to networks and rebuilds every control from mNetworkInfo before
 * LayoutSwitches positions them. Removing a switch first removes the NICs on its port groups
 * asynchronously, counting calls so the switch itself is removed when the count reaches zero.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using VirtualInfrastructure;
using VmomiSupport;

using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.HostConfig.EthernetVSwitches.AddNetworkingWizard;
using VpxClientCommon.Util;
using Helper = VpxClient.Common.Util.Helper;
using AsyncError = VpxClient.Common.Util.AsyncError;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
   /// <summary>
   /// EthernetVSwitches displays networking configurations of a HostSystem in the following way:
   /// An array of VSwitchControl containing VSwitch diagrams each depicting one VSwitch.
   /// 
   /// It also sets up event listeners to monitor HostSystem network configuration changes.
   /// </summary>
   public class EthernetVSwitches : HostConfigPage
   {
      /// <summary>
      /// Top header of the page; the constructor replaces its designer caption with a localized
      /// one.
      /// </summary>
      private HeaderLabel headerLabel1;
      private System.ComponentModel.Container components;

      // Collection to store header labels and switches.
      private ArrayList mSwitchHeaders;
      /// <summary>
      /// mSwitchHeaders, mRemoveLinks, mEditLinks and mSwitches are parallel lists: index i in each
      /// belongs to the same switch, in the order of mNetworkInfo.Vswitch. LayoutSwitches reads
      /// them by a shared index, so they must always be filled and cleared together.
      /// </summary>
      private ArrayList mRemoveLinks;
      private ArrayList mEditLinks;
      private ArrayList mSwitches;
      /// <summary>
      /// Opens the add-networking wizard; it is enabled only while connected, privileged and when
      /// the capabilities report vswitch configuration support.
      /// </summary>
      private LinkButton mAddSwitchLinkButton;
      /// <summary>
      /// Owns every per-switch control; RefreshPage disposes and recreates its whole contents on
      /// each refresh.
      /// </summary>
      private Panel mBottomPanel;

      /// <summary>
      /// The network system for the host managed object.
      /// </summary>
      private Vmomi.Host.NetworkSystem mNetworkSystem;
      /// <summary>
      /// Set by RefreshManagedObjectRelatedData; stays null if the host has no config manager or
      /// reading it throws.
      /// </summary>
      public Vmomi.Host.NetworkSystem NetworkSystem
      {
         get { return mNetworkSystem; }
      }

      /// <summary>
      /// The network capabilities for the host managed object.
      /// </summary>
      private Vmomi.Host.NetCapabilities mCapabilities;

      /// <summary>
      /// The vmotion system for the hast managed object.
      /// </summary>
      private Vmomi.Host.VMotionSystem mVmotionSystem;

      /// <summary>
      /// Network info associated with the host.
      /// </summary>
      private Vmomi.Host.NetworkInfo mNetworkInfo;
      /// <summary>
      /// Assigned only from property-collector updates in OnUpdates; while it is null RefreshPage
      /// draws nothing.
      /// </summary>
      public Vmomi.Host.NetworkInfo NetworkInfo
      {
         get { return mNetworkInfo; }
      }

      /// <summary>
      /// Maps <devicename=PciDevice> for PciDevices on this host.
      /// </summary>
      private Hashtable mPciDevices;

      //Vms associated with each virtual network
      private Dictionary<Vmomi.Network, NameVMsPair> mVMsByNetwork;

      //Vms and the corresponding NameNetworkPair that contains all of the vms
      private Dictionary<Vmomi.VirtualMachine, NameNetworksPair> mVirtualMachineNetworks;

      //Used to keep track of the vms and networks associated with this tree
      private VmomiSupport.HostSystemNode mHostNode;

      //Keeps track of all the networks attached to this host
      private Vmomi.NetworkArray mHostNetworks;

      /// <summary>
      /// Asks the network system to refresh; any new data reaches the page through the filter, not
      /// through this click.
      /// </summary>
      private LinkButton mRefreshBtn;




      /// <summary>
      /// Constructor.
      /// </summary>
      public EthernetVSwitches()
      {
         mSwitchHeaders = new ArrayList();
         mRemoveLinks = new ArrayList();
         mEditLinks = new ArrayList();
         mSwitches = new ArrayList();

         // Must run before the next lines, which use controls that InitializeComponent creates.
         InitializeComponent();

         // Set all links to lead to the same links page.
         mAddSwitchLinkButton.LinkArea = new LinkArea(0, mAddSwitchLinkButton.Text.Length);

         // Set header hierarchy level.
         headerLabel1.Caption = VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.EthernetVSwitches.Networking");

         // Set event handlers for links.
         mAddSwitchLinkButton.LinkClicked += new LinkLabelLinkClickedEventHandler(mAddSwitchLinkButton_Click);

         // Created once and only cleared in CleanupManagedObjectRelatedData, so the same
         // dictionary objects are reused across refreshes and handed to each VSwitchControl.
         mVMsByNetwork = new Dictionary<Vmomi.Network, NameVMsPair>();
         mVirtualMachineNetworks = new Dictionary<Vmomi.VirtualMachine, NameNetworksPair>();

         // Re-evaluates link enablement when the connection state changes, without rebuilding the
         // page.
         HostConnectionStateChanged += RefreshLinkState;
      }



      #region IHostConfigTab Members

      public bool HasModifyPrivilege
      {
         // Evaluated on every read, so each enable check queries the privilege again; false when
         // no managed object is set.
         get { return ManagedObject != null && Helper.CheckPrivilegeOnEntity(ManagedObject as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Host.Config.Network); }
      }

      public Vmomi.Host.NetCapabilities Capabilities
      {
         get { return mCapabilities; }
      }

      /// <summary>
      /// The order matters: network system first, since the filter uses it as a root, then the node
      /// subscription, the PCI map, and the filter. An exception while reading the config manager
      /// is shown but the later steps still run.
      /// </summary>
      protected override void RefreshManagedObjectRelatedData()
      {
         {
            try
            {
               // Assumes the managed object is a HostSystem; any other type throws here and lands
               // in the catch below.
               Vmomi.Host.ConfigManager configManager = ((Vmomi.HostSystem)ManagedObject).GetConfigManager();

               // Want to return here since no point of going farther if host does
               // not have a configManager.
               if (configManager == null)
                  return;

               // Stored before CreateVMNetworkFilter runs because that method adds it as the
               // second root object.
               mNetworkSystem = configManager.NetworkSystem;

               // Get the capabilites of this NetworkSystem.
               if (mNetworkSystem != null)
               {
                  mCapabilities = mNetworkSystem.GetCapabilities();

                  // RefreshPage later sets this link again from the same capability plus
                  // connection and privilege.
                  if (!mCapabilities.VswitchConfigSupported)
                  {
                     mAddSwitchLinkButton.Enabled = false;
                  }
               }

               mVmotionSystem = configManager.VmotionSystem;

            }
            catch (Exception ex)
            {
               Dialogs.ShowException(ex);
            }

            // When the host has no inventory node the method returns before the PCI map, the
            // filter and the base refresh, so no updates arrive and mNetworkInfo stays as it was.
            mHostNode = (HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode((VirtualInfrastructure.ManagedObject)(Vmomi.HostSystem)ManagedObject);
            if (mHostNode == null)
               return;

            // Node network changes feed mHostNetworks through mHostNodeNetworksChangeListeners;
            // UndoHostNodeHandlers removes this subscription.
            mHostNode.NetworksChangeListeners += new HostSystemNode.NetworksChangeHandler(this.mHostNode_NetworksChangeListeners);

            // Retrieve PciDevice list from Host Managed Object.
            Vmomi.Host.HardwareInfo hwInfo = (mManagedObject as Vmomi.HostSystem).GetHardware();
            // Keyed by PCI device Id; Hashtable.Add throws on a duplicate Id, which is not caught
            // here.
            mPciDevices = new System.Collections.Hashtable(hwInfo.PciDevice.Count);
            foreach (Vmomi.Host.PciDevice p in hwInfo.PciDevice)
            {
               mPciDevices.Add(p.Id, p);
            }

            // The filter is created before the base refresh runs.
            CreateVMNetworkFilter();
            base.RefreshManagedObjectRelatedData();
         }
      }

      /// <summary>
      /// Builds one filter with two roots: the host, traversed into its VM and network lists, and
      /// the network system. Property specs ask for VM name and network list, network name, and the
      /// network system's networkInfo; every resulting update is delivered to OnUpdates.
      /// </summary>
      private void CreateVMNetworkFilter()
      {
         Vmomi.Core.PropertyCollector.FilterSpec filterSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
         Vmomi.Core.PropertyCollector.ObjectSpec rootHost = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
         rootHost.Obj = ManagedObject;

         Vmomi.Core.PropertyCollector.ObjectSpec networkSystem = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
         networkSystem.Obj = mNetworkSystem;

         filterSpec.ObjectSet.Append(rootHost);
         filterSpec.ObjectSet.Append(networkSystem);

         Vmomi.Core.PropertyCollector.TraversalSpec hostVMs = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
         hostVMs.Type = typeof(Vmomi.HostSystem);
         hostVMs.Path = MetaTypes.Vmomi.HostSystem.PropertyPath.Vm;

         // Traversals are attached only to the host root, so VMs and networks are reached only
         // through this host.
         rootHost.SelectSet.Append(hostVMs);

         // The variable is reused for the second traversal; the first spec is already appended and
         // keeps its own values.
         hostVMs = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
         hostVMs.Type = typeof(Vmomi.HostSystem);
         hostVMs.Path = MetaTypes.Vmomi.HostSystem.PropertyPath.Network;

         rootHost.SelectSet.Append(hostVMs);

         Vmomi.Core.PropertyCollector.PropertySpec VMProps = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         VMProps.Type = typeof(Vmomi.VirtualMachine);
         VMProps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Name);
         VMProps.PathSet.Append(MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network);

         filterSpec.PropSet.Append(VMProps);

         VMProps = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         VMProps.Type = typeof(Vmomi.Network);
         VMProps.PathSet.Append(MetaTypes.Vmomi.Network.PropertyPath.Name);

         filterSpec.PropSet.Append(VMProps);

         Vmomi.Core.PropertyCollector.PropertySpec networkProps = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         networkProps.Type = typeof(Vmomi.Host.NetworkSystem);
         networkProps.PathSet.Append(MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.NetworkInfo);

         filterSpec.PropSet.Append(networkProps);

         UpdatesManager mgr = Globals.Vmomi.Service.UpdatesManager;
         // Callbacks from the shared updates manager go to OnUpdates.
         mgr.CreateFilter(null, filterSpec, false, OnUpdates);
      }

      /// <summary>
      /// undo node handlers.
      /// </summary>
      protected override void CleanupManagedObjectRelatedData()
      {
         // Detaches the node listener and empties both maps so data from the previous host does
         // not carry into the next one.
         UndoHostNodeHandlers();

         mVMsByNetwork.Clear();
         mVirtualMachineNetworks.Clear();

         base.CleanupManagedObjectRelatedData();
      }

      /// <summary>
      /// Update call back method for property change.
      /// </summary>
      /// <param name="fUpdates"></param>
      protected override void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {

         // A leave update for a VM or a network drops its map entry; every other object update is
         // read change by change.
         foreach (Vmomi.Core.PropertyCollector.FilterUpdate filterUpdate in fUpdates)
         {
            foreach (Vmomi.Core.PropertyCollector.ObjectUpdate obj in filterUpdate.ObjectSet)
            {
               if (obj.Obj is Vmomi.VirtualMachine && obj.Kind_ == Vmomi.Core.PropertyCollector.ObjectUpdate.Kind.leave)
               {
                  Vmomi.VirtualMachine vm = obj.Obj as Vmomi.VirtualMachine;
                  if (mVirtualMachineNetworks.ContainsKey(vm))
                     mVirtualMachineNetworks.Remove(vm);
               }
               else if (obj.Obj is Vmomi.Network && obj.Kind_ == Vmomi.Core.PropertyCollector.ObjectUpdate.Kind.leave)
               {
                  Vmomi.Network network = obj.Obj as Vmomi.Network;
                  if (mVMsByNetwork.ContainsKey(network))
                     mVMsByNetwork.Remove(network);
               }
               else
               {

                  foreach (Vmomi.Core.PropertyCollector.Change change in obj.ChangeSet)
                  {
                     // networkInfo is matched by property name before the object type is checked;
                     // a null value keeps the previous info.
                     if (change.Name == MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.NetworkInfo)
                     {
                        if (change.Val != null)
                           mNetworkInfo = (Vmomi.Host.NetworkInfo)change.Val;
                     }

                     else if (obj.Obj is Vmomi.VirtualMachine)
                     {
                        Vmomi.VirtualMachine vm = obj.Obj as Vmomi.VirtualMachine;
                        NameNetworksPair nameNetworkPair;

                        // The first change seen for a VM creates its entry, so a VM can be in the
                        // map with only its name or only its networks filled.
                        if (mVirtualMachineNetworks.ContainsKey(vm))
                        {
                           nameNetworkPair = mVirtualMachineNetworks[vm];
                        }
                        else
                        {
                           nameNetworkPair = new NameNetworksPair();
                           mVirtualMachineNetworks[vm] = nameNetworkPair;
                        }

                        if (change.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Name)
                           nameNetworkPair.Name = (string)change.Val;
                        else if (change.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network)
                           nameNetworkPair.Networks = (Vmomi.NetworkArray)change.Val;
                     }
                     else if (obj.Obj is Vmomi.Network)
                     {
                        Vmomi.Network network = obj.Obj as Vmomi.Network;
                        NameVMsPair networkVMPair = new NameVMsPair();

                        // Networks follow the same create-on-first-change pattern, but only the
                        // name is stored here; the VM list is filled by
                        // AssociateVMsWithNetworksAndRefresh.
                        if (mVMsByNetwork.ContainsKey(network))
                        {
                           networkVMPair = mVMsByNetwork[network];
                        }
                        else
                        {
                           networkVMPair = new NameVMsPair();
                           mVMsByNetwork[network] = networkVMPair;
                        }

                        if (change.Name == MetaTypes.Vmomi.Network.PropertyPath.Name)
                           networkVMPair.Name = (string)change.Val;

                     }
                  }
               }




            }
         }

         // One redraw per callback, after every change in the batch is applied.
         this.Redraw();



      }

      /// <summary>
      /// Association runs only when the VM map and the host network list are both non-empty and the
      /// node is known. Example: before the node reports any networks, mHostNetworks is null, so
      /// only RefreshPage runs and each network shows its previous VM list.
      /// </summary>
      private void Redraw()
      {
         if (mVirtualMachineNetworks != null &&
            mVirtualMachineNetworks.Count > 0 &&
            mHostNetworks != null &&
            mHostNetworks.Count > 0 &&
            mHostNode != null)
         {
            AssociateVMsWithNetworksAndRefresh(mHostNode, mHostNetworks);
         }

         RefreshPage();
      }

      /// <summary>
      /// Changes the enable state of existing links in place. Remove links also need vswitch
      /// configuration support; edit links need only connection and privilege.
      /// </summary>
      private void RefreshLinkState()
      {
         foreach (LinkButton link in mRemoveLinks)
         {
            link.Enabled = IsHostConnected && HasModifyPrivilege && mCapabilities.VswitchConfigSupported;
         }

         foreach (LinkButton link in mEditLinks)
         {
            link.Enabled = IsHostConnected && HasModifyPrivilege;
         }
      }

      /// <summary>
      /// Update the UI.
      /// </summary>
      protected override void RefreshPage()
      {
         // Nothing can be drawn until OnUpdates has delivered the network info.
         if (mNetworkInfo == null)
            return;

         mMinSize = this.Size;

         mAddSwitchLinkButton.Enabled = IsHostConnected && HasModifyPrivilege && mCapabilities.VswitchConfigSupported;
         mRefreshBtn.Enabled = IsHostConnected && HasModifyPrivilege;

         // The controls are copied out first so the panel can be cleared before each one is
         // disposed, instead of disposing while walking the live collection.
         Control[] oldControls = new Control[mBottomPanel.Controls.Count];
         mBottomPanel.Controls.CopyTo(oldControls, 0);
         mBottomPanel.Controls.Clear();
         foreach (Control oldControl in oldControls)
            oldControl.Dispose();
         // Cleared together with the panel to keep the four lists index-aligned.
         mSwitchHeaders.Clear();
         mRemoveLinks.Clear();
         mEditLinks.Clear();
         mSwitches.Clear();

         // Each switch adds one header, one remove link, one edit link and one diagram, appended
         // to the four lists in the same order.
         foreach (Vmomi.Host.VirtualSwitch vSwitch in mNetworkInfo.Vswitch)
         {
            // Set up label contents.
            HeaderLabel header = new HeaderLabel();
            header.Caption = VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.VSwitch") + ": " + vSwitch.Name;
            header.BorderStyle_ = HeaderLabel.Style.DottedLine;
            mSwitchHeaders.Add(header);

            // Set up remove link
            LinkButton remLink = new LinkButton();
            remLink.Text = VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.EthernetVSwitches.Remove");
            // The Tag carries the switch to the click handlers, which cast it back.
            remLink.Tag = vSwitch;
            remLink.LinkClicked += new LinkLabelLinkClickedEventHandler(removeLink_Click);
            mRemoveLinks.Add(remLink);
            remLink.Enabled = IsHostConnected && HasModifyPrivilege && mCapabilities.VswitchConfigSupported;
            mBottomPanel.Controls.Add(remLink);

            // Set up edit link
            LinkButton editLink = new LinkButton();
            editLink.Text = VpxClient.Common.Localization.Resource.GetString("EthernetVSwitches.EthernetVSwitches.Edit");
            editLink.Tag = vSwitch;
            editLink.LinkClicked += new LinkLabelLinkClickedEventHandler(editLink_Click);
            mEditLinks.Add(editLink);
            editLink.Enabled = IsHostConnected && HasModifyPrivilege;
            mBottomPanel.Controls.Add(editLink);

            // Add components.
            mBottomPanel.Controls.Add(header);

            // Create VSwitchControl. 
            VSwitchControl vsc = new VSwitchControl(mNetworkInfo, vSwitch, true, mVMsByNetwork, mHostNode, mCapabilities);
            vsc.NetworkSystem = this.mNetworkSystem;
            vsc.SizeChanged += new VswitchDiagramSizeChangedHandler(this.vSwitch_SizeChanged);
            mSwitches.Add(vsc);
            mBottomPanel.Controls.Add(vsc);
         }

         // Layout the switches.
         try
         {
            // Layout errors are shown to the user rather than propagated.
            LayoutSwitches();
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Based on the vswitch diagrams sizes, line them up.
      /// </summary>
      private void LayoutSwitches()
      {
         // Stacks switches top-down: the header is 20 pixels tall at curY, the diagram starts 20
         // below, and a 16-pixel gap follows. Example: a first switch with a diagram 300 high puts
         // the header at 16 and the diagram at 36, and the next curY is 16 + 20 + 300 + 16 = 352.
         int columnWidth = 0;
         int columnX = 0;
         int curY = 16;

         for (int i = 0; i < mSwitchHeaders.Count; i++)
         {
            // Switch to a new column and align new headers and switches with
            // the columns they should be placed in.
            if (curY > 32000)
            {
               curY = 16;
               columnX += columnWidth + 50;
            }

            VSwitchControl vsc = (VSwitchControl)mSwitches[i];
            HeaderLabel hl = (HeaderLabel)mSwitchHeaders[i];
            LinkButton removeLink = (LinkButton)mRemoveLinks[i];
            LinkButton editLink = (LinkButton)mEditLinks[i];
            vsc.AutoSize = true;
            vsc.Location = new Point(columnX, curY + 20);
            vsc.Width = vsc.MinSize.Width;
            vsc.Height = vsc.MinSize.Height;
            hl.Location = new Point(columnX, curY);
            hl.Width = vsc.Width;
            hl.Height = 20;
            editLink.AutoSize = true;
            // Links sit on the header row, right-aligned: Edit ends at the diagram's right edge,
            // Remove ends 5 pixels left of Edit.
            editLink.Location = new Point(columnX + vsc.Width - editLink.Width, curY);
            removeLink.AutoSize = true;
            removeLink.Location = new Point(columnX + vsc.Width - editLink.Width - removeLink.Width - 5, curY);

            if (vsc.Width > columnWidth)
               columnWidth = vsc.Width;

            curY = curY + hl.Height + vsc.Size.Height + 16;
         }

         // Assumes the parent is a HostConfig; it is resized so it can account for the new
         // extents.
         this.SuspendLayout();
         if (Parent != null)
            ((HostConfig)Parent).DoResize();
         this.ResumeLayout();
      }

      #region Observers Methods

      /// <summary>
      /// Does nothing if either object is missing; unsubscribing with a new delegate for the same
      /// method removes the earlier subscription.
      /// </summary>
      private void UndoHostNodeHandlers()
      {
         if (ManagedObject == null || mHostNode == null)
            return;

         mHostNode.NetworksChangeListeners -= new VmomiSupport.HostSystemNode.NetworksChangeHandler(mHostNode_NetworksChangeListeners);
      }

      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // The node handler is detached whether or not disposing is true.
         if (disposing && components != null)
         {
            components.Dispose();
         }

         UndoHostNodeHandlers();

         base.Dispose(disposing);
      }


      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetVSwitches));
            this.headerLabel1 = new VpxClient.HeaderLabel();
            this.mAddSwitchLinkButton = new VpxClient.HostConfig.LinkButton();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.mRefreshBtn = new VpxClient.HostConfig.LinkButton();
            this.SuspendLayout();
            // 
            // headerLabel1
            // 
            resources.ApplyResources(this.headerLabel1, "headerLabel1");
            this.headerLabel1.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
            this.headerLabel1.Caption = "Networking";
            this.headerLabel1.Closed = false;
            this.headerLabel1.Name = "headerLabel1";
            // 
            // mAddSwitchLinkButton
            // 
            resources.ApplyResources(this.mAddSwitchLinkButton, "mAddSwitchLinkButton");
            this.mAddSwitchLinkButton.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mAddSwitchLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mAddSwitchLinkButton.Name = "mAddSwitchLinkButton";
            this.mAddSwitchLinkButton.TabStop = true;
            this.mAddSwitchLinkButton.UseCompatibleTextRendering = true;
            this.mAddSwitchLinkButton.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            // 
            // mBottomPanel
            // 
            resources.ApplyResources(this.mBottomPanel, "mBottomPanel");
            this.mBottomPanel.BackColor = System.Drawing.Color.White;
            this.mBottomPanel.Name = "mBottomPanel";
            // 
            // mRefreshBtn
            // 
            resources.ApplyResources(this.mRefreshBtn, "mRefreshBtn");
            this.mRefreshBtn.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mRefreshBtn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mRefreshBtn.Name = "mRefreshBtn";
            this.mRefreshBtn.TabStop = true;
            this.mRefreshBtn.UseCompatibleTextRendering = true;
            this.mRefreshBtn.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mRefreshBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mRefreshBtn_LinkClicked);
            // 
            // EthernetVSwitches
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mRefreshBtn);
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mAddSwitchLinkButton);
            this.Controls.Add(this.headerLabel1);
            this.Name = "EthernetVSwitches";
            this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Event handler for when a VSwitch within VSwitchControl changes in size.
      /// </summary>
      /// <param name="source"></param>
      void vSwitch_SizeChanged(object source)
      {
         // Re-layout the switches.
         LayoutSwitches();
      }

      #endregion

      /// <summary>
      /// Brings up EthernetVSwitch Dialog to edit a VSwitch.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void editLink_Click(object sender, System.EventArgs e)
      {
         // Opens a modal form with the current networking objects and the tagged switch; the
         // dialog result is not read here.
         try
         {
            LinkButton link = (LinkButton)sender;
            Vmomi.Host.VirtualSwitch vswitch = (Vmomi.Host.VirtualSwitch)link.Tag;

            using (FormEthernetVSwitches form = new FormEthernetVSwitches())
            {
               // mHostNode is dereferenced without a check; an exception here is shown by the
               // catch below.
               form.AboutInfo = mHostNode.AboutInfo;
               form.Init(mNetworkSystem, mVmotionSystem, mNetworkInfo, vswitch, mPciDevices, mCapabilities);
               form.ShowDialog();
            }
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Number of NIC removal calls sent for the switch being removed that have not yet reported
      /// success.
      /// </summary>
      int mWaitHandle;

      /// <summary>
      /// On the success of vSwitch being removed,.
      /// Call next.
      /// </summary>
      /// <param name="mi"></param>
      public void OnVSwitchBeingRemoved(MethodInvocation mi)
      {
         // A failed NIC removal is reported and returns before the count changes, so this callback
         // does not send the switch removal.
         if (mi.Error != null)
         {
            AsyncError.Handler(mi);
            return;
         }
         // Example: two NICs queued give a count of 2; the first success leaves 1, the second
         // leaves 0 and sends RemoveVirtualSwitch for the name in mVSwitchID.
         mWaitHandle--;
         if (mWaitHandle == 0)
            mNetworkSystem.RemoveVirtualSwitch(mVSwitchID, new MethodInvocationReturnHandler(AsyncError.Handler));
      }

      /// <summary>
      /// Name of the switch being removed, read by OnVSwitchBeingRemoved when the count reaches
      /// zero.
      /// </summary>
      private String mVSwitchID;

      /// <summary>
      /// Removes a vswitch from the hostsystem when the remove link is 
      /// clicked.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void removeLink_Click(object sender, System.EventArgs e)
      {
         // Checks run in order: the single-console-NIC port group rule, a confirmation, then the
         // gateway rule, and only then are removals sent.
         try
         {
            LinkButton link = (LinkButton)sender;
            Vmomi.Host.VirtualSwitch vswitch = (Vmomi.Host.VirtualSwitch)link.Tag;

            if (vswitch != null)
            {
               // Not allowed to delete the switch with the service console on it.
               if (mNetworkInfo.ConsoleVnic.Count == 1)
               {
                  // This rule applies only when there is exactly one console NIC; with none or
                  // several the loop is skipped.
                  foreach (Vmomi.Host.PortGroup pg in vswitch.Portgroup)
                  {
                     if (pg.Spec.Name == mNetworkInfo.ConsoleVnic[0].Portgroup)
                     {
                        Dialogs.ShowError(Resource.GetString("EthernetVSwitches.EthernetVSwitches.ServiceConsolePortGroup"),
                          Resource.GetString("Common.Util.Error"));
                        return;
                     }
                  }
               }

               // Stored before the confirmation so both message texts and the later removal call
               // use the same name.
               mVSwitchID = vswitch.Name;

               // The second button, No, is the default, so pressing Enter does not remove the
               // switch.
               if (DialogResult.Yes == Dialogs.ShowWarning(string.Format(Resource.GetString("EthernetVSwitches.EthernetVSwitches.SureRemoveSwitch"), mVSwitchID),
                  string.Format(Resource.GetString("EthernetVSwitches.EthernetVSwitches.RemoveVSwitch"), mVSwitchID),
                  MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
               {
                  // Refuse before anything is removed if a console NIC on this switch is the gateway device.
                  foreach (Vmomi.Host.PortGroup portGroup in vswitch.Portgroup)
                  {
                     // The route config is fetched again for each console NIC on each port group
                     // of the switch.
                     foreach (Vmomi.Host.VirtualNic vnic in mNetworkInfo.ConsoleVnic)
                     {
                        if (vnic.Portgroup == portGroup.Spec.Name &&
                            mNetworkSystem.GetConsoleIpRouteConfig().GatewayDevice == vnic.Device)
                        {
                           Dialogs.ShowError(Resource.GetString("EthernetVSwitches.EthernetVSwitches.ServiceGatewayDevice"), Resource.GetString("Common.Util.Error"));
                           return;
                        }
                     }
                  }

                  // Each removal attempt starts counting from zero.
                  mWaitHandle = 0;

                  // Regular and console NICs are matched to port groups by name, and the count
                  // rises as each removal call is sent.
                  foreach (Vmomi.Host.PortGroup portGroup in vswitch.Portgroup)
                  {
                     //Remove the associated Virtual Nic
                     foreach (Vmomi.Host.VirtualNic vnic in mNetworkInfo.Vnic)
                     {
                        if (vnic.Portgroup == portGroup.Spec.Name)
                        {
                           mWaitHandle++;
                           // Each completion goes to OnVSwitchBeingRemoved, which lowers the
                           // count.
                           mNetworkSystem.RemoveVirtualNic(vnic.Device, new VirtualInfrastructure.MethodInvocationReturnHandler(OnVSwitchBeingRemoved));
                        }
                     }

                     //Remove the associated ServiceConsole Virtual Nic
                     foreach (Vmomi.Host.VirtualNic vnic in mNetworkInfo.ConsoleVnic)
                     {
                        if (vnic.Portgroup == portGroup.Spec.Name)
                        {
                           Vmomi.Host.IpRouteConfig ipRouteConfig = mNetworkSystem.GetConsoleIpRouteConfig();
                           // Removal stops here if this console NIC is the gateway device. The
                           // check above already refuses such a switch before any NIC removal
                           // is queued.
                           if (ipRouteConfig.GatewayDevice == vnic.Device)
                           {
                              Dialogs.ShowError(Resource.GetString("EthernetVSwitches.EthernetVSwitches.ServiceGatewayDevice"), Resource.GetString("Common.Util.Error"));
                              return;
                           }
                           mWaitHandle++;
                           // Console NICs use their own removal call but share the same counter
                           // and callback.
                           mNetworkSystem.RemoveServiceConsoleVirtualNic(vnic.Device, new VirtualInfrastructure.MethodInvocationReturnHandler(OnVSwitchBeingRemoved));
                        }
                     }
                  }

                  // A switch with no NICs on its port groups is removed at once; any error goes to
                  // AsyncError.Handler.
                  if (mWaitHandle == 0)
                     mNetworkSystem.RemoveVirtualSwitch(mVSwitchID, new VirtualInfrastructure.MethodInvocationReturnHandler(AsyncError.Handler));
               }
            }
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      private void mAddSwitchLinkButton_Click(object sender, EventArgs e)
      {
         try
         {
            // The wait cursor covers wizard construction; it is reset to the arrow before the
            // wizard runs.
            Cursor.Current = Cursors.WaitCursor;

            using (AddEthernetVSwitchWizard wizard = new AddEthernetVSwitchWizard(mNetworkSystem, mVmotionSystem))
            {
               wizard.Capabilities = mCapabilities;
               wizard.AboutInfo = mHostNode.AboutInfo;
               Cursor.Current = Cursors.Arrow;

               // The wizard is disposed when the using block ends, after Run returns or throws.
               wizard.Run(Globals.TheApp);
            }
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Populates the NameMonitorPair map with all the related VirtualMachines.
      /// </summary>
      /// <param name="node"></param>
      private void AssociateVMsWithNetworksAndRefresh(VmomiSupport.HostSystemNode node, Vmomi.NetworkArray networks)
      {
         // For each host network, collects the VMs whose reported network list contains it.
         // Example: VM A on N1 and N2 and VM B on N2 give N1 [A] and N2 [A, B]. Only networks
         // already in mVMsByNetwork, that is, whose name update has arrived, receive the list;
         // others are skipped.
         if (node == null || networks == null)
         {
            return;
         }

         // A snapshot of the keys, taken before the per-network loops.
         Vmomi.VirtualMachineArray vms = new Vmomi.VirtualMachineArray();
         foreach (Vmomi.VirtualMachine vm in mVirtualMachineNetworks.Keys)
         {
            vms.Append(vm);
         }

         foreach (Vmomi.Network network in networks)
         {
            Vmomi.VirtualMachineArray vmsForNetwork = new Vmomi.VirtualMachineArray();

            foreach (Vmomi.VirtualMachine vm in vms)
            {
               if (mVirtualMachineNetworks.ContainsKey(vm))
               {
                  NameNetworksPair nameNetworkPair = mVirtualMachineNetworks[vm];
                  Vmomi.NetworkArray vmNetworks = nameNetworkPair.Networks;

                  // VMs whose network list has not arrived yet are left out, and a VM is added to
                  // a network at most once.
                  if (vmNetworks != null && vmNetworks.Contains(network) && !vmsForNetwork.Contains(vm))
                  {
                     vmsForNetwork.Append(vm);
                  }
               }
            }

            if (mVMsByNetwork.ContainsKey(network))
            {
               NameVMsPair networkVMPair = mVMsByNetwork[network];
               VpxDebug.Assert(networkVMPair != null, "Network data should not be null");

               networkVMPair.VMs = vmsForNetwork;
            }
         }
      }


      void mHostNode_NetworksChangeListeners(VmomiSupport.HostSystemNode node, Vmomi.NetworkArray networks)
      {
         // Replaces the stored list and redraws, which can run the VM association now that host
         // networks are known.
         mHostNetworks = networks;
         this.Redraw();
      }


      private void mRefreshBtn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Does nothing before a network system has been obtained; errors go to
         // AsyncError.Handler.
         if (mNetworkSystem != null)
         {
            mNetworkSystem.Refresh(new MethodInvocationReturnHandler(AsyncError.Handler));
         }
      }
   }

   #region Helper Classes

   /// <summary>
   /// Per-network entry: the name comes from filter updates and the VM list from
   /// AssociateVMsWithNetworksAndRefresh; VSwitchControl receives these entries through
   /// mVMsByNetwork.
   /// </summary>
   public class NameVMsPair
   {
      public String Name;
      public Vmomi.VirtualMachineArray VMs;

      public NameVMsPair()
      {
      }
   }

   /// <summary>
   /// Per-VM entry: name and network list come from filter updates, and
   /// AssociateVMsWithNetworksAndRefresh reads the list to fill the per-network VM lists.
   /// </summary>
   public class NameNetworksPair
   {
      public String Name;
      public Vmomi.NetworkArray Networks;

      public NameNetworksPair()
      {
      }
   }

   #endregion
}
