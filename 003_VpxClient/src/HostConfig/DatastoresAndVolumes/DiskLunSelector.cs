/*
 * Hosts a single DiskLunList in details view with five sortable columns and rebroadcasts the
 * list's selection changes as SelectedDiskChanged. The constructor calls InitializeComponent first
 * because it creates the list and column fields. The later steps then attach the selection
 * handler, set the Device column image and turn on filtering by Device.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClientCommon;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
   public class DiskLunSelector : ViewData
   {
      private VpxClient.HostConfig.DatastoresAndVolumes.DiskLunList mDeviceList;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnDevice;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnCapacity;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnAvailable;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnTargetID;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnLun;
      // Required designer variable.
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// ctor.
      /// </summary>
      public DiskLunSelector( )
      {
         InitializeComponent();
         // Attached after InitializeComponent, since mDeviceList is null until that call creates
         // it.
         mDeviceList.SelectedIndexChanged += new System.EventHandler(this.mDeviceList_SelectedIndexChanged);

         InitImages( );  // Initialize images.
         // Must follow InitializeComponent, because it overwrites the designer's
         // DefaultShowFiltering = false and CacheFilteredItems = false with true.
         InitFilterControl( );  // Initialize filter control.
      }
      #region instance;
      public DiskLunList DeviceList
      {
         get { return mDeviceList; }
      }
      #endregion instance;

      /// <summary>
      /// Initialize images.
      /// </summary>
      private void InitImages( )
      {
         //set item's image
         mColumnDevice.ColumnImage  = (System.Drawing.Bitmap) Common.Localization.Resource.GetImage ("icons/datastore");
         mColumnDevice.ColumnImageCount = 1;
      }

      /// <summary>
      /// Initialize filter control.
      /// </summary>
      private void InitFilterControl()
      {
         ColumnHeaderCollection hc = new ColumnHeaderCollection();
         // Only the Device column is given as a default filter column, so the other four columns
         // are not in it.
         hc.Add (mColumnDevice);    // The column to filter is Device
         DeviceList.DefaultFilterColumns = hc;
         DeviceList.DefaultShowFiltering = true;
         DeviceList.CacheFilteredItems = true;
         CreateFilterControl (DeviceList);
         // FilterControl is set up by the CreateFilterControl call above, so this line must come
         // after it.
         FilterControl.CanHide = false;    // Not allow hide the filter control.
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         System.Resources.ResourceManager localResourceManager = new System.Resources.ResourceManager(typeof(DiskLunSelector));
         this.mDeviceList = new VpxClient.HostConfig.DatastoresAndVolumes.DiskLunList();
         this.mColumnTargetID = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnCapacity = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnAvailable = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnDevice = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnLun = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mDeviceList
         // 
         this.mDeviceList.AccessibleDescription = localResourceManager.GetString("mDeviceList.AccessibleDescription");
         this.mDeviceList.AccessibleName = localResourceManager.GetString("mDeviceList.AccessibleName");
         this.mDeviceList.Alignment = ((System.Windows.Forms.ListViewAlignment)(localResourceManager.GetObject("mDeviceList.Alignment")));
         this.mDeviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(localResourceManager.GetObject("mDeviceList.Anchor")));
         this.mDeviceList.AntiAliasedText = false;
         this.mDeviceList.AutoResizeVertical = false;
         this.mDeviceList.AutoSize = false;
         this.mDeviceList.BackColor = System.Drawing.Color.White;
         this.mDeviceList.BackgroundImage = ((System.Drawing.Image)(localResourceManager.GetObject("mDeviceList.BackgroundImage")));
         this.mDeviceList.CacheFilteredItems = false;
         this.mDeviceList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mDeviceList.CenterDraw = true;
         this.mDeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                       this.mColumnTargetID,
                                                                                       this.mColumnCapacity,
                                                                                       this.mColumnAvailable,
                                                                                       this.mColumnDevice,
                                                                                       this.mColumnLun});
         this.mDeviceList.ColumnsEx.Add(this.mColumnTargetID);
         this.mDeviceList.ColumnsEx.Add(this.mColumnCapacity);
         this.mDeviceList.ColumnsEx.Add(this.mColumnAvailable);
         this.mDeviceList.ColumnsEx.Add(this.mColumnDevice);
         this.mDeviceList.ColumnsEx.Add(this.mColumnLun);
         this.mDeviceList.DefaultFilterColumns = null;
         this.mDeviceList.DefaultShowFiltering = false;
         this.mDeviceList.DesignProp = true;
         this.mDeviceList.DisplayMessage = "";
         this.mDeviceList.Dock = ((System.Windows.Forms.DockStyle)(localResourceManager.GetObject("mDeviceList.Dock")));
         this.mDeviceList.DoubleBuffer = true;
         this.mDeviceList.DrawGrid = false;
         this.mDeviceList.EnableContextMenu = true;
         this.mDeviceList.Enabled = ((bool)(localResourceManager.GetObject("mDeviceList.Enabled")));
         this.mDeviceList.EnableDelete = false;
         this.mDeviceList.EnableDrag = true;
         this.mDeviceList.EnableRename = true;
         this.mDeviceList.EnableSetRedraw = true;
         this.mDeviceList.EnableSubitemSelection = false;
         this.mDeviceList.EndDrag = false;
         this.mDeviceList.EndTrack = false;
         this.mDeviceList.EscapeEdit = false;
         this.mDeviceList.Filtered = false;
         this.mDeviceList.Font = ((System.Drawing.Font)(localResourceManager.GetObject("mDeviceList.Font")));
         this.mDeviceList.FullRowSelect = true;
         this.mDeviceList.HeaderColumnsWidthProp = "";
         this.mDeviceList.HeaderControlHeight = 17;
         this.mDeviceList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.DarkBackColorDarkText;
         this.mDeviceList.ImeMode = ((System.Windows.Forms.ImeMode)(localResourceManager.GetObject("mDeviceList.ImeMode")));
         this.mDeviceList.InsertItems = false;
         this.mDeviceList.IntegralHeight = false;
         this.mDeviceList.ItemHeight = 17;
         this.mDeviceList.LabelWrap = ((bool)(localResourceManager.GetObject("mDeviceList.LabelWrap")));
         this.mDeviceList.Loading = false;
         this.mDeviceList.Location = ((System.Drawing.Point)(localResourceManager.GetObject("mDeviceList.Location")));
         this.mDeviceList.MaxLengthInlineEditing = 80;
         this.mDeviceList.MultiSelect = false;
         this.mDeviceList.Name = "mDeviceList";
         this.mDeviceList.OwnerDraw = false;
         this.mDeviceList.Path = "";
         this.mDeviceList.RightToLeft = ((System.Windows.Forms.RightToLeft)(localResourceManager.GetObject("mDeviceList.RightToLeft")));
         this.mDeviceList.SavePropWhenDestroyed = false;
         this.mDeviceList.SavePropWhenModified = true;
         this.mDeviceList.Size = ((System.Drawing.Size)(localResourceManager.GetObject("mDeviceList.Size")));
         this.mDeviceList.SortedColumnProp = "";
         this.mDeviceList.SubitemSelectionIndex = -1;
         this.mDeviceList.TabIndex = ((int)(localResourceManager.GetObject("mDeviceList.TabIndex")));
         this.mDeviceList.Text = localResourceManager.GetString("mDeviceList.Text");
         this.mDeviceList.UseHeaderFont = true;
         this.mDeviceList.View = System.Windows.Forms.View.Details;
         this.mDeviceList.Visible = ((bool)(localResourceManager.GetObject("mDeviceList.Visible")));
         // 
         // mColumnTargetID
         // 
         this.mColumnTargetID.AllowDuplicateText = true;
         this.mColumnTargetID.AntiAliasedText = false;
         this.mColumnTargetID.CanDrag = true;
         this.mColumnTargetID.CanEdit = false;
         this.mColumnTargetID.CanResize = true;
         this.mColumnTargetID.CanSort = true;
         this.mColumnTargetID.ColumnImage = null;
         this.mColumnTargetID.ColumnImageCount = 1;
         this.mColumnTargetID.ColumnImageCountEx = 1;
         this.mColumnTargetID.ColumnImageEx = null;
         this.mColumnTargetID.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.mColumnTargetID.Custom = false;
         this.mColumnTargetID.Disabled = false;
         this.mColumnTargetID.HeaderImage = null;
         this.mColumnTargetID.Hidden = false;
         this.mColumnTargetID.ImageOffset = 4;
         this.mColumnTargetID.IntegralHeight = false;
         this.mColumnTargetID.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColumnTargetID.LinkColor = System.Drawing.Color.Blue;
         this.mColumnTargetID.LinkLabel = false;
         this.mColumnTargetID.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnTargetID.Tag = null;
         this.mColumnTargetID.Text = localResourceManager.GetString("mColumnTargetID.Text");
         this.mColumnTargetID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(localResourceManager.GetObject("mColumnTargetID.TextAlign")));
         this.mColumnTargetID.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.mColumnTargetID.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnTargetID.ValidateValue = false;
         this.mColumnTargetID.Width = ((int)(localResourceManager.GetObject("mColumnTargetID.Width")));
         this.mColumnTargetID.WidthEx = 60;
         // 
         // mColumnCapacity
         // 
         this.mColumnCapacity.AllowDuplicateText = true;
         this.mColumnCapacity.AntiAliasedText = false;
         this.mColumnCapacity.CanDrag = true;
         this.mColumnCapacity.CanEdit = false;
         this.mColumnCapacity.CanResize = true;
         this.mColumnCapacity.CanSort = true;
         this.mColumnCapacity.ColumnImage = null;
         this.mColumnCapacity.ColumnImageCount = 1;
         this.mColumnCapacity.ColumnImageCountEx = 1;
         this.mColumnCapacity.ColumnImageEx = null;
         this.mColumnCapacity.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Size;
         this.mColumnCapacity.Custom = false;
         this.mColumnCapacity.Disabled = false;
         this.mColumnCapacity.HeaderImage = null;
         this.mColumnCapacity.Hidden = false;
         this.mColumnCapacity.ImageOffset = 4;
         this.mColumnCapacity.IntegralHeight = false;
         this.mColumnCapacity.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColumnCapacity.LinkColor = System.Drawing.Color.Blue;
         this.mColumnCapacity.LinkLabel = false;
         this.mColumnCapacity.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnCapacity.Tag = null;
         this.mColumnCapacity.Text = localResourceManager.GetString("mColumnCapacity.Text");
         this.mColumnCapacity.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(localResourceManager.GetObject("mColumnCapacity.TextAlign")));
         this.mColumnCapacity.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.mColumnCapacity.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnCapacity.ValidateValue = false;
         this.mColumnCapacity.Width = ((int)(localResourceManager.GetObject("mColumnCapacity.Width")));
         this.mColumnCapacity.WidthEx = 60;
         // 
         // mColumnAvailable
         // 
         this.mColumnAvailable.AllowDuplicateText = true;
         this.mColumnAvailable.AntiAliasedText = false;
         this.mColumnAvailable.CanDrag = true;
         this.mColumnAvailable.CanEdit = false;
         this.mColumnAvailable.CanResize = true;
         this.mColumnAvailable.CanSort = true;
         this.mColumnAvailable.ColumnImage = null;
         this.mColumnAvailable.ColumnImageCount = 1;
         this.mColumnAvailable.ColumnImageCountEx = 1;
         this.mColumnAvailable.ColumnImageEx = null;
         this.mColumnAvailable.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Size;
         this.mColumnAvailable.Custom = false;
         this.mColumnAvailable.Disabled = false;
         this.mColumnAvailable.HeaderImage = null;
         this.mColumnAvailable.Hidden = false;
         this.mColumnAvailable.ImageOffset = 4;
         this.mColumnAvailable.IntegralHeight = false;
         this.mColumnAvailable.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColumnAvailable.LinkColor = System.Drawing.Color.Blue;
         this.mColumnAvailable.LinkLabel = false;
         this.mColumnAvailable.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnAvailable.Tag = null;
         this.mColumnAvailable.Text = localResourceManager.GetString("mColumnAvailable.Text");
         this.mColumnAvailable.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(localResourceManager.GetObject("mColumnAvailable.TextAlign")));
         this.mColumnAvailable.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.mColumnAvailable.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnAvailable.ValidateValue = false;
         this.mColumnAvailable.Width = ((int)(localResourceManager.GetObject("mColumnAvailable.Width")));
         this.mColumnAvailable.WidthEx = 60;
         // 
         // mColumnDevice
         // 
         this.mColumnDevice.AllowDuplicateText = true;
         this.mColumnDevice.AntiAliasedText = false;
         this.mColumnDevice.CanDrag = true;
         this.mColumnDevice.CanEdit = true;
         this.mColumnDevice.CanResize = true;
         this.mColumnDevice.CanSort = true;
         this.mColumnDevice.ColumnImage = null;
         this.mColumnDevice.ColumnImageCount = 1;
         this.mColumnDevice.ColumnImageCountEx = 1;
         this.mColumnDevice.ColumnImageEx = null;
         this.mColumnDevice.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.mColumnDevice.Custom = false;
         this.mColumnDevice.Disabled = false;
         this.mColumnDevice.HeaderImage = null;
         this.mColumnDevice.Hidden = false;
         this.mColumnDevice.ImageOffset = 4;
         this.mColumnDevice.IntegralHeight = false;
         this.mColumnDevice.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColumnDevice.LinkColor = System.Drawing.Color.Blue;
         this.mColumnDevice.LinkLabel = false;
         this.mColumnDevice.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnDevice.Tag = null;
         this.mColumnDevice.Text = localResourceManager.GetString("mColumnDevice.Text");
         this.mColumnDevice.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(localResourceManager.GetObject("mColumnDevice.TextAlign")));
         this.mColumnDevice.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.mColumnDevice.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnDevice.ValidateValue = false;
         this.mColumnDevice.Width = ((int)(localResourceManager.GetObject("mColumnDevice.Width")));
         this.mColumnDevice.WidthEx = 60;
         // 
         // mColumnLun
         // 
         this.mColumnLun.AllowDuplicateText = true;
         this.mColumnLun.AntiAliasedText = false;
         this.mColumnLun.CanDrag = true;
         this.mColumnLun.CanEdit = false;
         this.mColumnLun.CanResize = true;
         this.mColumnLun.CanSort = true;
         this.mColumnLun.ColumnImage = null;
         this.mColumnLun.ColumnImageCount = 1;
         this.mColumnLun.ColumnImageCountEx = 1;
         this.mColumnLun.ColumnImageEx = null;
         this.mColumnLun.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.mColumnLun.Custom = false;
         this.mColumnLun.Disabled = false;
         this.mColumnLun.HeaderImage = null;
         this.mColumnLun.Hidden = false;
         this.mColumnLun.ImageOffset = 4;
         this.mColumnLun.IntegralHeight = false;
         this.mColumnLun.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColumnLun.LinkColor = System.Drawing.Color.Blue;
         this.mColumnLun.LinkLabel = false;
         this.mColumnLun.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnLun.Tag = null;
         this.mColumnLun.Text = localResourceManager.GetString("mColumnLun.Text");
         this.mColumnLun.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(localResourceManager.GetObject("mColumnLun.TextAlign")));
         this.mColumnLun.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
         this.mColumnLun.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnLun.ValidateValue = false;
         this.mColumnLun.Width = ((int)(localResourceManager.GetObject("mColumnLun.Width")));
         this.mColumnLun.WidthEx = 60;
         // 
         // DiskLunSelector
         // 
         this.AccessibleDescription = localResourceManager.GetString("$this.AccessibleDescription");
         this.AccessibleName = localResourceManager.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(localResourceManager.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(localResourceManager.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(localResourceManager.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(localResourceManager.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mDeviceList);
         this.Enabled = ((bool)(localResourceManager.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(localResourceManager.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(localResourceManager.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(localResourceManager.GetObject("$this.Location")));
         this.Name = "DiskLunSelector";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(localResourceManager.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(localResourceManager.GetObject("$this.Size")));
         this.ResumeLayout(false);

      }

      // Public event.
      public event EventHandler SelectedDiskChanged;

      // Private event handler.
      private void mDeviceList_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // With no subscribers the change is dropped; subscribers get this selector as sender
         // rather than the inner list.
         if (SelectedDiskChanged != null)
            SelectedDiskChanged(this, e);
      }
   }
}
