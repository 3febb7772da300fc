/*
 * Shows one virtual switch and keeps its two lists in step with the host. Init stores the host
 * objects, fills both lists through RefreshLists and then subscribes to the NetworkSystem's
 * NetworkInfo. Each update replaces mNetworkInfo and rebuilds the lists, finding the switch again
 * by name and closing the dialog once it is gone. The Add, Edit and Remove handlers open wizards
 * or dialogs or call NetworkSystem directly, and none of them refreshes the lists itself: new
 * content arrives only through the update handler. Set AboutInfo before Init, because the first
 * fill already reads ProductLineId. Dispose removes the subscription.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using VirtualInfrastructure;
using Vmomi.Host;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.HostConfig.EthernetVSwitches.AddNetworkingWizard;

namespace VpxClient.HostConfig.EthernetVSwitches
{
   /// <summary>
   /// The properties of a virtual switch. The Ports tab lists the switch and its port groups
   /// with the details of the one selected; a port group is added (the add-networking wizard on
   /// this switch), edited (FormEditVSwitch) or removed. The Network Adapters tab lists the
   /// switch's physical adapters; adapters are added (the add-adapter wizard) or removed. The
   /// lists follow the host's network as it changes.
   /// </summary>
   public class FormEthernetVSwitches : Form
   {
      #region Fields

      private TabControl mTabs;
      private TabPage mTabPorts;
      private TabPage mTabAdapters;
      private ListView mPortList;
      private Panel mPortDetails;
      private Button mAddPort;
      private Button mEditPort;
      private Button mRemovePort;
      private ListView mAdapterList;
      private Panel mAdapterDetails;
      private Button mAddAdapter;
      private Button mRemoveAdapter;
      private Button mClose;
      private Button mHelp;

      private NetworkSystem mNetworkSystem;
      private VMotionSystem mVmotionSystem;
      private NetworkInfo mNetworkInfo;
      private VirtualSwitch mVSwitch;
      /// <summary>
      /// The switch is found again by this name on every refresh, because mVSwitch is replaced each
      /// time.
      /// </summary>
      private string mVSwitchName;
      /// <summary>
      /// Keyed by a physical adapter's Pci value and looked up for the device name shown in the
      /// adapter details; it may be null.
      /// </summary>
      private Hashtable mPciDevices;
      /// <summary>
      /// A null value is treated everywhere in this form as "configuration supported", so the Add
      /// and Remove buttons stay enabled.
      /// </summary>
      private NetCapabilities mCapabilities;
      private Vmomi.AboutInfo mAboutInfo;
      /// <summary>
      /// Created by CreateFilter at the end of Init and removed in Dispose.
      /// </summary>
      private Vmomi.Core.PropertyCollector.Filter mFilter;

      #endregion

      #region Constructor

      public FormEthernetVSwitches()
      {
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);
      }

      /// <summary>
      /// Both lists are single-select with HideSelection off, so the chosen row stays marked while
      /// its details show on the right. A double click on a port row runs the same handler as the
      /// Edit button.
      /// </summary>
      private void InitializeComponent()
      {
         mTabs = new TabControl();
         mTabPorts = new TabPage();
         mTabAdapters = new TabPage();
         mPortList = new ListView();
         mPortDetails = new Panel();
         mAddPort = new Button();
         mEditPort = new Button();
         mRemovePort = new Button();
         mAdapterList = new ListView();
         mAdapterDetails = new Panel();
         mAddAdapter = new Button();
         mRemoveAdapter = new Button();
         mClose = new Button();
         mHelp = new Button();
         SuspendLayout();

         mPortList.View = View.Details;
         mPortList.FullRowSelect = true;
         mPortList.HideSelection = false;
         mPortList.MultiSelect = false;
         mPortList.Columns.Add(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Configuration"), 130);
         mPortList.Columns.Add(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Summary"), 110);
         mPortList.Location = new Point(8, 8);
         mPortList.Size = new Size(250, 330);
         mPortList.Name = "mPortList";
         mPortList.SelectedIndexChanged += new EventHandler(OnPortSelected);
         mPortList.DoubleClick += new EventHandler(OnEditPort);

         mPortDetails.Location = new Point(266, 8);
         mPortDetails.Size = new Size(330, 366);
         mPortDetails.AutoScroll = true;
         mPortDetails.Name = "mPortDetails";

         mAddPort.Text = Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Add");
         mAddPort.SetBounds(8, 346, 78, 23);
         mAddPort.Click += new EventHandler(OnAddPort);
         mEditPort.Text = Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Edit");
         mEditPort.SetBounds(94, 346, 78, 23);
         mEditPort.Click += new EventHandler(OnEditPort);
         mRemovePort.Text = Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Remove");
         mRemovePort.SetBounds(180, 346, 78, 23);
         mRemovePort.Click += new EventHandler(OnRemovePort);

         mTabPorts.Text = Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Ports");
         mTabPorts.Controls.Add(mPortList);
         mTabPorts.Controls.Add(mPortDetails);
         mTabPorts.Controls.Add(mAddPort);
         mTabPorts.Controls.Add(mEditPort);
         mTabPorts.Controls.Add(mRemovePort);

         mAdapterList.View = View.Details;
         mAdapterList.FullRowSelect = true;
         mAdapterList.HideSelection = false;
         mAdapterList.MultiSelect = false;
         mAdapterList.Columns.Add(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Adapter"), 90);
         mAdapterList.Columns.Add(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Speed"), 90);
         mAdapterList.Columns.Add(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Role"), 70);
         mAdapterList.Location = new Point(8, 8);
         mAdapterList.Size = new Size(250, 330);
         mAdapterList.Name = "mAdapterList";
         mAdapterList.SelectedIndexChanged += new EventHandler(OnAdapterSelected);

         mAdapterDetails.Location = new Point(266, 8);
         mAdapterDetails.Size = new Size(330, 366);
         mAdapterDetails.Name = "mAdapterDetails";

         mAddAdapter.Text = Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Add");
         mAddAdapter.SetBounds(8, 346, 78, 23);
         mAddAdapter.Click += new EventHandler(OnAddAdapter);
         mRemoveAdapter.Text = Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Remove");
         mRemoveAdapter.SetBounds(94, 346, 78, 23);
         mRemoveAdapter.Click += new EventHandler(OnRemoveAdapter);

         mTabAdapters.Text = Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.NetworkAdapters");
         mTabAdapters.Controls.Add(mAdapterList);
         mTabAdapters.Controls.Add(mAdapterDetails);
         mTabAdapters.Controls.Add(mAddAdapter);
         mTabAdapters.Controls.Add(mRemoveAdapter);

         mTabs.Location = new Point(8, 8);
         mTabs.Size = new Size(612, 404);
         mTabs.TabPages.Add(mTabPorts);
         mTabs.TabPages.Add(mTabAdapters);

         mClose.Text = Resource.GetString("Common.Button.Close");
         mClose.SetBounds(462, 420, 75, 23);
         mClose.DialogResult = DialogResult.Cancel;
         mHelp.Text = Resource.GetString("Common.Button.Help");
         mHelp.SetBounds(545, 420, 75, 23);
         mHelp.Click += new EventHandler(OnHelp);

         ClientSize = new Size(628, 452);
         Controls.Add(mTabs);
         Controls.Add(mClose);
         Controls.Add(mHelp);
         CancelButton = mClose;
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         ShowInTaskbar = false;
         Name = "FormEthernetVSwitches";
         ResumeLayout(false);
      }

      #endregion

      #region Data

      /// <summary>The host's product, which tells which port group kinds the host has.</summary>
      public Vmomi.AboutInfo AboutInfo
      {
         set { mAboutInfo = value; }
      }

      /// <summary>
      /// Call once, before the form is shown. The lists are filled before the filter is created, so
      /// they still show the state at Init if subscribing fails.
      /// </summary>
      public void Init(NetworkSystem networkSystem, VMotionSystem vmotionSystem, NetworkInfo networkInfo,
                       VirtualSwitch vSwitch, Hashtable pciDevices, NetCapabilities capabilities)
      {
         mNetworkSystem = networkSystem;
         mVmotionSystem = vmotionSystem;
         mNetworkInfo = networkInfo;
         mVSwitch = vSwitch;
         mVSwitchName = vSwitch.Name;
         mPciDevices = pciDevices;
         mCapabilities = capabilities;
         Text = string.Format(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Title"), mVSwitchName);
         // The Add buttons are disabled only when capabilities exist and report that switch
         // configuration is unsupported.
         mAddPort.Enabled = capabilities == null || capabilities.VswitchConfigSupported;
         mAddAdapter.Enabled = mAddPort.Enabled;
         RefreshLists();
         CreateFilter();
      }

      /// <summary>Follows the host's network, so the lists show every change made from the dialog.</summary>
      private void CreateFilter()
      {
         try
         {
            Vmomi.Core.PropertyCollector.FilterSpec spec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
            Vmomi.Core.PropertyCollector.ObjectSpec os = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
            os.Obj = mNetworkSystem;
            spec.ObjectSet.Append(os);
            Vmomi.Core.PropertyCollector.PropertySpec ps = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
            ps.Type = typeof(NetworkSystem);
            ps.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.NetworkInfo);
            spec.PropSet.Append(ps);
            // Later changes arrive in OnUpdates. Any exception here is consumed, which leaves the
            // lists frozen at their Init state.
            mFilter = VpxClient.Common.Globals.Vmomi.Service.UpdatesManager.CreateFilter(spec, false, new UpdatesHandler(OnUpdates));
         }
         catch (Exception ex)
         {
            VpxClient.Common.Util.Helper.ConsumeException(ex);
         }
      }

      /// <summary>
      /// Of all the changes in a batch, the last NetworkInfo value wins. The lists are rebuilt even
      /// when no NetworkInfo change was found.
      /// </summary>
      private void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray updates)
      {
         // Updates can still arrive after the dialog has closed, and its controls must not be
         // touched then.
         if (IsDisposed)
         {
            return;
         }
         foreach (Vmomi.Core.PropertyCollector.FilterUpdate fu in updates)
         {
            foreach (Vmomi.Core.PropertyCollector.ObjectUpdate ou in fu.ObjectSet)
            {
               foreach (Vmomi.Core.PropertyCollector.Change change in ou.ChangeSet)
               {
                  if (change.Val is NetworkInfo)
                  {
                     mNetworkInfo = (NetworkInfo)change.Val;
                  }
               }
            }
         }
         RefreshLists();
      }

      /// <summary>The switch of the name, as the host has it now; null when it has gone.</summary>
      private VirtualSwitch CurrentSwitch
      {
         get
         {
            // Matches by name only, so if two switches share a name the first one is returned.
            foreach (VirtualSwitch vs in mNetworkInfo.Vswitch)
            {
               if (vs.Name == mVSwitchName)
               {
                  return vs;
               }
            }
            return null;
         }
      }

      /// <summary>
      /// Null until AboutInfo is set.
      /// </summary>
      private string ProductLineId
      {
         get { return mAboutInfo == null ? null : mAboutInfo.ProductLineId; }
      }

      /// <summary>
      /// Rebuilds both lists from the current mNetworkInfo and keeps the port selection by row
      /// text.
      /// </summary>
      private void RefreshLists()
      {
         mVSwitch = CurrentSwitch;
         // The switch has been removed from the host, so the dialog closes itself instead of
         // showing stale data.
         if (mVSwitch == null)
         {
            Close();
            return;
         }
         // The selection is remembered by name. If that row no longer exists, nothing ends up
         // selected and Edit is disabled. If nothing was selected before, the switch row is
         // selected.
         string selected = mPortList.SelectedItems.Count > 0 ? mPortList.SelectedItems[0].Text : null;
         mPortList.BeginUpdate();
         mPortList.Items.Clear();
         ListViewItem switchItem = new ListViewItem(mVSwitch.Name);
         // The count shown is NumPorts less 8; for example, 64 gives 56.
         switchItem.SubItems.Add(string.Format(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Ports.Count"), mVSwitch.NumPorts - 8));
         // The switch row has a null port group and a null adapter. The selection and remove
         // handlers test for the null port group to tell this row apart from the others.
         switchItem.Tag = new PortListItemTag(Util.PortGroupType.None, mVSwitch.Spec.Policy, null, null, mVSwitch);
         mPortList.Items.Add(switchItem);
         foreach (PortGroup pg in mVSwitch.Portgroup)
         {
            VirtualNic vnic = null;
            // Returns the port group's kind and sets vnic by reference to the host adapter on it,
            // when there is one.
            Util.PortGroupType type = Util.GetPortGroupVnic(pg, mNetworkInfo, ref vnic, ProductLineId);
            ListViewItem item = new ListViewItem(pg.Spec.Name);
            // vMotion and service-console groups get their own label, and every other kind is
            // shown as a VM port group.
            item.SubItems.Add(Resource.GetString(type == Util.PortGroupType.vMotion ? "EthernetVSwitches.VSwitchControl.VMotionIP"
                                                 : type == Util.PortGroupType.ServiceConsole ? "EthernetVSwitches.VSwitchControl.ServiceConsolePort"
                                                 : "EthernetVSwitches.VSwitchControl.VMPortGroup"));
            item.Tag = new PortListItemTag(type, pg.Spec.Policy, pg, vnic, mVSwitch);
            mPortList.Items.Add(item);
         }
         foreach (ListViewItem item in mPortList.Items)
         {
            item.Selected = item.Text == (selected ?? mVSwitch.Name);
         }
         mPortList.EndUpdate();
         // Called directly so that the details and button states match the new rows even when no
         // selection event fires.
         OnPortSelected(this, EventArgs.Empty);

         mAdapterList.BeginUpdate();
         mAdapterList.Items.Clear();
         // With no teaming order, the Role column is left empty for every adapter.
         NetworkPolicy.NicOrderPolicy order = mVSwitch.Spec.Policy == null || mVSwitch.Spec.Policy.NicTeaming == null
                                              ? null : mVSwitch.Spec.Policy.NicTeaming.NicOrder;
         foreach (PhysicalNic pnic in mVSwitch.Pnic)
         {
            ListViewItem item = new ListViewItem(pnic.Device);
            // Shows "Down" when there is no link speed, otherwise the speed and duplex, for
            // example "1000 Full".
            item.SubItems.Add(pnic.LinkSpeed == null ? Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.Down")
                                                     : pnic.LinkSpeed.SpeedMb + " " + Resource.GetString(pnic.LinkSpeed.Duplex ? "vpxClient.VSwitchControl.Full" : "vpxClient.VSwitchControl.Half"));
            // An adapter in ActiveNic is shown as Active; otherwise, if it is in StandbyNic, as
            // Standby; otherwise as Unused.
            item.SubItems.Add(order == null ? "" : order.ActiveNic.Contains(pnic.Device) ? Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Active")
                                                 : order.StandbyNic.Contains(pnic.Device) ? Resource.GetString("vpxClient.VSwitchControl.Standby")
                                                 : Resource.GetString("vpxClient.VSwitchControl.Unused"));
            // The selection and remove handlers read the PhysicalNic back from this tag.
            item.Tag = pnic;
            mAdapterList.Items.Add(item);
         }
         mAdapterList.EndUpdate();
         OnAdapterSelected(this, EventArgs.Empty);
      }

      #endregion

      #region Ports

      private PortListItemTag SelectedPort
      {
         // Null when no row is selected.
         get { return mPortList.SelectedItems.Count == 0 ? null : (PortListItemTag)mPortList.SelectedItems[0].Tag; }
      }

      /// <summary>Shows the details of the switch or port group selected.</summary>
      private void OnPortSelected(object sender, EventArgs e)
      {
         PortListItemTag tag = SelectedPort;
         mPortDetails.SuspendLayout();
         // The old detail controls are disposed as well as removed, since Controls.Clear alone
         // does not dispose them.
         foreach (Control c in mPortDetails.Controls)
         {
            c.Dispose();
         }
         mPortDetails.Controls.Clear();
         mEditPort.Enabled = tag != null;
         // Only port group rows can be removed, never the switch row, and only when configuration
         // is supported.
         mRemovePort.Enabled = tag != null && tag.mPortGroup != null && (mCapabilities == null || mCapabilities.VswitchConfigSupported);
         if (tag != null)
         {
            int y = 0;
            Control first;
            // The switch row shows its port count, a vMotion group shows vMotion properties when a
            // VMotionSystem was given, and any other group shows port properties.
            if (tag.mPortGroup == null)
            {
               VSwitchPortPropertiesReadOnly ports = new VSwitchPortPropertiesReadOnly();
               ports.NumPorts = tag.mVSwitch.NumPorts - 8;
               first = ports;
            }
            else if (tag.mType == Util.PortGroupType.vMotion && mVmotionSystem != null)
            {
               first = new VMotionPortPropertiesReadOnly(mVmotionSystem, tag.mPortGroup, tag.mVNic);
            }
            else
            {
               first = new PortPropertiesReadOnly(tag.mPortGroup, mCapabilities);
            }
            first.Location = new Point(0, y);
            mPortDetails.Controls.Add(first);
            // The panels are stacked vertically with a 4-pixel gap, and y holds the top of the
            // next one.
            y = first.Bottom + 4;
            if (tag.mVNic != null && tag.mVNic.Spec != null && tag.mVNic.Spec.Ip != null)
            {
               // When the adapter uses DHCP, the DHCP text replaces the address.
               IPReadOnly ip = new IPReadOnly(tag.mVNic.Spec.Ip.Dhcp ? Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.Dhcp") : tag.mVNic.Spec.Ip.IpAddress,
                                              tag.mVNic.Spec.Ip.SubnetMask, tag.mVNic.Spec.Mac);
               ip.Location = new Point(0, y);
               mPortDetails.Controls.Add(ip);
               y = ip.Bottom + 4;
            }
            // The switch row uses the switch's policy, and a port group uses its own spec policy.
            // When that policy is null, no policy panel is shown.
            NetworkPolicy policy = tag.mPortGroup == null ? tag.mVSwitch.Spec.Policy : tag.mPortGroup.Spec.Policy;
            if (policy != null)
            {
               PoliciesReadOnly policies = new PoliciesReadOnly(policy, tag.mVSwitch);
               policies.Init();
               policies.Location = new Point(0, y);
               mPortDetails.Controls.Add(policies);
            }
         }
         mPortDetails.ResumeLayout(true);
      }

      /// <summary>Adds a port group to this switch with the add-networking wizard.</summary>
      private void OnAddPort(object sender, EventArgs e)
      {
         try
         {
            // VSwitchId makes the wizard add to this switch. The new port group appears when the
            // filter reports the change.
            using (AddEthernetVSwitchWizard wizard = new AddEthernetVSwitchWizard(mNetworkSystem, mVmotionSystem))
            {
               wizard.Capabilities = mCapabilities;
               wizard.AboutInfo = mAboutInfo;
               wizard.VSwitchId = mVSwitchName;
               wizard.Run(this);
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Runs for both the Edit button and a double click. The tag passed on may stand for the
      /// switch itself or for a port group.
      /// </summary>
      private void OnEditPort(object sender, EventArgs e)
      {
         PortListItemTag tag = SelectedPort;
         if (tag == null)
         {
            return;
         }
         try
         {
            using (FormEditVSwitch form = new FormEditVSwitch(mNetworkSystem, mVmotionSystem, tag, mNetworkInfo, mCapabilities, mAboutInfo))
            {
               form.ShowDialog(this);
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      /// <summary>Removes the port group, with the host adapter on it.</summary>
      private void OnRemovePort(object sender, EventArgs e)
      {
         PortListItemTag tag = SelectedPort;
         if (tag == null || tag.mPortGroup == null)
         {
            return;
         }
         string name = tag.mPortGroup.Spec.Name;
         // A service-console group cannot be removed while the host has exactly one console
         // adapter.
         if (tag.mType == Util.PortGroupType.ServiceConsole && mNetworkInfo.ConsoleVnic.Count == 1)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("EthernetVSwitches.EthernetVSwitches.ServiceConsolePortGroup"),
                                                  Resource.GetString("Common.Util.Error"));
            return;
         }
         // No is the default button, so pressing Enter cancels the removal.
         if (DialogResult.Yes != VpxClientCommon.Util.Dialogs.ShowWarning(
                string.Format(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.SureRemovePortGroup"), name),
                Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.RemovePortGroup"),
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
         {
            return;
         }
         try
         {
            // The host adapter is removed before its port group. If that call throws, the port
            // group stays and the error is shown.
            if (tag.mVNic != null)
            {
               if (tag.mType == Util.PortGroupType.ServiceConsole)
               {
                  mNetworkSystem.RemoveServiceConsoleVirtualNic(tag.mVNic.Device);
               }
               else
               {
                  mNetworkSystem.RemoveVirtualNic(tag.mVNic.Device);
               }
            }
            // The lists are not updated here; the filter update rebuilds them.
            mNetworkSystem.RemovePortGroup(name);
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      #endregion

      #region Adapters

      private void OnAdapterSelected(object sender, EventArgs e)
      {
         // Rebuilds the single details label for the selected adapter and enables Remove when
         // configuration is supported.
         mAdapterDetails.Controls.Clear();
         PhysicalNic pnic = mAdapterList.SelectedItems.Count == 0 ? null : (PhysicalNic)mAdapterList.SelectedItems[0].Tag;
         mRemoveAdapter.Enabled = pnic != null && (mCapabilities == null || mCapabilities.VswitchConfigSupported);
         if (pnic == null)
         {
            return;
         }
         Label details = new Label();
         // Uses the PCI device name when the table has an entry for this adapter, otherwise the
         // driver name.
         PciDevice pci = mPciDevices == null || pnic.Pci == null ? null : mPciDevices[pnic.Pci] as PciDevice;
         details.Text = string.Format(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.AdapterDetails"),
                                      pnic.Device, pci == null ? pnic.Driver : pci.DeviceName, pnic.Pci, pnic.Mac,
                                      pnic.LinkSpeed == null ? Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.Down")
                                                             : pnic.LinkSpeed.SpeedMb.ToString());
         details.Dock = DockStyle.Fill;
         mAdapterDetails.Controls.Add(details);
      }

      private void OnAddAdapter(object sender, EventArgs e)
      {
         try
         {
            // The wizard gets every switch and every physical adapter on the host, along with this
            // switch.
            using (AddAdapterWizard.AddAdapterWizard wizard = new AddAdapterWizard.AddAdapterWizard(
                      mNetworkSystem, mNetworkInfo.Vswitch, mVSwitch, mNetworkInfo.Pnic, mNetworkInfo))
            {
               wizard.Run(this);
            }
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      /// <summary>Takes the adapter off the switch's team.</summary>
      private void OnRemoveAdapter(object sender, EventArgs e)
      {
         PhysicalNic pnic = mAdapterList.SelectedItems.Count == 0 ? null : (PhysicalNic)mAdapterList.SelectedItems[0].Tag;
         if (pnic == null)
         {
            return;
         }
         if (DialogResult.Yes != VpxClientCommon.Util.Dialogs.ShowWarning(
                string.Format(Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.SureRemoveAdapter"), pnic.Device, mVSwitchName),
                Resource.GetString("EthernetVSwitches.FormEthernetVSwitches.RemoveAdapter"),
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
         {
            return;
         }
         try
         {
            // The result of ValueClone is edited and sent, and the lists change only when the
            // filter reports the new state.
            VirtualSwitch.Specification spec = (VirtualSwitch.Specification)mVSwitch.Spec.ValueClone();
            // A bond bridge loses just this device, and it is cleared once none are left: [vmnic0,
            // vmnic1] less vmnic1 gives [vmnic0], and removing vmnic0 then clears the bridge. A
            // simple bridge holds one adapter and is cleared outright.
            VirtualSwitch.BondBridge bridge = spec.Bridge as VirtualSwitch.BondBridge;
            if (bridge != null)
            {
               bridge.NicDevice.Remove(pnic.Device);
               if (bridge.NicDevice.Count == 0)
               {
                  spec.Bridge = null;
               }
            }
            else if (spec.Bridge is VirtualSwitch.SimpleBridge)
            {
               spec.Bridge = null;
            }
            // The adapter is also taken out of the active and standby order, so the teaming policy
            // does not name an adapter the switch no longer has.
            if (spec.Policy != null && spec.Policy.NicTeaming != null && spec.Policy.NicTeaming.NicOrder != null)
            {
               spec.Policy.NicTeaming.NicOrder.ActiveNic.Remove(pnic.Device);
               spec.Policy.NicTeaming.NicOrder.StandbyNic.Remove(pnic.Device);
            }
            mNetworkSystem.UpdateVirtualSwitch(mVSwitchName, spec);
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      #endregion

      private void OnHelp(object sender, EventArgs e)
      {
         VpxClient.Common.Util.Help.OpenHelp(1059, this);
      }

      /// <summary>
      /// Removing the filter stops further calls to OnUpdates. Errors are consumed, and clearing
      /// mFilter makes a second Dispose skip this step.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && mFilter != null)
         {
            try
            {
               VpxClient.Common.Globals.Vmomi.Service.UpdatesManager.Remove(mFilter);
            }
            catch (Exception ex)
            {
               VpxClient.Common.Util.Helper.ConsumeException(ex);
            }
            mFilter = null;
         }
         base.Dispose(disposing);
      }
   }
}
