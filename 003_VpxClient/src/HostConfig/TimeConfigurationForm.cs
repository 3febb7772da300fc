using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using static Vmomi.Core.PropertyCollector;
using Vmomi.Host;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// A dialog that shows and changes the time configuration of a host.
   /// </summary>
   public partial class TimeConfigurationForm : Form
   {
      /// <summary>
      /// Handlers are added and removed under a lock on the form. Raising the event reads the
      /// delegate field directly.
      /// </summary>
      public event EventHandler OnFinish
      {
         add
         {
            lock( this )
            {
               cl += value;
            }
         }

         remove
         {
            lock( this )
            {
               cl -= value;
            }
         }
      }

      public DateTime TargetDateTime
      {
         get { return mTargetDateTime; }
      }

      public TimeConfigurationForm()
      {
         InitializeComponent();
      }

      public TimeConfigurationForm( ConfigManager confM, Service service, Vmomi.HostSystem host )
      {
         InitializeComponent();

         DialogsDisplayParams.SetDialogDisplayParams( this );

         // This is the value the date and time pickers fall back to when the date fails
         // validation.
         mTargetDateTime = DateTime.Now;
         mConfigManager = confM;
         mNTPService = service;
         mHost = host;

         if( mNTPService != null )
         {
            // The starting value, compared against the checkbox on OK to decide whether rulesets
            // change. It is overwritten once the NTP firewall ruleset is found.
            mNTPEnabled = mNTPService.Running;
            mNTPEnabledCheckbox.Checked = mNTPService.Running;
         }

         // If timeManager is null - then we do not support configuring the date and time    
         //
         if( null == confM.DateTimeSystem )
         {
            this.mDateTimeGroupBox.Enabled = false;
         }

         // This must come after the fields are set because it reads mConfigManager. confM must not
         // be null.
         SetNTPOptions();
      }
      #region Private members

      private void SetDateTimeControls()
      {
         try
         {
            mTimePicker.Value = mTargetDateTime;
            mDatePicker.Value = mTargetDateTime;
         }
         catch( Exception e )
         {
            Dialogs.ShowException( e );
         }
      }

      private void SetNTPOptions()
      {
         // Firewall system will be null when connected directly to a host running ESX 3.5. Since ESX 3.5
         // does not have the firewall interface.
         //
         if( null == mConfigManager.FirewallSystem )
         {
            mOutgoingPortValue.Text = "--";
            mProtocolValue.Text = "--";
            this.mNTPEnabledCheckbox.Enabled = false;
            this.mOKButton.Enabled = true; // since no changes are allowed when firewall system is null.
         }
         else
         {
            // The result arrives later in OnFirewallInfoReturn. The checkbox is enabled before the
            // ruleset state is known.
            mConfigManager.FirewallSystem.GetFirewallInfo( OnFirewallInfoReturn );
            this.mNTPEnabledCheckbox.Enabled = true;
         }

         if( null != mNTPService )
         {
            this.mNTPOptionsButton.Enabled = true;
         }
      }

      private void OnFirewallInfoReturn( VirtualInfrastructure.PropertyInvocation prop )
      {
         if( prop.Error != null )
         {
            Dialogs.ShowException( prop.Error );
            return;
         }

         FirewallInfo firewallInfo = ( FirewallInfo )prop.ReturnValue;
         // Only the first ruleset whose service name contains "ntp", in any case, is used.
         foreach( Ruleset ruleset in firewallInfo.Ruleset )
         {
            if( null != ruleset.Service && ruleset.Service.ToLower().Contains( "ntp" ) )
            {
               // The "--" text is cleared only when there are rules to list. Otherwise it stays.
               if( ruleset.Rule_.Count > 0 )
               {
                  mOutgoingPortValue.Text = "";
                  mProtocolValue.Text = "";
               }
               if( null != mNTPService )
               {
                  mNTPEnabled = ruleset.Enabled;
                  mNTPEnabledCheckbox.Checked = ruleset.Enabled;
               }
               mOKButton.Enabled = true; // actual ntp rule was found
               // Each rule adds "port " and "protocol ", so two rules give two space-separated
               // entries with a trailing space.
               foreach( Ruleset.Rule rule in ruleset.Rule_ )
               {
                  mOutgoingPortValue.Text += rule.Port + " ";
                  mProtocolValue.Text += rule.Protocol_ + " ";
               }
               break;
            }
         }
      }
      #endregion

      #region UI event handling

      // Send new display date/time values via updateDateTime interface
      // even if no actual change is made in the datetime.
      private void mOKButton_Click( object sender, EventArgs e )
      {
         DialogResult = DialogResult.OK;

         // The day comes from the date picker and the hour, minute and second from the time
         // picker. Milliseconds are dropped.
         mTargetDateTime = new DateTime( mDatePicker.Value.Year, mDatePicker.Value.Month, mDatePicker.Value.Day,
            mTimePicker.Value.Hour, mTimePicker.Value.Minute, mTimePicker.Value.Second );

         // Determine if we should disable and/or enable the ntp service.
         // If host is ESXi, connected to a clustered VC then also call the UpdateRuleset on host.
         //    mNTPEnabledCheckbox.Enabled == false indicates an host with no firewallInfo (connected host or when host is ESXi connected to cluster VC)
         //
         if( null != mConfigManager.FirewallSystem && // mNTPService can be null when connected directly to an host
            this.mNTPEnabledCheckbox.Enabled && null != mNTPService && // !enabled, making checkbox invisible means change is not possible
            mNTPEnabled != mNTPEnabledCheckbox.Checked )
         {
            // Change the enabled status of the ntp FirewallInfo using mNTPService.  We
            // use the service to make sure the ruleset exists because it's the ruleset
            // that's saved not the FirewallInfo rule set...
            //
            // We alert the update Ruleset handler that we therefore need to also
            // raise the OnFinish event to enable our caller's notifications for
            // changes...
            //
            foreach( string rulesetKey in mNTPService.Ruleset )
            {
               if( mNTPEnabledCheckbox.Checked )
               {
                  mConfigManager.FirewallSystem.EnableRuleset( rulesetKey, this.HandleRulesetChanges );
               }
               else
               {
                  mConfigManager.FirewallSystem.DisableRuleset( rulesetKey, this.HandleRulesetChanges );
               }
            }
         }
         else
         {
            // Nothing changed, so OnFinish is raised at once.
            if( cl != null )
            {
               cl( this, null );
            }
         }

         Close();
      }

      private void HandleRulesetChanges( VirtualInfrastructure.MethodInvocation method )
      {
         // OnFinish is raised even when the call failed.
         if( method.Error != null )
         {
            Dialogs.ShowException( method.Error );
         }
         if( cl != null )
         {
            cl( this, null );
         }
      }

      private void mCancelButton_Click( object sender, EventArgs e )
      {
         DialogResult = DialogResult.Cancel;
         Close();
      }
      // Adding in help...
      private void mHelpButton_Click( object sender, System.EventArgs e )
      {
         VpxClient.Common.Util.Help.OpenHelp( 1215, this );
      }

      private void PerformNtpOperations( NTPServicePanel panelNTP, string sServiceID )
      {
         if( null != panelNTP && null != mConfigManager.DateTimeSystem )
         {
            // With no servers added or removed, the config is not updated and the service is not
            // restarted.
            if( panelNTP.ServersToAdd.Count == 0 && panelNTP.ServersToRemove.Count == 0 )
            {
               return;
            }
            DateTimeConfig changedDateTimeConfig = panelNTP.GetNewDateTimeConfig();

            mConfigManager.DateTimeSystem.UpdateConfig( changedDateTimeConfig );

            if( panelNTP.RestartNeeded )
            {
               mConfigManager.ServiceSystem.Restart( sServiceID );
            }
         }
      }

      public void UpdateNTPService( Service ntpService )
      {
         mNTPService = ntpService;
         // A null service turns off both NTP controls.
         if( null == mNTPService )
         {
            VpxDebug.Assert( false, "NTP service has become null after it was initailized." );
            this.mNTPEnabledCheckbox.Enabled = false;
            this.mNTPOptionsButton.Enabled = false;
         }
         // mForm is non-null only while the options dialog is open, so this updates that open
         // dialog.
         if( null != mForm && null != mNTPService )
         {
            mForm.Init( mNTPService, mNTPService.Label, mConfigManager.FirewallSystem );
         }
      }

      private void mNTPOptionsButton_Click( object sender, System.EventArgs e )
      {
         // This is kept in a field so UpdateNTPService can reach the dialog while it is shown. The
         // finally block disposes it and clears the field.
         mForm = new VpxClient.HostConfig.FormServiceOptionsHost();
         NTPServicePanel panelNTP = null;
         try
         {
            // please avoid destroying service panel. NTPServicePanel instance will be
            // emptied when losing control from the owner..
            if( null != mNTPService && null != mConfigManager.DateTimeSystem )
            {
               this.Cursor = Cursors.WaitCursor;
               panelNTP = new NTPServicePanel( mHost.GetConfig() );
               this.Cursor = Cursors.Default;
               mForm.AddOptionToTOC( Resource.GetString( "HostConfig.SecurityProfile.NtpSettings" ), panelNTP );
            }

            mForm.Init( mNTPService, mNTPService.Label, mConfigManager.FirewallSystem );
            mForm.ServiceSystem = mConfigManager.ServiceSystem;

            DialogResult dlgResult = mForm.ShowDialog( this );
            if( dlgResult == DialogResult.OK )
            {
               // display waitcursor..
               this.Cursor = Cursors.WaitCursor;
               this.PerformNtpOperations( panelNTP, mNTPService.Key );
               mConfigManager.ServiceSystem.UpdatePolicy( mNTPService.Key, mForm.Policy );
               this.Cursor = Cursors.Default;
            }
         }
         catch( Exception ex )
         {
            Dialogs.ShowException( ex );
         }
         finally
         {
            mForm.Dispose();
            mForm = null;
         }
      }
      #endregion

      #region Member variables

      private DateTime mTargetDateTime;
      private ConfigManager mConfigManager;
      private Service mNTPService;
      private Vmomi.HostSystem mHost;
      private bool mNTPEnabled;
      private FormServiceOptionsHost mForm;
      private EventHandler cl;

      #endregion Member variables

      private void mDatePicker_Validating( object sender, CancelEventArgs e )
      {
         if( null != mConfigManager.DateTimeSystem )
         {
            DateTime timeInDatePicker = mDatePicker.Value;
            // Only years 1970 to 2037 are accepted, and only when the host has a date/time system.
            if( ( timeInDatePicker.Year >= 2038 || mDatePicker.Value.Year <= 1969 ) )
            {
               Dialogs.ShowError( Resource.GetString( "HostConfig.TimeConfiguration.Warning" ),
               Resource.GetString( "HostConfig.TimeConfiguration.Caption" ) );
               // Cancelling keeps focus on the picker. It is also reset to mTargetDateTime.
               e.Cancel = true;

               mDatePicker.Value = this.mTargetDateTime;
            }
         }
      }
   }
}
