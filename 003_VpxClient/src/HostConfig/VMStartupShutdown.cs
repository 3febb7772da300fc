/*
 * Shows a host's virtual machine auto-start settings: whether start and stop is enabled, the
 * default start and stop delays, and the startup order list. On each refresh the page looks up the
 * host's auto-start manager, registers an update filter on its Config property and initializes the
 * order list. The config is not read directly; it arrives through Updates, which stores it and
 * calls RefreshPage, and RefreshPage calls PopulateDetails to fill the rows. The properties link
 * edits a clone of that config in a dialog and adopts the clone on OK. Cleanup removes the filters
 * tied to Updates.
 */
using System;
using static Vmomi.Core.PropertyCollector;
using Vmomi.Host;
using VmomiSupport;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using Helper = VpxClient.Common.Util.Helper;
using Format = VpxClient.Common.Util.Format;

namespace VpxClient.HostConfig
{
   using Host = Vmomi.Host;
   public partial class VMStartupShutdown : HostConfigPage
   {
      public VMStartupShutdown()
      {
         InitializeComponent();

         staticHeader.Caption = Resource.GetString( "HostConfig.ServiceConsoleResources.VMStartupandShutdown" );
         mRowDefaultShutdownDelay.RowName = Resource.GetString( "HostConfig.VMStartupShutdown.DefaultShutDown" );
         mRowDefaultStartupDelay.RowName = Resource.GetString( "HostConfig.VMStartupShutdown.DefaultStartUp" );
         mRowStartStop.RowName = Resource.GetString( "HostConfig.VMStartupShutdown.StartStopVM" );

         mPropertiesLinkButton.LinkArea = new System.Windows.Forms.LinkArea( 0, mPropertiesLinkButton.Text.Length );

         // Refresh requests from the order list repopulate only once a config has arrived, since
         // PopulateDetails reads mAutoStartCfg without a null check.
         mStartupOrderList.List.DoRefreshList += new EvteTo.CustomControls.DoRefreshEventHandler( OnDoRefreshList );
      }

      void OnDoRefreshList( object obj )
      {
         if( mAutoStartCfg != null )
            PopulateDetails();
      }

      protected override void CleanupManagedObjectRelatedData()
      {
         base.CleanupManagedObjectRelatedData();
         VmomiSupport.UpdatesManager updM = VpxClient.Common.Globals.Vmomi.Service.UpdatesManager;
         // Drops the filters whose callback is Updates, so later config changes no longer reach
         // this page.
         updM.RemoveAssociatedFilters( Updates );
      }
      protected override void RefreshManagedObjectRelatedData()
      {
         base.RefreshManagedObjectRelatedData();
         // Both are cleared before any early return, so the page never keeps a manager or config
         // from an earlier refresh.
         mAutoStartManager = null;
         mAutoStartCfg = null;
         try
         {
            Vmomi.Host.ConfigManager configMgr = ( ManagedObject as Vmomi.HostSystem ).GetConfigManager();
            // With no config manager or a disconnected host, only the edit link is disabled; the
            // rows keep what they last showed.
            if( configMgr == null || ( IsHostConnected == false ) )
            {
               mPropertiesLinkButton.Enabled = false;
               return;
            }

            mAutoStartManager = configMgr.AutoStartManager;

            // A host without an auto-start manager gets no filter and no list initialization.
            if( null == mAutoStartManager )
               return;

            CreateFilter();

            mStartupOrderList.Init( ManagedObject as Vmomi.HostSystem, false );
         }
         catch( Exception e )
         {
            Dialogs.ShowException( e );
         }
      }
      private void CreateFilter()
      {
         VmomiSupport.UpdatesManager updM = VpxClient.Common.Globals.Vmomi.Service.UpdatesManager;
         FilterSpec fSpec = FilterSpec.NewInstance();
         ObjectSpec oSpec = ObjectSpec.NewInstance();
         oSpec.Obj = mAutoStartManager as VirtualInfrastructure.ManagedObject;
         fSpec.ObjectSet.Append( oSpec );
         PropertySpec pSpec = PropertySpec.NewInstance();
         pSpec.Type = typeof( AutoStartManager );
         pSpec.PathSet.Append( MetaTypes.Vmomi.Host.AutoStartManager.PropertyPath.Config_ );
         fSpec.PropSet.Append( pSpec );

         // Updates is the callback; because only the Config_ path is watched, each matching change
         // carries the whole config.
         updM.CreateFilter( null, fSpec, false, this.Updates );
      }
      private void Updates( FilterUpdateArray fUpdates )
      {
         foreach( FilterUpdate fUpdate in fUpdates )
         {
            ObjectUpdateArray oUpdates = fUpdate.ObjectSet;
            foreach( ObjectUpdate oUpdate in oUpdates )
            {
               foreach( Change change in oUpdate.ChangeSet )
               {
                  if( change.Name == MetaTypes.Vmomi.Host.AutoStartManager.PropertyPath.Config_ )
                  {
                     // If the value is not an AutoStartManager.Config, the cast yields null and
                     // RefreshPage then only updates the link's state.
                     mAutoStartCfg = change.Val as AutoStartManager.Config;
                     RefreshPage();
                  }
               }
            }
         }
      }
      protected override void RefreshPage()
      {
         try
         {
            // The link needs both a connected host and the AutoStart privilege on it.
            mPropertiesLinkButton.Enabled = IsHostConnected &&
               Helper.CheckPrivilegeOnEntity( this.mManagedObject as Vmomi.HostSystem, PrivilegeIds.Host.Config.AutoStart );

            if( mAutoStartManager != null && mAutoStartCfg != null )
            {
               PopulateDetails();
            }
         }
         catch( Exception e )
         {
            Dialogs.ShowException( e );
         }
      }

