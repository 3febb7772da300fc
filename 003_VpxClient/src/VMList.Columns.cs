using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;

namespace VpxClient
{
   /// <summary>
   /// The columns and menu items of the virtual machine list, and the texts and images its
   /// cells take from a machine's summary.
   /// </summary>
   public partial class VMList
   {
      #region Enums

      /// <summary>
      /// Each value is the subitem index, so the order here must match the order of the columns
      /// VMView adds to the list.
      /// </summary>
      private enum ColumnNames
      {
         Name = 0,
         PowerState = 1,
         Status = 2,
         Host = 3,
         CPU = 4,
         Memory = 5,
         GuestMemory = 6,
         GuestOS = 7,
         MemorySize = 8,
         NumCpu = 9,
         NumEthernetCards = 10,
         UptimeSeconds = 11,
         GuestIPAddress = 12,
         ToolsStatus = 13,
         GuestHostName = 14,
         UUID = 15,
         Notes = 16
      }

      /// <summary>
      /// Which machines the list shows: the machines, the templates, or both.
      /// </summary>
      public enum Showing
      {
         VMs,
         Templates,
         VMsAndTemplates
      }

      /// <summary>
      /// The index of the item in the list's empty-area menu; New Virtual Machine is first.
      /// </summary>
      private enum ContextMenuOptions
      {
         NewVM = 0
      }

      /// <summary>
      /// The indexes of the show items in the empty-area menu: they follow New Virtual Machine
      /// and the separator after it.
      /// </summary>
      private enum VMListContextMenuOptions
      {
         ShowVMs = 2,
         ShowTemplates = 3,
         ShowVMsAndTemplates = 4
      }

      #endregion

      #region Cells

      /// <summary>The text of the state of a machine's tools.</summary>
      private string PrettyPrint(Vmomi.Vm.GuestInfo.ToolsStatus? status)
      {
         return status == null ? string.Empty : Resource.GetString("SummaryView.ToolsStatus." + status.Value.ToString());
      }

      #endregion
   }
}
