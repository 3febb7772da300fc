/*
 * Specializes the migration destination page for choosing a host or a cluster. The constructor
 * sets the tree filter first, because the base OnActivate reads it when it builds the navigation
 * tree. Each selection handler clears old messages and raises the base page's event. It then runs
 * its checks in a fixed order and disables Next at the first failure. Next is enabled only when
 * every check and the validator's tests pass.
 */
using System;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using static VpxClientCommon.NavView;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMMigration
{
	/// <summary>
	/// Destination page whose handlers add cluster-specific and host-specific gating on top of the
	/// events raised by MigrationWizardDest.
	/// </summary>
	internal class MigrationWizardClusterPage
		:
		MigrationWizardDest
	{
		#region Constructors and destructors

		public MigrationWizardClusterPage(TocWizard wizard)
			:
			base(wizard)
		{
			// Set the TreeFilter before calling OnActivate
			SetTreeFiters(sTreeFilters);

			// Initialize self
			Initialize();
		}

		/// <summary>
		/// The table-of-contents entry and the title read the same resource string, so the two
		/// always match.
		/// </summary>
		private void Initialize()
		{
            mTocEntry = Resource.GetString("VMMigration.MigrationWizardDest.SelectDestination");
            mTitle = Resource.GetString("VMMigration.MigrationWizardDest.SelectDestination");
			mSubtitle = Resource.GetString("VMMigration.MigrationWizardDest.SelectDestinationHostOrCluster");

			mPageContextID = 1124;
		}
		#endregion

		/// <summary>
		/// Shows the no-host message and returns false when the inventory reports no connected host
		/// in the cluster, and the caller then disables Next.
		/// </summary>
		private bool CheckClusterHasHosts(Vmomi.ClusterComputeResource clusterComputeResource)
		{
			InventoryData inventory	=	Globals.Vmomi.Service.Inventory;

			if (!inventory.ClusterHasConnectedHosts(clusterComputeResource))
			{
				string str = Resource.GetString("VMMigration.MigrationWizardDest.NoHostFound");
				ShowTextError(str);

				return false;
			}

			return true;
		}

		#region "INavViewEvents Events"

		protected override void OnClusterComputeResourceSelected(object source, NavViewEventArgs args)
		{
			ClearErrors();

			base.OnClusterComputeResourceSelected(source, args);

			bool ok = CheckClusterHasHosts(args.ClusterComputeResource);


			if (!ok)
			{
				DisableButtonNext();
				return;
			}

			// A hot migration from a legacy source is refused for any cluster target, and this
			// check comes before the DRS configuration is read.
			if (MigrationValidator.HotMigration &&
                 MigrationValidator.LegacySource)
			{
				ShowTextError(Resource.GetString("VMMigration.MigrationWizardDest.VMotionLegacyCluster"));
				DisableButtonNext();
				return;
			}

			ok = CheckClusterDrsEnabled(args.ClusterComputeResource);

			if (!ok)
			{
				DisableButtonNext();
				return;
			}

			// Runs only after every cluster check passes, and its result alone decides whether
			// Next is enabled.
			ok = RunTests(EnumTest.Source, EnumTest.Compat, EnumTest.Disk);

			if (ok)
			{
				EnableButtonNext();
			}
			else
			{
				DisableButtonNext();
			}
		}
		
		protected override void OnHostSystemSelected(object source, NavViewEventArgs args)
		{
			ClearErrors();

			base.OnHostSystemSelected(source, args);

			bool ok = CheckHostSystemState(args.HostSystem);

			if (ok)
			{
				ok = RunTests(EnumTest.Source, EnumTest.Compat, EnumTest.Disk);
			}

			// A host that passes its state checks and tests still leaves Next disabled when the
			// event carries no compute resource, and the one-way upgrade warning is shown only on
			// the path that enables Next.
			if (ok && args.ComputeResource != null)
			{
				CheckAndWarnOneWayUpgrade();

				EnableButtonNext();
			}
			else
			{
				DisableButtonNext();
			}
		}

		protected override void OnResourcePoolSelected(object source, NavViewEventArgs args)
		{
			ClearErrors();

			base.OnResourcePoolSelected(source, args);

			// Cannot select Resource pool here.
			VpxDebug.Assert(false);

			// This page never accepts a resource pool, so this handler always ends with Next
			// disabled.
			DisableButtonNext();
		}

		#region "INavViewEvents Events"
		protected override void OnNothingSelected(object sender, EventArgs e)
		{
			ClearErrors();

			base.OnNothingSelected(sender, e);

			DisableButtonNext();
		}
		#endregion

		public override void OnActivate()
		{
			base.OnActivate();
		}
		#endregion

		private static readonly TreeFilters sTreeFilters // 44
			= TreeFilters.ComputeResource;
	}
}
