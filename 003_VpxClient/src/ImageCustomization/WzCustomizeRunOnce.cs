/*
 * Wizard page for editing an ordered list of commands kept in the Sysprep identity's GuiRunOnce
 * inside the wizard's customization spec. OnActivate reloads the list box from the spec each time
 * the page is shown. The edit box and the Add, Delete and Move buttons change only the list box,
 * and ValidateData writes the list back by replacing the spec's command list. Button enabling is
 * driven by CommandList_SelectedIndexChanged and NewCommandEdit_TextChanged, and DefaultPrompt is
 * placeholder text that these paths treat as no command.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Principal;
using System.Text;

using VpxClientCommon.WizardFramework;
using Vmomi;
using VmomiSupport;
using VirtualInfrastructure;

namespace VpxClient.ImageCustomization
{
   public class WzCustomizeRunOnce : TocWzPage
   {
      private Button mAddButton;
      private Button mDeleteButton;
      private Button mMoveUpButton;
      private TextBox mNewCommandEdit;
      private ListBox mCommandList;
      private Button mMoveDownButton;

      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Placeholder shown in the edit box while it is empty; Add, TextChanged, ValidateData and
      /// AddSummaryItems ignore text equal to it, and the Enter and Leave handlers swap it with an
      /// empty string.
      /// </summary>
      private String DefaultPrompt = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeRunOnce.DefaultPrompt");
      
      public WzCustomizeRunOnce(TocWizard wizard)
         : base ( wizard )
      {
         // Initialization Stuff
         InitializeComponent();

         mTitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeRunOnce.Title"); 
         mSubtitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeRunOnce.SubTitle"); 
         mTocEntry = mTitle; 

         mPageContextID = 1116;
      }

      protected override void OnLoad(EventArgs e) {
         base.OnLoad (e);
         // Add starts disabled and is enabled only by NewCommandEdit_TextChanged once real text is
         // typed.
         mAddButton.Enabled = false;
      }

      public override void OnActivate()
      {
         WzCustomize gs = (WzCustomize) mWizard;

         // The list box is rebuilt from the spec on every activation, so entries not yet written
         // back by ValidateData are replaced by what the spec holds.
         mCommandList.Items.Clear();
         mDeleteButton.Enabled = false;
         mMoveDownButton.Enabled = false;
         mMoveUpButton.Enabled = false;
         mNewCommandEdit.SelectAll();

         // A failure reading the spec, including the Sysprep cast, leaves the list partly or fully
         // empty and shows an error instead of aborting activation.
         try {
            Vmomi.Vm.Customization.Sysprep identity = (Vmomi.Vm.Customization.Sysprep) gs.SpecData.Identity;

            if (identity.GuiRunOnce != null && identity.GuiRunOnce.CommandList != null)
            {
               char[] charsToTrim = {'\"'};
               foreach (String cmd in (ArrayObject) identity.GuiRunOnce.CommandList)
               {
                  // Whitespace is trimmed first, then every leading and trailing quote, so a
                  // stored entry of   ""setup.exe"   becomes ""setup.exe" and then setup.exe.
                  String trimmed = cmd.Trim();
                  trimmed = trimmed.TrimStart(charsToTrim);
                  trimmed = trimmed.TrimEnd(charsToTrim);
                  mCommandList.Items.Add(trimmed);
               }
            }
         } catch(Exception ex) {
            VpxClient.Common.Util.Helper.ConsumeException(ex);
            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
         }

         mWizard.FocusNext();
      }

      public override PageValidationResult ValidateData()
      {
         WzCustomize gs = (WzCustomize) mWizard;
         Vmomi.Vm.Customization.Sysprep identity = (Vmomi.Vm.Customization.Sysprep) gs.SpecData.Identity;

         if (mCommandList.Items.Count > 0)
         {
            if (identity.GuiRunOnce == null)
            {
               identity.GuiRunOnce = new Vmomi.Vm.Customization.GuiRunOnce();
            }
            // A new array replaces the old one, so deleted or reordered entries do not linger from
            // the previous spec; the stored order follows the list box.
            identity.GuiRunOnce.CommandList = new StringArray();

            for(int i=0; i < mCommandList.Items.Count; i++)
            {
               String cmd = mCommandList.Items[i].ToString();
            
               // Unlike the loader, this strips at most one quote at each end. A lone "\"" becomes
               // empty after the first Substring and is stored as an empty command.
               if ( cmd != DefaultPrompt )
               {
                  // Trim leading and trailing quote characters if they exist
                  if (cmd.Length > 0 && cmd[0] == '\"')
                  {
                     cmd = cmd.Substring(1);
                  }
                  if (cmd.Length > 0 && cmd[cmd.Length - 1] == '\"')
                  {
                     cmd = cmd.Substring(0, cmd.Length - 1);
                  }

                  identity.GuiRunOnce.CommandList.Append(cmd);
               }
            }
         }
         else
         {
            // An empty list removes the GuiRunOnce section entirely rather than storing an empty
            // command list.
            identity.GuiRunOnce = null;
         }

         return PageValidationResult.no_error;
      }

      public override void AddSummaryItems(ListView list)
      {
         String summaryTemplate= VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeRunOnce.Summary");
         for(int i=0; i < mCommandList.Items.Count; i++)
         {
            String cmd = mCommandList.Items[i].ToString();
            
            if ( cmd != DefaultPrompt )
            {
               // The row label gets the list index i, so an entry skipped because it equals
               // DefaultPrompt still uses up an index.
               ListViewItem item = new ListViewItem( String.Format(summaryTemplate, i) );

               // Add quotation marks if they don't already exist
               if (cmd.Length == 0 || cmd[0] != '\"')
               {
                  cmd = '\"' + cmd;
               }
               if (cmd[cmd.Length - 1] != '\"')
               {
                  cmd = cmd + '\"';
               }

               item.SubItems.Add(cmd);
               list.Items.Add(item);
            }
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WzCustomizeRunOnce));
         this.mNewCommandEdit = new System.Windows.Forms.TextBox();
         this.mAddButton = new System.Windows.Forms.Button();
         this.mCommandList = new System.Windows.Forms.ListBox();
         this.mDeleteButton = new System.Windows.Forms.Button();
         this.mMoveUpButton = new System.Windows.Forms.Button();
         this.mMoveDownButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // mNewCommandEdit
         // 
         this.mNewCommandEdit.AccessibleDescription = resources.GetString("mNewCommandEdit.AccessibleDescription");
         this.mNewCommandEdit.AccessibleName = resources.GetString("mNewCommandEdit.AccessibleName");
         this.mNewCommandEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNewCommandEdit.Anchor")));
         this.mNewCommandEdit.AutoSize = ((bool)(resources.GetObject("mNewCommandEdit.AutoSize")));
         this.mNewCommandEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNewCommandEdit.BackgroundImage")));
         this.mNewCommandEdit.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNewCommandEdit.Dock")));
         this.mNewCommandEdit.Enabled = ((bool)(resources.GetObject("mNewCommandEdit.Enabled")));
         this.mNewCommandEdit.Font = ((System.Drawing.Font)(resources.GetObject("mNewCommandEdit.Font")));
         this.mNewCommandEdit.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNewCommandEdit.ImeMode")));
         this.mNewCommandEdit.Location = ((System.Drawing.Point)(resources.GetObject("mNewCommandEdit.Location")));
         this.mNewCommandEdit.MaxLength = ((int)(resources.GetObject("mNewCommandEdit.MaxLength")));
         this.mNewCommandEdit.Multiline = ((bool)(resources.GetObject("mNewCommandEdit.Multiline")));
         this.mNewCommandEdit.Name = "mNewCommandEdit";
         this.mNewCommandEdit.PasswordChar = ((char)(resources.GetObject("mNewCommandEdit.PasswordChar")));
         this.mNewCommandEdit.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNewCommandEdit.RightToLeft")));
         this.mNewCommandEdit.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mNewCommandEdit.ScrollBars")));
         this.mNewCommandEdit.Size = ((System.Drawing.Size)(resources.GetObject("mNewCommandEdit.Size")));
         this.mNewCommandEdit.TabIndex = ((int)(resources.GetObject("mNewCommandEdit.TabIndex")));
         this.mNewCommandEdit.Text = resources.GetString("mNewCommandEdit.Text");
         this.mNewCommandEdit.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mNewCommandEdit.TextAlign")));
         this.mNewCommandEdit.Visible = ((bool)(resources.GetObject("mNewCommandEdit.Visible")));
         this.mNewCommandEdit.WordWrap = ((bool)(resources.GetObject("mNewCommandEdit.WordWrap")));
         this.mNewCommandEdit.TextChanged += new System.EventHandler(this.NewCommandEdit_TextChanged);
         this.mNewCommandEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mNewCommandEdit_MouseUp);
         this.mNewCommandEdit.Leave += new System.EventHandler(this.mNewCommandEdit_Leave);
         this.mNewCommandEdit.Enter += new System.EventHandler(this.mNewCommandEdit_Enter);
         // 
         // mAddButton
         // 
         this.mAddButton.AccessibleDescription = resources.GetString("mAddButton.AccessibleDescription");
         this.mAddButton.AccessibleName = resources.GetString("mAddButton.AccessibleName");
         this.mAddButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mAddButton.Anchor")));
         this.mAddButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mAddButton.BackgroundImage")));
         this.mAddButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mAddButton.Dock")));
         this.mAddButton.Enabled = ((bool)(resources.GetObject("mAddButton.Enabled")));
         this.mAddButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mAddButton.FlatStyle")));
         this.mAddButton.Font = ((System.Drawing.Font)(resources.GetObject("mAddButton.Font")));
         this.mAddButton.Image = ((System.Drawing.Image)(resources.GetObject("mAddButton.Image")));
         this.mAddButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mAddButton.ImageAlign")));
         this.mAddButton.ImageIndex = ((int)(resources.GetObject("mAddButton.ImageIndex")));
         this.mAddButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mAddButton.ImeMode")));
         this.mAddButton.Location = ((System.Drawing.Point)(resources.GetObject("mAddButton.Location")));
         this.mAddButton.Name = "mAddButton";
         this.mAddButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mAddButton.RightToLeft")));
         this.mAddButton.Size = ((System.Drawing.Size)(resources.GetObject("mAddButton.Size")));
         this.mAddButton.TabIndex = ((int)(resources.GetObject("mAddButton.TabIndex")));
         this.mAddButton.Text = resources.GetString("mAddButton.Text");
         this.mAddButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mAddButton.TextAlign")));
         this.mAddButton.Visible = ((bool)(resources.GetObject("mAddButton.Visible")));
         this.mAddButton.Click += new System.EventHandler(this.AddButton_Click);
         // 
         // mCommandList
         // 
         this.mCommandList.AccessibleDescription = resources.GetString("mCommandList.AccessibleDescription");
         this.mCommandList.AccessibleName = resources.GetString("mCommandList.AccessibleName");
         this.mCommandList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCommandList.Anchor")));
         this.mCommandList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCommandList.BackgroundImage")));
         this.mCommandList.ColumnWidth = ((int)(resources.GetObject("mCommandList.ColumnWidth")));
         this.mCommandList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCommandList.Dock")));
         this.mCommandList.Enabled = ((bool)(resources.GetObject("mCommandList.Enabled")));
         this.mCommandList.Font = ((System.Drawing.Font)(resources.GetObject("mCommandList.Font")));
         this.mCommandList.HorizontalExtent = ((int)(resources.GetObject("mCommandList.HorizontalExtent")));
         this.mCommandList.HorizontalScrollbar = ((bool)(resources.GetObject("mCommandList.HorizontalScrollbar")));
         this.mCommandList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCommandList.ImeMode")));
         this.mCommandList.IntegralHeight = ((bool)(resources.GetObject("mCommandList.IntegralHeight")));
         this.mCommandList.ItemHeight = ((int)(resources.GetObject("mCommandList.ItemHeight")));
         this.mCommandList.Location = ((System.Drawing.Point)(resources.GetObject("mCommandList.Location")));
         this.mCommandList.Name = "mCommandList";
         this.mCommandList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCommandList.RightToLeft")));
         this.mCommandList.ScrollAlwaysVisible = ((bool)(resources.GetObject("mCommandList.ScrollAlwaysVisible")));
         this.mCommandList.Size = ((System.Drawing.Size)(resources.GetObject("mCommandList.Size")));
         this.mCommandList.TabIndex = ((int)(resources.GetObject("mCommandList.TabIndex")));
         this.mCommandList.Visible = ((bool)(resources.GetObject("mCommandList.Visible")));
         this.mCommandList.SelectedIndexChanged += new System.EventHandler(this.CommandList_SelectedIndexChanged);
         // 
         // mDeleteButton
         // 
         this.mDeleteButton.AccessibleDescription = resources.GetString("mDeleteButton.AccessibleDescription");
         this.mDeleteButton.AccessibleName = resources.GetString("mDeleteButton.AccessibleName");
         this.mDeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mDeleteButton.Anchor")));
         this.mDeleteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mDeleteButton.BackgroundImage")));
         this.mDeleteButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mDeleteButton.Dock")));
         this.mDeleteButton.Enabled = ((bool)(resources.GetObject("mDeleteButton.Enabled")));
         this.mDeleteButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mDeleteButton.FlatStyle")));
         this.mDeleteButton.Font = ((System.Drawing.Font)(resources.GetObject("mDeleteButton.Font")));
         this.mDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("mDeleteButton.Image")));
         this.mDeleteButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDeleteButton.ImageAlign")));
         this.mDeleteButton.ImageIndex = ((int)(resources.GetObject("mDeleteButton.ImageIndex")));
         this.mDeleteButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mDeleteButton.ImeMode")));
         this.mDeleteButton.Location = ((System.Drawing.Point)(resources.GetObject("mDeleteButton.Location")));
         this.mDeleteButton.Name = "mDeleteButton";
         this.mDeleteButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mDeleteButton.RightToLeft")));
         this.mDeleteButton.Size = ((System.Drawing.Size)(resources.GetObject("mDeleteButton.Size")));
         this.mDeleteButton.TabIndex = ((int)(resources.GetObject("mDeleteButton.TabIndex")));
         this.mDeleteButton.Text = resources.GetString("mDeleteButton.Text");
         this.mDeleteButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mDeleteButton.TextAlign")));
         this.mDeleteButton.Visible = ((bool)(resources.GetObject("mDeleteButton.Visible")));
         this.mDeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
         // 
         // mMoveUpButton
         // 
         this.mMoveUpButton.AccessibleDescription = resources.GetString("mMoveUpButton.AccessibleDescription");
         this.mMoveUpButton.AccessibleName = resources.GetString("mMoveUpButton.AccessibleName");
         this.mMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMoveUpButton.Anchor")));
         this.mMoveUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMoveUpButton.BackgroundImage")));
         this.mMoveUpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMoveUpButton.Dock")));
         this.mMoveUpButton.Enabled = ((bool)(resources.GetObject("mMoveUpButton.Enabled")));
         this.mMoveUpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mMoveUpButton.FlatStyle")));
         this.mMoveUpButton.Font = ((System.Drawing.Font)(resources.GetObject("mMoveUpButton.Font")));
         this.mMoveUpButton.Image = ((System.Drawing.Image)(resources.GetObject("mMoveUpButton.Image")));
         this.mMoveUpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMoveUpButton.ImageAlign")));
         this.mMoveUpButton.ImageIndex = ((int)(resources.GetObject("mMoveUpButton.ImageIndex")));
         this.mMoveUpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMoveUpButton.ImeMode")));
         this.mMoveUpButton.Location = ((System.Drawing.Point)(resources.GetObject("mMoveUpButton.Location")));
         this.mMoveUpButton.Name = "mMoveUpButton";
         this.mMoveUpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMoveUpButton.RightToLeft")));
         this.mMoveUpButton.Size = ((System.Drawing.Size)(resources.GetObject("mMoveUpButton.Size")));
         this.mMoveUpButton.TabIndex = ((int)(resources.GetObject("mMoveUpButton.TabIndex")));
         this.mMoveUpButton.Text = resources.GetString("mMoveUpButton.Text");
         this.mMoveUpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMoveUpButton.TextAlign")));
         this.mMoveUpButton.Visible = ((bool)(resources.GetObject("mMoveUpButton.Visible")));
         this.mMoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
         // 
         // mMoveDownButton
         // 
         this.mMoveDownButton.AccessibleDescription = resources.GetString("mMoveDownButton.AccessibleDescription");
         this.mMoveDownButton.AccessibleName = resources.GetString("mMoveDownButton.AccessibleName");
         this.mMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mMoveDownButton.Anchor")));
         this.mMoveDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mMoveDownButton.BackgroundImage")));
         this.mMoveDownButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mMoveDownButton.Dock")));
         this.mMoveDownButton.Enabled = ((bool)(resources.GetObject("mMoveDownButton.Enabled")));
         this.mMoveDownButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mMoveDownButton.FlatStyle")));
         this.mMoveDownButton.Font = ((System.Drawing.Font)(resources.GetObject("mMoveDownButton.Font")));
         this.mMoveDownButton.Image = ((System.Drawing.Image)(resources.GetObject("mMoveDownButton.Image")));
         this.mMoveDownButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMoveDownButton.ImageAlign")));
         this.mMoveDownButton.ImageIndex = ((int)(resources.GetObject("mMoveDownButton.ImageIndex")));
         this.mMoveDownButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mMoveDownButton.ImeMode")));
         this.mMoveDownButton.Location = ((System.Drawing.Point)(resources.GetObject("mMoveDownButton.Location")));
         this.mMoveDownButton.Name = "mMoveDownButton";
         this.mMoveDownButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMoveDownButton.RightToLeft")));
         this.mMoveDownButton.Size = ((System.Drawing.Size)(resources.GetObject("mMoveDownButton.Size")));
         this.mMoveDownButton.TabIndex = ((int)(resources.GetObject("mMoveDownButton.TabIndex")));
         this.mMoveDownButton.Text = resources.GetString("mMoveDownButton.Text");
         this.mMoveDownButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mMoveDownButton.TextAlign")));
         this.mMoveDownButton.Visible = ((bool)(resources.GetObject("mMoveDownButton.Visible")));
         this.mMoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
         // 
         // WzCustomizeRunOnce
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mMoveDownButton);
         this.Controls.Add(this.mMoveUpButton);
         this.Controls.Add(this.mDeleteButton);
         this.Controls.Add(this.mNewCommandEdit);
         this.Controls.Add(this.mAddButton);
         this.Controls.Add(this.mCommandList);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "WzCustomizeRunOnce";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ResumeLayout(false);

      }
      #endregion

      private void AddButton_Click(object sender, System.EventArgs e)
      {
         String cmd = mNewCommandEdit.Text.Trim();
         if ( cmd.Length > 0 && cmd != DefaultPrompt )
         {
            // The trimmed text is appended at the end of the list, and duplicates are allowed.
            mCommandList.Items.Add(cmd);
         }

         // Restoring the prompt also makes NewCommandEdit_TextChanged disable Add; SelectAll then
         // lets typing replace the prompt.
         mNewCommandEdit.Text = DefaultPrompt;
         mAddButton.Enabled = false;

         mNewCommandEdit.SelectAll();
         mNewCommandEdit.Focus();
      }

      private void DeleteButton_Click(object sender, System.EventArgs e)
      {
         try
         {
            mCommandList.Items.Remove(mCommandList.SelectedItem);
            // Clearing the selection raises SelectedIndexChanged, which disables Delete and both
            // move buttons and empties the edit box.
            mCommandList.SelectedIndex = -1;
         } 
         catch(Exception ex) 
         {
            // Any exception here is shown in a dialog rather than propagated.
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      private void MoveUpButton_Click(object sender, EventArgs e)
      {
         try
         {
            int rowNum = mCommandList.SelectedIndex;
            object currentRow = mCommandList.SelectedItem;

            // The item is removed and reinserted one slot higher; with three items and index 2
            // selected it moves to index 1, and reselecting it re-runs SelectedIndexChanged so Up
            // and Down are both enabled.
            mCommandList.Items.RemoveAt(rowNum);
            mCommandList.Items.Insert(rowNum-1, currentRow);
            mCommandList.SelectedIndex = rowNum-1;
         }
         catch(Exception ex) 
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      private void MoveDownButton_Click(object sender, EventArgs e)
      {
         try 
         {
            int rowNum = mCommandList.SelectedIndex;
            String currentRow = mCommandList.SelectedItem.ToString();

            mCommandList.Items.RemoveAt(rowNum);
            // Same as MoveUp but one slot lower; Down is enabled only when the selection is not
            // last, so rowNum+1 stays within the list.
            mCommandList.Items.Insert(rowNum+1, currentRow);
            mCommandList.SelectedIndex = rowNum+1;
         }
         catch(Exception ex) 
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      private void CommandList_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         try
         {
            if ( mCommandList.SelectedIndex == -1 )
            {
               mDeleteButton.Enabled = false;
               mMoveDownButton.Enabled = false;
               mMoveUpButton.Enabled = false;
               mNewCommandEdit.Text = "";
            } 
            else // If we have selected something
            {
               mDeleteButton.Enabled = true;

               // Set the down button = false if it's the last in the list
               mMoveDownButton.Enabled = 
                  (mCommandList.SelectedIndex < mCommandList.Items.Count - 1);
            
               // Set the up button = false if it's the first in the list
               mMoveUpButton.Enabled = 
                  (mCommandList.SelectedIndex > 0);
            
               // Copying the selection into the edit box fires TextChanged and enables Add, so
               // pressing Add then appends a copy rather than replacing the entry.
               mNewCommandEdit.Text = mCommandList.SelectedItem.ToString();
            }
         }
         catch(Exception ex) 
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }
      }

      private void NewCommandEdit_TextChanged(object sender, System.EventArgs e)
      {
         String cmd = mNewCommandEdit.Text.Trim();
         mAddButton.Enabled = cmd.Length > 0 && cmd != DefaultPrompt;
      }

      protected override bool ProcessDialogKey(Keys keyData)
      {
         if(keyData == Keys.Return)
         {
            // Return in the edit box or on Add adds the command and returns true, so the key is
            // not passed to the base handler.
            if(mNewCommandEdit.Focused || mAddButton.Focused)
            {
               AddButton_Click(null, null);
               return true;
            }
         }

         return base.ProcessDialogKey(keyData);
      }

      private void mNewCommandEdit_Enter(object sender, System.EventArgs e)
      {
         // Clears the placeholder on focus so typing starts from empty; the Leave handler puts it
         // back if nothing was entered.
         if ( mNewCommandEdit.Text == DefaultPrompt )
         {
            mNewCommandEdit.Text = "";
         }
      }

      private void mNewCommandEdit_Leave(object sender, System.EventArgs e)
      {
         if ( mNewCommandEdit.Text == "" )
         {
            mNewCommandEdit.Text = DefaultPrompt;
         }
      }

      private void mNewCommandEdit_MouseUp(object sender, MouseEventArgs e)
      {
      }
   }
}
