/*
 * Shows and edits the custom attributes of one inventory entity and, for virtual machines only,
 * its notes. The caller passes the entity to the constructor and should set Notes before the form
 * loads, because the Load handler copies mNotes into the text box with CrLf line endings. Add and
 * remove go straight to the list control, which the Load handler binds to the entity unless the
 * inventory is a single host. OK writes the notes back only when they changed, then closes the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VirtualInfrastructure;


using VpxClientCommon.Util;
using VpxClient.Common.Util;
using VmomiSupport;
using VirtualInfrastructure.Utils;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.VM {
   /// <summary>
   /// This class implements a dialog used to view and manipulate custom attributes
   /// for a VM and its notes.
   /// </summary>
   public class FormCustomAttributes : System.Windows.Forms.Form {
      /// <summary>
      /// Set once by the constructor. The Load handler hands it to the attribute list, and the OK
      /// handler checks its kind.
      /// </summary>
      private Vmomi.ManagedEntity mManagedEntity;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox mGroupBoxAttributes;
      private System.Windows.Forms.Button mButtonAddAttribute;
      private System.Windows.Forms.Label staticAttributesDesc;
      private System.Windows.Forms.GroupBox mGroupBoxNotes;
      private System.Windows.Forms.TextBox mTextNotes;      
      private System.Windows.Forms.Button mButtonCancel;
      private System.Windows.Forms.Button mButtonOk;
      private System.Windows.Forms.Button mButtonRemove;
      private ManagedEntityCustomAttributesList mListCustomAttributes;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnName;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnValue;
      private System.Windows.Forms.Button mHelpBtn;
      /// <summary>
      /// The notes as supplied by the caller. The OK handler compares the box against this to
      /// detect an edit.
      /// </summary>
      private string mNotes = string.Empty;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnType;

      public string Notes {
         set { mNotes = value; }
      }

      public FormCustomAttributes(Vmomi.ManagedEntity managedEntity) {
         VpxDebug.Assert(managedEntity != null);
         mManagedEntity = managedEntity;
         InitializeComponent();
         // Entities that are not virtual machines have no notes, so the notes group is hidden and
         // the dialog height is set to 250.
         if(!(mManagedEntity is Vmomi.VirtualMachine)) {
            mGroupBoxNotes.Visible = false;
            this.Size = new Size(this.Size.Width, 250);
         }
         // Only virtual machines and hosts get a specific description. Other entity kinds keep the
         // text applied from resources.
         if (mManagedEntity is Vmomi.VirtualMachine) {
            staticAttributesDesc.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.CustomAttributes.VMHelpText");
         } else if (mManagedEntity is Vmomi.HostSystem) {
            staticAttributesDesc.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.CustomAttributes.HostHelpText");
         }
      }

      private void mButtonAddAttribute_Click(object sender, System.EventArgs e) {
         mListCustomAttributes.DoAdd();
      }

      private void mButtonRemove_Click(object sender, System.EventArgs e) {
         mListCustomAttributes.DoDelete();
      }

      /// <summary>
      /// Remove is enabled only while at least one list item is selected.
      /// </summary>
      private void OnSelectedIndexChanged(object sender, System.EventArgs e) {
         mButtonRemove.Enabled = mListCustomAttributes.SelectedItems.Count > 0;
      }

      private void mButtonOk_Click(object sender, System.EventArgs e) {
         try {
            if (mManagedEntity is Vmomi.VirtualMachine) {
               // The box was loaded with ToCrLf(mNotes), so an untouched box compares equal and no
               // annotation call is made.
               if (mTextNotes.Text != StringOps.ToCrLf(mNotes)) {
                  UiCommands.VirtualMachine.EditAnnotation((Vmomi.VirtualMachine)mManagedEntity, mTextNotes.Text);
               }
            }
         } catch (Exception ex) {
            // A failed edit is reported here, and the finally block still closes the dialog.
            Dialogs.ShowError(ex.Message, VpxClient.Common.Localization.Resource.GetString("Common.Util.Error"));
         } finally {
            Close();
         }
      }

      private void FormCustomAttributes_Load(object sender, System.EventArgs e) {
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
         // With a single-host inventory the whole attributes group is disabled, and the list is
         // never bound or filled.
         if (Globals.Vmomi.Service.Inventory.IsSingleHost) {
            mGroupBoxAttributes.Enabled = false;
         } else {
            mGroupBoxAttributes.Enabled = true;
            mListCustomAttributes.ManagedEntity = mManagedEntity;
            mListCustomAttributes.AddItems();
         }
         // Runs in both branches, so the notes appear even when the attributes group is disabled.
         this.mTextNotes.Text = StringOps.ToCrLf(mNotes);
      }

      private void mHelpBtn_Click(object sender, System.EventArgs e) {
         // Opens the help topic with this fixed number, passing this form.
         VpxClient.Common.Util.Help.OpenHelp(1228, this);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing) {
            if(components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomAttributes));
      this.mGroupBoxAttributes = new System.Windows.Forms.GroupBox();
      this.mListCustomAttributes = new ManagedEntityCustomAttributesList();
      this.mColumnName = new EvteTo.CustomControls.ColumnHeaderEx();
      this.mColumnValue = new EvteTo.CustomControls.ColumnHeaderEx();
      this.mButtonRemove = new System.Windows.Forms.Button();
      this.mButtonAddAttribute = new System.Windows.Forms.Button();
      this.staticAttributesDesc = new System.Windows.Forms.Label();
      this.mGroupBoxNotes = new System.Windows.Forms.GroupBox();
      this.mTextNotes = new System.Windows.Forms.TextBox();
      this.mButtonCancel = new System.Windows.Forms.Button();
      this.mButtonOk = new System.Windows.Forms.Button();
      this.mHelpBtn = new System.Windows.Forms.Button();
      this.mColumnType = new EvteTo.CustomControls.ColumnHeaderEx();
      this.mGroupBoxAttributes.SuspendLayout();
      this.mGroupBoxNotes.SuspendLayout();
      this.SuspendLayout();
      //
      //mGroupBoxAttributes
      //
      this.mGroupBoxAttributes.Controls.Add(this.mListCustomAttributes);
      this.mGroupBoxAttributes.Controls.Add(this.mButtonRemove);
      this.mGroupBoxAttributes.Controls.Add(this.mButtonAddAttribute);
      this.mGroupBoxAttributes.Controls.Add(this.staticAttributesDesc);
      resources.ApplyResources(this.mGroupBoxAttributes, "mGroupBoxAttributes");
      this.mGroupBoxAttributes.Name = "mGroupBoxAttributes";
      this.mGroupBoxAttributes.TabStop = false;
      //
      //mListCustomAttributes
      //
      this.mListCustomAttributes.AntiAliasedText = false;
      this.mListCustomAttributes.ApplyMultiSelectionChanges = false;
      this.mListCustomAttributes.AutoResizeVertical = false;
      this.mListCustomAttributes.AutoSizeLastCol = false;
      this.mListCustomAttributes.CacheFilteredItems = false;
      this.mListCustomAttributes.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.mListCustomAttributes.CenterDraw = true;
      this.mListCustomAttributes.ChangeSelectionOnRightClick = true;
      this.mListCustomAttributes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnName,
            this.mColumnValue,
            this.mColumnType});
      this.mListCustomAttributes.ColumnsEx.Add(this.mColumnName);
      this.mListCustomAttributes.ColumnsEx.Add(this.mColumnValue);
      this.mListCustomAttributes.ColumnsEx.Add(this.mColumnType);
      this.mListCustomAttributes.DefaultFilterColumns = null;
      this.mListCustomAttributes.DefaultImageColumn = 0;
      this.mListCustomAttributes.DefaultImageColumnIndex = -1;
      this.mListCustomAttributes.DefaultInlineEditColumnIndex = -1;
      this.mListCustomAttributes.DefaultShowFiltering = false;
      this.mListCustomAttributes.DesignProp = true;
      this.mListCustomAttributes.DisplayMessage = "";
      this.mListCustomAttributes.DoubleBuffer = true;
      this.mListCustomAttributes.DrawGrid = false;
      this.mListCustomAttributes.EnableContextMenu = true;
      this.mListCustomAttributes.EnableDelete = false;
      this.mListCustomAttributes.EnableDrag = true;
      this.mListCustomAttributes.EnableRename = true;
      this.mListCustomAttributes.EnableSetRedraw = true;
      this.mListCustomAttributes.EnableShowInView = false;
      this.mListCustomAttributes.EnableShowInViewColor = false;
      this.mListCustomAttributes.EnableSubitemSelection = true;
      this.mListCustomAttributes.EndDrag = false;
      this.mListCustomAttributes.EndTrack = false;
      this.mListCustomAttributes.EscapeEdit = false;
      this.mListCustomAttributes.Filtered = false;
      this.mListCustomAttributes.FullRowSelect = true;
      this.mListCustomAttributes.HasEmbeddedControls = false;
      this.mListCustomAttributes.HeaderColumnsWidthProp = "";
      this.mListCustomAttributes.HeaderControlHeight = 17;
      this.mListCustomAttributes.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.None;
      this.mListCustomAttributes.InitialExpandState = true;
      this.mListCustomAttributes.InsertItems = false;
      this.mListCustomAttributes.IntegralHeight = false;
      this.mListCustomAttributes.ItemHeight = 17;
      this.mListCustomAttributes.Loading = false;
      resources.ApplyResources(this.mListCustomAttributes, "mListCustomAttributes");
      this.mListCustomAttributes.MaxLengthInlineEditing = 80;
      this.mListCustomAttributes.Name = "mListCustomAttributes";
      this.mListCustomAttributes.Path = "";
      this.mListCustomAttributes.RawUpdatesListeners = null;
      this.mListCustomAttributes.RemovingItems = false;
      this.mListCustomAttributes.SavePropWhenDestroyed = false;
      this.mListCustomAttributes.SavePropWhenModified = true;
      this.mListCustomAttributes.ShowLines = false;
      this.mListCustomAttributes.SortedColumnProp = "";
      this.mListCustomAttributes.SubitemSelectionIndex = -1;
      this.mListCustomAttributes.UseCompatibleStateImageBehavior = false;
      this.mListCustomAttributes.UseHeaderFont = true;
      this.mListCustomAttributes.View = System.Windows.Forms.View.Details;
      this.mListCustomAttributes.VIService = null;
      this.mListCustomAttributes.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
      //
      //mColumnName
      //
      resources.ApplyResources(this.mColumnName, "mColumnName");
      this.mColumnName.CheckBoxImage = null;
      this.mColumnName.CollapseExpandImage = null;
      this.mColumnName.ColumnImage = null;
      this.mColumnName.ColumnImageEx = null;
      this.mColumnName.HeaderImage = null;
      this.mColumnName.RadioButtonImage = null;
      //
      //mColumnValue
      //
      resources.ApplyResources(this.mColumnValue, "mColumnValue");
      this.mColumnValue.CheckBoxImage = null;
      this.mColumnValue.CollapseExpandImage = null;
      this.mColumnValue.ColumnImage = null;
      this.mColumnValue.ColumnImageEx = null;
      this.mColumnValue.HeaderImage = null;
      this.mColumnValue.RadioButtonImage = null;
      //
      //mButtonRemove
      //
      resources.ApplyResources(this.mButtonRemove, "mButtonRemove");
      this.mButtonRemove.Name = "mButtonRemove";
      this.mButtonRemove.UseVisualStyleBackColor = true;
      this.mButtonRemove.Click += new System.EventHandler(this.mButtonRemove_Click);
      //
      //mButtonAddAttribute
      //
      resources.ApplyResources(this.mButtonAddAttribute, "mButtonAddAttribute");
      this.mButtonAddAttribute.Name = "mButtonAddAttribute";
      this.mButtonAddAttribute.UseVisualStyleBackColor = true;
      this.mButtonAddAttribute.Click += new System.EventHandler(this.mButtonAddAttribute_Click);
      //
      //staticAttributesDesc
      //
      resources.ApplyResources(this.staticAttributesDesc, "staticAttributesDesc");
      this.staticAttributesDesc.Name = "staticAttributesDesc";
      this.staticAttributesDesc.UseCompatibleTextRendering = true;
      //
      //mGroupBoxNotes
      //
      this.mGroupBoxNotes.Controls.Add(this.mTextNotes);
      resources.ApplyResources(this.mGroupBoxNotes, "mGroupBoxNotes");
      this.mGroupBoxNotes.Name = "mGroupBoxNotes";
      this.mGroupBoxNotes.TabStop = false;
      //
      //mTextNotes
      //
      resources.ApplyResources(this.mTextNotes, "mTextNotes");
      this.mTextNotes.Name = "mTextNotes";
      //
      //mButtonCancel
      //
      resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
      this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mButtonCancel.Name = "mButtonCancel";
      //
      //mButtonOk
      //
      resources.ApplyResources(this.mButtonOk, "mButtonOk");
      this.mButtonOk.Name = "mButtonOk";
      this.mButtonOk.Click += new System.EventHandler(this.mButtonOk_Click);
      //
      //mHelpBtn
      //
      resources.ApplyResources(this.mHelpBtn, "mHelpBtn");
      this.mHelpBtn.Name = "mHelpBtn";
      this.mHelpBtn.Click += new System.EventHandler(this.mHelpBtn_Click);
      //
      //mColumnType
      //
      resources.ApplyResources(this.mColumnType, "mColumnType");
      this.mColumnType.CheckBoxImage = null;
      this.mColumnType.CollapseExpandImage = null;
      this.mColumnType.ColumnImage = null;
      this.mColumnType.ColumnImageEx = null;
      this.mColumnType.HeaderImage = null;
      this.mColumnType.RadioButtonImage = null;
      //
      //FormCustomAttributes
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mHelpBtn);
      this.Controls.Add(this.mButtonCancel);
      this.Controls.Add(this.mButtonOk);
      this.Controls.Add(this.mGroupBoxNotes);
      this.Controls.Add(this.mGroupBoxAttributes);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FormCustomAttributes";
      this.Load += new System.EventHandler(this.FormCustomAttributes_Load);
      this.mGroupBoxAttributes.ResumeLayout(false);
      this.mGroupBoxNotes.ResumeLayout(false);
      this.mGroupBoxNotes.PerformLayout();
      this.ResumeLayout(false);
      }
         #endregion
   }
}
