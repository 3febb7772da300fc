/*
 * Shows each virtual machine from an attached editor in a three-column list: name, restart
 * priority and isolation response, with the last two edited inline through combo boxes. Attach
 * must be called before the control loads, because OnLoad builds every row straight from mEditor.
 * Each row's Tag wraps the VM's index. When an inline edit ends, OnEndEdit uses the subitem tag to
 * pick the setting, maps the shown label back to a server key and writes it to the editor. Dialog
 * keys go to the list view before normal dialog handling.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;

using VpxClient.Common.Util;
using EvteTo.CustomControls;

using System.ComponentModel;
using VpxClient.Common.Localization;
using VirtualInfrastructure.Utils;
using Globals = VpxClient.Common.Globals;

namespace VpxClient.Cluster.ClusterProperties.DAS
{
   internal class ClusterDasPerVmControl : UserControl
   {
      /// <summary>
      /// Source and sink for per-VM settings, set by Attach and read by PopulateListView and
      /// OnEndEdit.
      /// </summary>
      private IVmAvailabilityEditor mEditor;
      private System.Windows.Forms.Label staticLabelTitle;
      private ListViewEx mListViewVmOptions;
      private ColumnHeaderEx mColumnHeaderVm;
      private ColumnHeaderEx mColumnHeaderRestartPriority;
      private System.ComponentModel.IContainer components = null;
      private ColumnHeaderEx mColumnHeaderIsolationResponse;
            
      public ClusterDasPerVmControl()
      {
         InitializeComponent();
            
         // This image sits at index 0, which PopulateListView assigns to every VM name cell.
         mColumnHeaderVm.AddColumnImage(Resource.GetImage("icons/virtualMachine"));
         mColumnHeaderVm.ColumnImageCount = 1;
          
         // Removed again in Dispose.
         mListViewVmOptions.EndEdit +=new ListViewEditEventHandler(OnEndEdit);

      }

      public void Attach(IVmAvailabilityEditor editor)
      {
         mEditor = editor;
      }

      protected override void OnLoad (EventArgs e)
      {
         base.OnLoad(e);
         PopulateListView();
      }

      /// <summary>
      /// Clears the list and rebuilds one row per editor entry; with a Count of 0 the list stays
      /// empty.
      /// </summary>
      private void PopulateListView()
      {
         mListViewVmOptions.RemoveItems(false);

         mListViewVmOptions.BeginUpdate();

         int selEntry = -1;

         for (int num=0; num < mEditor.Count; ++num)
         {
            ListViewItem item = new ListViewItem();
            // OnEndEdit casts this index back to int to find the VM being edited.
            item.Tag = new ItemInfo(num);

            TextObject obj = mListViewVmOptions.AddTextSubItem(item, "", 0,
                                                               mEditor.GetMachineName(num));
            obj.ImageIndex = 0;

            string priority = mEditor.GetRestartPriority(num);            
            
            StringCollection priorityValues = new StringCollection();
            priorityValues.AddRange(ServerEnumsList.mDasPriorities.ValuesArray());

            // A null priority is shown as the cluster-wide default option.
            if (priority==null)
            {
                priority = TypeOps.ServerGivenEnumName(Vmomi.Cluster.DasVmSettings.RestartPriority.clusterRestartPriority);
            }
            
            // The server name is turned into its display value with VcVal, then located among the
            // display values.
            selEntry = Helper.IndexOf(priorityValues, 
                                      ServerEnumsList.mDasPriorities.VcVal(priority));
            
            VpxDebug.Assert(selEntry != -1);
            // Falls back to the first entry so the combo always has a valid selection.
            if (selEntry == -1)
            {
               selEntry = 0;
            }
            // The "priority" tag must match the string OnEndEdit tests.
            mListViewVmOptions.AddTextSubItem(item, priorityValues, 
                                              selEntry,
                                              "priority", 1);

            string isolation = mEditor.GetIsolationResponse(num);

            priorityValues.Clear();
            priorityValues.AddRange(ServerEnumsList.mDasResponses.ValuesArray());

            // When IsPlutoVcServer is false, the shutdown response is taken out of the choices.
            if (!Globals.Vmomi.IsPlutoVcServer) 
            {
                priorityValues.Remove(ServerEnumsList.mDasResponses.VcVal(TypeOps.ServerGivenEnumName(Vmomi.Cluster.DasVmSettings.IsolationResponse.shutdown)));
            }
            
            // A null response is shown as the cluster-wide default.
            if (isolation == null)
            {
                isolation = TypeOps.ServerGivenEnumName(Vmomi.Cluster.DasVmSettings.IsolationResponse.clusterIsolationResponse);
            }

            selEntry = Helper.IndexOf(priorityValues,
                                      ServerEnumsList.mDasResponses.VcVal(isolation));
                
            VpxDebug.Assert(selEntry != -1);
            if (selEntry == -1)
            {
               selEntry = 0;
            }


            // The "isolation" tag must match the string OnEndEdit tests.
            mListViewVmOptions.AddTextSubItem(item, priorityValues, 
                                              selEntry,
                                              "isolation", 2);

            mListViewVmOptions.Items.Add(item);
         }

         mListViewVmOptions.EndUpdate();
      }

      private void OnEndEdit(object sender, LabelEditEventArgsEx e)
      {
         int vmIndex = (int)((ItemInfo) e.Item.Tag).Tag;
         // Edits whose tag is neither string are ignored.
         if ((string)e.Tag == "priority")
         {
            // VcKey turns the chosen display label back into the server key.
            mEditor.SetRestartPriority(vmIndex, (string)ServerEnumsList.mDasPriorities.VcKey(e.Label) );
         }
         else if ((string)e.Tag == "isolation")
         {
            mEditor.SetIsolationResponse(vmIndex, (string)ServerEnumsList.mDasResponses.VcKey(e.Label) );
         }
      }

      protected override bool ProcessDialogKey(Keys keyData)
      {
         // Implementing PreviewKeyDown handler does not work in listview
         // It is intercepting the dialog keys events.
         if (mListViewVmOptions.DoProcessKey(keyData))
         {
            // Returning false without calling base keeps the key from reaching the parent's dialog
            // handling.
            return false;
         }
         return base.ProcessDialogKey(keyData);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            mListViewVmOptions.EndEdit -=new ListViewEditEventHandler(OnEndEdit);
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Designer layout: column widths 140, 120 and 120, with only the priority and isolation
      /// columns editable as combo boxes.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClusterDasPerVmControl));
          this.staticLabelTitle = new System.Windows.Forms.Label();
          this.mListViewVmOptions = new EvteTo.CustomControls.ListViewEx();
          this.mColumnHeaderVm = new EvteTo.CustomControls.ColumnHeaderEx();
          this.mColumnHeaderRestartPriority = new EvteTo.CustomControls.ColumnHeaderEx();
          this.mColumnHeaderIsolationResponse = new EvteTo.CustomControls.ColumnHeaderEx();
          this.SuspendLayout();
          // 
          // staticLabelTitle
          // 
          resources.ApplyResources(this.staticLabelTitle, "staticLabelTitle");
          this.staticLabelTitle.Name = "staticLabelTitle";
          // 
          // mListViewVmOptions
          // 
          resources.ApplyResources(this.mListViewVmOptions, "mListViewVmOptions");
          this.mListViewVmOptions.AntiAliasedText = false;
          this.mListViewVmOptions.ApplyMultiSelectionChanges = false;
          this.mListViewVmOptions.AutoResizeVertical = false;
          this.mListViewVmOptions.AutoSizeLastCol = false;
          this.mListViewVmOptions.BackColor = System.Drawing.Color.White;
          this.mListViewVmOptions.CacheFilteredItems = false;
          this.mListViewVmOptions.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.mListViewVmOptions.CenterDraw = true;
          this.mListViewVmOptions.ChangeSelectionOnRightClick = true;
          this.mListViewVmOptions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnHeaderVm,
            this.mColumnHeaderRestartPriority,
            this.mColumnHeaderIsolationResponse});
          this.mListViewVmOptions.ColumnsEx.Add(this.mColumnHeaderVm);
          this.mListViewVmOptions.ColumnsEx.Add(this.mColumnHeaderRestartPriority);
          this.mListViewVmOptions.ColumnsEx.Add(this.mColumnHeaderIsolationResponse);
          this.mListViewVmOptions.DefaultFilterColumns = null;
          this.mListViewVmOptions.DefaultImageColumn = 0;
          this.mListViewVmOptions.DefaultImageColumnIndex = -1;
          this.mListViewVmOptions.DefaultInlineEditColumnIndex = -1;
          this.mListViewVmOptions.DefaultShowFiltering = false;
          this.mListViewVmOptions.DesignProp = true;
          this.mListViewVmOptions.DisplayMessage = "";
          this.mListViewVmOptions.DoubleBuffer = true;
          this.mListViewVmOptions.DrawGrid = false;
          this.mListViewVmOptions.EnableContextMenu = true;
          this.mListViewVmOptions.EnableDelete = false;
          this.mListViewVmOptions.EnableDrag = true;
          this.mListViewVmOptions.EnableRename = true;
          this.mListViewVmOptions.EnableSetRedraw = true;
          this.mListViewVmOptions.EnableShowInView = false;
          this.mListViewVmOptions.EnableShowInViewColor = false;
          this.mListViewVmOptions.EnableSubitemSelection = true;
          this.mListViewVmOptions.EndDrag = false;
          this.mListViewVmOptions.EndTrack = false;
          this.mListViewVmOptions.EscapeEdit = false;
          this.mListViewVmOptions.FullRowSelect = true;
          this.mListViewVmOptions.HasEmbeddedControls = false;
          this.mListViewVmOptions.HeaderColumnsWidthProp = "";
          this.mListViewVmOptions.HeaderControlHeight = 17;
          this.mListViewVmOptions.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.VISTA;
          this.mListViewVmOptions.InitialExpandState = true;
          this.mListViewVmOptions.InsertItems = false;
          this.mListViewVmOptions.IntegralHeight = false;
          this.mListViewVmOptions.ItemHeight = 17;
          this.mListViewVmOptions.Loading = false;
          this.mListViewVmOptions.MaxLengthInlineEditing = 80;
          this.mListViewVmOptions.Name = "mListViewVmOptions";
          this.mListViewVmOptions.RemovingItems = false;
          this.mListViewVmOptions.SavePropWhenDestroyed = false;
          this.mListViewVmOptions.SavePropWhenModified = true;
          this.mListViewVmOptions.ShowLines = false;
          this.mListViewVmOptions.SortedColumnProp = "";
          this.mListViewVmOptions.SubitemSelectionIndex = -1;
          this.mListViewVmOptions.UseCompatibleStateImageBehavior = false;
          this.mListViewVmOptions.UseHeaderFont = true;
          this.mListViewVmOptions.UseInitialExpandState = true;
          this.mListViewVmOptions.View = System.Windows.Forms.View.Details;
          // 
          // mColumnHeaderVm
          // 
          this.mColumnHeaderVm.AllowDuplicateText = true;
          this.mColumnHeaderVm.AntiAliasedText = false;
          this.mColumnHeaderVm.CanCollapseExpand = false;
          this.mColumnHeaderVm.CanDrag = true;
          this.mColumnHeaderVm.CanEdit = false;
          this.mColumnHeaderVm.CanResize = true;
          this.mColumnHeaderVm.CanSort = true;
          this.mColumnHeaderVm.CheckBoxImage = null;
          this.mColumnHeaderVm.CheckBoxImageCount = 5;
          this.mColumnHeaderVm.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
          this.mColumnHeaderVm.CheckBoxTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderVm.CollapseExpandImage = null;
          this.mColumnHeaderVm.CollapseExpandImageCount = 2;
          this.mColumnHeaderVm.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderVm.ColumnImage = null;
          this.mColumnHeaderVm.ColumnImageCount = 1;
          this.mColumnHeaderVm.ColumnImageCountEx = 1;
          this.mColumnHeaderVm.ColumnImageEx = null;
          this.mColumnHeaderVm.ColumnStyle = EvteTo.CustomControls.ColumnStyle.OwnerDraw;
          this.mColumnHeaderVm.Custom = false;
          this.mColumnHeaderVm.Disabled = false;
          this.mColumnHeaderVm.HasCheckBox = false;
          this.mColumnHeaderVm.HasMultiLineText = false;
          this.mColumnHeaderVm.HasRadioButton = false;
          this.mColumnHeaderVm.HdrColumnImageCount = 1;
          this.mColumnHeaderVm.HdrImageIndex = 0;
          this.mColumnHeaderVm.HeaderImage = null;
          this.mColumnHeaderVm.Hidden = false;
          this.mColumnHeaderVm.ImageOffset = 4;
          this.mColumnHeaderVm.IntegralHeight = false;
          this.mColumnHeaderVm.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
          this.mColumnHeaderVm.LinkColor = System.Drawing.Color.Blue;
          this.mColumnHeaderVm.LinkLabel = false;
          this.mColumnHeaderVm.RadioButtonImage = null;
          this.mColumnHeaderVm.RadioButtonImageCount = 4;
          this.mColumnHeaderVm.RadioButtonTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderVm.SortOrder = System.Windows.Forms.SortOrder.None;
          resources.ApplyResources(this.mColumnHeaderVm, "mColumnHeaderVm");
          this.mColumnHeaderVm.TextBoxType = EvteTo.CustomControls.TextBoxType.None;
          this.mColumnHeaderVm.TransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderVm.ValidateValue = false;
          this.mColumnHeaderVm.WidthEx = 140;
          // 
          // mColumnHeaderRestartPriority
          // 
          this.mColumnHeaderRestartPriority.AllowDuplicateText = true;
          this.mColumnHeaderRestartPriority.AntiAliasedText = false;
          this.mColumnHeaderRestartPriority.CanCollapseExpand = false;
          this.mColumnHeaderRestartPriority.CanDrag = true;
          this.mColumnHeaderRestartPriority.CanEdit = true;
          this.mColumnHeaderRestartPriority.CanResize = true;
          this.mColumnHeaderRestartPriority.CanSort = true;
          this.mColumnHeaderRestartPriority.CheckBoxImage = null;
          this.mColumnHeaderRestartPriority.CheckBoxImageCount = 5;
          this.mColumnHeaderRestartPriority.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
          this.mColumnHeaderRestartPriority.CheckBoxTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderRestartPriority.CollapseExpandImage = null;
          this.mColumnHeaderRestartPriority.CollapseExpandImageCount = 2;
          this.mColumnHeaderRestartPriority.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderRestartPriority.ColumnImage = null;
          this.mColumnHeaderRestartPriority.ColumnImageCount = 1;
          this.mColumnHeaderRestartPriority.ColumnImageCountEx = 1;
          this.mColumnHeaderRestartPriority.ColumnImageEx = null;
          this.mColumnHeaderRestartPriority.ColumnStyle = EvteTo.CustomControls.ColumnStyle.OwnerDraw;
          this.mColumnHeaderRestartPriority.Custom = false;
          this.mColumnHeaderRestartPriority.Disabled = false;
          this.mColumnHeaderRestartPriority.HasCheckBox = false;
          this.mColumnHeaderRestartPriority.HasMultiLineText = false;
          this.mColumnHeaderRestartPriority.HasRadioButton = false;
          this.mColumnHeaderRestartPriority.HdrColumnImageCount = 1;
          this.mColumnHeaderRestartPriority.HdrImageIndex = 0;
          this.mColumnHeaderRestartPriority.HeaderImage = null;
          this.mColumnHeaderRestartPriority.Hidden = false;
          this.mColumnHeaderRestartPriority.ImageOffset = 4;
          this.mColumnHeaderRestartPriority.IntegralHeight = false;
          this.mColumnHeaderRestartPriority.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
          this.mColumnHeaderRestartPriority.LinkColor = System.Drawing.Color.Blue;
          this.mColumnHeaderRestartPriority.LinkLabel = false;
          this.mColumnHeaderRestartPriority.RadioButtonImage = null;
          this.mColumnHeaderRestartPriority.RadioButtonImageCount = 4;
          this.mColumnHeaderRestartPriority.RadioButtonTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderRestartPriority.SortOrder = System.Windows.Forms.SortOrder.None;
          resources.ApplyResources(this.mColumnHeaderRestartPriority, "mColumnHeaderRestartPriority");
          this.mColumnHeaderRestartPriority.TextBoxType = EvteTo.CustomControls.TextBoxType.ComboBox;
          this.mColumnHeaderRestartPriority.TransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderRestartPriority.ValidateValue = false;
          this.mColumnHeaderRestartPriority.WidthEx = 120;
          // 
          // mColumnHeaderIsolationResponse
          // 
          this.mColumnHeaderIsolationResponse.AllowDuplicateText = true;
          this.mColumnHeaderIsolationResponse.AntiAliasedText = false;
          this.mColumnHeaderIsolationResponse.CanCollapseExpand = false;
          this.mColumnHeaderIsolationResponse.CanDrag = true;
          this.mColumnHeaderIsolationResponse.CanEdit = true;
          this.mColumnHeaderIsolationResponse.CanResize = true;
          this.mColumnHeaderIsolationResponse.CanSort = true;
          this.mColumnHeaderIsolationResponse.CheckBoxImage = null;
          this.mColumnHeaderIsolationResponse.CheckBoxImageCount = 5;
          this.mColumnHeaderIsolationResponse.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
          this.mColumnHeaderIsolationResponse.CheckBoxTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderIsolationResponse.CollapseExpandImage = null;
          this.mColumnHeaderIsolationResponse.CollapseExpandImageCount = 2;
          this.mColumnHeaderIsolationResponse.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderIsolationResponse.ColumnImage = null;
          this.mColumnHeaderIsolationResponse.ColumnImageCount = 1;
          this.mColumnHeaderIsolationResponse.ColumnImageCountEx = 1;
          this.mColumnHeaderIsolationResponse.ColumnImageEx = null;
          this.mColumnHeaderIsolationResponse.ColumnStyle = EvteTo.CustomControls.ColumnStyle.OwnerDraw;
          this.mColumnHeaderIsolationResponse.Custom = false;
          this.mColumnHeaderIsolationResponse.Disabled = false;
          this.mColumnHeaderIsolationResponse.HasCheckBox = false;
          this.mColumnHeaderIsolationResponse.HasMultiLineText = false;
          this.mColumnHeaderIsolationResponse.HasRadioButton = false;
          this.mColumnHeaderIsolationResponse.HdrColumnImageCount = 1;
          this.mColumnHeaderIsolationResponse.HdrImageIndex = 0;
          this.mColumnHeaderIsolationResponse.HeaderImage = null;
          this.mColumnHeaderIsolationResponse.Hidden = false;
          this.mColumnHeaderIsolationResponse.ImageOffset = 4;
          this.mColumnHeaderIsolationResponse.IntegralHeight = false;
          this.mColumnHeaderIsolationResponse.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
          this.mColumnHeaderIsolationResponse.LinkColor = System.Drawing.Color.Blue;
          this.mColumnHeaderIsolationResponse.LinkLabel = false;
          this.mColumnHeaderIsolationResponse.RadioButtonImage = null;
          this.mColumnHeaderIsolationResponse.RadioButtonImageCount = 4;
          this.mColumnHeaderIsolationResponse.RadioButtonTransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderIsolationResponse.SortOrder = System.Windows.Forms.SortOrder.None;
          resources.ApplyResources(this.mColumnHeaderIsolationResponse, "mColumnHeaderIsolationResponse");
          this.mColumnHeaderIsolationResponse.TextBoxType = EvteTo.CustomControls.TextBoxType.ComboBox;
          this.mColumnHeaderIsolationResponse.TransparentColor = System.Drawing.Color.Empty;
          this.mColumnHeaderIsolationResponse.ValidateValue = false;
          this.mColumnHeaderIsolationResponse.WidthEx = 120;
          // 
          // ClusterDasPerVmControl
          // 
          this.Controls.Add(this.mListViewVmOptions);
          this.Controls.Add(this.staticLabelTitle);
          resources.ApplyResources(this, "$this");
          this.Name = "ClusterDasPerVmControl";
          this.ResumeLayout(false);

      }
   }
}
