using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Controls;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Performs the display of the date and time configuration for
   /// an ESX host.
   /// </summary>
   public class TimeConfiguration: HostConfigPage
   {
      public bool HasModifyPrivilege
      {
         get
         {
            // Without a managed object there is no privilege, so the link stays disabled.
            return (mManagedObject != null)
               && Common.Util.Helper.CheckPrivilegeOnEntity(mManagedObject as Vmomi.ManagedEntity, VmomiSupport.PrivilegeIds.Host.Config.DateTime);
         }
      }

      #region [Variable definitions]
      private Vmomi.Host.ConfigManager mConfigManager;
      private Vmomi.Host.Service mNTPService;
      /// <summary>
      /// The stopwatch to keep track of how long it's been since the service has been queried for the time
      /// </summary>
      private Stopwatch mStopwatch = new Stopwatch();
      /// <summary>
      /// Keep track of the time as reported by a service
      /// </summary>
      private DateTime mDatetime;
      #endregion //  [Variable definitions]

      public TimeConfiguration()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      #region [ManagedObjectPage implementation]

      /// <summary>
      /// Setup the filters to receive config manager updates.
      /// </summary>
      protected override void RefreshManagedObjectRelatedData()
      {
         // Starts the asynchronous chain first and then the filters. The base call still runs if
         // either one throws.
         try
         {
            GetCurrentTimeOnHost();
            SetupFilters();
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
         
         base.RefreshManagedObjectRelatedData();
      }

      /// <summary>
      /// The filter starts at the host itself and follows configManager.serviceSystem, so updates
      /// cover both the host's config and the ServiceSystem's serviceInfo.
      /// </summary>
      private void SetupFilters()
      {
         // Tell the agent to pre-filter updates to only those we care about.
         Vmomi.Core.PropertyCollector.FilterSpec filterSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();

         Vmomi.Core.PropertyCollector.ObjectSpec objectSpec = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
         objectSpec.Obj = mManagedObject;
         // Skip is false so the host's own properties, not just the objects reached from it, are
         // reported.
         objectSpec.Skip = false;

         Vmomi.Core.PropertyCollector.TraversalSpec sSpec1 = Vmomi.Core.PropertyCollector.TraversalSpec.NewInstance();
         sSpec1.Type = typeof(Vmomi.HostSystem);
         sSpec1.Path = Vmomi.HostSystem.PropertyPath.ConfigManager.ServiceSystem;

         objectSpec.SelectSet.Append(sSpec1);

         filterSpec.ObjectSet.Append(objectSpec);

         Vmomi.Core.PropertyCollector.PropertySpec propertySpec = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         propertySpec.Type = typeof(Vmomi.Host.ServiceSystem);
         propertySpec.PathSet.Append(Vmomi.Host.ServiceSystem.PropertyPath.ServiceInfo);
         filterSpec.PropSet.Append(propertySpec);
         
         propertySpec = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         propertySpec.Type = typeof(Vmomi.HostSystem);
         propertySpec.PathSet.Append(Vmomi.HostSystem.PropertyPath.Config);
         filterSpec.PropSet.Append(propertySpec);

         CreateFilter(filterSpec);
      }

      protected override void CleanupManagedObjectRelatedData()
      {
         // Stop the timer before clearing, so a later tick can't redraw an old host time on an
         // empty page.
         mDateTimeTimer.Enabled = false;
         mDateTime.RowValue = "--";
         mStopwatch.Stop();
         mStopwatch.Reset();
         mDateTime.ForeColor = Color.Black;

         base.CleanupManagedObjectRelatedData();
      }

      /// <summary>
      /// Fetch the current time from the host
      /// </summary>
      private void GetCurrentTimeOnHost()
      {
         // Fetches the config manager first. Its completion then asks for the service info and the
         // date/time.
         VirtualInfrastructure.PropertyInvocationReturnHandler handler 
            =  new VirtualInfrastructure.PropertyInvocationReturnHandler(OnRetrieveConfigManager);

         ((Vmomi.HostSystem)mManagedObject).GetConfigManager(handler);
      }



      /// <summary>
      /// Asynchronous completion routine to retrieve the date/time from
      /// </summary>
      /// <param name="method"></param>
      private void GetCurrentTimeOnHost(VirtualInfrastructure.MethodInvocation method)
      {
         // Completion for UpdateDateTime. On success the whole page is fetched again so the new
         // time appears and the link is re-enabled.
         if (method.Error != null)
         {
            DialogBox.ShowException(method.Error);
            return;
         }

         GetCurrentTimeOnHost();
      }

      /// <summary>
      /// Asynchronous completion routine to retrieve the config
      /// manager of the host.
      /// </summary>
      /// <param name="prop"></param>
      private void OnRetrieveConfigManager(VirtualInfrastructure.PropertyInvocation prop)
      {
         if (prop.Error != null)
         {
            DialogBox.ShowException(prop.Error);
            return;
         }

         Vmomi.Host.ConfigManager configManager = prop.ReturnValue as Vmomi.Host.ConfigManager;
         // Without a config manager nothing else can be fetched, so the page stays as it was.
         if (configManager == null)
         {
            return;
         }

         mConfigManager = configManager;
         // The properties link is enabled only after a config manager has arrived, and then only
         // with the privilege. Refresh and a confirmed dialog disable it until the next reply.
         mPropertiesLinkLabel.Enabled = HasModifyPrivilege;
         
         if (configManager.ServiceSystem != null)
         {
            VirtualInfrastructure.PropertyInvocationReturnHandler handler =
               new VirtualInfrastructure.PropertyInvocationReturnHandler(OnRetrieveServiceInfo);
            configManager.ServiceSystem.GetServiceInfo(
               new VirtualInfrastructure.PropertyInvocationReturnHandler(OnRetrieveServiceInfo));
         }

         if (configManager.DateTimeSystem != null)
         {
            VirtualInfrastructure.MethodInvocationReturnHandler datetimeHandler =
               new VirtualInfrastructure.MethodInvocationReturnHandler(OnRetrieveDateTime);
            configManager.DateTimeSystem.QueryDateTime(datetimeHandler);
         }
      }

      private void UpdateNTPInformation(Vmomi.Host.ServiceInfo servI)
      {
         VpxDebug.Assert(servI != null, "ServiceInfo is null!");
         foreach (Vmomi.Host.Service service in servI.Service)
         {
            if (service == null)
               continue;
            // Only the first service keyed "ntpd" is used. Null entries are skipped, and if
            // nothing matches the row shows NotFound.
            if (service.Key == "ntpd")
            {
               mNTPService = service;
               if (service.Running)
               {
                  mNTPClient.RowValue =
                     Resource.GetString("HostConfig.NTP.Running");
               }
               else
               {
                  mNTPClient.RowValue =
                        Resource.GetString("HostConfig.NTP.Stopped");
               }
               // mForm is set only while the properties dialog is open, so service changes reach
               // it only during that time.
               if (mForm != null)
               {
                  mForm.UpdateNTPService(mNTPService);
               }
               return;
            }
         }
         mNTPClient.RowValue =  Resource.GetString("HostConfig.NTP.NotFound");
      }

      /// <summary>
      /// Asynchronous completion routine to retrieve the service information
      /// of the host.
      /// </summary>
      private void OnRetrieveServiceInfo(VirtualInfrastructure.PropertyInvocation prop)
      {
         if (prop.Error != null)
         {
            Dialogs.ShowException(prop.Error);
            return;
         }
         UpdateNTPInformation(prop.ReturnValue as Vmomi.Host.ServiceInfo);
      }

      /// <summary>
      /// Asynchronous completion routine to retrieve the date
      /// and time of the host.
      /// </summary>
      private void OnRetrieveDateTime(VirtualInfrastructure.MethodInvocation prop)
      {
         if (prop.Error != null)
         {
            Dialogs.ShowException(prop.Error);
            return;
         }

         // Restart the stopwatch with every reply so the elapsed time counts from this reading,
         // not an earlier one.
         mDatetime = (DateTime)prop.ReturnValue;
         mStopwatch.Reset();
         mStopwatch.Start();
         UpdateDateTimeOnPage();
      }

      private void UpdateDateTimeOnPage()
      {
         // Shows the host's time as its last reply plus the time since then. If the host answered
         // 10:58:40 and 95 seconds have passed, this shows 11:00.
         DateTime currentTime = mDatetime + mStopwatch.Elapsed;
         mDateTime.RowValue = TimeFormat(currentTime.Hour) + ":"
            + TimeFormat(currentTime.Minute) + "  "
            + currentTime.ToShortDateString();

         // Only the hour and the date are compared with the local clock, so minutes never count.
         // Host 10:59 against local 11:01 turns red, while host 11:00 against local 11:59 stays
         // black.
         if (currentTime.Hour != DateTime.Now.Hour ||
             currentTime.Date != DateTime.Now.Date)
         {
            mDateTime.ForeColor = Color.Red;
            mTimeSyncTooltip.Active = true;
            mTimeSyncTooltip.SetToolTip(mDateTime.LabelRowValue,
                                        Resource.GetString(
                                           "HostConfig.DateTime."
                                           + "DateAndTimeTooltip"));
         }
         else
         {
            mDateTime.ForeColor = Color.Black;
            mTimeSyncTooltip.Active = false;
         }
         // The timer is started by the first reading. Its 30000 ms interval means the shown
         // minutes move forward every 30 seconds and can be up to that far behind.
         if (!mDateTimeTimer.Enabled)
         {
            mDateTimeTimer.Enabled = true;
         }
      }

      /// <summary>
      /// Helper method to format the time value so that when the time is 
      /// 1:05 (for example), it displays as 01:05 for aesthetics.
      /// </summary>
      /// <param name="time"></param>
      /// <returns></returns>
      private string TimeFormat(int time)
      {
         // Pads 0 to 9 to two digits, so 5 becomes "05". Other values, including negative ones,
         // are returned unchanged.
         if (time >= 0 && time < 10)
         {
            return "0" + time.ToString();
         }
         return time.ToString();
      }

      protected override void OnUpdates(Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
      {
         foreach (Vmomi.Core.PropertyCollector.FilterUpdate fUpdate in fUpdates)
         {
            Vmomi.Core.PropertyCollector.ObjectUpdateArray objectSet = fUpdate.ObjectSet;
            for (int objectIdx = 0; objectIdx < objectSet.Count; objectIdx++)
            {
               Vmomi.Core.PropertyCollector.ObjectUpdate objectUpdate = objectSet[objectIdx];
               foreach (Vmomi.Core.PropertyCollector.Change change in objectUpdate.ChangeSet)
               {
                  // Config changes are matched by property name. ServiceInfo changes come from the
                  // traversed ServiceSystem and are matched by their value's type instead.
                  if (change.Name == Vmomi.HostSystem.PropertyPath.Config && change.Val != null)
                  {
                     VpxDebug.Assert(change.Val is Vmomi.Host.ConfigInfo, "Filter returned incorrect type!");

                     UpdatePage((Vmomi.Host.ConfigInfo)change.Val);
                  }
                  else if (change.Val is Vmomi.Host.ServiceInfo)
                  {
                      UpdateNTPInformation((Vmomi.Host.ServiceInfo)change.Val);
                  }
               }
            }
         }
      }

      private void UpdatePage(Vmomi.Host.ConfigInfo configInfo)
      {
         // Reset first so servers that were removed don't stay on screen. A missing or empty
         // server list leaves "--".
         mNTPServers.RowValue = "--";

         Vmomi.Host.DateTimeInfo dateInfo = configInfo.DateTimeInfo;
         if (dateInfo != null)
         {
            try
            {
               if (dateInfo.NtpConfig != null && dateInfo.NtpConfig.Server.Count > 0)
               {
                  mNTPServers.RowValue = "";
                  int i = 1;
                  foreach (string s in dateInfo.NtpConfig.Server)
                  {
                     mNTPServers.RowValue += s;
                     // The separator goes only between entries, so ["a", "b"] shows as "a,   b".
                     if (i < dateInfo.NtpConfig.Server.Count)
                     {
                        mNTPServers.RowValue += ",   ";
                     }
                     ++i;
                  }
               }
            }
            catch (Exception e)
            {
               Dialogs.ShowException(e);
            }
         }
      }

      #endregion //  [ManagedObjectPage implementation]

      /// <summary>
      /// Form used to display and set the properties of the time configuration of the host
      /// </summary>
      TimeConfigurationForm mForm;

      /// <summary>
      /// Displays the TimeConfigurationForm form, allows the user to select a different time and date
      /// and should then post that information back to the host.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void mPropertiesLinkLabel_LinkClicked(object sender,
                                                     LinkLabelLinkClickedEventArgs e)
      {
         try
         {
            /// Since we use the config manager to see if the page allows Modify on the client when 
            /// we set the managed object we should always have a config manager, otherwise the 
            /// modify privilege shouldn't be applicable.
            VpxDebug.Assert(mConfigManager != null, "The config manager should be set " +
                                                    "but isn't yet!");
            mForm = new TimeConfigurationForm(mConfigManager, mNTPService,
                                              (Vmomi.HostSystem)mManagedObject);
            mForm.OnFinish += mForm_OnFinish;
            if (mForm.ShowDialog() == DialogResult.OK)
            {
               VpxDebug.Assert(mForm.TargetDateTime != null, 
                               "Target date/time is null!");

               /// Turn off modification while we're waiting for the time to be set
               mPropertiesLinkLabel.Enabled = false;
               // Keeps "--" until the update reply triggers a new reading.
               mDateTime.RowValue = "--";
            }
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
         finally
         {
            // Dispose and clear the form on every path, so service updates stop being forwarded to
            // it.
            if (mForm != null)
            {
               mForm.Dispose();
            }
            mForm = null;
         }
      }

      private void mForm_OnFinish(object sender, EventArgs e)
      {
         TimeConfigurationForm form = sender as TimeConfigurationForm;
         VpxDebug.Assert(form != null, "Form is not the time configuration form!");
         // The handler removes itself, so one finish leads to exactly one update request.
         form.OnFinish -= mForm_OnFinish;

         // With no DateTimeSystem nothing can be set, so only re-fetch to restore the page.
         if (mConfigManager.DateTimeSystem != null)
         {
            VirtualInfrastructure.MethodInvocationReturnHandler handler =
              new VirtualInfrastructure.MethodInvocationReturnHandler(GetCurrentTimeOnHost);
            mConfigManager.DateTimeSystem.UpdateDateTime(form.TargetDateTime, handler);
         }
         else
         {
            GetCurrentTimeOnHost();
         }
      }

      /// <summary>
      /// Handler for the refresh link, sets the date/time value back to blank
      /// then asks the host for an updated date/time value.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void mRefreshLink_LinkClicked(object sender,
                                             LinkLabelLinkClickedEventArgs e)
      {
         // Blank the time until the new reply arrives. The timer keeps running and redraws from
         // the old reading until that reply resets it.
         mDateTime.RowValue = "--";
         /// These two can be set on the initial refresh, but we want to prevent
         /// the user from accessing the properties menu until they are set.
         mPropertiesLinkLabel.Enabled = false;
         GetCurrentTimeOnHost();
      }

      /// <summary>
      /// Periodically refreshes the displayed date/time from the last
      /// value reported by the host plus the elapsed time.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void mDateTimeTimer_Tick(object sender, EventArgs e)
      {
         UpdateDateTimeOnPage();
      }

      #region [Windows Form Designer generated code]
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeConfiguration));
         this.mHostLockerHeaderLabel = new VpxClient.HeaderLabel();
         this.mPropertiesLinkLabel = new System.Windows.Forms.LinkLabel();
         this.mGeneralHeaderLabel = new VpxClient.HeaderLabel();
         this.mDateTime = new VpxClient.HostConfig.ConfigSummaryRow();
         this.mNTPClient = new VpxClient.HostConfig.ConfigSummaryRow();
         this.mNTPServers = new VpxClient.HostConfig.ConfigSummaryRow();
         this.mWarningNote = new System.Windows.Forms.Label();
         this.mRefreshLink = new System.Windows.Forms.LinkLabel();
         this.mTimeSyncTooltip = new System.Windows.Forms.ToolTip(this.components);
         this.mDateTimeTimer = new System.Windows.Forms.Timer(this.components);
         this.SuspendLayout();
         // 
         // mHostLockerHeaderLabel
         // 
         resources.ApplyResources(this.mHostLockerHeaderLabel, "mHostLockerHeaderLabel");
         this.mHostLockerHeaderLabel.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
         this.mHostLockerHeaderLabel.Closed = false;
         this.mHostLockerHeaderLabel.Name = "mHostLockerHeaderLabel";
         // 
         // mPropertiesLinkLabel
         // 
         resources.ApplyResources(this.mPropertiesLinkLabel, "mPropertiesLinkLabel");
         this.mPropertiesLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mPropertiesLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mPropertiesLinkLabel.Name = "mPropertiesLinkLabel";
         this.mPropertiesLinkLabel.TabStop = true;
         this.mPropertiesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mPropertiesLinkLabel_LinkClicked);
         // 
         // mGeneralHeaderLabel
         // 
         resources.ApplyResources(this.mGeneralHeaderLabel, "mGeneralHeaderLabel");
         this.mGeneralHeaderLabel.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
         this.mGeneralHeaderLabel.Closed = false;
         this.mGeneralHeaderLabel.Name = "mGeneralHeaderLabel";
         // 
         // mDateTime
         // 
         resources.ApplyResources(this.mDateTime, "mDateTime");
         this.mDateTime.Name = "mDateTime";
         this.mDateTime.RowValue = "--";
         // 
         // mNTPClient
         // 
         resources.ApplyResources(this.mNTPClient, "mNTPClient");
         this.mNTPClient.Name = "mNTPClient";
         this.mNTPClient.RowValue = "--";
         // 
         // mNTPServers
         // 
         resources.ApplyResources(this.mNTPServers, "mNTPServers");
         this.mNTPServers.Name = "mNTPServers";
         this.mNTPServers.RowValue = "--";
         // 
         // mWarningNote
         // 
         resources.ApplyResources(this.mWarningNote, "mWarningNote");
         this.mWarningNote.Name = "mWarningNote";
         // 
         // mRefreshLink
         // 
         resources.ApplyResources(this.mRefreshLink, "mRefreshLink");
         this.mRefreshLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mRefreshLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mRefreshLink.Name = "mRefreshLink";
         this.mRefreshLink.TabStop = true;
         this.mRefreshLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mRefreshLink_LinkClicked);
         // 
         // mTimeSyncTooltip
         // 
         this.mTimeSyncTooltip.ShowAlways = true;
         // 
         // mDateTimeTimer
         // 
         this.mDateTimeTimer.Interval = 30000;
         this.mDateTimeTimer.Tick += new System.EventHandler(this.mDateTimeTimer_Tick);
         // 
         // TimeConfiguration
         // 
         this.Controls.Add(this.mRefreshLink);
         this.Controls.Add(this.mWarningNote);
         this.Controls.Add(this.mNTPServers);
         this.Controls.Add(this.mNTPClient);
         this.Controls.Add(this.mDateTime);
         this.Controls.Add(this.mGeneralHeaderLabel);
         this.Controls.Add(this.mPropertiesLinkLabel);
         this.Controls.Add(this.mHostLockerHeaderLabel);
         resources.ApplyResources(this, "$this");
         this.Name = "TimeConfiguration";
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      private HeaderLabel mHostLockerHeaderLabel;
      private LinkLabel mPropertiesLinkLabel;
      private HeaderLabel mGeneralHeaderLabel;
      private ConfigSummaryRow mDateTime;
      private ConfigSummaryRow mNTPClient;
      private ConfigSummaryRow mNTPServers;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Label mWarningNote;
      private System.Windows.Forms.LinkLabel mRefreshLink;
      private System.Windows.Forms.ToolTip mTimeSyncTooltip;
      private System.Windows.Forms.Timer mDateTimeTimer;
      #endregion
   }
}
