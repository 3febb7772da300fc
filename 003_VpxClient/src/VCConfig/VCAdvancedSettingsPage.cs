/*
 * Lets the user type key and value rows into an editable list. On validation, it sends each row
 * whose key is not blank to the server's option manager, prefixing the key with "config.". The add
 * button appends an empty row and opens inline editing on its key. The clear button empties the
 * list. ValidateData sends the collected values, shows a message box only if at least one was
 * sent, then clears the list and reports success. The option manager is fetched once, in the
 * constructor.
 */
namespace VpxClient.VCConfig
{
   using System;
   using System.Drawing;
   using System.Configuration;
   using System.Data;
   using System.Windows.Forms;

   using VpxClientCommon.WizardFramework;

   internal class VCAdvancedSettingsPage : VCBasePage
   {
      /// <summary>
      /// Prepended to each entered key, so a row keyed "foo" is sent as "config.foo".
      /// </summary>
      private const string CONFIG_PREFIX = "config.";

      private Vmomi.Option.OptionManager mOptionManager;

      private System.ComponentModel.IContainer components;
      private EvteTo.CustomControls.ListViewEx mListViewEx;
      private EvteTo.CustomControls.ColumnHeaderEx mKeyColumn;
      private EvteTo.CustomControls.ColumnHeaderEx mValueColumn;
      private System.Windows.Forms.Button mBtnAddRow;
      private System.Windows.Forms.Button mBtnClear;

      public VCAdvancedSettingsPage() : base()
      {
         InitializeComponent();

         mTitle = VpxClient.Common.Localization.Resource.GetString("VCWz.AdvancedSettingsPage.Title");
         mTocEntry = VpxClient.Common.Localization.Resource.GetString("VCWz.AdvancedSettingsPage.TocEntry");
         mSubtitle = VpxClient.Common.Localization.Resource.GetString("VCWz.AdvancedSettingsPage.SubTitle");
         mOptionManager = VpxClient.Common.Globals.Vmomi.ServiceInstance.GetContent().Setting;
         mPageContextID = 1190;
         // Starts disabled because the list starts empty; adding a row enables it and ClearItems
         // disables it again.
         mBtnClear.Enabled = false;
      }


      public override PageValidationResult ValidateData()
      {
         Vmomi.Option.OptionValueArray configVars = new Vmomi.Option.OptionValueArray();
         foreach (ListViewItem lvItem in mListViewEx.Items) {
            if (lvItem.Text != null) {
               string key = lvItem.Text.Trim();
               // Keys are trimmed first, so a key of "  " is skipped and its row is not sent.
               if (!string.Empty.Equals(key)) {
                  Vmomi.Option.OptionValue configVar = new Vmomi.Option.OptionValue();
                  configVar.Key = CONFIG_PREFIX + key;
                  // Index 1 is the value column that AddConfigVar fills for every row, trimmed
                  // like the key.
                  configVar.Value = lvItem.SubItems[1].Text.Trim();
                  configVars.Append(configVar);
               }
            }
         }

         if (configVars.Count > 0)
         {
            // All rows go to the server in one call; if it throws, the message, the clearing and
            // the return below are not reached.
            mOptionManager.UpdateValues(configVars);
            MessageBox.Show(
               VpxClient.Common.Localization.Resource.GetString("VCWz.AdvancedSettingsPage.MsgBoxCaption"),
               VpxClient.Common.Localization.Resource.GetString("VCWz.AdvancedSettingsPage.MsgBoxTitle"));
         }
         // Runs whether or not anything was sent, so the rows are gone once the page validates.
         ClearItems();
         return PageValidationResult.SUCCESS;
      }

      private void mBtnAddRow_Click(object sender, System.EventArgs e)
      {
         mBtnClear.Enabled = true;
         ListViewItem newItem = AddConfigVar(string.Empty, string.Empty);
         newItem.Selected = true;
         newItem.Focused = true;

         // Index 0 is the key column, so DoRename opens the editor on the new row's key.
         mListViewEx.SubitemSelectionIndex = 0;
         mListViewEx.DoRename();
      }

      // Adds an item to the list (MUST NOT USE mListViewEx.AddItem() because
      // that doesn't add it to the control).
      private ListViewItem AddConfigVar(string key, string val) {
         ListViewItem lvItem = mListViewEx.AddItem(key, 0);
         // Column 1 holds the value that ValidateData reads through SubItems[1].
         mListViewEx.AddSubItem(lvItem, val, 1);
         mListViewEx.Items.Add(lvItem);
         return lvItem;
      }

      /// <summary>
      /// Wired to the clear button's Click in InitializeComponent.
      /// </summary>
      private void mBtnCancel_Click(object sender, System.EventArgs e)
      {
         ClearItems();
      }

      private void ClearItems()
      {
         mListViewEx.Items.Clear();
         mBtnClear.Enabled = false;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Designer Generated Code
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCAdvancedSettingsPage));
         this.mListViewEx = new EvteTo.CustomControls.ListViewEx();
         this.mKeyColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mValueColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mBtnAddRow = new System.Windows.Forms.Button();
         this.mBtnClear = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // mListViewEx
         // 
         resources.ApplyResources(this.mListViewEx, "mListViewEx");
         this.mListViewEx.AntiAliasedText = false;
         this.mListViewEx.AutoResizeVertical = false;
         this.mListViewEx.AutoSizeLastCol = false;
         this.mListViewEx.CacheFilteredItems = false;
         this.mListViewEx.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mListViewEx.CenterDraw = true;
         this.mListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mKeyColumn,
            this.mValueColumn});
         this.mListViewEx.ColumnsEx.Add(this.mKeyColumn);
         this.mListViewEx.ColumnsEx.Add(this.mValueColumn);
         this.mListViewEx.DefaultFilterColumns = null;
         this.mListViewEx.DefaultImageColumn = 0;
         this.mListViewEx.DefaultShowFiltering = false;
         this.mListViewEx.DesignProp = true;
         this.mListViewEx.DisplayMessage = "";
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
         this.mListViewEx.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Ex;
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
         // 
         // mKeyColumn
         // 
         resources.ApplyResources(this.mKeyColumn, "mKeyColumn");
         this.mKeyColumn.ColumnImage = null;
         this.mKeyColumn.ColumnImageEx = null;
         this.mKeyColumn.HeaderImage = null;
         // 
         // mValueColumn
         // 
         resources.ApplyResources(this.mValueColumn, "mValueColumn");
         this.mValueColumn.ColumnImage = null;
         this.mValueColumn.ColumnImageEx = null;
         this.mValueColumn.HeaderImage = null;
         // 
         // mBtnAddRow
         // 
         resources.ApplyResources(this.mBtnAddRow, "mBtnAddRow");
         this.mBtnAddRow.Name = "mBtnAddRow";
         this.mBtnAddRow.UseVisualStyleBackColor = true;
         this.mBtnAddRow.Click += new System.EventHandler(this.mBtnAddRow_Click);
         // 
         // mBtnClear
         // 
         resources.ApplyResources(this.mBtnClear, "mBtnClear");
         this.mBtnClear.Name = "mBtnClear";
         this.mBtnClear.UseVisualStyleBackColor = true;
         this.mBtnClear.Click += new System.EventHandler(this.mBtnCancel_Click);
         // 
         // VCAdvancedSettingsPage
         // 
         this.Controls.Add(this.mBtnClear);
         this.Controls.Add(this.mBtnAddRow);
         this.Controls.Add(this.mListViewEx);
         resources.ApplyResources(this, "$this");
         this.Name = "VCAdvancedSettingsPage";
         this.ResumeLayout(false);
      }
      #endregion
   }
}
