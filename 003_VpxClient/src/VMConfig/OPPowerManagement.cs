/*
 * Builds a settings page that chooses what a virtual machine does on guest standby and which of
 * its network adapters may wake it. The ConfigEditor constructor runs ExamineOptions once to fix
 * the page's State from the configuration options: None, NoWake or Full. Activate then shows one
 * of two overlapping groups, copies the StandbyAction in mCE.OutSpec into the radio buttons and,
 * in Full mode, fills up to four adapter checkboxes through PopulateNics. The CheckedChanged
 * handlers write choices back into OutSpec and the edited cards, but only while mIsActivated is
 * true, so assignments made while loading controls are not echoed back. ExamineOptions also fills
 * the static option fields of CheckboxCookie, which PopulateNics relies on when it builds a cookie
 * for each adapter.
 */
using System;
using Utils = VirtualInfrastructure.Utils;
using System.Windows.Forms;


using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using VpxClient.Common;
using VpxClient.Common.Controls;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;


namespace VpxClient.VMConfig
{
   /// <summary>
   /// Page allows users to configure power suspend/resume handling of the VM.
   /// </summary>
   ///
   /// UI decision: is whether a NIC or NICs are wake-on-lan enabled has no
   /// bearing on whether a nic can listen for WOL. The failure case is relatively
   /// graceful, so we'll go ahead with the suspend and not have a pre-Suspend
   /// virtual nic check.
   ///
   public partial class OPPowerManagement : GenericPage
   {
      /// <summary>
      /// Result of ExamineOptions: None when the host lacks S1 ACPI management, and GetSummary and
      /// Activate assert that such a page is never used; NoWake when only the standby action can be
      /// chosen; Full when wake-on-LAN adapters can also be picked.
      /// </summary>
      public enum States
      {
         None,
         NoWake,
         Full,
      }

      /// <summary>
      /// The state the page was initialized to at creation time.
      /// </summary>
      public States State
      {
         get { return mState; }
      }

      protected OPPowerManagement.States mState;
      /// <summary>
      /// Holds the four designer checkboxes in the order the constructor adds them; PopulateNics
      /// fills them by index starting at 0.
      /// </summary>
      private CheckboxArray mNICBoxes = new CheckboxArray();
      /// <summary>
      /// Adapter-type options found by ExamineOptions; each stays null if the options list has no
      /// entry of that type.
      /// </summary>
      private Vmomi.Vm.Device.VirtualPCNet32Option mOptVlance;
      private Vmomi.Vm.Device.VirtualVmxnetOption mOptVmxnet;
      private Vmomi.Vm.Device.VirtualE1000Option mOptE1000;
      /// <summary>
      /// Localized summary text; GetSummary returns mSummarySuspend for the checkpoint action and
      /// mSummaryStandby for any other.
      /// </summary>
      protected string mSummarySuspend;
      protected string mSummaryStandby;

      /// <summary>
      /// Builds only the controls, with no editor or options, so mState keeps its default value,
      /// None.
      /// </summary>
      public OPPowerManagement()
      {
         InitializeComponent();
      }

      public OPPowerManagement(ConfigEditor ce)
         : base(ce)
      {
         InitializeComponent();
         mName = Resource.GetString("CfgEdit.OPPowerManagement.PowerManagement");
         mSummarySuspend = Resource.GetString("CfgEdit.OPPowerManagement.SummarySuspend");
         mSummaryStandby = Resource.GetString("CfgEdit.OPPowerManagement.SummaryStandby");

         mNICBoxes.Add(chkWake1);
         mNICBoxes.Add(chkWake2);
         mNICBoxes.Add(chkWake3);
         mNICBoxes.Add(chkWake4);

         // Fixes the page mode once, from the editor's options and the spec being built; later
         // activations do not re-evaluate it.
         mState = ExamineOptions(ce.Options, ce.OutSpec);
         // Places the NoWake group on the Full group's spot, so whichever one Activate makes
         // visible appears in the same place.
         grpNoWake.Location = grpFull.Location;
         mHelpID = 1099;
      }

