using System;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;

namespace VpxClient.Cluster.NewClusterWizard
{
   /// <summary>
   /// The wizard that makes a cluster: its name, how DRS places and balances machines, and HA,
   /// then a summary. The pages write their choices into Cluster, the configuration the cluster
   /// is made with; DRS is on for a cluster made here, HA as its page sets it.
   /// </summary>
   public class NewClusterWizard : TocWizard
   {
      #region Fields

      private Vmomi.Cluster.ConfigSpecEx mCluster;
      private NameAndLocationPg mNameAndLocationPage;
      private DRSPg mDrsPage;
      private HAPg mHaPage;
      private TocSummaryPage mSummaryPage;
      private Vmomi.Folder mLocation;

      #endregion

      public NewClusterWizard()
      {
         Text = Resource.GetString("NewClusterWizard.Title");
         // The pages are 465 high: the heading, a page and the buttons.
         ClientSize = new System.Drawing.Size(640, 590);
         Service = Common.Globals.Vmomi.Service;

         mCluster = Vmomi.Cluster.ConfigSpecEx.NewInstance();

         mCluster.DrsConfig = new Vmomi.Cluster.DrsConfigInfo();
         mCluster.DrsConfig.Enabled = true;
         mCluster.DrsConfig.DefaultVmBehavior = Vmomi.Cluster.DrsConfigInfo.DrsBehavior.fullyAutomated;
         mCluster.DrsConfig.VmotionRate = 3;

         mCluster.DasConfig = new Vmomi.Cluster.DasConfigInfo();
         mCluster.DasConfig.Enabled = false;
         mCluster.DasConfig.AdmissionControlEnabled = true;
         mCluster.DasConfig.FailoverLevel = 1;
         mCluster.DasConfig.DefaultVmSettings = new Vmomi.Cluster.DasVmSettings();
         mCluster.DasConfig.Option = new Vmomi.Option.OptionValueArray();
      }

      #region Properties

      /// <summary>The configuration the new cluster is made with.</summary>
      public Vmomi.Cluster.ConfigSpecEx Cluster
      {
         get { return mCluster; }
      }

      /// <summary>The name the user gave the cluster, trimmed.</summary>
      public string ClusterName
      {
         get { return mNameAndLocationPage.ClusterName.Trim(); }
      }

      /// <summary>The folder the cluster is made in; the location page starts on it.</summary>
      public Vmomi.Folder Location
      {
         get { return mLocation; }
         set { mLocation = value; }
      }

      #endregion

      public override void AddPages()
      {
         mNameAndLocationPage = new NameAndLocationPg(this);
         mDrsPage = new DRSPg(this);
         mHaPage = new HAPg(this);
         mSummaryPage = new TocSummaryPage(this);

         mPages.Preallocate(4);
         mPages.AddPage(mNameAndLocationPage);
         mPages.AddPage(mDrsPage);
         mPages.AddPage(mHaPage);
         mPages.AddPage(mSummaryPage);
         mPages.Initialize();
      }

      /// <summary>A cluster needs a name; without one the wizard stays open.</summary>
      public override bool OKToFinish()
      {
         if (ClusterName.Length == 0)
         {
            VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("NewClusterWizard.NameAndLocation.NameMissing"),
                                                   Resource.GetString("Common.Util.Error"));
            return false;
         }
         return true;
      }
   }
}
