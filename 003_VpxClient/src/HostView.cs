/*
 * Shows hosts in a single detail list (HostList) with ten columns, and passes the view's
 * selection, remove, focus and sizing requests on to that list. InitializeComponent builds the
 * list and its columns in the constructor. Init then turns on filtering for two columns and loads
 * the description and health images, so it must run after construction. Double-click navigation is
 * hooked up when the window handle is created, unless OverrideDblClk was set to false first.
 * Showing or hiding the view switches the list's quickstat poller on or off.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using EvteTo.CustomControls;

using VmomiSupport;
using VpxClientCommon;
using VirtualInfrastructure;

using VpxClient;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient
{
   public class HostView : VpxClientCommon.ViewData
   {
      private HostList HostList;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnDescription;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnState;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnStatus;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnCpuUsage;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnMemoryUsage;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnMemorySize;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnCpuCount;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnNicCount;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnUpTime;
      public EvteTo.CustomControls.ColumnHeaderEx ColumnHWHealthStatus;
      private IContainer components;
      /// <summary>
      /// Read only in OnHandleCreated, so changing it after the handle exists does not add or
      /// remove the double-click handler.
      /// </summary>
      private bool m_overrideDblClk = true;


      public HostView()
      {
         InitializeComponent();
      }


      protected override void OnHandleCreated( EventArgs e ) 
      {
         base.OnHandleCreated( e );
         if( m_overrideDblClk == true )
         {
            HostList.DoubleClick += new EventHandler( OnHostListDoubleClick );
         }
      }

      public override void Init( System.Windows.Forms.Form main, System.Windows.Forms.Control parent,
                                 long styleEx )
      {
         base.Init(main,parent,styleEx);

         // These filter settings must be on HostList before CreateFilterControl is called, because
         // that call builds the filter control from the list's current state.
         ColumnHeaderCollection headers = new ColumnHeaderCollection();
         headers.Add( ColumnDescription );  // Filter controls are created for these columns
         headers.Add( ColumnState );         // Filter controls are created for these columns
         HostList.DefaultFilterColumns = headers;
         HostList.DefaultShowFiltering = true;
         HostList.CacheFilteredItems = true;
         CreateFilterControl( HostList );

         // ColumnImageCount is set to 4 to match the four images added here, replacing the
         // designer value of 2.
         ColumnDescription.AddColumnImage( Resource.GetImage("icons/host") );
         ColumnDescription.AddColumnImage( Resource.GetImage("icons/host-x") );
         ColumnDescription.AddColumnImage( Resource.GetImage("icons/host-maintenance-mode") );
         ColumnDescription.AddColumnImage( Resource.GetImage("icons/host-standby") );
         ColumnDescription.ColumnImageCount = 4;

         // The designer gives this column no image and a count of 1, so the four health images and
         // the count are both supplied here.
         ColumnHWHealthStatus.AddColumnImage(Resource.GetImage("icons/healthGreen"));
         ColumnHWHealthStatus.AddColumnImage(Resource.GetImage("icons/healthUnknown"));
         ColumnHWHealthStatus.AddColumnImage(Resource.GetImage("icons/healthYellow"));
         ColumnHWHealthStatus.AddColumnImage(Resource.GetImage("icons/healthRed"));
         ColumnHWHealthStatus.ColumnImageCount = 4;
      }

   /// <summary>
   /// Init already calls CreateFilterControl once. This uses whatever filter settings HostList
   /// holds at the time of the call.
   /// </summary>
   public void MakeFilterControl( )
   {
      CreateFilterControl( HostList );
   }

      /// <summary>
      /// Write-only. It must be set before the handle is created to have any effect.
      /// </summary>
      public bool OverrideDblClk
      {
         set
         {
            m_overrideDblClk = value;
         }
      }

      #region VS Gen Code - Don't touch
      private void InitializeComponent()
      {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostView));
      this.HostList = new VpxClient.HostList();
      this.ColumnDescription = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnState = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnStatus = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnHWHealthStatus = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnCpuUsage = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnMemoryUsage = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnMemorySize = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnCpuCount = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnNicCount = new EvteTo.CustomControls.ColumnHeaderEx();
      this.ColumnUpTime = new EvteTo.CustomControls.ColumnHeaderEx();
      this.SuspendLayout();
      // 
      // HostList
      // 
      this.HostList.AllowColumnReorder = true;
      this.HostList.AntiAliasedText = false;
      this.HostList.ApplyMultiSelectionChanges = false;
      this.HostList.AutoResizeVertical = false;
      this.HostList.AutoSizeLastCol = false;
      this.HostList.BackColor = System.Drawing.Color.White;
      this.HostList.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.HostList.CacheFilteredItems = false;
      this.HostList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.HostList.CenterDraw = true;
      this.HostList.ChangeSelectionOnRightClick = true;
      this.HostList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.ColumnDescription,
                                                                                        this.ColumnState,
                                                                                        this.ColumnStatus,
                                                                                        this.ColumnHWHealthStatus,
                                                                                        this.ColumnCpuUsage,
                                                                                        this.ColumnMemoryUsage,
                                                                                        this.ColumnMemorySize,
                                                                                        this.ColumnCpuCount,
                                                                                        this.ColumnNicCount,
                                                                                        this.ColumnUpTime});
      this.HostList.ColumnsEx.Add(this.ColumnDescription);
      this.HostList.ColumnsEx.Add(this.ColumnState);
      this.HostList.ColumnsEx.Add(this.ColumnStatus);
      this.HostList.ColumnsEx.Add(this.ColumnHWHealthStatus);
      this.HostList.ColumnsEx.Add(this.ColumnCpuUsage);
      this.HostList.ColumnsEx.Add(this.ColumnMemoryUsage);
      this.HostList.ColumnsEx.Add(this.ColumnMemorySize);
      this.HostList.ColumnsEx.Add(this.ColumnCpuCount);
      this.HostList.ColumnsEx.Add(this.ColumnNicCount);
      this.HostList.ColumnsEx.Add(this.ColumnUpTime);
      this.HostList.DefaultFilterColumns = null;
      this.HostList.DefaultImageColumn = 0;
      this.HostList.DefaultImageColumnIndex = -1;
      this.HostList.DefaultInlineEditColumnIndex = -1;
      this.HostList.DefaultShowFiltering = false;
      this.HostList.DesignProp = false;
      this.HostList.DisplayMessage = "";
      resources.ApplyResources(this.HostList, "HostList");
      this.HostList.DoubleBuffer = true;
      this.HostList.DrawGrid = false;
      this.HostList.EnableContextMenu = true;
      this.HostList.EnableDelete = true;
      this.HostList.EnableDrag = true;
      this.HostList.EnableRename = true;
      this.HostList.EnableSetRedraw = true;
      this.HostList.EnableShowInView = false;
      this.HostList.EnableShowInViewColor = false;
      this.HostList.EnableSubitemSelection = false;
      this.HostList.EndDrag = false;
      this.HostList.EndTrack = false;
      this.HostList.EscapeEdit = false;
      this.HostList.Filtered = false;
      this.HostList.FullRowSelect = true;
      this.HostList.HasEmbeddedControls = false;
      this.HostList.HeaderColumnsWidthProp = "";
      this.HostList.HeaderControlHeight = 17;
      this.HostList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Windows;
      this.HostList.InitialExpandState = true;
      this.HostList.InsertItems = false;
      this.HostList.IntegralHeight = false;
      this.HostList.ItemHeight = 17;
      this.HostList.Loading = false;
      this.HostList.MaxLengthInlineEditing = 80;
      this.HostList.Name = "HostList";
      this.HostList.Path = "";
      this.HostList.RawUpdatesListeners = null;
      this.HostList.RemovingItems = false;
      this.HostList.SavePropWhenDestroyed = false;
      this.HostList.SavePropWhenModified = true;
      this.HostList.ShowLines = false;
      this.HostList.SortedColumnProp = "";
      this.HostList.SubitemSelectionIndex = -1;
      this.HostList.UseCompatibleStateImageBehavior = false;
      this.HostList.UseHeaderFont = true;
      this.HostList.UseInitialExpandState = true;
      this.HostList.View = System.Windows.Forms.View.Details;
      this.HostList.VIService = null;
      // 
      // ColumnDescription
      // 
      this.ColumnDescription.AllowDuplicateText = true;
      this.ColumnDescription.AntiAliasedText = false;
      this.ColumnDescription.CanCollapseExpand = false;
      this.ColumnDescription.CanDrag = true;
      this.ColumnDescription.CanEdit = false;
      this.ColumnDescription.CanResize = true;
      this.ColumnDescription.CanSort = true;
      this.ColumnDescription.CheckBoxImage = null;
      this.ColumnDescription.CheckBoxImageCount = 5;
      this.ColumnDescription.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnDescription.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnDescription.CollapseExpandImage = null;
      this.ColumnDescription.CollapseExpandImageCount = 2;
      this.ColumnDescription.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnDescription.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("ColumnDescription.ColumnImage")));
      this.ColumnDescription.ColumnImageCount = 2;
      this.ColumnDescription.ColumnImageCountEx = 1;
      this.ColumnDescription.ColumnImageEx = null;
      this.ColumnDescription.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
      this.ColumnDescription.Custom = false;
      this.ColumnDescription.Disabled = false;
      this.ColumnDescription.HasCheckBox = false;
      this.ColumnDescription.HasMultiLineText = false;
      this.ColumnDescription.HasRadioButton = false;
      this.ColumnDescription.HdrColumnImageCount = 1;
      this.ColumnDescription.HdrImageIndex = 0;
      this.ColumnDescription.HeaderImage = null;
      this.ColumnDescription.Hidden = false;
      this.ColumnDescription.ImageOffset = 4;
      this.ColumnDescription.IntegralHeight = false;
      this.ColumnDescription.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnDescription.LinkColor = System.Drawing.Color.Blue;
      this.ColumnDescription.LinkLabel = false;
      this.ColumnDescription.RadioButtonImage = null;
      this.ColumnDescription.RadioButtonImageCount = 4;
      this.ColumnDescription.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnDescription.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnDescription, "ColumnDescription");
      this.ColumnDescription.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnDescription.TransparentColor = System.Drawing.Color.Aqua;
      this.ColumnDescription.ValidateValue = false;
      this.ColumnDescription.WidthEx = 140;
      // 
      // ColumnState
      // 
      this.ColumnState.AllowDuplicateText = true;
      this.ColumnState.AntiAliasedText = false;
      this.ColumnState.CanCollapseExpand = false;
      this.ColumnState.CanDrag = true;
      this.ColumnState.CanEdit = false;
      this.ColumnState.CanResize = true;
      this.ColumnState.CanSort = true;
      this.ColumnState.CheckBoxImage = null;
      this.ColumnState.CheckBoxImageCount = 5;
      this.ColumnState.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnState.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnState.CollapseExpandImage = null;
      this.ColumnState.CollapseExpandImageCount = 2;
      this.ColumnState.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnState.ColumnImage = null;
      this.ColumnState.ColumnImageCount = 1;
      this.ColumnState.ColumnImageCountEx = 1;
      this.ColumnState.ColumnImageEx = null;
      this.ColumnState.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
      this.ColumnState.Custom = false;
      this.ColumnState.Disabled = false;
      this.ColumnState.HasCheckBox = false;
      this.ColumnState.HasMultiLineText = false;
      this.ColumnState.HasRadioButton = false;
      this.ColumnState.HdrColumnImageCount = 1;
      this.ColumnState.HdrImageIndex = 0;
      this.ColumnState.HeaderImage = null;
      this.ColumnState.Hidden = false;
      this.ColumnState.ImageOffset = 4;
      this.ColumnState.IntegralHeight = false;
      this.ColumnState.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnState.LinkColor = System.Drawing.Color.Blue;
      this.ColumnState.LinkLabel = false;
      this.ColumnState.RadioButtonImage = null;
      this.ColumnState.RadioButtonImageCount = 4;
      this.ColumnState.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnState.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnState, "ColumnState");
      this.ColumnState.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnState.TransparentColor = System.Drawing.Color.Empty;
      this.ColumnState.ValidateValue = false;
      this.ColumnState.WidthEx = 100;
      // 
      // ColumnStatus
      // 
      this.ColumnStatus.AllowDuplicateText = true;
      this.ColumnStatus.AntiAliasedText = false;
      this.ColumnStatus.CanCollapseExpand = false;
      this.ColumnStatus.CanDrag = true;
      this.ColumnStatus.CanEdit = false;
      this.ColumnStatus.CanResize = true;
      this.ColumnStatus.CanSort = true;
      this.ColumnStatus.CheckBoxImage = null;
      this.ColumnStatus.CheckBoxImageCount = 5;
      this.ColumnStatus.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnStatus.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnStatus.CollapseExpandImage = null;
      this.ColumnStatus.CollapseExpandImageCount = 2;
      this.ColumnStatus.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnStatus.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("ColumnStatus.ColumnImage")));
      this.ColumnStatus.ColumnImageCount = 4;
      this.ColumnStatus.ColumnImageCountEx = 1;
      this.ColumnStatus.ColumnImageEx = null;
      this.ColumnStatus.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
      this.ColumnStatus.Custom = false;
      this.ColumnStatus.Disabled = false;
      this.ColumnStatus.HasCheckBox = false;
      this.ColumnStatus.HasMultiLineText = false;
      this.ColumnStatus.HasRadioButton = false;
      this.ColumnStatus.HdrColumnImageCount = 1;
      this.ColumnStatus.HdrImageIndex = 0;
      this.ColumnStatus.HeaderImage = null;
      this.ColumnStatus.Hidden = false;
      this.ColumnStatus.ImageOffset = 4;
      this.ColumnStatus.IntegralHeight = false;
      this.ColumnStatus.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnStatus.LinkColor = System.Drawing.Color.Blue;
      this.ColumnStatus.LinkLabel = false;
      this.ColumnStatus.RadioButtonImage = null;
      this.ColumnStatus.RadioButtonImageCount = 4;
      this.ColumnStatus.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnStatus.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnStatus, "ColumnStatus");
      this.ColumnStatus.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnStatus.TransparentColor = System.Drawing.Color.White;
      this.ColumnStatus.ValidateValue = false;
      this.ColumnStatus.WidthEx = 65;
      // 
      // ColumnHWHealthStatus
      // 
      this.ColumnHWHealthStatus.AllowDuplicateText = true;
      this.ColumnHWHealthStatus.AntiAliasedText = false;
      this.ColumnHWHealthStatus.CanCollapseExpand = false;
      this.ColumnHWHealthStatus.CanDrag = true;
      this.ColumnHWHealthStatus.CanEdit = false;
      this.ColumnHWHealthStatus.CanResize = true;
      this.ColumnHWHealthStatus.CanSort = true;
      this.ColumnHWHealthStatus.CheckBoxImage = null;
      this.ColumnHWHealthStatus.CheckBoxImageCount = 5;
      this.ColumnHWHealthStatus.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnHWHealthStatus.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnHWHealthStatus.CollapseExpandImage = null;
      this.ColumnHWHealthStatus.CollapseExpandImageCount = 2;
      this.ColumnHWHealthStatus.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnHWHealthStatus.ColumnImage = null;
      this.ColumnHWHealthStatus.ColumnImageCount = 1;
      this.ColumnHWHealthStatus.ColumnImageCountEx = 1;
      this.ColumnHWHealthStatus.ColumnImageEx = null;
      this.ColumnHWHealthStatus.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
      this.ColumnHWHealthStatus.Custom = false;
      this.ColumnHWHealthStatus.Disabled = false;
      this.ColumnHWHealthStatus.HasCheckBox = false;
      this.ColumnHWHealthStatus.HasMultiLineText = false;
      this.ColumnHWHealthStatus.HasRadioButton = false;
      this.ColumnHWHealthStatus.HdrColumnImageCount = 1;
      this.ColumnHWHealthStatus.HdrImageIndex = 0;
      this.ColumnHWHealthStatus.HeaderImage = null;
      this.ColumnHWHealthStatus.Hidden = false;
      this.ColumnHWHealthStatus.ImageOffset = 4;
      this.ColumnHWHealthStatus.IntegralHeight = false;
      this.ColumnHWHealthStatus.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnHWHealthStatus.LinkColor = System.Drawing.Color.Blue;
      this.ColumnHWHealthStatus.LinkLabel = false;
      this.ColumnHWHealthStatus.RadioButtonImage = null;
      this.ColumnHWHealthStatus.RadioButtonImageCount = 4;
      this.ColumnHWHealthStatus.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnHWHealthStatus.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnHWHealthStatus, "ColumnHWHealthStatus");
      this.ColumnHWHealthStatus.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnHWHealthStatus.TransparentColor = System.Drawing.Color.White;
      this.ColumnHWHealthStatus.ValidateValue = false;
      this.ColumnHWHealthStatus.WidthEx = 160;
      this.ColumnHWHealthStatus.Width = 160;
      // 
      // ColumnCpuUsage
      // 
      this.ColumnCpuUsage.AllowDuplicateText = true;
      this.ColumnCpuUsage.AntiAliasedText = false;
      this.ColumnCpuUsage.CanCollapseExpand = false;
      this.ColumnCpuUsage.CanDrag = true;
      this.ColumnCpuUsage.CanEdit = false;
      this.ColumnCpuUsage.CanResize = true;
      this.ColumnCpuUsage.CanSort = true;
      this.ColumnCpuUsage.CheckBoxImage = null;
      this.ColumnCpuUsage.CheckBoxImageCount = 5;
      this.ColumnCpuUsage.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnCpuUsage.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnCpuUsage.CollapseExpandImage = null;
      this.ColumnCpuUsage.CollapseExpandImageCount = 2;
      this.ColumnCpuUsage.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnCpuUsage.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("ColumnCpuUsage.ColumnImage")));
      this.ColumnCpuUsage.ColumnImageCount = 2;
      this.ColumnCpuUsage.ColumnImageCountEx = 1;
      this.ColumnCpuUsage.ColumnImageEx = null;
      this.ColumnCpuUsage.ColumnStyle = EvteTo.CustomControls.ColumnStyle.GraphText;
      this.ColumnCpuUsage.Custom = false;
      this.ColumnCpuUsage.Disabled = false;
      this.ColumnCpuUsage.HasCheckBox = false;
      this.ColumnCpuUsage.HasMultiLineText = false;
      this.ColumnCpuUsage.HasRadioButton = false;
      this.ColumnCpuUsage.HdrColumnImageCount = 1;
      this.ColumnCpuUsage.HdrImageIndex = 0;
      this.ColumnCpuUsage.HeaderImage = null;
      this.ColumnCpuUsage.Hidden = false;
      this.ColumnCpuUsage.ImageOffset = 4;
      this.ColumnCpuUsage.IntegralHeight = false;
      this.ColumnCpuUsage.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnCpuUsage.LinkColor = System.Drawing.Color.Blue;
      this.ColumnCpuUsage.LinkLabel = false;
      this.ColumnCpuUsage.RadioButtonImage = null;
      this.ColumnCpuUsage.RadioButtonImageCount = 4;
      this.ColumnCpuUsage.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnCpuUsage.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnCpuUsage, "ColumnCpuUsage");
      this.ColumnCpuUsage.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnCpuUsage.TransparentColor = System.Drawing.Color.White;
      this.ColumnCpuUsage.ValidateValue = false;
      this.ColumnCpuUsage.WidthEx = 100;
      // 
      // ColumnMemoryUsage
      // 
      this.ColumnMemoryUsage.AllowDuplicateText = true;
      this.ColumnMemoryUsage.AntiAliasedText = false;
      this.ColumnMemoryUsage.CanCollapseExpand = false;
      this.ColumnMemoryUsage.CanDrag = true;
      this.ColumnMemoryUsage.CanEdit = false;
      this.ColumnMemoryUsage.CanResize = true;
      this.ColumnMemoryUsage.CanSort = true;
      this.ColumnMemoryUsage.CheckBoxImage = null;
      this.ColumnMemoryUsage.CheckBoxImageCount = 5;
      this.ColumnMemoryUsage.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnMemoryUsage.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnMemoryUsage.CollapseExpandImage = null;
      this.ColumnMemoryUsage.CollapseExpandImageCount = 2;
      this.ColumnMemoryUsage.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnMemoryUsage.ColumnImage = ((System.Drawing.Bitmap)(resources.GetObject("ColumnMemoryUsage.ColumnImage")));
      this.ColumnMemoryUsage.ColumnImageCount = 2;
      this.ColumnMemoryUsage.ColumnImageCountEx = 1;
      this.ColumnMemoryUsage.ColumnImageEx = null;
      this.ColumnMemoryUsage.ColumnStyle = EvteTo.CustomControls.ColumnStyle.GraphText;
      this.ColumnMemoryUsage.Custom = false;
      this.ColumnMemoryUsage.Disabled = false;
      this.ColumnMemoryUsage.HasCheckBox = false;
      this.ColumnMemoryUsage.HasMultiLineText = false;
      this.ColumnMemoryUsage.HasRadioButton = false;
      this.ColumnMemoryUsage.HdrColumnImageCount = 1;
      this.ColumnMemoryUsage.HdrImageIndex = 0;
      this.ColumnMemoryUsage.HeaderImage = null;
      this.ColumnMemoryUsage.Hidden = false;
      this.ColumnMemoryUsage.ImageOffset = 4;
      this.ColumnMemoryUsage.IntegralHeight = false;
      this.ColumnMemoryUsage.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnMemoryUsage.LinkColor = System.Drawing.Color.Blue;
      this.ColumnMemoryUsage.LinkLabel = false;
      this.ColumnMemoryUsage.RadioButtonImage = null;
      this.ColumnMemoryUsage.RadioButtonImageCount = 4;
      this.ColumnMemoryUsage.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnMemoryUsage.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnMemoryUsage, "ColumnMemoryUsage");
      this.ColumnMemoryUsage.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnMemoryUsage.TransparentColor = System.Drawing.Color.White;
      this.ColumnMemoryUsage.ValidateValue = false;
      this.ColumnMemoryUsage.WidthEx = 100;
      // 
      // ColumnMemorySize
      // 
      this.ColumnMemorySize.AllowDuplicateText = true;
      this.ColumnMemorySize.AntiAliasedText = false;
      this.ColumnMemorySize.CanCollapseExpand = false;
      this.ColumnMemorySize.CanDrag = true;
      this.ColumnMemorySize.CanEdit = false;
      this.ColumnMemorySize.CanResize = true;
      this.ColumnMemorySize.CanSort = true;
      this.ColumnMemorySize.CheckBoxImage = null;
      this.ColumnMemorySize.CheckBoxImageCount = 5;
      this.ColumnMemorySize.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnMemorySize.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnMemorySize.CollapseExpandImage = null;
      this.ColumnMemorySize.CollapseExpandImageCount = 2;
      this.ColumnMemorySize.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnMemorySize.ColumnImage = null;
      this.ColumnMemorySize.ColumnImageCount = 1;
      this.ColumnMemorySize.ColumnImageCountEx = 1;
      this.ColumnMemorySize.ColumnImageEx = null;
      this.ColumnMemorySize.ColumnStyle = EvteTo.CustomControls.ColumnStyle.RightText;
      this.ColumnMemorySize.Custom = false;
      this.ColumnMemorySize.Disabled = false;
      this.ColumnMemorySize.HasCheckBox = false;
      this.ColumnMemorySize.HasMultiLineText = false;
      this.ColumnMemorySize.HasRadioButton = false;
      this.ColumnMemorySize.HdrColumnImageCount = 1;
      this.ColumnMemorySize.HdrImageIndex = 0;
      this.ColumnMemorySize.HeaderImage = null;
      this.ColumnMemorySize.Hidden = true;
      this.ColumnMemorySize.ImageOffset = 4;
      this.ColumnMemorySize.IntegralHeight = false;
      this.ColumnMemorySize.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnMemorySize.LinkColor = System.Drawing.Color.Blue;
      this.ColumnMemorySize.LinkLabel = false;
      this.ColumnMemorySize.RadioButtonImage = null;
      this.ColumnMemorySize.RadioButtonImageCount = 4;
      this.ColumnMemorySize.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnMemorySize.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnMemorySize, "ColumnMemorySize");
      this.ColumnMemorySize.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnMemorySize.TransparentColor = System.Drawing.Color.Empty;
      this.ColumnMemorySize.ValidateValue = false;
      this.ColumnMemorySize.WidthEx = 130;
      // 
      // ColumnCpuCount
      // 
      this.ColumnCpuCount.AllowDuplicateText = true;
      this.ColumnCpuCount.AntiAliasedText = false;
      this.ColumnCpuCount.CanCollapseExpand = false;
      this.ColumnCpuCount.CanDrag = true;
      this.ColumnCpuCount.CanEdit = false;
      this.ColumnCpuCount.CanResize = true;
      this.ColumnCpuCount.CanSort = true;
      this.ColumnCpuCount.CheckBoxImage = null;
      this.ColumnCpuCount.CheckBoxImageCount = 5;
      this.ColumnCpuCount.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnCpuCount.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnCpuCount.CollapseExpandImage = null;
      this.ColumnCpuCount.CollapseExpandImageCount = 2;
      this.ColumnCpuCount.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnCpuCount.ColumnImage = null;
      this.ColumnCpuCount.ColumnImageCount = 1;
      this.ColumnCpuCount.ColumnImageCountEx = 1;
      this.ColumnCpuCount.ColumnImageEx = null;
      this.ColumnCpuCount.ColumnStyle = EvteTo.CustomControls.ColumnStyle.RightText;
      this.ColumnCpuCount.Custom = false;
      this.ColumnCpuCount.Disabled = false;
      this.ColumnCpuCount.HasCheckBox = false;
      this.ColumnCpuCount.HasMultiLineText = false;
      this.ColumnCpuCount.HasRadioButton = false;
      this.ColumnCpuCount.HdrColumnImageCount = 1;
      this.ColumnCpuCount.HdrImageIndex = 0;
      this.ColumnCpuCount.HeaderImage = null;
      this.ColumnCpuCount.Hidden = true;
      this.ColumnCpuCount.ImageOffset = 4;
      this.ColumnCpuCount.IntegralHeight = false;
      this.ColumnCpuCount.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnCpuCount.LinkColor = System.Drawing.Color.Blue;
      this.ColumnCpuCount.LinkLabel = false;
      this.ColumnCpuCount.RadioButtonImage = null;
      this.ColumnCpuCount.RadioButtonImageCount = 4;
      this.ColumnCpuCount.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnCpuCount.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnCpuCount, "ColumnCpuCount");
      this.ColumnCpuCount.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnCpuCount.TransparentColor = System.Drawing.Color.Empty;
      this.ColumnCpuCount.ValidateValue = false;
      this.ColumnCpuCount.WidthEx = 100;
      // 
      // ColumnNicCount
      // 
      this.ColumnNicCount.AllowDuplicateText = true;
      this.ColumnNicCount.AntiAliasedText = false;
      this.ColumnNicCount.CanCollapseExpand = false;
      this.ColumnNicCount.CanDrag = true;
      this.ColumnNicCount.CanEdit = false;
      this.ColumnNicCount.CanResize = true;
      this.ColumnNicCount.CanSort = true;
      this.ColumnNicCount.CheckBoxImage = null;
      this.ColumnNicCount.CheckBoxImageCount = 5;
      this.ColumnNicCount.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnNicCount.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnNicCount.CollapseExpandImage = null;
      this.ColumnNicCount.CollapseExpandImageCount = 2;
      this.ColumnNicCount.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnNicCount.ColumnImage = null;
      this.ColumnNicCount.ColumnImageCount = 1;
      this.ColumnNicCount.ColumnImageCountEx = 1;
      this.ColumnNicCount.ColumnImageEx = null;
      this.ColumnNicCount.ColumnStyle = EvteTo.CustomControls.ColumnStyle.RightText;
      this.ColumnNicCount.Custom = false;
      this.ColumnNicCount.Disabled = false;
      this.ColumnNicCount.HasCheckBox = false;
      this.ColumnNicCount.HasMultiLineText = false;
      this.ColumnNicCount.HasRadioButton = false;
      this.ColumnNicCount.HdrColumnImageCount = 1;
      this.ColumnNicCount.HdrImageIndex = 0;
      this.ColumnNicCount.HeaderImage = null;
      this.ColumnNicCount.Hidden = true;
      this.ColumnNicCount.ImageOffset = 4;
      this.ColumnNicCount.IntegralHeight = false;
      this.ColumnNicCount.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnNicCount.LinkColor = System.Drawing.Color.Blue;
      this.ColumnNicCount.LinkLabel = false;
      this.ColumnNicCount.RadioButtonImage = null;
      this.ColumnNicCount.RadioButtonImageCount = 4;
      this.ColumnNicCount.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnNicCount.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnNicCount, "ColumnNicCount");
      this.ColumnNicCount.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnNicCount.TransparentColor = System.Drawing.Color.Empty;
      this.ColumnNicCount.ValidateValue = false;
      this.ColumnNicCount.WidthEx = 100;
      // 
      // ColumnUpTime
      // 
      this.ColumnUpTime.AllowDuplicateText = true;
      this.ColumnUpTime.AntiAliasedText = false;
      this.ColumnUpTime.CanCollapseExpand = false;
      this.ColumnUpTime.CanDrag = true;
      this.ColumnUpTime.CanEdit = false;
      this.ColumnUpTime.CanResize = true;
      this.ColumnUpTime.CanSort = true;
      this.ColumnUpTime.CheckBoxImage = null;
      this.ColumnUpTime.CheckBoxImageCount = 5;
      this.ColumnUpTime.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Indeterminate;
      this.ColumnUpTime.CheckBoxTransparentColor = System.Drawing.Color.Empty;
      this.ColumnUpTime.CollapseExpandImage = null;
      this.ColumnUpTime.CollapseExpandImageCount = 2;
      this.ColumnUpTime.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
      this.ColumnUpTime.ColumnImage = null;
      this.ColumnUpTime.ColumnImageCount = 1;
      this.ColumnUpTime.ColumnImageCountEx = 1;
      this.ColumnUpTime.ColumnImageEx = null;
      this.ColumnUpTime.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Time;
      this.ColumnUpTime.Custom = false;
      this.ColumnUpTime.Disabled = false;
      this.ColumnUpTime.HasCheckBox = false;
      this.ColumnUpTime.HasMultiLineText = false;
      this.ColumnUpTime.HasRadioButton = false;
      this.ColumnUpTime.HdrColumnImageCount = 1;
      this.ColumnUpTime.HdrImageIndex = 0;
      this.ColumnUpTime.HeaderImage = null;
      this.ColumnUpTime.Hidden = true;
      this.ColumnUpTime.ImageOffset = 4;
      this.ColumnUpTime.IntegralHeight = false;
      this.ColumnUpTime.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
      this.ColumnUpTime.LinkColor = System.Drawing.Color.Blue;
      this.ColumnUpTime.LinkLabel = false;
      this.ColumnUpTime.RadioButtonImage = null;
      this.ColumnUpTime.RadioButtonImageCount = 4;
      this.ColumnUpTime.RadioButtonTransparentColor = System.Drawing.Color.Empty;
      this.ColumnUpTime.SortOrder = System.Windows.Forms.SortOrder.None;
      resources.ApplyResources(this.ColumnUpTime, "ColumnUpTime");
      this.ColumnUpTime.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
      this.ColumnUpTime.TransparentColor = System.Drawing.Color.Empty;
      this.ColumnUpTime.ValidateValue = false;
      this.ColumnUpTime.WidthEx = 120;
      // 
      // HostView
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.HostList);
      this.Name = "HostView";
      resources.ApplyResources(this, "$this");
      this.ViewID = EvteTo.CustomControls.ViewID.Hosts;
      this.ViewType = EvteTo.CustomControls.ViewType.Host;
      this.ResumeLayout(false);

    }
      #endregion

      /// <summary>
      /// Passes straight through to HostList.Path, which the designer initialises to an empty
      /// string.
      /// </summary>
      public string Path
      {
         get
         {
            return HostList.Path;
         }
         set
         {
            HostList.Path = value;
         }
      }

      public HostList List
      {
         get
         {
            return HostList;
         }
      }

      /// <summary>
      /// Does nothing unless exactly one row is selected. The row's Tag must be an ItemInfo whose
      /// own Tag is a ManagedObject, or the casts throw.
      /// </summary>
      public virtual void OnHostListDoubleClick( object sender, EventArgs e )
      {
         if( HostList.SelectedItems.Count == 1 )
         {
            Globals.TheApp.NavigateTo(
               (ManagedObject)((ItemInfo)HostList.SelectedItems[ 0 ].Tag).Tag );
         }
      }

      /// <summary>
      /// Returns null when the list lacks focus and ignoreFocus is false, so callers must handle a
      /// null selection.
      /// </summary>
      public override ArrayList GetCurrSelectionObject( bool ignoreFocus )
      {
         if( ignoreFocus == true || HostList.Focused == true )
         {
            return HostList.GetSelection();
         }
         return null;
      }
      /// <summary>
      /// After base activation, keyboard focus is moved to the list.
      /// </summary>
      public override void ViewActivated()
      {
         base.ViewActivated ();
         HostList.Select();
      }
      public override bool DoRemove()
      {
         return HostList.DoDelete();
      }
      public override void SetHitTestSizing( EvteTo.CustomControls.Win32.HitTestSizing hitTest )
      {
         HostList.SetHitTestSizing( hitTest );
      }
      /// <summary>
      /// An empty list gives null unless ignoreCount is true.
      /// </summary>
      public override Control Selectable( bool ignoreCount )
      {
         if( (ignoreCount == true) || (HostList.Items.Count > 0) )
         {
            return HostList;
         }
         return null;
      }
      /// <summary>
      /// With the view visible the poller is enabled, and with it hidden the poller is disabled.
      /// The null check covers a list that has no poller.
      /// </summary>
      protected override void OnVisibleChanged(EventArgs e)
      {
         if (HostList.QuickstatPoller != null)
         {
            HostList.QuickstatPoller.Enabled = base.Visible;
         }
         base.OnVisibleChanged (e);
      }
   }
}
