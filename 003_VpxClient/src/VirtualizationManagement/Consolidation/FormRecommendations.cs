/*
 * Shows a dialog that lists, for each placement, the source entity, the recommended destination
 * host and a star score, and turns the rows into virtualization specs when OK is pressed. Setting
 * Placements fills the list, and each row carries its PlacementData as the item tag, which every
 * later lookup reads back. The source name and the destination can be changed in place, and a
 * change of destination recomputes the star image. OK builds specs from the selected rows, or from
 * all rows if none is selected, and starts the virtualization task. The dialog closes once that
 * task succeeds without validation messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VpxClientCommon;
using EvteTo.CustomControls;
using VpxClient.Common.Util;
using VpxClient.VirtualizationManagement.Controls;
using VpxClient.Common.Localization;

namespace VpxClient.VirtualizationManagement.Consolidation {
   public class FormRecommendations : DialogBase {

      /// <summary>
      /// Column positions in mList; PopulateList also reuses them as image indices, so
      /// SOURCE_COL_INDEX picks the first source image and DEST_COL_INDEX the destination error
      /// image.
      /// </summary>
      private const Int32 SOURCE_COL_INDEX = 0;
      private const Int32 DEST_COL_INDEX = 1;
      private const Int32 SCORE_COL_INDEX = 2;

      /// <summary>
      /// Assigned only through the Placements setter, which rebuilds the list each time.
      /// </summary>
      Vmomi.VirtualizationManager.PlacementDataArray mPlacements;

      public FormRecommendations() {
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);

         // Create images for the column headers
         mColumnSource.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/physicalHost"));

         // Destination images: index 0 is the host icon and index 1 the error icon shown for a
         // source with no suitable host.
         mColumnDest.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/host"));
         mColumnDest.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/error"));

         // The six score images are added in order from 0 to 5 stars so that the index returned by
         // CalculateScoreImage selects the matching image.
         mColumnScore.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/0-star"));
         mColumnScore.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/1-star"));
         mColumnScore.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/2-star"));
         mColumnScore.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/3-star"));
         mColumnScore.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/4-star"));
         mColumnScore.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/5-star"));

         // The source name is editable; mList_EndEdit rejects blank names, and GenerateSpec reads
         // whatever name the row ends up with as the VM name.
         mColumnSource.CanEdit = true;
         mList.EndEdit += mList_EndEdit;
      }

      /// <summary>
      /// Assigning a new array clears and refills the list at once, so the value must be enumerable
      /// (foreach over null throws); the getter returns the array as last set.
      /// </summary>
      public Vmomi.VirtualizationManager.PlacementDataArray Placements {
         get {
            return mPlacements;
         }
         set {
            mPlacements = value;
            PopulateList();
         }
      }

      protected override void DetermineHelpID() {
         mHelpID = 1195;
      }

      private void PopulateList() {
         // Existing rows are removed without deleting their tags, which are the PlacementData
         // objects from the previous array.
         mList.RemoveItems(/* bDeleteTags */ false);

         int i = 1;  // Do not want the list to start with zero
         // OK stays disabled unless at least one placement has a host, because rows without a host
         // produce no spec.
         mButtonOK.Enabled = false;
         foreach (Vmomi.VirtualizationManager.PlacementData placement in mPlacements) {
            ListViewItem item = new ListViewItem();
            string physicalEntityName = GetPhysicalEntityName(placement.Candidate);
            TextObject source = mList.AddTextSubItem(item, "", SOURCE_COL_INDEX, physicalEntityName);
            source.ImageIndex = SOURCE_COL_INDEX;

            // A placement with no host gets the error image, a localized message in place of a
            // host name, and an empty score cell.
            if (placement.Host.Count == 0) {              
               TextObject dest = mList.AddTextSubItem(item, "", DEST_COL_INDEX, "");
               // No recommendation for this domain
               dest.ImageIndex = DEST_COL_INDEX;
               dest.TextList[0] = Resource.GetString("Trident.Consolidation.NoSuitableHost");
               TextObject score = mList.AddTextSubItem(item, "", SCORE_COL_INDEX, "");
            }
            else {
               mButtonOK.Enabled = true;
               // The first host is shown at first; when there are more, the remaining keys are
               // appended to the cell's text list after it, in the order the placement lists them.
               TextObject dest = mList.AddTextSubItem(item, "", DEST_COL_INDEX, placement.Host[0].Key);
               if(placement.Host.Count > 1) {
                  // Multiple recommendations for this source
                  // This column is editable
                  dest.ImageIndex = 0;
                  for (int j = 1; j < placement.Host.Count; ++j) {
                     dest.TextList.Add(placement.Host[j].Key);
                  }
               }
               TextObject score = mList.AddTextSubItem(item, "", SCORE_COL_INDEX, "");
               // The score shown is that of the first host, matching the destination text set
               // above.
               score.ImageIndex = CalculateScoreImage(placement.Host[0].Score);

               // The score column text holds the image index of the score bar
               item.SubItems[SCORE_COL_INDEX].Text = score.ImageIndex.ToString();
            }
            // The placement is stored as the row tag; GetEntityScoreFromItem, GenerateSpec and
            // IsValidRecommendation all read it from there.
            mList.SetItemTag(item, placement);
            item = mList.Items.Add(item);
            ++i;
         }
      }

      /// <summary>
      /// Maps a score onto six bands, one per star image: zero or below gives 0, each further step
      /// of 0.2 adds one, and anything above 0.8 gives 5. For example 0.5 falls in the band above
      /// 0.4 and returns 3, and exactly 0.2 returns 1.
      /// </summary>
      private int CalculateScoreImage(double score) {
         if (score <= 0)
         {
            return 0;
         }
         else if (score <= 0.2)
         {
            return 1;
         }
         else if (score <= 0.4)
         {
            return 2;
         }
         else if (score <= 0.6)
         {
            return 3;
         }
         else if (score <= 0.8)
         {
            return 4;
         }
         else
         {
            return 5;
         }
      }

      /// <summary>
      /// A blank source name is cancelled, so the old name stays. For a destination edit on a row
      /// that has hosts, the new key is written into the cell first, because GetEntityScoreFromItem
      /// reads the cell text to find the matching score.
      /// </summary>
      private void mList_EndEdit(object sender, LabelEditEventArgsEx e) {
         // Do not allow users to enter empty text in the source column
         if (e.SubItem == e.Item.SubItems[SOURCE_COL_INDEX] && e.Label.Trim().Length == 0) {
            e.CancelEdit = true;
         }

         if (IsValidRecommendation(e.Item) && e.SubItem == e.Item.SubItems[DEST_COL_INDEX]) {
            e.Item.SubItems[DEST_COL_INDEX].Text = e.Label;
            TextObject score = mList.GetObject(e.Item.SubItems[SCORE_COL_INDEX]) as TextObject;
            score.ImageIndex = CalculateScoreImage(GetEntityScoreFromItem(e.Item).Score);

            // The score column text holds the image index of the score bar
            e.Item.SubItems[SCORE_COL_INDEX].Text = score.ImageIndex.ToString();
         }
      }

      /// <summary>
      /// Finds the host entry whose key equals the current destination text; returns the first
      /// match, or null if the text matches no host of the placement.
      /// </summary>
      private Vmomi.VirtualizationManager.EntityScore GetEntityScoreFromItem(ListViewItem item) {
         Vmomi.VirtualizationManager.PlacementData placement = mList.GetItemTag(item) as Vmomi.VirtualizationManager.PlacementData;
         string destValue = item.SubItems[DEST_COL_INDEX].Text;
         foreach (Vmomi.VirtualizationManager.EntityScore host in placement.Host) {
            if (host.Key == destValue) {
               return host;
            }
         }
         return null;
      }

      /// <summary>
      /// Looks up the display name for a candidate key in the analysis view's list; each item's Tag
      /// is cast to PhysicalEntity, and an empty string is returned when no key matches.
      /// </summary>
      private string GetPhysicalEntityName(string key) {
         foreach (ListViewItem i in Helpers.AnalysisView.List.Items)
         {
            if (((Vmomi.VirtualizationManager.PhysicalEntity)i.Tag).Key == key) {
               return i.Text;
            }
         }
         return "";
      }

      private void mButtonOK_Click(object sender, EventArgs e) {
         try {
            // OK stays disabled while the request is built and the task runs; OnVirtualized or the
            // catch block enables it again.
            mButtonOK.Enabled = false;
            // Generate the virtualization specs
            Vmomi.VirtualizationManager.VirtualizationSpecArray specArray = new Vmomi.VirtualizationManager.VirtualizationSpecArray();
            // A non-empty selection limits the specs to the selected rows, otherwise every row is
            // used; in both cases rows with no host are skipped.
            if (mList.SelectedItems.Count > 0) {
               foreach (ListViewItem item in mList.SelectedItems) {
                  Vmomi.VirtualizationManager.PlacementData placement = mList.GetItemTag(item) as Vmomi.VirtualizationManager.PlacementData;
                  if (IsValidRecommendation(item)) {
                     specArray.Append(GenerateSpec(item));
                  }
               }
            }
            else {
               foreach (ListViewItem item in mList.Items) {
                  Vmomi.VirtualizationManager.PlacementData placement = mList.GetItemTag(item) as Vmomi.VirtualizationManager.PlacementData;
                  if (IsValidRecommendation(item)) {
                     specArray.Append(GenerateSpec(item));
                  }
               }
            }

            // Kick off virtualization task
            Cursor = Cursors.WaitCursor;
            // OnVirtualized runs when the watched task finishes; an exception while building specs
            // or starting the task goes to the catch block, which restores the button and cursor
            // and shows the error.
            TaskMonitor.Watch(
                Helpers.VirtualizationManager.Virtualize(specArray), 
                new TaskMonitor.TaskCompletionHandler(OnVirtualized), 
                TaskMonitor.Options.SetWaitCursor | TaskMonitor.Options.ShowFinalTaskStatus,
                VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
         }
         catch (Exception exc) {
            mButtonOK.Enabled = true;
            Cursor = Cursors.Default;
            VpxClientCommon.Util.Dialogs.ShowException(exc);
         }
      }

      /// <summary>
      /// Button and cursor are restored whatever the outcome. On success, a VirtualizationDataArray
      /// result is scanned for entries with a nonzero code and non-empty text; those messages are
      /// joined one per line and shown, and the dialog stays open. With no such messages, or a
      /// result of another type, the dialog closes. A task that did not succeed leaves it open.
      /// </summary>
      private void OnVirtualized(Vmomi.TaskInfo taskInfo) {
         mButtonOK.Enabled = true;
         Cursor = Cursors.Default;
         if (taskInfo.State_ == Vmomi.TaskInfo.State.success) {
            Object result = taskInfo.Result;

            // Check if we have failed validations
            Vmomi.VirtualizationManager.VirtualizationDataArray validResult = result as Vmomi.VirtualizationManager.VirtualizationDataArray;
            if (validResult != null) {
               StringBuilder msgBuilder = new StringBuilder();
               bool firstMessage = true;
               foreach (Vmomi.VirtualizationManager.VirtualizationData validationData in validResult) {
                  if (validationData.ErrorCode != 0 && validationData.ErrorString.Length > 0) {
                     if (!firstMessage) {
                        msgBuilder.Append(Environment.NewLine);
                     }
                     msgBuilder.Append(validationData.ErrorString);
                     firstMessage = false;
                  }
               }

               string msg = msgBuilder.ToString();
               if (msg.Length > 0) {
                  VpxClientCommon.Util.Dialogs.ShowError(msg);
                  return;
               }
            }

            // The only way to get here is if there were validation failure (which we would show as error message above) 
            // or the virtualization was kicked off successfully
            Close();
         }
      }

      /// <summary>
      /// Builds one spec per row from three sources: the VM name from the first text of the source
      /// cell, the candidate from the row's placement, and the host from the score entry that
      /// matches the destination text.
      /// </summary>
      private Vmomi.VirtualizationManager.VirtualizationSpec GenerateSpec(ListViewItem item) {
         Vmomi.VirtualizationManager.VirtualizationSpec spec = Vmomi.VirtualizationManager.VirtualizationSpec.NewInstance();
         Vmomi.VirtualizationManager.PlacementData placement = mList.GetItemTag(item) as Vmomi.VirtualizationManager.PlacementData;

         // VM name
         TextObject srcName = mList.GetObject(item.SubItems[SOURCE_COL_INDEX]) as TextObject;
         spec.VmName = srcName.TextList[0];

         // Target candidate
         spec.Candidate = placement.Candidate;

         // Target host
         spec.Host = GetEntityScoreFromItem(item).Key;
         return spec;
      }

      /// <summary>
      /// A row counts as valid when its placement lists at least one host.
      /// </summary>
      private bool IsValidRecommendation(ListViewItem item) {
         Vmomi.VirtualizationManager.PlacementData placement = mList.GetItemTag(item) as Vmomi.VirtualizationManager.PlacementData;
         return placement.Host.Count > 0;
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Window Forms Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRecommendations));
         this.mButtonCancel = new System.Windows.Forms.Button();
         this.mButtonOK = new System.Windows.Forms.Button();
         this.staticHelp = new System.Windows.Forms.Label();
         this.mList = new EvteTo.CustomControls.ListViewEx();
         this.mColumnSource = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnDest = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnScore = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mButtonHelp
         // 
         resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
         // 
         // mButtonCancel
         // 
         resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
         this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonCancel.Name = "mButtonCancel";
         this.mButtonCancel.UseVisualStyleBackColor = true;
         // 
         // mButtonOK
         // 
         resources.ApplyResources(this.mButtonOK, "mButtonOK");
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.UseVisualStyleBackColor = true;
         this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
         // 
         // staticHelp
         // 
         resources.ApplyResources(this.staticHelp, "staticHelp");
         this.staticHelp.Name = "staticHelp";
         // 
         // mList
         // 
         resources.ApplyResources(this.mList, "mList");
         this.mList.AntiAliasedText = false;
         this.mList.ApplyMultiSelectionChanges = false;
         this.mList.AutoResizeVertical = false;
         this.mList.AutoSizeLastCol = false;
         this.mList.CacheFilteredItems = false;
         this.mList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mList.CenterDraw = true;
         this.mList.ChangeSelectionOnRightClick = true;
         this.mList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnSource,
            this.mColumnDest,
            this.mColumnScore});
         this.mList.ColumnsEx.Add(this.mColumnSource);
         this.mList.ColumnsEx.Add(this.mColumnDest);
         this.mList.ColumnsEx.Add(this.mColumnScore);
         this.mList.DefaultFilterColumns = null;
         this.mList.DefaultImageColumn = 0;
         this.mList.DefaultImageColumnIndex = -1;
         this.mList.DefaultInlineEditColumnIndex = -1;
         this.mList.DefaultShowFiltering = false;
         this.mList.DesignProp = true;
         this.mList.DisplayMessage = "";
         this.mList.DoubleBuffer = true;
         this.mList.DrawGrid = false;
         this.mList.EnableContextMenu = true;
         this.mList.EnableDelete = false;
         this.mList.EnableDrag = true;
         this.mList.EnableRename = true;
         this.mList.EnableSetRedraw = true;
         this.mList.EnableShowInView = false;
         this.mList.EnableShowInViewColor = false;
         this.mList.EnableSubitemSelection = false;
         this.mList.EndDrag = false;
         this.mList.EndTrack = false;
         this.mList.EscapeEdit = false;
         this.mList.FullRowSelect = true;
         this.mList.HasEmbeddedControls = false;
         this.mList.HeaderColumnsWidthProp = "";
         this.mList.HeaderControlHeight = 17;
         this.mList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Standard;
         this.mList.InitialExpandState = true;
         this.mList.InsertItems = false;
         this.mList.IntegralHeight = false;
         this.mList.ItemHeight = 17;
         this.mList.Loading = false;
         this.mList.MaxLengthInlineEditing = 80;
         this.mList.Name = "mList";
         this.mList.RemovingItems = false;
         this.mList.SavePropWhenDestroyed = false;
         this.mList.SavePropWhenModified = true;
         this.mList.ShowLines = false;
         this.mList.SortedColumnProp = "";
         this.mList.SubitemSelectionIndex = -1;
         this.mList.UseCompatibleStateImageBehavior = false;
         this.mList.UseHeaderFont = true;
         this.mList.View = System.Windows.Forms.View.Details;
         // 
         // mColumnSource
         // 
         resources.ApplyResources(this.mColumnSource, "mColumnSource");
         this.mColumnSource.CheckBoxImage = null;
         this.mColumnSource.CollapseExpandImage = null;
         this.mColumnSource.ColumnImage = null;
         this.mColumnSource.ColumnImageEx = null;
         this.mColumnSource.HeaderImage = null;
         this.mColumnSource.RadioButtonImage = null;
         // 
         // mColumnDest
         // 
         resources.ApplyResources(this.mColumnDest, "mColumnDest");
         this.mColumnDest.CheckBoxImage = null;
         this.mColumnDest.CollapseExpandImage = null;
         this.mColumnDest.ColumnImage = null;
         this.mColumnDest.ColumnImageEx = null;
         this.mColumnDest.HeaderImage = null;
         this.mColumnDest.RadioButtonImage = null;
         // 
         // mColumnScore
         // 
         resources.ApplyResources(this.mColumnScore, "mColumnScore");
         this.mColumnScore.CheckBoxImage = null;
         this.mColumnScore.CollapseExpandImage = null;
         this.mColumnScore.ColumnImage = null;
         this.mColumnScore.ColumnImageEx = null;
         this.mColumnScore.HeaderImage = null;
         this.mColumnScore.RadioButtonImage = null;
         // 
         // FormRecommendations
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mButtonCancel);
         this.Controls.Add(this.mList);
         this.Controls.Add(this.mButtonOK);
         this.Controls.Add(this.staticHelp);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
         this.Name = "FormRecommendations";
         this.Controls.SetChildIndex(this.staticHelp, 0);
         this.Controls.SetChildIndex(this.mButtonOK, 0);
         this.Controls.SetChildIndex(this.mList, 0);
         this.Controls.SetChildIndex(this.mButtonCancel, 0);
         this.Controls.SetChildIndex(this.mButtonHelp, 0);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      private IContainer components = null;
      private Button mButtonCancel;
      private Button mButtonOK;
      private Label staticHelp;
      /// <summary>
      /// Each row of mList holds one placement as its tag; see PopulateList.
      /// </summary>
      private ListViewEx mList;
      private ColumnHeaderEx mColumnSource;
      private ColumnHeaderEx mColumnDest;
      private ColumnHeaderEx mColumnScore;
   }
}
