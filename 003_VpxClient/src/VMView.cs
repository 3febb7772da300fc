/*
 * Shows virtual machines in a details-mode list inside a view panel and passes the panel's
 * selection, rename, remove and activation requests on to that list. InitializeComponent builds
 * the columns with filtering off. Init then turns filtering on over four columns, loads the
 * description icons and builds the filter control, so Init must run after construction.
 * Double-clicking a single row navigates to the managed object stored in that row. Visibility
 * changes switch the list's poller on or off.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using System.Collections.Generic;


namespace VpxClient
{
   public class VMView : VpxClientCommon.ViewData
   {
      VMList VmList;
      ColumnHeaderEx Description;
      ColumnHeaderEx State;
      ColumnHeaderEx Status;
      ColumnHeaderEx Host;
      ColumnHeaderEx CpuUsage;
      ColumnHeaderEx MemoryUsage;
      ColumnHeaderEx GuestOS;
      ColumnHeaderEx MemorySize;
      ColumnHeaderEx CpuCount;
      ColumnHeaderEx NicCount;
      ColumnHeaderEx UpTime;
      ColumnHeaderEx IpAddress;
      ColumnHeaderEx ToolsStatus;
      ColumnHeaderEx DnsName;
      ColumnHeaderEx Notes;
      ColumnHeaderEx GuestMemory;
      ColumnHeaderEx VmUUID;

      public VMView()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         // The handler is attached after InitializeComponent because VmList is created there and
         // would be null before it.
         VmList.DoubleClick += new EventHandler(VMView_DoubleClick);
      }

      public override void Init(Form main, System.Windows.Forms.Control parent, long styleEx) 
      {
         base.Init(main, parent, styleEx);

         // These settings replace the designer's null DefaultFilterColumns, false
         // DefaultShowFiltering and false CacheFilteredItems.
         ColumnHeaderCollection defaultFilteringColumns = new ColumnHeaderCollection();
         defaultFilteringColumns.Add(Description);
         defaultFilteringColumns.Add(State);
         defaultFilteringColumns.Add(Host);
         defaultFilteringColumns.Add(GuestOS);

         VmList.DefaultFilterColumns = defaultFilteringColumns;
         VmList.DefaultShowFiltering = true;
         VmList.CacheFilteredItems = true;

         InitImages();
         CreateFilterControl(VmList);
      }
      
      void InitImages() 
      {
         System.Drawing.Bitmap columnBmp = (System.Drawing.Bitmap)Resource.GetImage("icons/virtualMachine");
         Description.AddColumnImage(columnBmp);
         Description.AddColumnImage(Resource.GetImage("icons/virtualMachine-poweredOn"));
         Description.AddColumnImage(Resource.GetImage("icons/virtualMachine-stuck"));
         Description.AddColumnImage(Resource.GetImage("icons/virtualMachine-template"));
         // Four images were just added, so the count is raised from the designer's value of 1 to
         // match them.
         Description.ColumnImageCount = 4;
      } 

      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VMView));
         this.VmList = new VMList();
         this.Description = new EvteTo.CustomControls.ColumnHeaderEx();
         this.State = new EvteTo.CustomControls.ColumnHeaderEx();
         this.Status = new EvteTo.CustomControls.ColumnHeaderEx();
         this.Host = new EvteTo.CustomControls.ColumnHeaderEx();
         this.CpuUsage = new EvteTo.CustomControls.ColumnHeaderEx();
         this.MemoryUsage = new EvteTo.CustomControls.ColumnHeaderEx();
         this.GuestMemory = new EvteTo.CustomControls.ColumnHeaderEx();
         this.GuestOS = new EvteTo.CustomControls.ColumnHeaderEx();
         this.MemorySize = new EvteTo.CustomControls.ColumnHeaderEx();
         this.CpuCount = new EvteTo.CustomControls.ColumnHeaderEx();
         this.NicCount = new EvteTo.CustomControls.ColumnHeaderEx();
         this.UpTime = new EvteTo.CustomControls.ColumnHeaderEx();
         this.IpAddress = new EvteTo.CustomControls.ColumnHeaderEx();
         this.ToolsStatus = new EvteTo.CustomControls.ColumnHeaderEx();
         this.DnsName = new EvteTo.CustomControls.ColumnHeaderEx();
         this.VmUUID = new EvteTo.CustomControls.ColumnHeaderEx();
         this.Notes = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // VmList
         // 
         this.VmList.AccessibleDescription = resources.GetString("VmList.AccessibleDescription");
         this.VmList.AccessibleName = resources.GetString("VmList.AccessibleName");
         this.VmList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("VmList.Alignment")));
         this.VmList.AllowColumnReorder = true;
         this.VmList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("VmList.Anchor")));
         this.VmList.AntiAliasedText = false;
         this.VmList.AutoResizeVertical = false;
         this.VmList.AutoSize = false;
         this.VmList.BackColor = System.Drawing.Color.White;
         this.VmList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("VmList.BackgroundImage")));
         this.VmList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.VmList.CacheFilteredItems = false;
         this.VmList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.VmList.CenterDraw = true;
         this.VmList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                  this.Description,
                                                                                  this.State,
                                                                                  this.Status,
                                                                                  this.Host,
                                                                                  this.CpuUsage,
                                                                                  this.MemoryUsage,
                                                                                  this.GuestMemory,
                                                                                  this.GuestOS,
                                                                                  this.MemorySize,
                                                                                  this.CpuCount,
                                                                                  this.NicCount,
                                                                                  this.UpTime,
                                                                                  this.IpAddress,
                                                                                  this.ToolsStatus,
                                                                                  this.DnsName,
                                                                                  this.VmUUID,
                                                                                  this.Notes});
         this.VmList.ColumnsEx.Add(this.Description);
         this.VmList.ColumnsEx.Add(this.State);
         this.VmList.ColumnsEx.Add(this.Status);
         this.VmList.ColumnsEx.Add(this.Host);
         this.VmList.ColumnsEx.Add(this.CpuUsage);
         this.VmList.ColumnsEx.Add(this.MemoryUsage);
         this.VmList.ColumnsEx.Add(this.GuestMemory);
         this.VmList.ColumnsEx.Add(this.GuestOS);
         this.VmList.ColumnsEx.Add(this.MemorySize);
         this.VmList.ColumnsEx.Add(this.CpuCount);
         this.VmList.ColumnsEx.Add(this.NicCount);
         this.VmList.ColumnsEx.Add(this.UpTime);
         this.VmList.ColumnsEx.Add(this.IpAddress);
         this.VmList.ColumnsEx.Add(this.ToolsStatus);
         this.VmList.ColumnsEx.Add(this.DnsName);
         this.VmList.ColumnsEx.Add(this.VmUUID);
         this.VmList.ColumnsEx.Add(this.Notes);
         this.VmList.DefaultFilterColumns = null;
         this.VmList.DefaultShowFiltering = false;
         this.VmList.DesignProp = false;
         this.VmList.DisplayMessage = "";
         this.VmList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("VmList.Dock")));
         this.VmList.DoubleBuffer = true;
         this.VmList.DrawGrid = false;
         this.VmList.EnableContextMenu = true;
         this.VmList.Enabled = ((bool)(resources.GetObject("VmList.Enabled")));
         this.VmList.EnableDelete = false;
         this.VmList.EnableDrag = true;
         this.VmList.EnableRename = true;
         this.VmList.EnableSetRedraw = true;
         this.VmList.EnableSubitemSelection = true;
         this.VmList.EndDrag = false;
         this.VmList.EndTrack = false;
         this.VmList.EscapeEdit = false;
         this.VmList.Filtered = false;
         this.VmList.Font = ((System.Drawing.Font)(resources.GetObject("VmList.Font")));
         this.VmList.FullRowSelect = true;
         this.VmList.HeaderColumnsWidthProp = "";
         this.VmList.HeaderControlHeight = 17;
         this.VmList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
         this.VmList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("VmList.ImeMode")));
         this.VmList.InsertItems = false;
         this.VmList.IntegralHeight = false;
         this.VmList.ItemHeight = 17;
         this.VmList.LabelWrap = ((bool)(resources.GetObject("VmList.LabelWrap")));
         this.VmList.Loading = false;
         this.VmList.Location = ((System.Drawing.Point)(resources.GetObject("VmList.Location")));
         this.VmList.MaxLengthInlineEditing = 80;
         this.VmList.Name = "VmList";
         this.VmList.OwnerDraw = false;
         this.VmList.Path = "";
         this.VmList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("VmList.RightToLeft")));
         this.VmList.SavePropWhenDestroyed = false;
         this.VmList.SavePropWhenModified = true;
         this.VmList.Size = ((System.Drawing.Size)(resources.GetObject("VmList.Size")));
         this.VmList.SortedColumnProp = "";
         this.VmList.SubitemSelectionIndex = -1;
         this.VmList.TabIndex = ((int)(resources.GetObject("VmList.TabIndex")));
         this.VmList.Text = resources.GetString("VmList.Text");
         this.VmList.UseHeaderFont = true;
         this.VmList.View = System.Windows.Forms.View.Details;
         this.VmList.Visible = ((bool)(resources.GetObject("VmList.Visible")));
         // 
         // Description
         // 
         this.Description.AllowDuplicateText = false;
         this.Description.AntiAliasedText = false;
         this.Description.CanDrag = true;
         this.Description.CanEdit = true;
         this.Description.CanResize = true;
         this.Description.CanSort = true;
         this.Description.ColumnImage = null;
         this.Description.ColumnImageCount = 1;
         this.Description.ColumnImageCountEx = 1;
         this.Description.ColumnImageEx = null;
         this.Description.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Default;
         this.Description.Custom = false;
         this.Description.Disabled = false;
         this.Description.HeaderImage = null;
         this.Description.Hidden = false;
         this.Description.ImageOffset = 4;
         this.Description.IntegralHeight = false;
         this.Description.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.Description.LinkColor = System.Drawing.Color.Blue;
         this.Description.LinkLabel = false;
         this.Description.SortOrder = System.Windows.Forms.SortOrder.None;
         this.Description.Tag = null;
         this.Description.Text = resources.GetString("Description.Text");
         this.Description.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Description.TextAlign")));
         this.Description.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.Description.TransparentColor = System.Drawing.Color.White;
         this.Description.ValidateValue = false;
         this.Description.Width = ((int)(resources.GetObject("Description.Width")));
         this.Description.WidthEx = 200;
         // 
         // State
         // 
         this.State.AllowDuplicateText = true;
         this.State.AntiAliasedText = false;
         this.State.CanDrag = true;
         this.State.CanEdit = false;
         this.State.CanResize = true;
         this.State.CanSort = true;
         this.State.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("State.ColumnImage")));
         this.State.ColumnImageCount = 4;
         this.State.ColumnImageCountEx = 1;
         this.State.ColumnImageEx = null;
         this.State.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Default;
         this.State.Custom = false;
         this.State.Disabled = false;
         this.State.HeaderImage = null;
         this.State.Hidden = false;
         this.State.ImageOffset = 4;
         this.State.IntegralHeight = false;
         this.State.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.State.LinkColor = System.Drawing.Color.Blue;
         this.State.LinkLabel = false;
         this.State.SortOrder = System.Windows.Forms.SortOrder.None;
         this.State.Tag = null;
         this.State.Text = resources.GetString("State.Text");
         this.State.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("State.TextAlign")));
         this.State.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.State.TransparentColor = System.Drawing.Color.Aqua;
         this.State.ValidateValue = false;
         this.State.Width = ((int)(resources.GetObject("State.Width")));
         this.State.WidthEx = 100;
         // 
         // Status
         // 
         this.Status.AllowDuplicateText = true;
         this.Status.AntiAliasedText = false;
         this.Status.CanDrag = true;
         this.Status.CanEdit = false;
         this.Status.CanResize = true;
         this.Status.CanSort = true;
         this.Status.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("Status.ColumnImage")));
         this.Status.ColumnImageCount = 4;
         this.Status.ColumnImageCountEx = 1;
         this.Status.ColumnImageEx = null;
         this.Status.ColumnStyle = EvteTo.CustomControls.ColumnStyle.BaseStatus;
         this.Status.Custom = false;
         this.Status.Disabled = false;
         this.Status.HeaderImage = null;
         this.Status.Hidden = false;
         this.Status.ImageOffset = 4;
         this.Status.IntegralHeight = false;
         this.Status.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.Status.LinkColor = System.Drawing.Color.Blue;
         this.Status.LinkLabel = false;
         this.Status.SortOrder = System.Windows.Forms.SortOrder.None;
         this.Status.Tag = null;
         this.Status.Text = resources.GetString("Status.Text");
         this.Status.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Status.TextAlign")));
         this.Status.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.Status.TransparentColor = System.Drawing.Color.White;
         this.Status.ValidateValue = false;
         this.Status.Width = ((int)(resources.GetObject("Status.Width")));
         this.Status.WidthEx = 65;
         // 
         // Host
         // 
         this.Host.AllowDuplicateText = true;
         this.Host.AntiAliasedText = false;
         this.Host.CanDrag = true;
         this.Host.CanEdit = false;
         this.Host.CanResize = true;
         this.Host.CanSort = true;
         this.Host.ColumnImage = null;
         this.Host.ColumnImageCount = 1;
         this.Host.ColumnImageCountEx = 1;
         this.Host.ColumnImageEx = null;
         this.Host.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Default;
         this.Host.Custom = false;
         this.Host.Disabled = false;
         this.Host.HeaderImage = null;
         this.Host.Hidden = false;
         this.Host.ImageOffset = 4;
         this.Host.IntegralHeight = false;
         this.Host.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.Host.LinkColor = System.Drawing.Color.Blue;
         this.Host.LinkLabel = false;
         this.Host.SortOrder = System.Windows.Forms.SortOrder.None;
         this.Host.Tag = null;
         this.Host.Text = resources.GetString("Host.Text");
         this.Host.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Host.TextAlign")));
         this.Host.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.Host.TransparentColor = System.Drawing.Color.Empty;
         this.Host.ValidateValue = false;
         this.Host.Width = ((int)(resources.GetObject("Host.Width")));
         this.Host.WidthEx = 80;
         // 
         // CpuUsage
         // 
         this.CpuUsage.AllowDuplicateText = true;
         this.CpuUsage.AntiAliasedText = false;
         this.CpuUsage.CanDrag = true;
         this.CpuUsage.CanEdit = false;
         this.CpuUsage.CanResize = true;
         this.CpuUsage.CanSort = true;
         this.CpuUsage.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("CpuUsage.ColumnImage")));
         this.CpuUsage.ColumnImageCount = 2;
         this.CpuUsage.ColumnImageCountEx = 1;
         this.CpuUsage.ColumnImageEx = null;
         this.CpuUsage.ColumnStyle = EvteTo.CustomControls.ColumnStyle.BaseChart;
         this.CpuUsage.Custom = false;
         this.CpuUsage.Disabled = false;
         this.CpuUsage.HeaderImage = null;
         this.CpuUsage.Hidden = false;
         this.CpuUsage.ImageOffset = 4;
         this.CpuUsage.IntegralHeight = false;
         this.CpuUsage.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.CpuUsage.LinkColor = System.Drawing.Color.Blue;
         this.CpuUsage.LinkLabel = false;
         this.CpuUsage.SortOrder = System.Windows.Forms.SortOrder.None;
         this.CpuUsage.Tag = null;
         this.CpuUsage.Text = resources.GetString("CpuUsage.Text");
         this.CpuUsage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("CpuUsage.TextAlign")));
         this.CpuUsage.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.CpuUsage.TransparentColor = System.Drawing.Color.White;
         this.CpuUsage.ValidateValue = false;
         this.CpuUsage.Width = ((int)(resources.GetObject("CpuUsage.Width")));
         this.CpuUsage.WidthEx = 85;
         // 
         // MemoryUsage
         // 
         this.MemoryUsage.AllowDuplicateText = true;
         this.MemoryUsage.AntiAliasedText = false;
         this.MemoryUsage.CanDrag = true;
         this.MemoryUsage.CanEdit = false;
         this.MemoryUsage.CanResize = true;
         this.MemoryUsage.CanSort = true;
         this.MemoryUsage.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("MemoryUsage.ColumnImage")));
         this.MemoryUsage.ColumnImageCount = 2;
         this.MemoryUsage.ColumnImageCountEx = 1;
         this.MemoryUsage.ColumnImageEx = null;
         this.MemoryUsage.ColumnStyle = EvteTo.CustomControls.ColumnStyle.BaseChart;
         this.MemoryUsage.Custom = false;
         this.MemoryUsage.Disabled = false;
         this.MemoryUsage.HeaderImage = null;
         this.MemoryUsage.Hidden = false;
         this.MemoryUsage.ImageOffset = 4;
         this.MemoryUsage.IntegralHeight = false;
         this.MemoryUsage.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.MemoryUsage.LinkColor = System.Drawing.Color.Blue;
         this.MemoryUsage.LinkLabel = false;
         this.MemoryUsage.SortOrder = System.Windows.Forms.SortOrder.None;
         this.MemoryUsage.Tag = null;
         this.MemoryUsage.Text = resources.GetString("MemoryUsage.Text");
         this.MemoryUsage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("MemoryUsage.TextAlign")));
         this.MemoryUsage.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.MemoryUsage.TransparentColor = System.Drawing.Color.White;
         this.MemoryUsage.ValidateValue = false;
         this.MemoryUsage.Width = ((int)(resources.GetObject("MemoryUsage.Width")));
         this.MemoryUsage.WidthEx = 85;
         // 
         // GuestMemory
         // 
         this.GuestMemory.AllowDuplicateText = true;
         this.GuestMemory.AntiAliasedText = false;
         this.GuestMemory.CanDrag = true;
         this.GuestMemory.CanEdit = false;
         this.GuestMemory.CanResize = true;
         this.GuestMemory.CanSort = true;
         this.GuestMemory.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("GuestMemory.ColumnImage")));
         this.GuestMemory.ColumnImageCount = 2;
         this.GuestMemory.ColumnImageCountEx = 1;
         this.GuestMemory.ColumnImageEx = null;
         this.GuestMemory.ColumnStyle = EvteTo.CustomControls.ColumnStyle.BaseChart;
         this.GuestMemory.Custom = false;
         this.GuestMemory.Disabled = false;
         this.GuestMemory.HeaderImage = null;
         this.GuestMemory.Hidden = false;
         this.GuestMemory.ImageOffset = 4;
         this.GuestMemory.IntegralHeight = false;
         this.GuestMemory.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.GuestMemory.LinkColor = System.Drawing.Color.Blue;
         this.GuestMemory.LinkLabel = false;
         this.GuestMemory.SortOrder = System.Windows.Forms.SortOrder.None;
         this.GuestMemory.Tag = null;
         this.GuestMemory.Text = resources.GetString("GuestMemory.Text");
         this.GuestMemory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("GuestMemory.TextAlign")));
         this.GuestMemory.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.GuestMemory.TransparentColor = System.Drawing.Color.Empty;
         this.GuestMemory.ValidateValue = false;
         this.GuestMemory.Width = ((int)(resources.GetObject("GuestMemory.Width")));
         this.GuestMemory.WidthEx = 85;
         // 
         // GuestOS
         // 
         this.GuestOS.AllowDuplicateText = true;
         this.GuestOS.AntiAliasedText = false;
         this.GuestOS.CanDrag = true;
         this.GuestOS.CanEdit = false;
         this.GuestOS.CanResize = true;
         this.GuestOS.CanSort = true;
         this.GuestOS.ColumnImage = null;
         this.GuestOS.ColumnImageCount = 1;
         this.GuestOS.ColumnImageCountEx = 1;
         this.GuestOS.ColumnImageEx = null;
         this.GuestOS.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Default;
         this.GuestOS.Custom = false;
         this.GuestOS.Disabled = false;
         this.GuestOS.HeaderImage = null;
         this.GuestOS.Hidden = true;
         this.GuestOS.ImageOffset = 4;
         this.GuestOS.IntegralHeight = false;
         this.GuestOS.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.GuestOS.LinkColor = System.Drawing.Color.Blue;
         this.GuestOS.LinkLabel = false;
         this.GuestOS.SortOrder = System.Windows.Forms.SortOrder.None;
         this.GuestOS.Tag = null;
         this.GuestOS.Text = resources.GetString("GuestOS.Text");
         this.GuestOS.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("GuestOS.TextAlign")));
         this.GuestOS.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.GuestOS.TransparentColor = System.Drawing.Color.Empty;
         this.GuestOS.ValidateValue = false;
         this.GuestOS.Width = ((int)(resources.GetObject("GuestOS.Width")));
         this.GuestOS.WidthEx = 85;
         // 
         // MemorySize
         // 
         this.MemorySize.AllowDuplicateText = true;
         this.MemorySize.AntiAliasedText = false;
         this.MemorySize.CanDrag = true;
         this.MemorySize.CanEdit = false;
         this.MemorySize.CanResize = true;
         this.MemorySize.CanSort = true;
         this.MemorySize.ColumnImage = null;
         this.MemorySize.ColumnImageCount = 1;
         this.MemorySize.ColumnImageCountEx = 1;
         this.MemorySize.ColumnImageEx = null;
         this.MemorySize.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Right;
         this.MemorySize.Custom = false;
         this.MemorySize.Disabled = false;
         this.MemorySize.HeaderImage = null;
         this.MemorySize.Hidden = true;
         this.MemorySize.ImageOffset = 4;
         this.MemorySize.IntegralHeight = false;
         this.MemorySize.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.MemorySize.LinkColor = System.Drawing.Color.Blue;
         this.MemorySize.LinkLabel = false;
         this.MemorySize.SortOrder = System.Windows.Forms.SortOrder.None;
         this.MemorySize.Tag = null;
         this.MemorySize.Text = resources.GetString("MemorySize.Text");
         this.MemorySize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("MemorySize.TextAlign")));
         this.MemorySize.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.MemorySize.TransparentColor = System.Drawing.Color.Empty;
         this.MemorySize.ValidateValue = false;
         this.MemorySize.Width = ((int)(resources.GetObject("MemorySize.Width")));
         this.MemorySize.WidthEx = 130;
         // 
         // CpuCount
         // 
         this.CpuCount.AllowDuplicateText = true;
         this.CpuCount.AntiAliasedText = false;
         this.CpuCount.CanDrag = true;
         this.CpuCount.CanEdit = false;
         this.CpuCount.CanResize = true;
         this.CpuCount.CanSort = true;
         this.CpuCount.ColumnImage = null;
         this.CpuCount.ColumnImageCount = 1;
         this.CpuCount.ColumnImageCountEx = 1;
         this.CpuCount.ColumnImageEx = null;
         this.CpuCount.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Right;
         this.CpuCount.Custom = false;
         this.CpuCount.Disabled = false;
         this.CpuCount.HeaderImage = null;
         this.CpuCount.Hidden = true;
         this.CpuCount.ImageOffset = 4;
         this.CpuCount.IntegralHeight = false;
         this.CpuCount.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.CpuCount.LinkColor = System.Drawing.Color.Blue;
         this.CpuCount.LinkLabel = false;
         this.CpuCount.SortOrder = System.Windows.Forms.SortOrder.None;
         this.CpuCount.Tag = null;
         this.CpuCount.Text = resources.GetString("CpuCount.Text");
         this.CpuCount.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("CpuCount.TextAlign")));
         this.CpuCount.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.CpuCount.TransparentColor = System.Drawing.Color.Empty;
         this.CpuCount.ValidateValue = false;
         this.CpuCount.Width = ((int)(resources.GetObject("CpuCount.Width")));
         this.CpuCount.WidthEx = 100;
         // 
         // NicCount
         // 
         this.NicCount.AllowDuplicateText = true;
         this.NicCount.AntiAliasedText = false;
         this.NicCount.CanDrag = true;
         this.NicCount.CanEdit = false;
         this.NicCount.CanResize = true;
         this.NicCount.CanSort = true;
         this.NicCount.ColumnImage = null;
         this.NicCount.ColumnImageCount = 1;
         this.NicCount.ColumnImageCountEx = 1;
         this.NicCount.ColumnImageEx = null;
         this.NicCount.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Right;
         this.NicCount.Custom = false;
         this.NicCount.Disabled = false;
         this.NicCount.HeaderImage = null;
         this.NicCount.Hidden = true;
         this.NicCount.ImageOffset = 4;
         this.NicCount.IntegralHeight = false;
         this.NicCount.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.NicCount.LinkColor = System.Drawing.Color.Blue;
         this.NicCount.LinkLabel = false;
         this.NicCount.SortOrder = System.Windows.Forms.SortOrder.None;
         this.NicCount.Tag = null;
         this.NicCount.Text = resources.GetString("NicCount.Text");
         this.NicCount.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("NicCount.TextAlign")));
         this.NicCount.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.NicCount.TransparentColor = System.Drawing.Color.Empty;
         this.NicCount.ValidateValue = false;
         this.NicCount.Width = ((int)(resources.GetObject("NicCount.Width")));
         this.NicCount.WidthEx = 100;
         // 
         // UpTime
         // 
         this.UpTime.AllowDuplicateText = true;
         this.UpTime.AntiAliasedText = false;
         this.UpTime.CanDrag = true;
         this.UpTime.CanEdit = false;
         this.UpTime.CanResize = true;
         this.UpTime.CanSort = true;
         this.UpTime.ColumnImage = null;
         this.UpTime.ColumnImageCount = 1;
         this.UpTime.ColumnImageCountEx = 1;
         this.UpTime.ColumnImageEx = null;
         this.UpTime.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Time;
         this.UpTime.Custom = false;
         this.UpTime.Disabled = false;
         this.UpTime.HeaderImage = null;
         this.UpTime.Hidden = true;
         this.UpTime.ImageOffset = 4;
         this.UpTime.IntegralHeight = false;
         this.UpTime.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.UpTime.LinkColor = System.Drawing.Color.Blue;
         this.UpTime.LinkLabel = false;
         this.UpTime.SortOrder = System.Windows.Forms.SortOrder.None;
         this.UpTime.Tag = null;
         this.UpTime.Text = resources.GetString("UpTime.Text");
         this.UpTime.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("UpTime.TextAlign")));
         this.UpTime.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.UpTime.TransparentColor = System.Drawing.Color.Empty;
         this.UpTime.ValidateValue = false;
         this.UpTime.Width = ((int)(resources.GetObject("UpTime.Width")));
         this.UpTime.WidthEx = 120;
         // 
         // IpAddress
         // 
         this.IpAddress.AllowDuplicateText = true;
         this.IpAddress.AntiAliasedText = false;
         this.IpAddress.CanDrag = true;
         this.IpAddress.CanEdit = false;
         this.IpAddress.CanResize = true;
         this.IpAddress.CanSort = true;
         this.IpAddress.ColumnImage = null;
         this.IpAddress.ColumnImageCount = 1;
         this.IpAddress.ColumnImageCountEx = 1;
         this.IpAddress.ColumnImageEx = null;
         this.IpAddress.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Default;
         this.IpAddress.Custom = false;
         this.IpAddress.Disabled = false;
         this.IpAddress.HeaderImage = null;
         this.IpAddress.Hidden = true;
         this.IpAddress.ImageOffset = 4;
         this.IpAddress.IntegralHeight = false;
         this.IpAddress.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.IpAddress.LinkColor = System.Drawing.Color.Blue;
         this.IpAddress.LinkLabel = false;
         this.IpAddress.SortOrder = System.Windows.Forms.SortOrder.None;
         this.IpAddress.Tag = null;
         this.IpAddress.Text = resources.GetString("IpAddress.Text");
         this.IpAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("IpAddress.TextAlign")));
         this.IpAddress.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.IpAddress.TransparentColor = System.Drawing.Color.Empty;
         this.IpAddress.ValidateValue = false;
         this.IpAddress.Width = ((int)(resources.GetObject("IpAddress.Width")));
         this.IpAddress.WidthEx = 100;
         // 
         // ToolsStatus
         // 
         this.ToolsStatus.AllowDuplicateText = true;
         this.ToolsStatus.AntiAliasedText = false;
         this.ToolsStatus.CanDrag = true;
         this.ToolsStatus.CanEdit = false;
         this.ToolsStatus.CanResize = true;
         this.ToolsStatus.CanSort = true;
         this.ToolsStatus.ColumnImage = null;
         this.ToolsStatus.ColumnImageCount = 1;
         this.ToolsStatus.ColumnImageCountEx = 1;
         this.ToolsStatus.ColumnImageEx = null;
         this.ToolsStatus.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Default;
         this.ToolsStatus.Custom = false;
         this.ToolsStatus.Disabled = false;
         this.ToolsStatus.HeaderImage = null;
         this.ToolsStatus.Hidden = true;
         this.ToolsStatus.ImageOffset = 4;
         this.ToolsStatus.IntegralHeight = false;
         this.ToolsStatus.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.ToolsStatus.LinkColor = System.Drawing.Color.Blue;
         this.ToolsStatus.LinkLabel = false;
         this.ToolsStatus.SortOrder = System.Windows.Forms.SortOrder.None;
         this.ToolsStatus.Tag = null;
         this.ToolsStatus.Text = resources.GetString("ToolsStatus.Text");
         this.ToolsStatus.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ToolsStatus.TextAlign")));
         this.ToolsStatus.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.ToolsStatus.TransparentColor = System.Drawing.Color.Empty;
         this.ToolsStatus.ValidateValue = false;
         this.ToolsStatus.Width = ((int)(resources.GetObject("ToolsStatus.Width")));
         this.ToolsStatus.WidthEx = 110;
         // 
         // DnsName
         // 
         this.DnsName.AllowDuplicateText = true;
         this.DnsName.AntiAliasedText = false;
         this.DnsName.CanDrag = true;
         this.DnsName.CanEdit = false;
         this.DnsName.CanResize = true;
         this.DnsName.CanSort = true;
         this.DnsName.ColumnImage = null;
         this.DnsName.ColumnImageCount = 1;
         this.DnsName.ColumnImageCountEx = 1;
         this.DnsName.ColumnImageEx = null;
         this.DnsName.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Left;
         this.DnsName.Custom = false;
         this.DnsName.Disabled = false;
         this.DnsName.HeaderImage = null;
         this.DnsName.Hidden = true;
         this.DnsName.ImageOffset = 4;
         this.DnsName.IntegralHeight = false;
         this.DnsName.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.DnsName.LinkColor = System.Drawing.Color.Blue;
         this.DnsName.LinkLabel = false;
         this.DnsName.SortOrder = System.Windows.Forms.SortOrder.None;
         this.DnsName.Tag = null;
         this.DnsName.Text = resources.GetString("DnsName.Text");
         this.DnsName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("DnsName.TextAlign")));
         this.DnsName.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.DnsName.TransparentColor = System.Drawing.Color.Empty;
         this.DnsName.ValidateValue = false;
         this.DnsName.Width = ((int)(resources.GetObject("DnsName.Width")));
         this.DnsName.WidthEx = 165;
         // 
         // VmUUID
         // 
         this.VmUUID.AllowDuplicateText = true;
         this.VmUUID.AntiAliasedText = false;
         this.VmUUID.CanDrag = true;
         this.VmUUID.CanEdit = false;
         this.VmUUID.CanResize = true;
         this.VmUUID.CanSort = true;
         this.VmUUID.ColumnImage = null;
         this.VmUUID.ColumnImageCount = 1;
         this.VmUUID.ColumnImageCountEx = 1;
         this.VmUUID.ColumnImageEx = null;
         this.VmUUID.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Left;
         this.VmUUID.Custom = false;
         this.VmUUID.Disabled = false;
         this.VmUUID.HeaderImage = null;
         this.VmUUID.Hidden = true;
         this.VmUUID.ImageOffset = 4;
         this.VmUUID.IntegralHeight = false;
         this.VmUUID.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.VmUUID.LinkColor = System.Drawing.Color.Blue;
         this.VmUUID.LinkLabel = false;
         this.VmUUID.SortOrder = System.Windows.Forms.SortOrder.None;
         this.VmUUID.Tag = null;
         this.VmUUID.Text = resources.GetString("VmUUID.Text");
         this.VmUUID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("VmUUID.TextAlign")));
         this.VmUUID.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.VmUUID.TransparentColor = System.Drawing.Color.Empty;
         this.VmUUID.ValidateValue = false;
         this.VmUUID.Width = ((int)(resources.GetObject("VmUUID.Width")));
         this.VmUUID.WidthEx = 270;
         // 
         // Notes
         // 
         this.Notes.AllowDuplicateText = true;
         this.Notes.AntiAliasedText = false;
         this.Notes.CanDrag = true;
         this.Notes.CanEdit = true;
         this.Notes.CanResize = true;
         this.Notes.CanSort = true;
         this.Notes.ColumnImage = null;
         this.Notes.ColumnImageCount = 1;
         this.Notes.ColumnImageCountEx = 1;
         this.Notes.ColumnImageEx = null;
         this.Notes.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Left;
         this.Notes.Custom = false;
         this.Notes.Disabled = false;
         this.Notes.HasMultiLineText = true;
         this.Notes.HeaderImage = null;
         this.Notes.Hidden = false;
         this.Notes.ImageOffset = 4;
         this.Notes.IntegralHeight = false;
         this.Notes.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.Notes.LinkColor = System.Drawing.Color.Blue;
         this.Notes.LinkLabel = false;
         this.Notes.SortOrder = System.Windows.Forms.SortOrder.None;
         this.Notes.Tag = null;
         this.Notes.Text = resources.GetString("Notes.Text");
         this.Notes.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("Notes.TextAlign")));
         this.Notes.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
         this.Notes.TransparentColor = System.Drawing.Color.Empty;
         this.Notes.ValidateValue = false;
         this.Notes.Width = ((int)(resources.GetObject("Notes.Width")));
         this.Notes.WidthEx = 200;
         // 
         // VMView
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoArrangeButtons = false;
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackColor = System.Drawing.Color.White;
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.VmList);
         this.DockPadding.All = 4;
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "VMView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ViewID = EvteTo.CustomControls.ViewID.Host_VMsView;
         this.ViewType = EvteTo.CustomControls.ViewType.Default;
         this.ResumeLayout(false);

      }

	  public string SelectionPath
	  {
		  get
		  {
			  // There is no path for the selection, so this always returns an empty string.
			  return "";
		  }
	  }

	  private void VMView_DoubleClick(object sender, EventArgs e)
      {
        // Navigation happens only when exactly one row is selected; a multi-row selection is
        // ignored.
        if (VmList.SelectedItems.Count == 1)
        {
          // Each row's Tag must be an ItemInfo whose own Tag is the ManagedObject to open, or the
          // casts throw.
          VpxClient.Common.Globals.TheApp.NavigateTo((ManagedObject) ((ItemInfo) VmList.SelectedItems[0].Tag).Tag);
        }
      }

      public override ArrayList GetCurrSelectionObject(bool ignoreFocus)
      {
         // Returns null when the list lacks focus, unless the caller sets ignoreFocus.
         if (ignoreFocus || VmList.Focused)
         {
            return VmList.GetSelection();
         }

         return null;
      }

	  public ArrayList GetSelection()
      {
		  return VmList.GetSelection();
      }
      

      // This is recevied when the contained view is activated
      public override void ViewActivated()
      {
         base.ViewActivated();

		 VmList.Select();
      }

      // Returns false if rename is not supported
      public override bool DoRename()
      {
         return VmList.DoRename();
      }

      // Returns false if remove is not supported
      public override bool DoRemove()
      {
         return VmList.DoDelete();
      }

      public override void SetHitTestSizing(EvteTo.CustomControls.Win32.HitTestSizing hitTest)
      {
         VmList.SetHitTestSizing(hitTest); 
      }

      public override Control Selectable(bool ignoreCount)
      {
         // An empty list yields null unless ignoreCount is set, so callers do not focus a view
         // that has no rows.
         if (ignoreCount || VmList.Items.Count > 0)
         {
            return VmList;
         }

         return null;
      }

      protected override void OnVisibleChanged(EventArgs e)
      {
         if (VmList.QuickstatPoller != null)
         {
            // The poller is optional, hence the null check; it runs only while the view is
            // visible.
            VmList.QuickstatPoller.Enabled = Visible;
         }
         base.OnVisibleChanged(e);
      }
   }
}
