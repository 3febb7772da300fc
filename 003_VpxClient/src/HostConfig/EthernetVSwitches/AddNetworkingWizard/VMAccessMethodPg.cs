/*
 * Builds the add-networking page that picks where a new port group goes, and keeps the wizard's
 * working configuration in step with that choice. FillChoices lists the host's physical adapters
 * that no switch claims as checkable rows tagged with an AccessMethodItem, and adds one radio per
 * existing switch; it runs on the first activation, or again whenever IsFirstActive is set. Each
 * radio or checkbox change calls UpdatePreview. It removes any switch it added before, adds a
 * fresh one with a team of the checked adapters if a new switch is wanted, records the switch name
 * on the wizard and redraws the shared preview. ValidateData runs the same update before it checks
 * the result.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Vmomi.Host;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches.AddNetworkingWizard
{
   using PortGroupType = Util.PortGroupType;

   /// <summary>
   /// A physical adapter offered for the new switch: its name, speed, duplex and how the preview
   /// draws it.
   /// </summary>
   public class AccessMethodItem
   {
      public string Name;
      public string Bandwidth;
      public string Usage;
      public VSwitchControl.ConnectionState State;
      public PhysicalNic Nic;

      /// <summary>
      /// A null LinkSpeed means no link: the item gets empty speed and duplex text and the Broken
      /// state.
      /// </summary>
      public AccessMethodItem(PhysicalNic nic)
      {
         Nic = nic;
         Name = nic.Device;
         if (nic.LinkSpeed != null)
         {
            Bandwidth = Convert.ToString(nic.LinkSpeed.SpeedMb);
            Usage = nic.LinkSpeed.Duplex ? Resource.GetString("vpxClient.VSwitchControl.Full")
                                         : Resource.GetString("vpxClient.VSwitchControl.Half");
            State = VSwitchControl.ConnectionState.Connected;
         }
         else
         {
            Bandwidth = "";
            Usage = "";
            State = VSwitchControl.ConnectionState.Broken;
         }
      }
   }

   /// <summary>
   /// The page of the add-networking wizard that chooses the switch the new port group goes on:
   /// a new switch on the physical adapters checked (adapters no switch uses yet), or one of the
   /// host's switches. The preview below shows the switch with the new port group.
   /// </summary>
   public class VMAccessMethodPg : TocWzPage
   {
      #region Fields

      private AddEthernetVSwitchWizard mParent;
      private PortGroupType mType;
      /// <summary>
      /// True until FillChoices has run; while it is true the radio and checkbox handlers skip
      /// UpdatePreview, so filling the lists does not rebuild the configuration halfway.
      /// </summary>
      private bool mIsFirstActive = true;
      /// <summary>
      /// Device names of the checked adapters, rebuilt by each UpdatePreview and read by
      /// FillChoices to restore the checks when the list is filled again.
      /// </summary>
      private ArrayList mPnicsInUse = new ArrayList();

      private RadioButton mRadioCreate;
      private ListView mAdapterList;
      private ColumnHeader mColumnAdapter;
      private ColumnHeader mColumnSpeed;
      private ColumnHeader mColumnNetworks;
      private Panel mExistingPanel;
      private Panel mPreviewPanel;
      private Label mPreviewLabel;
      /// <summary>
      /// Radios for existing switches, each tagged with the switch name that SelectedSwitch
      /// returns.
      /// </summary>
      private ArrayList mExistingRadios = new ArrayList();

      #endregion

      #region Constructor

      public VMAccessMethodPg(AddEthernetVSwitchWizard parent, PortGroupType type) : base(parent)
      {
         mParent = parent;
         mType = type;
         mTitle = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.Title");
         mSubtitle = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.SubTitle");
         mTocEntry = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.TOCentry");
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         mRadioCreate = new RadioButton();
         mAdapterList = new ListView();
         mColumnAdapter = new ColumnHeader();
         mColumnSpeed = new ColumnHeader();
         mColumnNetworks = new ColumnHeader();
         mExistingPanel = new Panel();
         mPreviewPanel = new Panel();
         mPreviewLabel = new Label();
         SuspendLayout();

         mRadioCreate.Text = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.CreateSwitch");
         mRadioCreate.Location = new Point(8, 8);
         mRadioCreate.Size = new Size(440, 20);
         mRadioCreate.Checked = true;
         mRadioCreate.Name = "mRadioCreate";
         mRadioCreate.CheckedChanged += new EventHandler(OnChoiceChanged);

         mColumnAdapter.Text = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.Adapter");
         mColumnAdapter.Width = 110;
         mColumnSpeed.Text = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.Speed");
         mColumnSpeed.Width = 100;
         mColumnNetworks.Text = Resource.GetString("NetworkHintText");
         mColumnNetworks.Width = 220;

         mAdapterList.CheckBoxes = true;
         mAdapterList.View = View.Details;
         mAdapterList.FullRowSelect = true;
         mAdapterList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
         mAdapterList.Columns.AddRange(new ColumnHeader[] { mColumnAdapter, mColumnSpeed, mColumnNetworks });
         mAdapterList.Location = new Point(28, 30);
         mAdapterList.Size = new Size(440, 90);
         mAdapterList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mAdapterList.Name = "mAdapterList";
         mAdapterList.ItemChecked += new ItemCheckedEventHandler(OnAdapterChecked);

         mExistingPanel.Location = new Point(8, 124);
         mExistingPanel.Size = new Size(460, 24);
         mExistingPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mExistingPanel.Name = "mExistingPanel";

         mPreviewLabel.Text = Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.Preview");
         mPreviewLabel.Location = new Point(8, 152);
         mPreviewLabel.Size = new Size(200, 16);
         mPreviewLabel.Name = "mPreviewLabel";

         mPreviewPanel.Location = new Point(8, 170);
         mPreviewPanel.Size = new Size(460, 180);
         mPreviewPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         mPreviewPanel.BorderStyle = BorderStyle.FixedSingle;
         mPreviewPanel.BackColor = Color.White;
         mPreviewPanel.Name = "mPreviewPanel";

         Controls.Add(mRadioCreate);
         Controls.Add(mAdapterList);
         Controls.Add(mExistingPanel);
         Controls.Add(mPreviewLabel);
         Controls.Add(mPreviewPanel);
         Name = "VMAccessMethodPg";
         Size = new Size(476, 356);
         ResumeLayout(false);
      }

      #endregion

      #region Properties

      public string NewTitle
      {
         set { mTitle = value; }
      }

      public string NewSubtitle
      {
         set { mSubtitle = value; }
      }

      /// <summary>Set when the page must be filled again from the host's network on its next activation.</summary>
      public bool IsFirstActive
      {
         get { return mIsFirstActive; }
         set { mIsFirstActive = value; }
      }

      /// <summary>The devices of the physical adapters the new switch uses.</summary>
      public ArrayList PnicsInUse
      {
         get { return mPnicsInUse; }
      }

      #endregion

      #region Wizard callbacks

      public override void OnActivate()
      {
         if (mIsFirstActive)
         {
            FillChoices();
            mIsFirstActive = false;
         }
         // The preview control comes from the wizard, so it is moved into this page's panel on
         // each activation, with its own label turned off because this page has one.
         mPreviewPanel.Controls.Clear();
         PreviewControl preview = mParent.Preview;
         preview.HasPreviewLabel = false;
         mPreviewPanel.Controls.Add(preview);
         UpdatePreview();
         base.OnActivate();
      }

      /// <summary>The adapters no switch uses, and a choice for each of the host's switches.</summary>
      private void FillChoices()
      {
         NetworkInfo info = mParent.NetworkInfo;
         mAdapterList.Items.Clear();
         // Devices attached to any switch; they are left out of the list so that a new switch is
         // offered only free adapters.
         ArrayList claimed = new ArrayList();
         foreach (VirtualSwitch vs in info.Vswitch)
         {
            foreach (PhysicalNic nic in vs.Pnic)
            {
               claimed.Add(nic.Device);
            }
         }
         PhysicalNic.NetworkHintArray hints = null;
         try
         {
            ArrayList devices = new ArrayList();
            foreach (PhysicalNic nic in info.Pnic)
            {
               devices.Add(nic.Device);
            }
            // One hint query covers every adapter; if it throws, the exception is consumed and
            // hints stays null, and the list is still filled.
            hints = mParent.NetworkSystem.QueryNetworkHint((string[])devices.ToArray(typeof(string)));
         }
         catch (Exception ex)
         {
            VpxClient.Common.Util.Helper.ConsumeException(ex);
         }
         foreach (PhysicalNic nic in info.Pnic)
         {
            if (claimed.Contains(nic.Device))
            {
               continue;
            }
            AccessMethodItem item = new AccessMethodItem(nic);
            ListViewItem li = new ListViewItem(nic.Device);
            li.SubItems.Add(nic.LinkSpeed == null ? Resource.GetString("EthernetVSwitches.FormAddNetworkAdapter.Down")
                                                  : nic.LinkSpeed.SpeedMb + " " + item.Usage);
            li.SubItems.Add(Util.GetNetworkHints(nic, hints));
            li.Tag = item;
            // Checks are restored from the last UpdatePreview, so filling again keeps the user's
            // picks for adapters that are still free.
            li.Checked = mPnicsInUse.Contains(nic.Device);
            mAdapterList.Items.Add(li);
         }

         // Old radios are removed and disposed so a second fill does not stack duplicates.
         foreach (RadioButton rb in mExistingRadios)
         {
            mExistingPanel.Controls.Remove(rb);
            rb.Dispose();
         }
         mExistingRadios.Clear();
         int y = 0;
         foreach (VirtualSwitch vs in info.Vswitch)
         {
            RadioButton rb = new RadioButton();
            rb.Text = string.Format(Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.UseSwitch"), vs.Name);
            rb.Tag = vs.Name;
            rb.Location = new Point(0, y);
            rb.Size = new Size(440, 20);
            rb.CheckedChanged += new EventHandler(OnChoiceChanged);
            mExistingPanel.Controls.Add(rb);
            mExistingRadios.Add(rb);
            y += 22;
         }
         // Each radio takes 22 pixels, so two switches give a 44-pixel panel; with none the panel
         // shrinks to 4. The label and the preview are then moved below it, and the preview keeps
         // at least 80 pixels of height.
         mExistingPanel.Height = Math.Max(y, 4);
         mPreviewLabel.Top = mExistingPanel.Bottom + 4;
         mPreviewPanel.Top = mPreviewLabel.Bottom + 2;
         mPreviewPanel.Height = Math.Max(80, Height - mPreviewPanel.Top - 4);
         // Returns the page to the new-switch choice; if that radio was off, OnChoiceChanged then
         // unchecks the others and re-enables the adapter list.
         mRadioCreate.Checked = true;
      }

      private string SelectedSwitch
      {
         get
         {
            foreach (RadioButton rb in mExistingRadios)
            {
               if (rb.Checked)
               {
                  return (string)rb.Tag;
               }
            }
            return null;
         }
      }

      private void OnChoiceChanged(object sender, EventArgs e)
      {
         // The existing-switch radios sit in their own panel, so the two groups exclude each other here.
         if (sender != mRadioCreate && ((RadioButton)sender).Checked)
         {
            mRadioCreate.Checked = false;
         }
         else if (sender == mRadioCreate && mRadioCreate.Checked)
         {
            foreach (RadioButton rb in mExistingRadios)
            {
               rb.Checked = false;
            }
         }
         // The adapter list only matters for a new switch, so it is disabled while an existing
         // switch is chosen.
         mAdapterList.Enabled = mRadioCreate.Checked;
         if (!mIsFirstActive)
         {
            UpdatePreview();
         }
      }

      private void OnAdapterChecked(object sender, ItemCheckedEventArgs e)
      {
         if (!mIsFirstActive)
         {
            UpdatePreview();
         }
      }

      /// <summary>The first switch name "vSwitchN" the host does not use.</summary>
      private string NewSwitchName()
      {
         // Tries vSwitch0, vSwitch1 and so on against the host's switches: with vSwitch0 and
         // vSwitch2 present it returns vSwitch1. Only NetworkInfo is checked, not the switch this
         // page adds to the working configuration.
         for (int i = 0; ; i++)
         {
            string name = "vSwitch" + i;
            bool used = false;
            foreach (VirtualSwitch vs in mParent.NetworkInfo.Vswitch)
            {
               used |= vs.Name == name;
            }
            if (!used)
            {
               return name;
            }
         }
      }

      /// <summary>
      /// Puts the choice in the wizard's working configuration and redraws the preview: a new
      /// switch goes first in the configuration, with a team of the checked adapters.
      /// </summary>
      private void UpdatePreview()
      {
         NetworkConfig config = mParent.NetworkConfig;
         if (mParent.NewVSwitch != null)
         {
            // Removing the earlier new switch first keeps repeated calls from piling up added
            // switches in the configuration.
            config.Vswitch.Remove(mParent.NewVSwitch);
            mParent.NewVSwitch = null;
         }
         mPnicsInUse.Clear();
         string switchName = SelectedSwitch;
         PreviewControl preview = mParent.Preview;
         // A null SelectedSwitch with create unchecked also leads to a new switch, so the wizard
         // gets a switch name in every case.
         if (mRadioCreate.Checked || switchName == null)
         {
            switchName = NewSwitchName();
            VirtualSwitch.Config sw = VirtualSwitch.Config.NewInstance();
            sw.Name = switchName;
            sw.ChangeOperation = "add";
            sw.Spec = VirtualSwitch.Specification.NewInstance();
            // A new switch gets 64 ports, a bond bridge, and an active list that holds the checked
            // adapters in list order, with no standby adapters.
            sw.Spec.NumPorts = 64;
            VirtualSwitch.BondBridge bridge = VirtualSwitch.BondBridge.NewInstance();
            sw.Spec.Policy = new NetworkPolicy();
            sw.Spec.Policy.NicTeaming = new NetworkPolicy.NicTeamingPolicy();
            sw.Spec.Policy.NicTeaming.NicOrder = NetworkPolicy.NicOrderPolicy.NewInstance();
            foreach (ListViewItem li in mAdapterList.Items)
            {
               if (li.Checked)
               {
                  AccessMethodItem item = (AccessMethodItem)li.Tag;
                  bridge.NicDevice.Append(item.Name);
                  sw.Spec.Policy.NicTeaming.NicOrder.ActiveNic.Append(item.Name);
                  mPnicsInUse.Add(item.Name);
               }
            }
            sw.Spec.Bridge = bridge;
            // Inserted at index 0 so the new switch comes first in the configuration.
            config.Vswitch.Insert(0, sw);
            mParent.NewVSwitch = sw;
            preview.IsNew = true;
         }
         else
         {
            preview.IsNew = false;
         }
         mParent.VSwitchId = switchName;
         // If the wizard has already made the port group being created, it is moved onto the
         // chosen switch.
         if (mParent.NewPortGroup != null)
         {
            mParent.NewPortGroup.Spec.VswitchName = switchName;
         }
         preview.ClearAll();
         // Both branches give the wizard's current type, which the preview draws on the switch;
         // adapters are drawn only for a new switch.
         preview.AddSwitch(mType == mParent.Type ? mType : mParent.Type, switchName);
         if (mParent.NewVSwitch != null)
         {
            foreach (ListViewItem li in mAdapterList.Items)
            {
               if (li.Checked)
               {
                  preview.AddAdapter((AccessMethodItem)li.Tag);
               }
            }
         }
      }

      public override PageValidationResult ValidateData()
      {
         UpdatePreview();
         // A new switch without an adapter can carry only machine traffic inside the host.
         if (mParent.NewVSwitch != null && mPnicsInUse.Count == 0 && mParent.Type != PortGroupType.VirtualMachine)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("AddEthernetVSwitch.VMAccessMethodPg.NoAdapter"),
                                                  Resource.GetString("Common.Util.Error"));
            return PageValidationResult.Invalid;
         }
         // Summary label and value for the switch this page chose.
         mSummaryOption = Resource.GetString("AddEthernetVSwitch.Summary.Switch");
         mSummaryValue = mParent.VSwitchId;
         return PageValidationResult.Success;
      }

      #endregion
   }
}
