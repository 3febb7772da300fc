/*
 * Lets the user edit a host's list of NTP servers without changing the host directly. The panel
 * shows the servers from the DateTimeInfo it was given. Each add, edit or delete is shown in the
 * list view and also recorded in two pending lists, one of names to add and one of names to
 * remove. Loading the control rebuilds the list and empties both pending lists. A caller then
 * reads ServersToAdd, ServersToRemove, RestartNeeded or GetNewDateTimeConfig, which applies the
 * pending changes to the NTP settings taken from that DateTimeInfo.
 */
#region Using directives

using VpxClient.Common;

using cs = global::System.ComponentModel;
using sw = global::System.Windows.Forms;

using VirtualInfrastructure;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;

using System;
using Vmomi.Host;

using System.Collections.Generic;

#endregion Using directives

namespace VpxClient.HostConfig
{
   public class NTPServicePanel : sw::UserControl
   {
      private cs::IContainer components = null;
      private sw::GroupBox mgroupNTPServers;
      private sw::ListView mNTPServerList;
      private sw::Button mAddNtpButton;
      private sw::Button mEditNtpButton;
      private sw::Button mRemoveNtpButton;
      private sw::ColumnHeader mNtpServerColumn;
	  private sw::CheckBox mRestartCheckbox;

      /// <summary>
      /// These lists hold pending changes relative to the servers shown at load. Both are null
      /// until Init runs from OnLoad, so the properties and GetNewDateTimeConfig need the control
      /// to have been loaded first.
      /// </summary>
      private List<string> mServersToAdd;
      private List<string> mServersToRemove;

      private DateTimeInfo mDateTimeInfo;

      public NTPServicePanel(ConfigInfo cfg)
      {
         InitializeComponent();

         // Edit and Remove stay disabled until the selection handler sees a suitable selection.
         mEditNtpButton.Enabled = false;
         mRemoveNtpButton.Enabled = false;

         mAddNtpButton.Click += new EventHandler(mAddNtpButton_Click);
         mEditNtpButton.Click += new EventHandler(mEditNtpButton_Click);
         mRemoveNtpButton.Click += new EventHandler(mRemoveNtpButton_Click);
         mNTPServerList.SelectedIndexChanged += new EventHandler(mNTPServerList_SelectedIndexChanged);
         mNTPServerList.KeyUp += new sw::KeyEventHandler(mNTPServerList_KeyUp);

         this.mDateTimeInfo = cfg.DateTimeInfo;
         this.Tag = HelpIDs.IDH_NTP_OPT;
      }

      private void mNTPServerList_KeyUp(object sender, sw::KeyEventArgs e)
      {
         if (e.KeyCode == sw::Keys.Delete)
         {
            DeleteNTPServers();
         }
      }

      /// <summary>
      /// Runs on every load, so any pending additions or removals made before a reload are dropped
      /// and the list again shows only the servers in mDateTimeInfo. A null mDateTimeInfo leaves
      /// the list empty.
      /// </summary>
      private void Init()
      {
         mNTPServerList.Items.Clear();

         mServersToAdd = new List<string>();
         mServersToRemove = new List<string>();
         
         if (mDateTimeInfo != null)
         {
            foreach (string aServer in mDateTimeInfo.NtpConfig.Server)
            {
               mNTPServerList.Items.Add(aServer);
            }
         }
      }

      override protected void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         this.Init();
      }

      /// <summary>
      /// True when the user ticked the restart checkbox; the panel itself does nothing with it.
      /// </summary>
      public bool RestartNeeded
      {
         get
         {
            return mRestartCheckbox.Checked;
         }
      }

      public List<string> ServersToAdd
      {
         get
         {
            return mServersToAdd;
         }
      }

      public List<string> ServersToRemove
      {
         get
         {
            return mServersToRemove;
         }
      }

      /// <summary>
      /// Builds the config to send back from the time zone key and NTP settings of mDateTimeInfo,
      /// then applies the pending changes. Unlike Init, it does not check mDateTimeInfo for null.
      /// Example: the host has servers [a, b] and the user deletes b and adds c, so ServersToAdd is
      /// [c], ServersToRemove is [b], and the result lists a and c.
      /// </summary>
      public DateTimeConfig GetNewDateTimeConfig()
      {
         var result = new DateTimeConfig();

         result.TimeZone = mDateTimeInfo.TimeZone.Key;
         result.NtpConfig = mDateTimeInfo.NtpConfig.ValueClone() as NtpConfig;

         foreach (string aServerToAdd in ServersToAdd)
         {
            result.NtpConfig.Server.Append(aServerToAdd);
         }
         foreach (string aServerToRemove in ServersToRemove)
         {
            result.NtpConfig.Server.Remove(aServerToRemove);
         }

         return result;
      } // end method

      /// <summary>
      /// Edit works on exactly one item, Remove on one or more.
      /// </summary>
      private void mNTPServerList_SelectedIndexChanged(object sender, EventArgs e)
      {
          int count = mNTPServerList.SelectedItems.Count;
          mEditNtpButton.Enabled = (count == 1);
          mRemoveNtpButton.Enabled = (count > 0);
      }

      private void DeleteNTPServers()
      {
         // With nothing selected, as when Delete is pressed on an empty selection, no confirmation
         // is shown.
         if (mNTPServerList.SelectedItems.Count == 0) return;

         // Display a dialog box to confirm the change.
         string msg = string.Format(Resource.GetString("HostConfig.NTPServicePanel.NtpServer"));
         sw::DialogResult msgResult = Dialogs.ShowYesNoQs(msg, Resource.GetString("HostConfig.NTPServicePanel.RemoveServer"));

         if (msgResult == sw::DialogResult.Yes)
         {
            foreach (sw::ListViewItem item in mNTPServerList.SelectedItems)
            {
               RemoveServer(item.Text);
               mNTPServerList.Items.Remove(item);
            }
         }
      }

