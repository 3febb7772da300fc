/*
 * List control showing host USB devices in two columns: description and connection state. Bind
 * takes the ISingleSelection to display, fills the list view from it and marks the item that is
 * already selected. Afterwards, every list-view selection change is written back into that same
 * selection object, which is how the page and the builder learn the user's choice. Each row keeps
 * its UsbInfo in Tag, so writing back needs no lookup.
 */
namespace VpxClient.VMConfig.HWzInternals.UsbDevice
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using VpxClient.Common.Localization;
   using VpxClient.Common.ControlBinding;

   public class UserControlUsbDeviceList : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Resource key for the text shown in the connection column when a device has no Summary.
      /// </summary>
      private const string    TEXT_AVAILABLE = "UsbDevice.UserControlUsbDeviceList.available";
      private System.ComponentModel.IContainer components;
      private EvteTo.CustomControls.ListViewEx mListViewEx;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExDevice;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnHeaderExConnection;
      /// <summary>
      /// Placeholder selection that is used until Bind replaces it.
      /// </summary>
      private ISingleSelection mUsbInfos = new SimpleSingleSelection(typeof(Vmomi.Vm.UsbInfo));

      public UserControlUsbDeviceList()
      {
         InitializeComponent();
      }

      public void Bind(ISingleSelection usbInfos)
      {
         mUsbInfos = usbInfos;
         CreateListViewItems();
      }

      private void CreateListViewItems()
      {
         if (null != mUsbInfos)
         {
            Vmomi.Vm.UsbInfo selectedUsbInfo =
               mUsbInfos.SelectedItem as  Vmomi.Vm.UsbInfo;
            foreach (object item in mUsbInfos)
            {
               Vmomi.Vm.UsbInfo usbInfo = item as  Vmomi.Vm.UsbInfo;

               ListViewItem lvi = CreateListViewItem(usbInfo);
               mListViewEx.Items.Add(lvi);
               // Compares references, so a row is marked only if it holds the very object the
               // selection reports.
               if (selectedUsbInfo == usbInfo)
               {
                  lvi.Selected = true;
               }
            }
         }
      }

      private ListViewItem CreateListViewItem(Vmomi.Vm.UsbInfo usbInfo)
      {
         string desc = String.Empty;
         if (null != usbInfo)
         {
            desc = usbInfo.Description;
         }
         string conn = String.Empty;
         // With no Summary, the device shows as available. With a Summary, the column shows its
         // Config's Name, or stays empty when Config or Name is null.
         if (null == usbInfo.Summary)
         {
            conn = Resource.GetString(TEXT_AVAILABLE);
         }
         else if (null != usbInfo.Summary.Config && null != usbInfo.Summary.Config.Name)
         {
            conn = usbInfo.Summary.Config.Name;
         }

         // Tag holds the UsbInfo so UpdateSelectedItem can map a selected row back to its device.
         return new ListViewItem()
         {
            Text = desc,
            SubItems = { conn },
            Tag = usbInfo,
         };
      }

      private void UpdateSelectedItem()
      {
         Vmomi.Vm.UsbInfo selectedUsbInfo = null;

         // Any count other than exactly one selected row, including zero, sets the shared
         // selection to null.
         if (1 == mListViewEx.SelectedItems.Count)
         {
            selectedUsbInfo = mListViewEx.SelectedItems[0].Tag as Vmomi.Vm.UsbInfo;
         }

         // Writing here raises the selection's change notification, which the page uses to update
         // its Next button.
         mUsbInfos.SelectedItem = selectedUsbInfo;
      }

      private void mListViewEx_SelectedIndexChanged(object sender, EventArgs e)
      {
         UpdateSelectedItem();
      }

      protected override void Dispose(bool disposing)
      {
         if(disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlUsbDeviceList));
         this.mListViewEx = new EvteTo.CustomControls.ListViewEx();
         this.mColumnHeaderExDevice = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnHeaderExConnection = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mListViewEx
         // 
         this.mListViewEx.AntiAliasedText = false;
         this.mListViewEx.AutoResizeVertical = false;
         this.mListViewEx.AutoSizeLastCol = false;
         this.mListViewEx.CacheFilteredItems = false;
         this.mListViewEx.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mListViewEx.CenterDraw = true;
         this.mListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnHeaderExDevice,
            this.mColumnHeaderExConnection});
         this.mListViewEx.ColumnsEx.Add(this.mColumnHeaderExDevice);
         this.mListViewEx.ColumnsEx.Add(this.mColumnHeaderExConnection);
         this.mListViewEx.DefaultFilterColumns = null;
         this.mListViewEx.DefaultImageColumn = 0;
         this.mListViewEx.DefaultShowFiltering = false;
         this.mListViewEx.DesignProp = true;
         this.mListViewEx.DisplayMessage = "";
         resources.ApplyResources(this.mListViewEx, "mListViewEx");
         this.mListViewEx.DoubleBuffer = true;
         this.mListViewEx.DrawGrid = false;
         this.mListViewEx.EnableContextMenu = true;
         this.mListViewEx.EnableDelete = false;
         this.mListViewEx.EnableDrag = true;
         this.mListViewEx.EnableRename = true;
         this.mListViewEx.EnableSetRedraw = true;
         this.mListViewEx.EnableShowInView = false;
         this.mListViewEx.EnableShowInViewColor = false;
         this.mListViewEx.EnableSubitemSelection = false;
         this.mListViewEx.EndDrag = false;
         this.mListViewEx.EndTrack = false;
         this.mListViewEx.EscapeEdit = false;
         this.mListViewEx.FullRowSelect = true;
         this.mListViewEx.HeaderColumnsWidthProp = "";
         this.mListViewEx.HeaderControlHeight = 17;
         this.mListViewEx.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Classic;
         this.mListViewEx.InsertItems = false;
         this.mListViewEx.IntegralHeight = false;
         this.mListViewEx.ItemHeight = 17;
         this.mListViewEx.Loading = false;
         this.mListViewEx.MaxLengthInlineEditing = 80;
         this.mListViewEx.Name = "mListViewEx";
         this.mListViewEx.RemovingItems = false;
         this.mListViewEx.SavePropWhenDestroyed = false;
         this.mListViewEx.SavePropWhenModified = true;
         this.mListViewEx.SortedColumnProp = "";
         this.mListViewEx.SubitemSelectionIndex = -1;
         this.mListViewEx.UseCompatibleStateImageBehavior = false;
         this.mListViewEx.UseHeaderFont = true;
         this.mListViewEx.View = System.Windows.Forms.View.Details;
         this.mListViewEx.SelectedIndexChanged += new System.EventHandler(this.mListViewEx_SelectedIndexChanged);
         // 
         // mColumnHeaderExDevice
         // 
         resources.ApplyResources(this.mColumnHeaderExDevice, "mColumnHeaderExDevice");
         this.mColumnHeaderExDevice.ColumnImage = null;
         this.mColumnHeaderExDevice.ColumnImageEx = null;
         this.mColumnHeaderExDevice.HeaderImage = null;
         // 
         // mColumnHeaderExConnection
         // 
         resources.ApplyResources(this.mColumnHeaderExConnection, "mColumnHeaderExConnection");
         this.mColumnHeaderExConnection.ColumnImage = null;
         this.mColumnHeaderExConnection.ColumnImageEx = null;
         this.mColumnHeaderExConnection.HeaderImage = null;
         // 
         // UserControlUsbDeviceList
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mListViewEx);
         this.Name = "UserControlUsbDeviceList";
         this.ResumeLayout(false);

      }
   }
}
