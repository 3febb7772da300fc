/*
 * Drives the destination-host step of the migration wizard, with the navigation tree limited to
 * clusters and hosts. Each selection handler clears old errors, runs the inherited handling and
 * then decides whether Next is enabled. A cluster passes only in migration mode, and only when the
 * DRS check and the Compat and Disk tests pass. A host passes when its state check and the same
 * tests pass, and it also triggers the one-way upgrade warning. Any other selection leaves Next
 * disabled.
 */
using System;
using System.Windows.Forms;
using VpxClientCommon;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Util;
using VmomiSupport;
using ID = VmomiSupport.PrivilegeIds.Resource;

namespace VpxClient.VMMigration
{
   /// <summary>
   /// MigrationWizardHostPage
   ///
   /// The wizard page used to select the host or cluster that is the
   /// destination of the migrated virtual machine.
   /// </summary>
   internal class MigrationWizardHostPage : MigrationWizardDest
   {
      // ************************************************************************
      // Constructors
      // ************************************************************************
      public MigrationWizardHostPage( TocWizard wizard ) : base( wizard )
      {
         // Restricts the tree to clusters and hosts, as listed in sTreeFilters.
         SetTreeFiters(sTreeFilters);
         Initialize();
      }

      void Initialize()
      {
         LoadHostTitles();

         mPageContextID = 1125;
      }

      // ************************************************************************
      // Private methods
      // ************************************************************************
      void LoadHostTitles()
      {
         mTocEntry = Common.Localization.Resource.GetString( "VMMigration.MigrationWizardDest.SelectHost" );
         mTitle = Common.Localization.Resource.GetString( "VMMigration.MigrationWizardDest.SelectHost" );
         mSubtitle = Common.Localization.Resource.GetString( "VMMigration.MigrationWizardDest.SelectDestinationHost" );
      }

      // ************************************************************************
      // Overriden methods
      // ************************************************************************
      protected override void OnClusterComputeResourceSelected(object source, NavViewEventArgs args)
      {

         // Errors are cleared first so that messages from the previous selection do not stay on
         // screen when this one passes.
         ClearErrors();

         base.OnClusterComputeResourceSelected(source, args); // perform existing logic

         // Outside migration mode a cluster is never accepted as a destination here, so Next stays
         // off and no checks run.
         if (!MigrationMode)
         {
            DisableButtonNext();
            return;
         }

         bool ok = CheckClusterDrsEnabled(args.ClusterComputeResource);

         if (!ok)
         {
            DisableButtonNext();
            return;
         }

         // Run the Compat and Disk checks here...since this information
         // is available at this point...
         ok = RunTests(default(EnumTest), EnumTest.Compat, EnumTest.Disk);
         if (ok)
         {
            EnableButtonNext();
            return;    // Compatibility checks pass.
         }

         DisableButtonNext();
      }

      protected override void OnHostSystemSelected(object source, NavViewEventArgs args)
      {

         ClearErrors();

         base.OnHostSystemSelected(source, args); // perform existing logic

         bool ok = CheckHostSystemState(args.HostSystem);

         if( ok )
         {
            // The compatibility tests run only after the host state check passes. A failed state
            // check skips them and falls through to disabling Next.
            ok = RunTests(default(EnumTest), EnumTest.Compat, EnumTest.Disk);
         }

         if (ok)
         {
            // The one-way upgrade warning is shown only after all checks pass, just before Next is
            // enabled.
            CheckAndWarnOneWayUpgrade();
            EnableButtonNext();
            return;	// Compatibility checks pass.
         }

         DisableButtonNext();
      }

      protected override void OnResourcePoolSelected(object source, NavViewEventArgs args)
      {

         ClearErrors();

         // The tree filter for this page names only clusters and hosts, so a resource pool
         // selection is treated as unexpected and Next is kept disabled.
         VpxDebug.Assert(false, "OnResourcePoolSelected");
         DisableButtonNext();
         base.OnResourcePoolSelected(source, args);
      }

      protected override void OnNothingSelected(object sender, System.EventArgs e)
      {

         ClearErrors();

         DisableButtonNext();
         base.OnNothingSelected(sender, e); // perform existing logic
      }

      // ************************************************************************
      // Constants
      // ************************************************************************
      static readonly NavView.TreeFilters sTreeFilters =
         NavView.TreeFilters.ClusterCompute | NavView.TreeFilters.Host;
   }

}