      /// <summary>
      /// Records a removal, unless the name is a pending addition, in which case the two cancel
      /// out: adding x and then deleting x leaves x in neither list.
      /// </summary>
      private void RemoveServer(string sNtpServer)
      {
         if (mServersToAdd.Contains(sNtpServer))
         {
            mServersToAdd.Remove(sNtpServer);
         }
         else
         {
            mServersToRemove.Add(sNtpServer);
         }
      }

      /// <summary>
      /// Mirror of RemoveServer: re-adding a name whose removal is pending only cancels that
      /// removal, so the host's list is left as it was.
      /// </summary>
      private void AddServer(string sNtpServer)
      {
         if (mServersToRemove.Contains(sNtpServer))
         {
            mServersToRemove.Remove(sNtpServer);
         }
         else
         {
            mServersToAdd.Add(sNtpServer);
         }
      }

      private void mRemoveNtpButton_Click(object sender, EventArgs e)
      {
         DeleteNTPServers();
      }

      private void mEditNtpButton_Click(object sender, EventArgs e)
      {
         using (var form = new FormNtpServer())
         {
            // Reads the first selected item; the Edit button is enabled only when exactly one item
            // is selected.
            sw::ListViewItem item = mNTPServerList.SelectedItems[0];
            form.ServerName = item.Text;
            if (form.ShowDialog() == sw::DialogResult.OK)
            {
               // An edit is a removal of the old name plus an addition of the new one. If an
               // original server is saved under its unchanged name, the removal and the addition
               // cancel and nothing stays pending.
               RemoveServer(item.Text);
               AddServer(form.ServerName);
               item.Text = form.ServerName;
            }
         }
      }

      private void mAddNtpButton_Click(object sender, EventArgs e)
      {
         using (var form = new FormNtpServer())
         {
            if (form.ShowDialog() == sw::DialogResult.OK)
            {
               AddServer(form.ServerName);
               mNTPServerList.Items.Add(form.ServerName);
            }
         }
      }

      //*****************************************************************
      // Code below is for InitializeComponent
      //*****************************************************************

      #region Component Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NTPServicePanel));
          this.mgroupNTPServers = new System.Windows.Forms.GroupBox();
          this.mNTPServerList = new System.Windows.Forms.ListView();
          this.mNtpServerColumn = new System.Windows.Forms.ColumnHeader();
          this.mAddNtpButton = new System.Windows.Forms.Button();
          this.mEditNtpButton = new System.Windows.Forms.Button();
          this.mRemoveNtpButton = new System.Windows.Forms.Button();
		  this.mRestartCheckbox = new System.Windows.Forms.CheckBox();
          this.mgroupNTPServers.SuspendLayout();
          this.SuspendLayout();
          // 
          // mgroupNTPServers
          // 
          resources.ApplyResources(this.mgroupNTPServers, "mgroupNTPServers");
          this.mgroupNTPServers.Controls.Add(this.mNTPServerList);
          this.mgroupNTPServers.Controls.Add(this.mAddNtpButton);
          this.mgroupNTPServers.Controls.Add(this.mEditNtpButton);
          this.mgroupNTPServers.Controls.Add(this.mRemoveNtpButton);
          this.mgroupNTPServers.Name = "mgroupNTPServers";
          this.mgroupNTPServers.TabStop = false;
          // 
          // mNTPServerList
          // 
          resources.ApplyResources(this.mNTPServerList, "mNTPServerList");
          this.mNTPServerList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mNtpServerColumn});
          this.mNTPServerList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
          this.mNTPServerList.HideSelection = false;
          this.mNTPServerList.Name = "mNTPServerList";
          this.mNTPServerList.UseCompatibleStateImageBehavior = false;
          this.mNTPServerList.View = System.Windows.Forms.View.Details;
          // 
          // mNtpServerColumn
          // 
          resources.ApplyResources(this.mNtpServerColumn, "mNtpServerColumn");
          // 
          // mAddNtpButton
          // 
          resources.ApplyResources(this.mAddNtpButton, "mAddNtpButton");
          this.mAddNtpButton.Name = "mAddNtpButton";
          // 
          // mEditNtpButton
          // 
          resources.ApplyResources(this.mEditNtpButton, "mEditNtpButton");
          this.mEditNtpButton.Name = "mEditNtpButton";
          // 
          // mRemoveNtpButton
          // 
          resources.ApplyResources(this.mRemoveNtpButton, "mRemoveNtpButton");
          this.mRemoveNtpButton.Name = "mRemoveNtpButton";
          // 
          // mRestartCheckbox
          // 
          resources.ApplyResources(this.mRestartCheckbox, "mRestartCheckbox");
          this.mRestartCheckbox.Name = "mRestartCheckbox";
          this.mRestartCheckbox.UseVisualStyleBackColor = true;
          // 
          // NTPServicePanel
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.mRestartCheckbox);
          this.Controls.Add(this.mgroupNTPServers);
          this.Name = "NTPServicePanel";
          this.mgroupNTPServers.ResumeLayout(false);
          this.ResumeLayout(false);
          this.PerformLayout();

      }
      #endregion Component Designer generated code
   }// end class
} // end namespace VpxClient.HostConfig
