using System;
using System.ComponentModel;
using System.Windows.Forms;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using Vmomi.Alarm;

using EvteTo.CustomControls;

using VmomiSupport;
using VpxClient.Common;

namespace VpxClient
{
   /// <summary>
   /// This list control displays the alarms that have triggered (yellow or red) on an object and
   /// the objects below it: the object, the status, the alarm, where the alarm is defined and when
   /// the status was reached.
   /// </summary>
   public class AlarmTriggerList : AlarmListBase
   {
      #region Columns

      private const int ObjectColumn = 0;
      private const int StatusColumn = 1;
      private const int NameColumn = 2;
      private const int DefinedInColumn = 3;
      private const int TriggerColumn = 4;

      #endregion

      private VpxClientCommon.CollectionScope mScope;

      public AlarmTriggerList()
      {
      }

      /// <summary>
      /// What the list collects; TriggeredAlarms for the list of every triggered alarm of the
      /// inventory that the status pane shows at the inventory root. Either way the list shows
      /// the triggered alarm states of its object, which cover everything below it.
      /// </summary>
      [Browsable(false)]
      public VpxClientCommon.CollectionScope Scope
      {
         get { return mScope; }
         set { mScope = value; }
      }

      protected override Vmomi.Core.PropertyCollector.PropertySpecArray PropertySpecs
      {
         get
         {
            return PropertyCollectorOps.ToPropSpecs(
                    MetaTypes.Vmomi.ManagedEntity.PropertyPath.TriggeredAlarmState);
         }
      }

      protected override void CreateSubItemsFor(ListViewItem item)
      {
         AddTextSubItem(item, "object", ObjectColumn, "");
         AddTextSubItem(item, "status", StatusColumn, "");
         AddTextSubItem(item, "name", NameColumn, "");
         AddTextSubItem(item, "definedIn", DefinedInColumn, "");
         AddTextSubItem(item, "trigger", TriggerColumn, "");
      }

      protected override void UpdateItemData(ListViewItem item, AlarmInfo alarmInfo, AlarmState alarmState)
      {
         ((AlarmItemInfo)item.Tag).AlarmInfo = alarmInfo;

         // The object the alarm triggered on, with the icon of its kind and state.
         TextObject tobj = GetObject(item.SubItems[ObjectColumn]) as TextObject;
         tobj.TextList[0] = Globals.Vmomi.Service.Inventory.GetName(alarmState.Entity);
         item.SubItems[ObjectColumn].Text = tobj.TextList[0];
         tobj.ImageIndex = (int)GetObjectImageIndex(alarmState.Entity);
         tobj.LinkLabelText = alarmState.Entity.Suid;
         tobj.Invalidate();

         // The status picks the image of its color: gray, green, yellow, red.
         tobj = GetObject(item.SubItems[StatusColumn]) as TextObject;
         tobj.TextList[0] = TypeOps.ServerGivenEnumName(alarmState.OverallStatus);
         item.SubItems[StatusColumn].Text = tobj.TextList[0];
         tobj.ImageIndex = (int)alarmState.OverallStatus;
         tobj.Invalidate();

         tobj = GetObject(item.SubItems[NameColumn]) as TextObject;
         tobj.TextList[0] = alarmInfo.Name;
         item.SubItems[NameColumn].Text = tobj.TextList[0];
         tobj.ImageIndex = alarmInfo.Enabled ? 0 : 1;
         tobj.Invalidate();

         // Alarms defined on another object link to it.
         tobj = GetObject(item.SubItems[DefinedInColumn]) as TextObject;
         string inventoryName = Globals.Vmomi.Service.Inventory.GetName(alarmInfo.Entity);
         if (!String.IsNullOrEmpty(inventoryName))
         {
            tobj.TextList[0] = inventoryName;
            item.SubItems[DefinedInColumn].Text = tobj.TextList[0];
            tobj.LinkLabelText = alarmInfo.Entity.Suid;
            tobj.ImageIndex = -1;
         }
         tobj.Invalidate();

         tobj = GetObject(item.SubItems[TriggerColumn]) as TextObject;
         tobj.TextList[0] = alarmState.Time.ToString();
         item.SubItems[TriggerColumn].Text = tobj.TextList[0];
         tobj.Invalidate();
      }

      /// <summary>
      /// The icon of a host or virtual machine by its state, in the order AlarmTriggerView adds
      /// them; -1 (no icon) for any other object.
      /// </summary>
      private static HostVMImageIndex GetObjectImageIndex(Vmomi.ManagedEntity entity)
      {
         InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(entity);
         HostSystemNode hostNode = node as HostSystemNode;
         if (hostNode != null)
         {
            if (hostNode.ConnectionState != Vmomi.HostSystem.ConnectionState.connected)
               return HostVMImageIndex.HostDisconnected;
            if (hostNode.InMaintenanceMode)
               return HostVMImageIndex.HostMaintanenceMode;
            return HostVMImageIndex.Host;
         }
         VirtualMachineNode vmNode = node as VirtualMachineNode;
         if (vmNode != null)
         {
            if (vmNode.IsTemplate)
               return HostVMImageIndex.VirtualMachineTemplate;
            if (vmNode.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn)
               return HostVMImageIndex.VirtualMachineOn;
            return HostVMImageIndex.VirtualMachine;
         }
         return (HostVMImageIndex)(-1);
      }

      /// <summary>
      /// The object goes to the alarms of the object, "defined in" to the alarms defined there;
      /// an object no longer in the inventory disables the link.
      /// </summary>
      protected override void OnLinkLabelClicked(LinkObject linkObject)
      {
         ManagedObject obj = Globals.Vmomi.Service.Inventory.GetObjectFromSuid(linkObject.LinkLabelText);
         if (obj == null)
         {
            linkObject.Disabled = true;
            return;
         }

         string subitemTag = (string)((ColumnHeaderEx)linkObject.Tag).Tag;
         if (subitemTag == "definedIn")
         {
            Globals.TheApp.NavigateTo(obj, ViewID.AlarmMgrView, ViewID.MoRelatedAlarmsView);
         }
         else if (subitemTag == "object")
         {
            Globals.TheApp.NavigateTo(obj, ViewID.Alarms, ViewID.TriggeredAlarms);
         }
      }
   }
}