      private void PopulateDetails()
      {
         // Fallback texts go in first, so a config without Defaults shows Disabled and none.
         mRowStartStop.RowValue = Resource.GetString( "HostConfig.VMStartupShutdown.Disabled" );
         mRowDefaultStartupDelay.RowValue = Resource.GetString( "HostConfig.VMStartupShutdown.none" );
         mRowDefaultShutdownDelay.RowValue = Resource.GetString( "HostConfig.VMStartupShutdown.none" );
         if( mAutoStartCfg.Defaults != null )
         {
            try
            {
               // Each row is set in its own try block: if one cast throws, that row keeps its
               // fallback text and the other rows are still filled.
               mRowStartStop.RowValue = ( bool )mAutoStartCfg.Defaults.Enabled ?
                  Resource.GetString( "HostConfig.VMStartupShutdown.Enabled" ) :
                  Resource.GetString( "HostConfig.VMStartupShutdown.Disabled" );
            }
            catch { }
            try
            {
               mRowDefaultStartupDelay.RowValue = Format.Time( ( int )mAutoStartCfg.Defaults.StartDelay );
            }
            catch { }
            try
            {
               mRowDefaultShutdownDelay.RowValue = Format.Time( ( int )mAutoStartCfg.Defaults.StopDelay );
            }
            catch { }
            // The order list is refreshed only when Defaults is present.
            mStartupOrderList.Refresh( mAutoStartCfg );
         }
      }

      private void mPropertiesLinkButton_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
      {
         try
         {
            using( FormVMStartupShutdown form = new FormVMStartupShutdown() )
            {
               // The dialog works on a clone, so Cancel leaves mAutoStartCfg unchanged; on OK the
               // edited clone replaces it and the rows are redrawn.
               AutoStartManager.Config config = mAutoStartCfg.ValueClone() as AutoStartManager.Config;
               form.Init( mManagedObject as Vmomi.HostSystem, mAutoStartManager, config );
               if( form.ShowDialog() == System.Windows.Forms.DialogResult.OK )
               {
                  mAutoStartCfg = config;
                  PopulateDetails();
               }
            }
         }
         catch( Exception exc )
         {
            Dialogs.ShowException( exc );
         }
      }
   }
}
