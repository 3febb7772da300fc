/*
 * Edits the shares, reservation, expandable flag and limit of a node's CPU and memory allocation,
 * using two identical groups of controls built by CreateGroup. The caller sets Host and ResInfo
 * before the dialog loads. OnLoad calls RefreshForm, which bounds each group by the host's totals
 * and then copies the allocation into the controls with Fill. On OK the base class runs
 * ValidateForm, which rejects a limit below its reservation, and then ApplyChanges, which writes
 * the controls back into the same ResInfo objects with Store; nothing is sent to the host here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Vmomi;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Edits the CPU (MHz) and memory (MB) allocation of one node of the resources the host keeps
   /// for itself: the shares (low, normal, high or a custom number), the reservation, whether the
   /// reservation may grow, and the limit (or unlimited). The reservations go up to what the host
   /// has. The caller sends ResInfo to the host after OK.
   /// </summary>
   public class FormEditCpuResAlloc : FormPropertiesBase
   {
      #region Types

      /// <summary>The controls of one resource (CPU or memory).</summary>
      private class AllocationGroup
      {
         public GroupBox Group;
         public ComboBox Shares;
         public NumericUpDown SharesValue;
         public NumericUpDown Reservation;
         public CheckBox Expandable;
         public CheckBox Unlimited;
         public NumericUpDown Limit;
      }

      #endregion

      #region Fields

      /// <summary>
      /// This is the index of the Custom entry, the fourth item added in CreateGroup. The shares
      /// list index is cast directly to and from SharesInfo.Level, so the item order must match
      /// that enum's values.
      /// </summary>
      private const int CUSTOM_SHARES = 3;

      private AllocationGroup mCpu;
      private AllocationGroup mMemory;
      private HostSystem mHost;
      private Vmomi.Host.SystemResourceInfo mResInfo;

      #endregion

      #region Constructor

      public FormEditCpuResAlloc()
      {
         SuspendLayout();
         mCpu = CreateGroup(Resource.GetString("HostConfig.FormEditCpuResAlloc.CPU"),
                            Resource.GetString("HostConfig.FormEditCpuResAlloc.MHz"), 10);
         mMemory = CreateGroup(Resource.GetString("HostConfig.FormEditCpuResAlloc.Memory"),
                               Resource.GetString("HostConfig.FormEditCpuResAlloc.MB"), 190);
         ClientSize = new Size(380, 410);
         Text = Resource.GetString("HostConfig.FormEditCpuResAlloc.Title");
         Name = "FormEditCpuResAlloc";
         ResumeLayout(false);
         mHelpID = (int)HelpIDs.IDH_RSRC_CPU;
      }

      /// <summary>
      /// Builds one group box at the given top. The CPU group starts at 10 and the memory group at
      /// 190, each 170 high, so the memory group ends at 360, above the base class's buttons at 410
      /// - 10 - 23 = 377.
      /// </summary>
      private AllocationGroup CreateGroup(string caption, string units, int top)
      {
         AllocationGroup g = new AllocationGroup();
         g.Group = new GroupBox();
         g.Group.Text = caption;
         g.Group.Location = new Point(10, top);
         g.Group.Size = new Size(360, 170);

         AddLabel(g.Group, Resource.GetString("HostConfig.FormEditCpuResAlloc.Shares"), 24);
         g.Shares = new ComboBox();
         g.Shares.DropDownStyle = ComboBoxStyle.DropDownList;
         g.Shares.Location = new Point(120, 20);
         g.Shares.Size = new Size(110, 21);
         g.Shares.Items.Add(Resource.GetString("HostConfig.FormEditCpuResAlloc.Low"));
         g.Shares.Items.Add(Resource.GetString("HostConfig.FormEditCpuResAlloc.Normal"));
         g.Shares.Items.Add(Resource.GetString("HostConfig.FormEditCpuResAlloc.High"));
         g.Shares.Items.Add(Resource.GetString("HostConfig.FormEditCpuResAlloc.Custom"));
         // The handler reads g.SharesValue only when the selection changes, after the spin below
         // exists. The custom number is editable only while Custom is chosen.
         g.Shares.SelectedIndexChanged += delegate { g.SharesValue.Enabled = g.Shares.SelectedIndex == CUSTOM_SHARES; };
         g.Group.Controls.Add(g.Shares);

         g.SharesValue = new NumericUpDown();
         g.SharesValue.Location = new Point(240, 20);
         g.SharesValue.Size = new Size(100, 20);
         g.SharesValue.Minimum = 0;
         g.SharesValue.Maximum = 1000000;
         g.Group.Controls.Add(g.SharesValue);

         AddLabel(g.Group, Resource.GetString("HostConfig.FormEditCpuResAlloc.Reservation"), 56);
         g.Reservation = AddSpin(g.Group, units, 52);

         g.Expandable = new CheckBox();
         g.Expandable.Text = Resource.GetString("HostConfig.FormEditCpuResAlloc.Expandable");
         g.Expandable.Location = new Point(120, 80);
         g.Expandable.Size = new Size(230, 20);
         g.Group.Controls.Add(g.Expandable);

         AddLabel(g.Group, Resource.GetString("HostConfig.FormEditCpuResAlloc.Limit"), 112);
         g.Limit = AddSpin(g.Group, units, 108);

         g.Unlimited = new CheckBox();
         g.Unlimited.Text = Resource.GetString("HostConfig.FormEditCpuResAlloc.Unlimited");
         g.Unlimited.Location = new Point(120, 136);
         g.Unlimited.Size = new Size(230, 20);
         // Fill also sets Enabled directly, because this event fires only when the check state
         // actually changes.
         g.Unlimited.CheckedChanged += delegate { g.Limit.Enabled = !g.Unlimited.Checked; };
         g.Group.Controls.Add(g.Unlimited);

         Controls.Add(g.Group);
         return g;
      }

      private static void AddLabel(Control parent, string text, int top)
      {
         Label label = new Label();
         label.Text = text;
         label.Location = new Point(10, top);
         label.Size = new Size(105, 18);
         parent.Controls.Add(label);
      }

      private static NumericUpDown AddSpin(Control parent, string units, int top)
      {
         NumericUpDown spin = new NumericUpDown();
         spin.Location = new Point(120, top);
         spin.Size = new Size(110, 20);
         spin.Minimum = 0;
         spin.Maximum = int.MaxValue;
         parent.Controls.Add(spin);
         Label unitsLabel = new Label();
         unitsLabel.Text = units;
         unitsLabel.Location = new Point(236, top + 3);
         unitsLabel.Size = new Size(50, 18);
         parent.Controls.Add(unitsLabel);
         return spin;
      }

      #endregion

      #region Properties

      /// <summary>The host the resources belong to; it bounds the reservations.</summary>
      public HostSystem Host
      {
         get { return mHost; }
         set { mHost = value; }
      }

      /// <summary>The node edited; after OK it holds the new allocation.</summary>
      public Vmomi.Host.SystemResourceInfo ResInfo
      {
         get { return mResInfo; }
         set { mResInfo = value; }
      }

      #endregion

      #region Methods

      protected override void OnLoad(EventArgs e)
      {
         // RefreshForm runs before the base OnLoad places the buttons, so Host and ResInfo must be
         // set before the dialog is shown.
         RefreshForm();
         base.OnLoad(e);
      }

      protected override void RefreshForm()
      {
         // Without a host summary or hardware info, the bounds stay at int.MaxValue, the same as
         // the spins' starting maximum.
         long totalMhz = int.MaxValue;
         long totalMb = int.MaxValue;
         Vmomi.Host.Summary summary = mHost == null ? null : mHost.GetSummary();
         if (summary != null && summary.Hardware != null)
         {
            // The cast to long comes before the multiplication, so the product is computed in
            // long. For example, 2400 MHz times 8 cores gives 19200.
            totalMhz = (long)summary.Hardware.CpuMhz * summary.Hardware.NumCpuCores;
            // MemorySize is in bytes; 8589934592 bytes divided by 1048576 gives 8192 MB.
            totalMb = summary.Hardware.MemorySize / (1024 * 1024);
         }
         SetBounds(mCpu, totalMhz);
         SetBounds(mMemory, totalMb);

         // The bounds are set before this check, so they apply even when there is no allocation to
         // show.
         if (mResInfo == null || mResInfo.Config == null)
         {
            return;
         }
         Fill(mCpu, mResInfo.Config.CpuAllocation);
         Fill(mMemory, mResInfo.Config.MemoryAllocation);
      }

      private static void SetBounds(AllocationGroup g, long total)
      {
         g.Reservation.Maximum = total;
         g.Limit.Maximum = total;
      }

      private static void Fill(AllocationGroup g, ResourceAllocationInfo allocation)
      {
         if (allocation == null)
         {
            // A missing allocation disables its whole group. ValidateForm skips a disabled group,
            // and Store leaves that allocation null.
            g.Group.Enabled = false;
            return;
         }
         SharesInfo shares = allocation.Shares;
         // A node with no shares object shows as Normal, with a custom number of 0.
         g.Shares.SelectedIndex = shares == null ? (int)SharesInfo.Level.normal : (int)shares.Level_;
         g.SharesValue.Value = Clamp(g.SharesValue, shares == null ? 0 : shares.Shares);
         // Set directly because SelectedIndexChanged does not fire when the index is unchanged,
         // for example on a second refresh.
         g.SharesValue.Enabled = g.Shares.SelectedIndex == CUSTOM_SHARES;
         g.Reservation.Value = Clamp(g.Reservation, allocation.Reservation ?? 0);
         g.Expandable.Checked = allocation.ExpandableReservation ?? false;
         // A null or negative limit means unlimited, and Store writes -1 for it, so the two agree.
         // When unlimited, the disabled spin shows its maximum.
         bool unlimited = allocation.Limit == null || allocation.Limit.Value < 0;
         g.Unlimited.Checked = unlimited;
         g.Limit.Value = unlimited ? g.Limit.Maximum : Clamp(g.Limit, allocation.Limit.Value);
         g.Limit.Enabled = !unlimited;
      }

      /// <summary>
      /// Keeps a value inside the spin's range, because assigning a Value outside Minimum and
      /// Maximum throws. For example, 50000 against a maximum of 19200 gives 19200, and a negative
      /// value gives 0.
      /// </summary>
      private static decimal Clamp(NumericUpDown spin, long value)
      {
         return Math.Max(spin.Minimum, Math.Min(spin.Maximum, value));
      }

      protected override bool ValidateForm()
      {
         foreach (AllocationGroup g in new AllocationGroup[] { mCpu, mMemory })
         {
            // Only enabled groups with a set limit are checked. For example, a 2000 MHz
            // reservation with a 1000 MHz limit shows the error, focuses the limit and keeps the
            // dialog open.
            if (g.Group.Enabled && !g.Unlimited.Checked && g.Limit.Value < g.Reservation.Value)
            {
               VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("HostConfig.FormEditCpuResAlloc.LimitBelowReservation"),
                                                     Resource.GetString("Common.Util.Error"));
               g.Limit.Focus();
               return false;
            }
         }
         return true;
      }

      protected override void ApplyChanges()
      {
         if (mResInfo == null || mResInfo.Config == null)
         {
            return;
         }
         Store(mCpu, mResInfo.Config.CpuAllocation);
         Store(mMemory, mResInfo.Config.MemoryAllocation);
      }

      private static void Store(AllocationGroup g, ResourceAllocationInfo allocation)
      {
         if (allocation == null)
         {
            return;
         }
         if (allocation.Shares == null)
         {
            // A node without shares gets a new SharesInfo so the chosen level can be stored.
            allocation.Shares = new SharesInfo();
         }
         allocation.Shares.Level_ = (SharesInfo.Level)g.Shares.SelectedIndex;
         // The number is written only for Custom; for the other levels the existing Shares value
         // is left as it is.
         if (allocation.Shares.Level_ == SharesInfo.Level.custom)
         {
            allocation.Shares.Shares = (int)g.SharesValue.Value;
         }
         allocation.Reservation = (long)g.Reservation.Value;
         allocation.ExpandableReservation = g.Expandable.Checked;
         // Unlimited is stored as -1, which Fill reads back as unlimited.
         allocation.Limit = g.Unlimited.Checked ? -1 : (long)g.Limit.Value;
      }

      #endregion
   }
}
