/*
 * Hosts a PhysicalEntityList in a view with four columns: Computer Name, IP Address, Domain and
 * Analyzing. InitializeComponent builds the list and its columns with row filtering turned off.
 * Init runs afterwards and turns row filtering on over the name and IP columns. It then creates
 * the filter control and puts an icon on the name column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VmomiSupport;
using VirtualInfrastructure;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;

namespace VpxClient.VirtualizationManagement.Discovery
{
   public class PhysicalEntityView : VpxClientCommon.ViewData
   {
      public PhysicalEntityView()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Adding itself to the given container lets that container dispose the view along with its
      /// other components.
      /// </summary>
      public PhysicalEntityView(System.ComponentModel.IContainer container)
      {
         ///
         /// Required for Windows.Forms Class Composition Designer support
         ///
         container.Add(this);

         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      /// <summary>
      /// Returns the one list built in InitializeComponent; the field is never reassigned
      /// afterwards.
      /// </summary>
      public PhysicalEntityList List
      {
         get
         {
            return mPhysicalEntityList;
         }
      }

      #region Component Designer generated code
      private System.ComponentModel.IContainer components = null;
      private PhysicalEntityList mPhysicalEntityList;
      private EvteTo.CustomControls.ColumnHeaderEx mColName;
      private EvteTo.CustomControls.ColumnHeaderEx mColIP;
      private EvteTo.CustomControls.ColumnHeaderEx mColDomain;
      private EvteTo.CustomControls.ColumnHeaderEx mColAnalyzing;

      public override void Init(Form main, Control parent, long styleEx)
      {
         base.Init (main, parent, styleEx);

         // Only the name and IP columns are given as default filter columns; the domain and
         // analyzing columns are left out.
         ColumnHeaderCollection defaultVisibleColumns = new ColumnHeaderCollection();
         defaultVisibleColumns.Add(mColName);
         defaultVisibleColumns.Add(mColIP);
         // Row filtering.
         mPhysicalEntityList.DefaultFilterColumns = defaultVisibleColumns;
         // These values replace the null, false and false that InitializeComponent assigned, so
         // filtering is set up only after Init runs.
         mPhysicalEntityList.DefaultShowFiltering = true;
         mPhysicalEntityList.CacheFilteredItems = true;
         CreateFilterControl(mPhysicalEntityList);

         mColName.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/physicalHost"));
      }
      
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
               components.Dispose();
         }
         base.Dispose( disposing );
      }
      
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.mPhysicalEntityList = new VpxClient.VirtualizationManagement.Discovery.PhysicalEntityList(this.components);
         this.mColName = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColIP = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColDomain = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColAnalyzing = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mPhysicalEntityList
         // 
         this.mPhysicalEntityList.AntiAliasedText = false;
         this.mPhysicalEntityList.ApplyMultiSelectionChanges = false;
         this.mPhysicalEntityList.AutoResizeVertical = false;
         this.mPhysicalEntityList.AutoSizeLastCol = true;
         this.mPhysicalEntityList.CacheFilteredItems = false;
         this.mPhysicalEntityList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mPhysicalEntityList.CenterDraw = true;
         this.mPhysicalEntityList.ChangeSelectionOnRightClick = true;
         this.mPhysicalEntityList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                              this.mColName,
                                                                                              this.mColIP,
                                                                                              this.mColDomain,
                                                                                              this.mColAnalyzing});
         this.mPhysicalEntityList.ColumnsEx.Add(this.mColName);
         this.mPhysicalEntityList.ColumnsEx.Add(this.mColIP);
         this.mPhysicalEntityList.ColumnsEx.Add(this.mColDomain);
         this.mPhysicalEntityList.ColumnsEx.Add(this.mColAnalyzing);
         this.mPhysicalEntityList.DefaultFilterColumns = null;
         this.mPhysicalEntityList.DefaultImageColumn = 0;
         this.mPhysicalEntityList.DefaultImageColumnIndex = -1;
         this.mPhysicalEntityList.DefaultInlineEditColumnIndex = -1;
         this.mPhysicalEntityList.DefaultShowFiltering = false;
         this.mPhysicalEntityList.DesignProp = true;
         this.mPhysicalEntityList.DisplayMessage = "";
         this.mPhysicalEntityList.Dock = System.Windows.Forms.DockStyle.Fill;
         this.mPhysicalEntityList.DomainFilter = "";
         this.mPhysicalEntityList.DoubleBuffer = true;
         this.mPhysicalEntityList.DrawGrid = false;
         this.mPhysicalEntityList.EnableContextMenu = true;
         this.mPhysicalEntityList.EnableDelete = false;
         this.mPhysicalEntityList.EnableDrag = true;
         this.mPhysicalEntityList.EnableRename = true;
         this.mPhysicalEntityList.EnableSetRedraw = true;
         this.mPhysicalEntityList.EnableShowInView = false;
         this.mPhysicalEntityList.EnableShowInViewColor = false;
         this.mPhysicalEntityList.EnableSubitemSelection = false;
         this.mPhysicalEntityList.EndDrag = false;
         this.mPhysicalEntityList.EndTrack = false;
         this.mPhysicalEntityList.EscapeEdit = false;
         this.mPhysicalEntityList.Filtered = false;
         this.mPhysicalEntityList.FullRowSelect = true;
         this.mPhysicalEntityList.HasEmbeddedControls = false;
         this.mPhysicalEntityList.HeaderColumnsWidthProp = "";
         this.mPhysicalEntityList.HeaderControlHeight = 17;
         this.mPhysicalEntityList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.ShadowEtched;
         this.mPhysicalEntityList.InitialExpandState = true;
         this.mPhysicalEntityList.InsertItems = false;
         this.mPhysicalEntityList.IntegralHeight = false;
         this.mPhysicalEntityList.ItemHeight = 17;
         this.mPhysicalEntityList.Loading = false;
         this.mPhysicalEntityList.Location = new System.Drawing.Point(0, 0);
         this.mPhysicalEntityList.MaxLengthInlineEditing = 80;
         this.mPhysicalEntityList.Name = "mPhysicalEntityList";
         this.mPhysicalEntityList.Path = "";
         this.mPhysicalEntityList.RawUpdatesListeners = null;
         this.mPhysicalEntityList.RemovingItems = false;
         this.mPhysicalEntityList.SavePropWhenDestroyed = false;
         this.mPhysicalEntityList.SavePropWhenModified = true;
         this.mPhysicalEntityList.ShowLines = false;
         this.mPhysicalEntityList.Size = new System.Drawing.Size(451, 425);
         this.mPhysicalEntityList.SortedColumnProp = "";
         this.mPhysicalEntityList.SubitemSelectionIndex = -1;
         this.mPhysicalEntityList.TabIndex = 0;
         this.mPhysicalEntityList.UseCompatibleStateImageBehavior = false;
         this.mPhysicalEntityList.UseHeaderFont = true;
         this.mPhysicalEntityList.View = System.Windows.Forms.View.Details;
         this.mPhysicalEntityList.VIService = null;
         // 
         // mColName
         // 
         this.mColName.AllowDuplicateText = true;
         this.mColName.AntiAliasedText = false;
         this.mColName.CanCollapseExpand = false;
         this.mColName.CanDrag = true;
         this.mColName.CanEdit = false;
         this.mColName.CanResize = true;
         this.mColName.CanSort = true;
         this.mColName.CheckBoxImage = null;
         this.mColName.CheckBoxImageCount = 5;
         this.mColName.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.mColName.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColName.CollapseExpandImage = null;
         this.mColName.CollapseExpandImageCount = 2;
         this.mColName.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColName.ColumnImage = null;
         this.mColName.ColumnImageCount = 1;
         this.mColName.ColumnImageCountEx = 1;
         this.mColName.ColumnImageEx = null;
         this.mColName.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Sizeable;
         this.mColName.Custom = false;
         this.mColName.Disabled = false;
         this.mColName.HasCheckBox = false;
         this.mColName.HasMultiLineText = false;
         this.mColName.HasRadioButton = false;
         this.mColName.HdrColumnImageCount = 1;
         this.mColName.HdrImageIndex = 0;
         this.mColName.HeaderImage = null;
         this.mColName.Hidden = false;
         this.mColName.ImageOffset = 4;
         this.mColName.IntegralHeight = false;
         this.mColName.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColName.LinkColor = System.Drawing.Color.Blue;
         this.mColName.LinkLabel = false;
         this.mColName.RadioButtonImage = null;
         this.mColName.RadioButtonImageCount = 4;
         this.mColName.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColName.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColName.Text = "Computer Name";
         this.mColName.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mColName.TransparentColor = System.Drawing.Color.Empty;
         this.mColName.ValidateValue = false;
         this.mColName.Width = 150;
         this.mColName.WidthEx = 150;
         // 
         // mColIP
         // 
         this.mColIP.AllowDuplicateText = true;
         this.mColIP.AntiAliasedText = false;
         this.mColIP.CanCollapseExpand = false;
         this.mColIP.CanDrag = true;
         this.mColIP.CanEdit = false;
         this.mColIP.CanResize = true;
         this.mColIP.CanSort = true;
         this.mColIP.CheckBoxImage = null;
         this.mColIP.CheckBoxImageCount = 5;
         this.mColIP.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.mColIP.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColIP.CollapseExpandImage = null;
         this.mColIP.CollapseExpandImageCount = 2;
         this.mColIP.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColIP.ColumnImage = null;
         this.mColIP.ColumnImageCount = 1;
         this.mColIP.ColumnImageCountEx = 1;
         this.mColIP.ColumnImageEx = null;
         this.mColIP.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Sizeable;
         this.mColIP.Custom = false;
         this.mColIP.Disabled = false;
         this.mColIP.HasCheckBox = false;
         this.mColIP.HasMultiLineText = false;
         this.mColIP.HasRadioButton = false;
         this.mColIP.HdrColumnImageCount = 1;
         this.mColIP.HdrImageIndex = 0;
         this.mColIP.HeaderImage = null;
         this.mColIP.Hidden = false;
         this.mColIP.ImageOffset = 4;
         this.mColIP.IntegralHeight = false;
         this.mColIP.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColIP.LinkColor = System.Drawing.Color.Blue;
         this.mColIP.LinkLabel = false;
         this.mColIP.RadioButtonImage = null;
         this.mColIP.RadioButtonImageCount = 4;
         this.mColIP.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColIP.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColIP.Text = "IP Address";
         this.mColIP.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mColIP.TransparentColor = System.Drawing.Color.Empty;
         this.mColIP.ValidateValue = false;
         this.mColIP.Width = 120;
         this.mColIP.WidthEx = 120;
         // 
         // mColDomain
         // 
         this.mColDomain.AllowDuplicateText = true;
         this.mColDomain.AntiAliasedText = false;
         this.mColDomain.CanCollapseExpand = false;
         this.mColDomain.CanDrag = true;
         this.mColDomain.CanEdit = false;
         this.mColDomain.CanResize = true;
         this.mColDomain.CanSort = true;
         this.mColDomain.CheckBoxImage = null;
         this.mColDomain.CheckBoxImageCount = 5;
         this.mColDomain.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.mColDomain.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColDomain.CollapseExpandImage = null;
         this.mColDomain.CollapseExpandImageCount = 2;
         this.mColDomain.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColDomain.ColumnImage = null;
         this.mColDomain.ColumnImageCount = 1;
         this.mColDomain.ColumnImageCountEx = 1;
         this.mColDomain.ColumnImageEx = null;
         this.mColDomain.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Sizeable;
         this.mColDomain.Custom = false;
         this.mColDomain.Disabled = false;
         this.mColDomain.HasCheckBox = false;
         this.mColDomain.HasMultiLineText = false;
         this.mColDomain.HasRadioButton = false;
         this.mColDomain.HdrColumnImageCount = 1;
         this.mColDomain.HdrImageIndex = 0;
         this.mColDomain.HeaderImage = null;
         this.mColDomain.Hidden = false;
         this.mColDomain.ImageOffset = 4;
         this.mColDomain.IntegralHeight = false;
         this.mColDomain.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColDomain.LinkColor = System.Drawing.Color.Blue;
         this.mColDomain.LinkLabel = false;
         this.mColDomain.RadioButtonImage = null;
         this.mColDomain.RadioButtonImageCount = 4;
         this.mColDomain.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColDomain.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColDomain.Text = "Domain";
         this.mColDomain.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mColDomain.TransparentColor = System.Drawing.Color.Empty;
         this.mColDomain.ValidateValue = false;
         this.mColDomain.Width = 100;
         this.mColDomain.WidthEx = 100;
         // 
         // mColAnalyzing
         // 
         this.mColAnalyzing.AllowDuplicateText = true;
         this.mColAnalyzing.AntiAliasedText = false;
         this.mColAnalyzing.CanCollapseExpand = false;
         this.mColAnalyzing.CanDrag = true;
         this.mColAnalyzing.CanEdit = false;
         this.mColAnalyzing.CanResize = true;
         this.mColAnalyzing.CanSort = true;
         this.mColAnalyzing.CheckBoxImage = null;
         this.mColAnalyzing.CheckBoxImageCount = 5;
         this.mColAnalyzing.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.mColAnalyzing.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColAnalyzing.CollapseExpandImage = null;
         this.mColAnalyzing.CollapseExpandImageCount = 2;
         this.mColAnalyzing.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColAnalyzing.ColumnImage = null;
         this.mColAnalyzing.ColumnImageCount = 1;
         this.mColAnalyzing.ColumnImageCountEx = 1;
         this.mColAnalyzing.ColumnImageEx = null;
         this.mColAnalyzing.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Sizeable;
         this.mColAnalyzing.Custom = false;
         this.mColAnalyzing.Disabled = false;
         this.mColAnalyzing.HasCheckBox = false;
         this.mColAnalyzing.HasMultiLineText = false;
         this.mColAnalyzing.HasRadioButton = false;
         this.mColAnalyzing.HdrColumnImageCount = 1;
         this.mColAnalyzing.HdrImageIndex = 0;
         this.mColAnalyzing.HeaderImage = null;
         this.mColAnalyzing.Hidden = false;
         this.mColAnalyzing.ImageOffset = 4;
         this.mColAnalyzing.IntegralHeight = false;
         this.mColAnalyzing.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mColAnalyzing.LinkColor = System.Drawing.Color.Blue;
         this.mColAnalyzing.LinkLabel = false;
         this.mColAnalyzing.RadioButtonImage = null;
         this.mColAnalyzing.RadioButtonImageCount = 4;
         this.mColAnalyzing.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColAnalyzing.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColAnalyzing.Text = "Analyzing";
         this.mColAnalyzing.TextBoxType = EvteTo.CustomControls.TextBoxType.TextBox;
         this.mColAnalyzing.TransparentColor = System.Drawing.Color.Empty;
         this.mColAnalyzing.ValidateValue = false;
         this.mColAnalyzing.WidthEx = 60;
         // 
         // PhysicalEntityView
         // 
         this.Controls.Add(this.mPhysicalEntityList);
         this.Name = "PhysicalEntityView";
         this.Size = new System.Drawing.Size(451, 425);
         this.ResumeLayout(false);

      }
      #endregion

   }
}
