/*
 * Fills a virtual machine's Summary tab from its summary, datastore and network properties.
 * ShowSummary writes fixed-keyed rows into the General, Resources and Notes sections, so each
 * refresh overwrites earlier rows. It calls base.ShowSummary inside the same suspended layout. The
 * Notes section ends with a link whose handler, OnEditNotes, opens EditNotesDlg on the current
 * annotation and saves an accepted text through UiCommands. Names joins entity names for the
 * datastore and network rows.
 */
using System;
using System.Text;

using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient
{
   /// <summary>
   /// The Summary tab of a virtual machine or template: its guest, hardware, state and host, the
   /// resources it uses, its datastores and networks, and its notes and custom attributes.
   /// </summary>
   public class SummaryView : SummaryViewBase
   {
      private SummarySection mGeneral;
      private SummarySection mResources;
      private SummarySection mNotes;

      public SummaryView()
      {
         Name = "SummaryView";
         mGeneral = AddSection(Resource.GetString("SummaryView.General"));
         mResources = AddSection(Resource.GetString("SummaryView.Resources"));
         mNotes = AddSection(Resource.GetString("SummaryView.Notes"));
         AddAnnotationsSection();
      }

      protected override PropertyPath[] Properties
      {
         get
         {
            // The summary, datastore and network paths cover everything ShowSummary reads itself.
            return new PropertyPath[] {
               VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary,
               VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Datastore,
               VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Network,
               new PropertyPath("customValue") };
         }
      }

      /// <summary>The text of a power state.</summary>
      internal static string PowerStateText(Vmomi.VirtualMachine.PowerState state)
      {
         // Only poweredOn and suspended have their own text; poweredOff and any other value read
         // as powered off.
         switch (state)
         {
            case Vmomi.VirtualMachine.PowerState.poweredOn:
               return Resource.GetString("SummaryView.PowerState.poweredOn");
            case Vmomi.VirtualMachine.PowerState.suspended:
               return Resource.GetString("SummaryView.PowerState.suspended");
            default:
               return Resource.GetString("SummaryView.PowerState.poweredOff");
         }
      }

      private static string Unknown
      {
         // Shown where a guest name, CPU count, memory size, tools status or host is missing; the
         // IP and DNS rows show empty text instead.
         get { return Resource.GetString("vpxClient.SummaryView.Unknown"); }
      }

      protected override void ShowSummary()
      {
         Vmomi.VirtualMachine vm = mManagedObject as Vmomi.VirtualMachine;
         Vmomi.Vm.Summary summary = vm == null ? null : vm.GetSummary();
         // No machine or no summary returns before SuspendLayout, leaving the rows as they were.
         if (summary == null)
         {
            return;
         }
         SuspendLayout();

         // General
         string guestOS = summary.Config.GuestFullName;
         // The name the guest reports wins over the configured one whenever it is present.
         if (summary.Guest != null && summary.Guest.GuestFullName != null)
         {
            guestOS = summary.Guest.GuestFullName;
         }
         // Null or empty text falls back to Unknown; anything else goes through
         // PrettyPrintGuestOS.
         mGeneral.SetText("guest", Resource.GetString("SummaryView.GuestOS"),
            string.IsNullOrEmpty(guestOS) ? Unknown : VpxClientCommon.Util.Inventory.PrettyPrintGuestOS(guestOS));
         mGeneral.SetText("cpu", Resource.GetString("SummaryView.CPU"),
            summary.Config.NumCpu == null ? Unknown
               : string.Format(Resource.GetString("SummaryView.CPUCount"), summary.Config.NumCpu));
         mGeneral.SetText("memory", Resource.GetString("SummaryView.Memory"),
            summary.Config.MemorySizeMB == null ? Unknown
               : string.Format(Resource.GetString("SummaryView.MemoryMB"), summary.Config.MemorySizeMB));
         // The status value becomes the end of the resource key, so each status needs its own
         // string.
         mGeneral.SetText("tools", Resource.GetString("SummaryView.Tools"),
            summary.Guest == null || summary.Guest.ToolsStatus == null ? Unknown
               : Resource.GetString("SummaryView.ToolsStatus." + summary.Guest.ToolsStatus));
         mGeneral.SetText("ip", Resource.GetString("SummaryView.IPAddress"),
            summary.Guest == null || summary.Guest.IpAddress == null ? "" : summary.Guest.IpAddress);
         mGeneral.SetText("dns", Resource.GetString("SummaryView.DNSName"),
            summary.Guest == null || summary.Guest.HostName == null ? "" : summary.Guest.HostName);
         // A template shows as Template whatever its power state.
         mGeneral.SetText("state", Resource.GetString("SummaryView.State"),
            summary.Config.Template ? Resource.GetString("SummaryView.Template") : PowerStateText(summary.Runtime.PowerState));
         string uptime = "";
         // Without a boot time the row is still set, to empty text, so an uptime from an earlier
         // refresh does not stay.
         if (summary.Runtime.BootTime != null)
         {
            uptime = Helper.GetUpTime((DateTime)summary.Runtime.BootTime);
         }
         mGeneral.SetText("uptime", Resource.GetString("SummaryView.Uptime"), uptime);
         mGeneral.SetText("host", Resource.GetString("SummaryView.Host"),
            summary.Runtime.Host == null ? Unknown : summary.Runtime.Host.GetName());

         // Resources
         int cpuUsage = summary.QuickStats_.OverallCpuUsage ?? 0;
         // Missing quick stats count as 0 rather than Unknown.
         int hostMemory = summary.QuickStats_.HostMemoryUsage ?? 0;
         int guestMemory = summary.QuickStats_.GuestMemoryUsage ?? 0;
         mResources.SetText("cpu", Resource.GetString("SummaryView.ConsumedCPU"),
            string.Format(Resource.GetString("SummaryView.MHz"), cpuUsage));
         mResources.SetText("hostMemory", Resource.GetString("SummaryView.ConsumedMemory"),
            string.Format(Resource.GetString("SummaryView.MemoryMB"), hostMemory));
         mResources.SetText("guestMemory", Resource.GetString("SummaryView.ActiveGuestMemory"),
            string.Format(Resource.GetString("SummaryView.MemoryMB"), guestMemory));
         // Without storage data the row is not written, so it keeps any earlier value.
         if (summary.Storage != null)
         {
            mResources.SetText("storage", Resource.GetString("SummaryView.ProvisionedStorage"),
               Format.Storage(summary.Storage.Committed, 2, "", null, "B", 1024));
         }
         mResources.SetText("datastores", Resource.GetString("SummaryView.Datastores"), Names(vm.GetDatastore()));
         mResources.SetText("networks", Resource.GetString("SummaryView.Networks"), Names(vm.GetNetwork()));

         // Notes
         mNotes.SetText("notes", Resource.GetString("SummaryView.NotesCaption"), summary.Config.Annotation ?? "");
         // Set on every refresh; SummarySection reuses the link and removes the handler before
         // adding it, so one click never runs it twice.
         mNotes.SetLink("edit", "", Resource.GetString("SummaryView.EditNotes"), new EventHandler(OnEditNotes));

         base.ShowSummary();
         ResumeLayout(true);
      }

      /// <summary>The names of the entities, one per line.</summary>
      internal static string Names(System.Collections.IEnumerable entities)
      {
         // A newline goes before every name but the first: three entities give three lines with no
         // trailing break, and none gives empty text. The foreach casts each item to
         // ManagedEntity.
         StringBuilder names = new StringBuilder();
         foreach (Vmomi.ManagedEntity entity in entities)
         {
            if (names.Length > 0)
            {
               names.Append(Environment.NewLine);
            }
            names.Append(entity.GetName());
         }
         return names.ToString();
      }

      /// <summary>Edits the notes of the machine; new notes are saved on the server.</summary>
      private void OnEditNotes(object sender, EventArgs e)
      {
         Vmomi.VirtualMachine vm = mManagedObject as Vmomi.VirtualMachine;
         // A machine without configuration gets no dialog.
         if (vm == null || vm.GetConfig() == null)
         {
            return;
         }
         // The dialog starts from the current annotation, or empty text, and is disposed when
         // done.
         using (EditNotesDlg dlg = new EditNotesDlg(vm.GetConfig().Annotation ?? ""))
         {
            // Only OK saves; this method leaves the Notes row as it is.
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
               UiCommands.VirtualMachine.EditAnnotation(vm, dlg.NotesText);
            }
         }
      }
   }
}
