/*
 * Edits the snapshot flags in the editor's output spec: whether snapshots are disabled and what
 * happens to snapshot state when the VM powers off. Activate loads the checkbox and the three
 * radios from mCE.OutSpec.Flags with mIsActivated cleared, and the CheckedChanged handlers write
 * user changes back and refresh the page's summary row. InterpretPowerOffBehavior turns the stored
 * string into one of three enum values, and both GetSummary and Activate go through it.
 */
using System;
using System.Windows.Forms;


using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using VpxClient.Common;
using VpxClient.Common.Controls;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;


namespace VpxClient.VMConfig
{
   public partial class OPSnapshot : GenericPage
   {
      /// <summary>
      /// Localized summary strings; GetSummary picks mSummaryDisabled ahead of the three power-off
      /// texts.
      /// </summary>
      protected string mSummaryDisabled;
      protected string mSummaryNormal;
      protected string mSummaryRevert;
      protected string mSummaryAsk;

      public OPSnapshot()
      {
         InitializeComponent();
      }

      public OPSnapshot(ConfigEditor ce)
         : base(ce)
      {
         InitializeComponent();
         mName = Resource.GetString("CfgEdit.OPSnapshot.Title");
         mSummaryDisabled = Resource.GetString("CfgEdit.OPSnapshot.SummaryDisabled");
         mSummaryNormal = Resource.GetString("CfgEdit.OPSnapshot.SummaryNormal");
         mSummaryRevert = Resource.GetString("CfgEdit.OPSnapshot.SummaryRevert");
         mSummaryAsk = Resource.GetString("CfgEdit.OPSnapshot.SummaryAsk");
         mHelpID = 1100;
      }

      #region GenericPage impl

      /// <summary>
      /// Comparing with true means any other value of SnapshotDisabled falls through to the
      /// power-off behaviour. InterpretPowerOffBehavior only returns the three handled values, so
      /// the default branch is not reached.
      /// </summary>
      public override string GetSummary()
      {
         if (mCE.OutSpec.Flags.SnapshotDisabled == true)
            return this.mSummaryDisabled;

         Vmomi.Vm.FlagInfo.PowerOffBehavior pob;
         pob = InterpretPowerOffBehavior();

         switch (pob)
         {
            case Vmomi.Vm.FlagInfo.PowerOffBehavior.powerOff:
               return this.mSummaryNormal;
            case Vmomi.Vm.FlagInfo.PowerOffBehavior.revert:
               return this.mSummaryRevert;
            case Vmomi.Vm.FlagInfo.PowerOffBehavior.prompt:
               return this.mSummaryAsk;
            default:
               VpxDebug.Assert(false, "Shouldn't get here, bad PowerOffBehavior");
               return String.Empty;
         }
      }

      public override void Activate(ListViewEx list, ListViewItem item)
      {
         base.Activate(list, item);

         // Cleared so that setting the checkbox and radios below does not trigger writes to the
         // spec; it is set again at the end.
         mIsActivated = false;
         mChkDisable.Checked = mCE.OutSpec.Flags.SnapshotDisabled == true;

         /*
          * UI Decision: disabling "disable" if snapshots exist.
          * It's a bit draconian, but it's better than simply leaving users
          * without their existing snapshots.
          */
         mChkDisable.Enabled = true;
         // The checkbox is locked only when a VM exists and has at least one root snapshot; with
         // no VM or no snapshot info it stays enabled.
         if (mCE.VM != null)
         {
            Vmomi.Vm.SnapshotInfo si = mCE.VM.GetSnapshot();
            if (si != null && si.RootSnapshotList != null && si.RootSnapshotList.Count > 0)
               mChkDisable.Enabled = false;
         }
         // The power-off choice only matters while snapshots are enabled, so its group follows the
         // checkbox here, and OnDisableChanged keeps the two in step afterwards.
         mGrpPowerSnap.Enabled = !mChkDisable.Checked;

         Vmomi.Vm.FlagInfo.PowerOffBehavior pob;
         pob = InterpretPowerOffBehavior();

         switch (pob)
         {
            case Vmomi.Vm.FlagInfo.PowerOffBehavior.powerOff:
               mRadNothing.Checked = true; break;
            case Vmomi.Vm.FlagInfo.PowerOffBehavior.revert:
               mRadRevert.Checked = true; break;
            case Vmomi.Vm.FlagInfo.PowerOffBehavior.prompt:
               mRadAsk.Checked = true; break;
            default: 
               VpxDebug.Assert(false, "OPSnapshot: Unexpected PowerOffBehavior value");
               break;
         }
         mIsActivated = true;
      }

      /// <summary>
      /// Adds nothing to the base class behaviour.
      /// </summary>
      public override bool Deactivate()
      {
         return base.Deactivate();
      }

      #endregion

      /// <summary>
      /// Compares the stored string case-insensitively with the server names of powerOff, revert
      /// and prompt, in that order; a value matching none falls back to powerOff after a debug
      /// assertion.
      /// </summary>
      protected Vmomi.Vm.FlagInfo.PowerOffBehavior InterpretPowerOffBehavior()
      {
         if (String.Compare(mCE.OutSpec.Flags.SnapshotPowerOffBehavior,
                            TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.PowerOffBehavior.powerOff),
                            true) == 0)
            return Vmomi.Vm.FlagInfo.PowerOffBehavior.powerOff;
         else if (String.Compare(mCE.OutSpec.Flags.SnapshotPowerOffBehavior,
                                 TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.PowerOffBehavior.revert),
                                 true) == 0)
            return Vmomi.Vm.FlagInfo.PowerOffBehavior.revert;
         else if (String.Compare(mCE.OutSpec.Flags.SnapshotPowerOffBehavior,
                                 TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.PowerOffBehavior.prompt),
                                 true) == 0)
            return Vmomi.Vm.FlagInfo.PowerOffBehavior.prompt;
         else
            VpxDebug.Assert(false, "Snapshot PowerOffBehavior doesn't match any known value, assuming PowerOff");
         return Vmomi.Vm.FlagInfo.PowerOffBehavior.powerOff;
      }

      private void OnDisableChanged(object sender, EventArgs e)
      {
         if (mIsActivated)
         {
            if (mChkDisable.Checked)
            {
               mCE.OutSpec.Flags.SnapshotDisabled = true;
               mGrpPowerSnap.Enabled = false;
            }
            else
            {
               mCE.OutSpec.Flags.SnapshotDisabled = false;
               mGrpPowerSnap.Enabled = true;
            }
            mCE.UpdateSummary(mList, mListItem);
         }
      }

      private void OnPoweroffChanged(object sender, EventArgs e)
      {
         // Selecting a radio raises CheckedChanged on both the one losing and the one gaining the
         // check; acting only for the gaining one writes the spec once per switch.
         if (mIsActivated && ((RadioButton)sender).Checked)
         {
            if (mRadNothing.Checked)
            {
               mCE.OutSpec.Flags.SnapshotPowerOffBehavior =
                  TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.PowerOffBehavior.powerOff);
            }
            else if (mRadRevert.Checked)
            {
               mCE.OutSpec.Flags.SnapshotPowerOffBehavior =
                  TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.PowerOffBehavior.revert);
            }
            else if (mRadAsk.Checked)
            {
               mCE.OutSpec.Flags.SnapshotPowerOffBehavior =
                  TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.PowerOffBehavior.prompt);
            }
            mCE.UpdateSummary(mList, mListItem);
         }
      }
   }
}