      /// <summary>
      /// Decides the page mode in three checks: no S1 ACPI gives None, a guest OS without
      /// wake-on-LAN gives NoWake, and otherwise the result is Full only if at least one of the
      /// PCNet32, Vmxnet or E1000 option types reports wake-on-LAN as supported. For example, if
      /// only the E1000 option supports it, anyWakeCapableNIC turns true in that branch and the
      /// result is Full. The early returns leave the CheckboxCookie statics unset, matching
      /// PopulateNics running only in Full mode.
      /// </summary>
      protected States ExamineOptions(Vmomi.Vm.ConfigOption option, Vmomi.Vm.ConfigSpec spec)
      {
         if (!option.Capabilities.S1AcpiManagementSupported)
         {
            Utils.Log.Trace("OPPowerManagement: S1ACPI is not supported in this environment.");
            return States.None;
         }

         Vmomi.Vm.GuestOsDescriptor gos;
         gos = ConfigHelpers.FindGOS(spec.GuestId, option, true);
         if (!gos.SupportsWakeOnLan)
         {
            Utils.Log.Trace("OPPowerManagement: Environment shows the GOS does not support wake-on-lan, hiding that part of the page.");
            return States.NoWake;
         }

         bool anyWakeCapableNIC = false;

         foreach (Vmomi.Vm.Device.VirtualDeviceOption vdo in option.HardwareOptions.VirtualDeviceOption)
         {
            // Non-ethernet device options are skipped; ethernet options of any other type fall
            // through all three branches below and are ignored.
            if (!(vdo is Vmomi.Vm.Device.VirtualEthernetCardOption))
            {
               continue;
            }

            Vmomi.Vm.Device.VirtualEthernetCardOption vedo = (Vmomi.Vm.Device.VirtualEthernetCardOption)vdo;
            if (vedo is Vmomi.Vm.Device.VirtualPCNet32Option)
            {
               mOptVlance = vedo as Vmomi.Vm.Device.VirtualPCNet32Option;
               if (mOptVlance.WakeOnLanEnabled.Supported)
               {
                  anyWakeCapableNIC = true;
               }
               // Publishes the option in a static field so CheckboxCookie can map a PCNet32 card
               // to it, as the Vmxnet and E1000 branches do for their types; every page that
               // reaches this point overwrites the shared value.
               CheckboxCookie.sOptVlance = mOptVlance;
            }
            else if (vedo is Vmomi.Vm.Device.VirtualVmxnetOption)
            {
               mOptVmxnet = vedo as Vmomi.Vm.Device.VirtualVmxnetOption;
               if (mOptVmxnet.WakeOnLanEnabled.Supported)
               {
                  anyWakeCapableNIC = true;
               }
               CheckboxCookie.sOptVmxnet = mOptVmxnet;
            }
            else if (vedo is Vmomi.Vm.Device.VirtualE1000Option)
            {
               mOptE1000 = vedo as Vmomi.Vm.Device.VirtualE1000Option;
               if (mOptE1000.WakeOnLanEnabled.Supported)
               {
                  anyWakeCapableNIC = true;
               }
               CheckboxCookie.sOptE1000 = mOptE1000;
            }
         }

         VpxDebug.Assert(mOptVlance != null, "backend-supplied options are missing vlance, tell Morgan");
         VpxDebug.Assert(mOptVmxnet != null, "backend-supplied options are missing vmxnet, tell Morgan");

         if (anyWakeCapableNIC)
         {
            return States.Full;
         }
         else
         {
            Utils.Log.Trace("OPPowerManagement: Environment shows neither NIC type supports wake-on-lan, hiding that part of the page.");
            return States.NoWake;
         }
      }

      /// <summary>
      /// Reads the standby action from the spec rather than from the radio buttons, so the summary
      /// is available even before the page is activated; only checkpoint counts as suspend.
      /// </summary>
      public override string GetSummary()
      {
         VpxDebug.Assert(mState != States.None, "Page summarized when it shouldn't be shown");
         Vmomi.Vm.DefaultPowerOpInfo.StandbyActionType sa;
         sa = ConfigHelpers.StandbyActionFromString(mCE.OutSpec.PowerOpInfo.StandbyAction);
         if (sa == Vmomi.Vm.DefaultPowerOpInfo.StandbyActionType.checkpoint)
         {
            return mSummarySuspend;
         }
         else
         {
            return mSummaryStandby;
         }
      }

