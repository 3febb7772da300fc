/*
 * Shows the host's total memory and lets the user set the memory reserved for virtual machines, in
 * whole MB within the host's range, together with the swap policy. RefreshForm turns the byte
 * values of the reservation info into MB. ApplyChanges sends the memory manager a spec holding
 * only the changed fields, and keeps the dialog open when that call throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The memory a host keeps for its virtual machines (in MB, within the host's range) and how
   /// the machines may swap: none, some or most of their memory.
   /// </summary>
   public class FormVirtualMachineReservedMemory : FormPropertiesBase
   {
      #region Fields

      /// <summary>
      /// Bytes per MB: the reservation info holds bytes while the spin box holds MB.
      /// </summary>
      private const long MB = 1024 * 1024;

      private Label mLabelTotal;
      private Label mLabelReserved;
      private NumericUpDown mReservedMb;
      private GroupBox mGroupPolicy;
      private RadioButton mRadioSwapNone;
      private RadioButton mRadioSwapSome;
      private RadioButton mRadioSwapMost;

      private Vmomi.Host.MemoryManagerSystem mMemoryManager;
      private Vmomi.Host.MemoryManagerSystem.VirtualMachineReservationInfo mInfo;
      private long mTotalMemory;

      #endregion

      #region Constructor

      public FormVirtualMachineReservedMemory(Vmomi.Host.MemoryManagerSystem memoryManager, long totalMemory,
                                              Vmomi.Host.MemoryManagerSystem.VirtualMachineReservationInfo info)
      {
         mMemoryManager = memoryManager;
         mTotalMemory = totalMemory;
         mInfo = info;
         InitializeComponent();
         mHelpID = 1160;
         DialogsDisplayParams.SetDialogDisplayParams(this);
         RefreshForm();
      }

      private void InitializeComponent()
      {
         mLabelTotal = new Label();
         mLabelReserved = new Label();
         mReservedMb = new NumericUpDown();
         mGroupPolicy = new GroupBox();
         mRadioSwapNone = new RadioButton();
         mRadioSwapSome = new RadioButton();
         mRadioSwapMost = new RadioButton();
         ((System.ComponentModel.ISupportInitialize)mReservedMb).BeginInit();
         SuspendLayout();

         mLabelTotal.Location = new Point(12, 12);
         mLabelTotal.Size = new Size(356, 18);
         mLabelTotal.Name = "mLabelTotal";

         mLabelReserved.Location = new Point(12, 42);
         mLabelReserved.Size = new Size(200, 18);
         mLabelReserved.Text = Resource.GetString("HostConfig.FormVirtualMachineReservedMemory.Reserved");
         mLabelReserved.Name = "mLabelReserved";

         mReservedMb.Location = new Point(216, 40);
         mReservedMb.Size = new Size(90, 20);
         mReservedMb.Name = "mReservedMb";

         mRadioSwapNone.Location = new Point(12, 20);
         mRadioSwapNone.Size = new Size(330, 20);
         mRadioSwapNone.Text = Resource.GetString("AllocationPolicy.SwapNone");
         mRadioSwapSome.Location = new Point(12, 42);
         mRadioSwapSome.Size = new Size(330, 20);
         mRadioSwapSome.Text = Resource.GetString("AllocationPolicy.SwapSome");
         mRadioSwapMost.Location = new Point(12, 64);
         mRadioSwapMost.Size = new Size(330, 20);
         mRadioSwapMost.Text = Resource.GetString("AllocationPolicy.SwapMost");

         mGroupPolicy.Location = new Point(12, 72);
         mGroupPolicy.Size = new Size(356, 94);
         mGroupPolicy.Text = Resource.GetString("HostConfig.Memory.AllocationPolicy");
         mGroupPolicy.Controls.Add(mRadioSwapNone);
         mGroupPolicy.Controls.Add(mRadioSwapSome);
         mGroupPolicy.Controls.Add(mRadioSwapMost);

         ClientSize = new Size(380, 216);
         Controls.Add(mLabelTotal);
         Controls.Add(mLabelReserved);
         Controls.Add(mReservedMb);
         Controls.Add(mGroupPolicy);
         Text = Resource.GetString("HostConfig.FormVirtualMachineReservedMemory.Title");
         Name = "FormVirtualMachineReservedMemory";
         ((System.ComponentModel.ISupportInitialize)mReservedMb).EndInit();
         ResumeLayout(false);
      }

      #endregion

      #region Data

      protected override void RefreshForm()
      {
         mLabelTotal.Text = string.Format(Resource.GetString("HostConfig.FormMemory.Total"),
                                          Format.Storage(mTotalMemory, 1, null, "m", "B", 1024));
         if (mInfo == null)
         {
            return;
         }
         mReservedMb.Minimum = mInfo.VirtualMachineMin / MB;
         // Math.Max keeps Maximum at or above Minimum even when the reported maximum is below the
         // minimum.
         mReservedMb.Maximum = Math.Max(mInfo.VirtualMachineMin, mInfo.VirtualMachineMax) / MB;
         // The current reserve is clamped into the range, so 3072 MB with limits 512 to 2048 shows
         // 2048; integer division drops any part of an MB.
         mReservedMb.Value = Math.Max(mReservedMb.Minimum, Math.Min(mReservedMb.Maximum, mInfo.VirtualMachineReserved / MB));
         // A policy other than these three names leaves every radio button unchecked, and
         // SelectedPolicy then returns null.
         mRadioSwapNone.Checked = mInfo.AllocationPolicy_ == "swapNone";
         mRadioSwapSome.Checked = mInfo.AllocationPolicy_ == "swapSome";
         mRadioSwapMost.Checked = mInfo.AllocationPolicy_ == "swapMost";
      }

      private string SelectedPolicy
      {
         get
         {
            return mRadioSwapNone.Checked ? "swapNone" : mRadioSwapSome.Checked ? "swapSome" : mRadioSwapMost.Checked ? "swapMost" : null;
         }
      }

      protected override void ApplyChanges()
      {
         if (mInfo == null)
         {
            return;
         }
         Vmomi.Host.MemoryManagerSystem.VirtualMachineReservationSpec spec = new Vmomi.Host.MemoryManagerSystem.VirtualMachineReservationSpec();
         // Each field is set only when it differs from the info; a spec with neither field set
         // means nothing changed, and no call is made.
         if ((long)mReservedMb.Value * MB != mInfo.VirtualMachineReserved)
         {
            spec.VirtualMachineReserved = (long)mReservedMb.Value * MB;
         }
         if (SelectedPolicy != mInfo.AllocationPolicy_)
         {
            spec.AllocationPolicy_ = SelectedPolicy;
         }
         if (spec.VirtualMachineReserved == null && spec.AllocationPolicy_ == null)
         {
            return;
         }
         try
         {
            mMemoryManager.ReconfigureVirtualMachineReservation(spec);
         }
         catch (Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
            // In Windows Forms a DialogResult of None keeps the modal dialog open, so the user can
            // correct the values.
            DialogResult = DialogResult.None;
         }
      }

      #endregion
   }
}