      /// <summary>
      /// Loads the controls from the spec each time the page is shown. Editing needs the Settings
      /// privilege, and the standby radios are also disabled whenever the VM is not powered off,
      /// even with that privilege.
      /// </summary>
      public override void Activate(ListViewEx list, ListViewItem item)
      {
         VpxDebug.Assert(mState != States.None);

         base.Activate(list, item);

         Vmomi.Vm.DefaultPowerOpInfo.StandbyActionType sa;
         sa = ConfigHelpers.StandbyActionFromString(mCE.OutSpec.PowerOpInfo.StandbyAction);
         // Checkpoint maps to the suspend radio and every other action to the continue radio,
         // which OnActionChecked writes back as powerOnSuspend.
         bool isSuspend = (sa == Vmomi.Vm.DefaultPowerOpInfo.StandbyActionType.checkpoint);

         if (mState == States.NoWake)
         {
            grpFull.Visible = false;
            grpNoWake.Visible = true;

            radNoWakeSuspend.Checked = isSuspend;
            radNoWakeContinue.Checked = !isSuspend;

            grpNoWake.Enabled = mCE.Privileges.Settings;
            if (mCE.VMPowerState != Vmomi.VirtualMachine.PowerState.poweredOff)
            {
               radNoWakeSuspend.Enabled = false;
               radNoWakeContinue.Enabled = false;
            }
         }
         else
         {
            grpFull.Visible = true;
            grpNoWake.Visible = false;
            radFullSuspend.Checked = isSuspend;
            radFullContinue.Checked = !isSuspend;

            // Must run after the radios are set, because PopulateNics enables and checks adapter
            // boxes only when radFullContinue is checked.
            PopulateNics();

            grpFull.Enabled = mCE.Privileges.Settings;
            if (mCE.VMPowerState != Vmomi.VirtualMachine.PowerState.poweredOff)
            {
               radFullSuspend.Enabled = false;
               radFullContinue.Enabled = false;
            }
         }
         // The handlers ignore CheckedChanged events until this point, so the assignments above do
         // not write back to the spec.
         mIsActivated = true;
      }

      /// <summary>
      /// Stored in each adapter checkbox's Tag: the card, the option for its type taken from the
      /// statics filled by ExamineOptions, and whether that type supports wake-on-LAN, cached in
      /// supported. A card of a type other than the three matched leaves option null, which the
      /// assertion flags.
      /// </summary>
      protected class CheckboxCookie
      {
         public static Vmomi.Vm.Device.VirtualPCNet32Option sOptVlance;
         public static Vmomi.Vm.Device.VirtualVmxnetOption sOptVmxnet;
         public static Vmomi.Vm.Device.VirtualE1000Option sOptE1000;

         public Vmomi.Vm.Device.VirtualEthernetCard card;
         public Vmomi.Vm.Device.VirtualEthernetCardOption option;
         public bool supported;

         public CheckboxCookie(Vmomi.Vm.Device.VirtualEthernetCard c)
         {
            card = c;

            if (c is Vmomi.Vm.Device.VirtualPCNet32)
            {
               option = sOptVlance;
            }
            else if (c is Vmomi.Vm.Device.VirtualVmxnet)
            {
               option = sOptVmxnet;
            }
            else if (c is Vmomi.Vm.Device.VirtualE1000)
            {
               option = sOptE1000;
            }
            VpxDebug.Assert(option != null, "Ethernet card option is null! It's neither PCNet32 nor Vmxnet nor E1000");
            supported = option.WakeOnLanEnabled.Supported;
         }
      }

      /// <summary>
      /// Walks the device changes of the spec being built rather than the VM's current hardware, so
      /// adapters added in this editing session appear and ones marked for removal do not.
      /// </summary>
      protected void PopulateNics()
      {
         // Fill one box per adapter and hide the rest of the boxes. If we find
         // none, then say so.
         int i = 0;
         foreach (Vmomi.Vm.Device.VirtualDeviceSpec vds in mCE.OutSpec.DeviceChange)
         {
            if (vds.Operation_ != null &&
                vds.Operation_ == Vmomi.Vm.Device.VirtualDeviceSpec.Operation.remove)
                continue;

            if (!(vds.Device is Vmomi.Vm.Device.VirtualEthernetCard))
               continue;
            Vmomi.Vm.Device.VirtualEthernetCard card = vds.Device as Vmomi.Vm.Device.VirtualEthernetCard;

            CheckboxCookie ck = new CheckboxCookie(card);
            string msg;
            // A label "Network adapter 1" with backing device "VM Network" yields "Network adapter
            // 1 (VM Network)"; an adapter without a label starts from the NewNIC resource string
            // instead.
            if ((vds.Device.DeviceInfo != null) && (vds.Device.DeviceInfo.Label != String.Empty))
            {
               msg = vds.Device.DeviceInfo.Label;
            }
            else
            {
               msg = Resource.GetString("VMConfig.OPPowerManagement.NewNIC");
            }

            msg += " (";
            Vmomi.Vm.Device.VirtualDevice.DeviceBackingInfo db;
            db = vds.Device.Backing as Vmomi.Vm.Device.VirtualDevice.DeviceBackingInfo;
            VpxDebug.Assert(db != null);
            if (db != null)
            {
               msg += db.DeviceName;
            }
            msg += ")";

            mNICBoxes[i].Visible = true;
            mNICBoxes[i].Tag = ck;
            mNICBoxes[i].Text = msg;
            // A box is editable only if its adapter type supports wake-on-LAN, the continue action
            // is chosen and the VM is powered off; its check mark shows the card's stored flag
            // only under the first two of these conditions.
            mNICBoxes[i].Enabled = ck.supported && radFullContinue.Checked && (mCE.VMPowerState == Vmomi.VirtualMachine.PowerState.poweredOff);
            mNICBoxes[i].Checked = ck.supported && radFullContinue.Checked && ((bool)ck.card.WakeOnLanEnabled);
            i++;
         }

         // With no adapters, box 0 becomes a disabled message and counts as used, so the loop
         // below hides only boxes 1 to 3.
         if (i == 0)
         {
            mNICBoxes[0].Visible = true;
            mNICBoxes[0].Text = Resource.GetString("VMConfig.OPPowerManagement.NoNICSPresent");
            mNICBoxes[0].Enabled = false;
            mNICBoxes[0].Checked = false;
            i++;
         }

         while (i < 4)
         {
            mNICBoxes[i++].Visible = false;
         }
      }

      /// <summary>
      /// CheckedChanged fires for both radios of a pair when one is selected, and each call reads
      /// the current radios, so both calls store the same action. In Full mode it re-derives every
      /// visible adapter box: suspend disables and unchecks them all, while continue re-enables
      /// supported ones and restores each card's stored flag.
      /// </summary>
      private void OnActionChecked(object sender, EventArgs e)
      {
         if (mIsActivated)
         {
            bool isSuspend;
            if (grpFull.Visible)
            {
               isSuspend = radFullSuspend.Checked;
               foreach (CheckBox cb in mNICBoxes)
               {
                  if (!cb.Visible)
                  {
                     continue;
                  }

                  CheckboxCookie ck = cb.Tag as CheckboxCookie;
                  if (ck == null)
                  {
                     // A visible box without a cookie is the no-adapters placeholder from
                     // PopulateNics, so it is kept disabled.
                     cb.Enabled = false;
                     continue;
                  }

                  cb.Enabled = ck.supported && !isSuspend;
                  // Clearing mIsActivated stops OnNICChecked from writing this display-only change
                  // into the card, so choosing suspend leaves each card's WakeOnLanEnabled as it
                  // was.
                  mIsActivated = false;
                  cb.Checked = cb.Enabled && ((bool)ck.card.WakeOnLanEnabled);
                  mIsActivated = true;
               }
            }
            else
            {
               VpxDebug.Assert(grpNoWake.Visible);
               isSuspend = radNoWakeSuspend.Checked;
            }

            if (isSuspend)
            {
               // Suspend stores checkpoint and continue stores powerOnSuspend, both converted to
               // the server's string form.
               mCE.OutSpec.PowerOpInfo.StandbyAction = ConfigHelpers.StandbyActionToString(Vmomi.Vm.DefaultPowerOpInfo.StandbyActionType.checkpoint);
            }
            else
            {
               mCE.OutSpec.PowerOpInfo.StandbyAction = ConfigHelpers.StandbyActionToString(Vmomi.Vm.DefaultPowerOpInfo.StandbyActionType.powerOnSuspend);
            }
            // Refreshes this page's summary row, which GetSummary derives from the action just
            // stored.
            mCE.UpdateSummary(mList, mListItem);
         }
      }

      /// <summary>
      /// Copies a user's check into the card's WakeOnLanEnabled and reports the card to the editor
      /// through TouchDevice. Updates made by OnActionChecked never get here, because it clears
      /// mIsActivated around them.
      /// </summary>
      private void OnNICChecked(object sender, EventArgs e)
      {
         if (!mIsActivated)
         {
            return;
         }

         CheckBox cb = sender as CheckBox;
         VpxDebug.Assert(cb != null);

         CheckboxCookie ck = cb.Tag as CheckboxCookie;
         VpxDebug.Assert(ck != null);

         VpxDebug.Assert(cb.Visible);
         VpxDebug.Assert(cb.Enabled);

         ck.card.WakeOnLanEnabled = cb.Checked;
         mCE.TouchDevice(ck.card);
      }
   }
}
