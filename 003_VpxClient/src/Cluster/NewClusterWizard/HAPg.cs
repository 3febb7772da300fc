/*
 * Shows the cluster HA (DAS) settings in an embedded ClusterDasPropertiesControl and keeps them in
 * the wizard's shared Cluster.DasConfig. OnActivate loads the control from DasConfig. OnBack and
 * ValidateData copy the control's values back through SetDasConfigSpec, which also rebuilds the
 * advanced option list from the health monitoring settings. Enum values are stored as strings with
 * a lowercased first letter. AddSummaryItems reads DasConfig, except for health monitoring, which
 * it reads from the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Cluster.ClusterProperties.DAS;
using VpxClient.Cluster.ClusterProperties.DAS.Views;
using VpxClient.Common.Util;
using VpxClientCommon.WizardFramework;
using Vmomi.Option;

namespace VpxClient.Cluster.NewClusterWizard
{
   public class HAPg : TocWzPage
   {
      private IContainer components;
      private ClusterDasPropertiesControl mClusterDasPropertiesControl;
      /// <summary>
      /// The wizard whose Cluster.DasConfig this page reads and writes.
      /// </summary>
      private NewClusterWizard mParent;

      public HAPg()
      {
         InitializeComponent();
         InitializeDasConfigSpec();
      }

      public HAPg(TocWizard parent)
         : base(parent)
      {
         InitializeComponent();
         this.mParent = (NewClusterWizard)parent;
         // InitializeDasConfigSpec writes through mParent.Cluster, so it must run after mParent is
         // assigned.
         InitializeDasConfigSpec();
         this.mGroupDepth = 0;
         this.mTitle = Common.Localization.Resource.GetString("NewClusterWizard.DAS.Title");
         this.mSubtitle = Common.Localization.Resource.GetString("NewClusterWizard.DAS.SubTitle");
         this.mTocEntry = Common.Localization.Resource.GetString("NewClusterWizard.DAS.TOCentry");
      }

      #region TocPageBase methods and properties

      /// <summary>
      /// Reloads the control each time the page shows, so values saved on an earlier visit appear
      /// again.
      /// </summary>
      public override void OnActivate()
      {
         base.OnActivate();
         this.mClusterDasPropertiesControl.Initialize(this.mParent.Cluster.DasConfig);
      }

      public override void OnBack()
      {
         // Going back keeps the choices made here, as the DRS page keeps its own.
         this.SetDasConfigSpec();
         base.OnBack();
      }

      /// <summary>
      /// Adds rows only when DasConfig exists and HA is enabled, with a blank row first as a
      /// separator.
      /// </summary>
      public override void AddSummaryItems(ListView listView)
      {
         Vmomi.Cluster.DasConfigInfo dasConfigNew = this.mParent.Cluster.DasConfig; 
         if ((dasConfigNew != null) && (VirtualInfrastructure.BoolOptional)true == (bool)dasConfigNew.Enabled)
         {
            // An empty line
            AddSummaryItem(listView, String.Empty, String.Empty);

            AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.HAPg.DAS"), 
                           Common.Localization.Resource.GetString("NewClusterWizard.HAPg.Enabled"));

            int value;

            // HostFailuresAllowed.
            if (dasConfigNew.FailoverLevel != null)
            {
               // The failover level is listed as a plain number.
               value = (int) dasConfigNew.FailoverLevel;
               AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.HAPg.HostFailuresAllowed"),
                              value.ToString());
            }

            // Restart priority setting.
            if (dasConfigNew.DefaultVmSettings != null)
            {               
               // The stored restart priority string is turned into display text through the
               // ServerEnumsList lookup.
               string strRestartPriority = ServerEnumsList.mDasPriorities.VcVal(
                  dasConfigNew.DefaultVmSettings.RestartPriority_);
               AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.HAPg.RestartPrioity"),
                              strRestartPriority);

               // Isolation Response setting.
               string strIsolationResponse = ServerEnumsList.mDasResponses.VcVal(
                  dasConfigNew.DefaultVmSettings.IsolationResponse_);
               AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.HAPg.IsolationResponse"),
                              strIsolationResponse);
            }
            // A null flag adds no row; otherwise the row shows the on or off text.
            if (dasConfigNew.AdmissionControlEnabled != null)
            {
               string admissionControl = string.Empty;
               if ((VirtualInfrastructure.BoolOptional)true == (bool)dasConfigNew.AdmissionControlEnabled)
               {
                  admissionControl = Common.Localization.Resource.GetString("NewClusterWizard.HAPg.AdmissionControl.On");
               }
               else
               {
                  admissionControl = Common.Localization.Resource.GetString("NewClusterWizard.HAPg.AdmissionControl.Off");
               }
               AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.HAPg.AdmissionControl"), admissionControl);
            }

            // Health monitoring comes from the control, not from DasConfig, so the summary shows
            // what the control holds now.
            AdvancedVMHmSettings advancedVMHmSettings = this.mClusterDasPropertiesControl.HealthMonitoringSettings;

            if (advancedVMHmSettings.FailoverEnabled)
            {
               AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.HAPg.HM"),
                  Common.Localization.Resource.GetString("NewClusterWizard.HAPg.HM.Enabled"));

               // The sensitivity enum member's name is used directly as the resource key.
               string sensitivity = Common.Localization.Resource.GetString(advancedVMHmSettings.AdvancedDasSettingsType.ToString());
               AddSummaryItem(listView, Common.Localization.Resource.GetString("NewClusterWizard.HAPg.HM.Sensitivity"),
                  sensitivity);
            }
         }
      }

      /// <summary>
      /// Exposes the embedded control through its IHaSettingsView interface.
      /// </summary>
      public IHaSettingsView HaView
      {
         get
         {
            return this.mClusterDasPropertiesControl;
         }
      }

      /// <summary>
      /// Copies the control into DasConfig before the base check, so going forward saves the
      /// choices just as OnBack does.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         this.SetDasConfigSpec();
         return base.ValidateData();
      }
      #endregion

      #region Private Methods

      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HAPg));
         this.mClusterDasPropertiesControl = new ClusterDasPropertiesControl();
         this.SuspendLayout();
         // 
         // mClusterDasPropertiesControl
         // 
         resources.ApplyResources(this.mClusterDasPropertiesControl, "mClusterDasPropertiesControl");
         this.mClusterDasPropertiesControl.EnableAdvancedOptions = false;
         this.mClusterDasPropertiesControl.MaximumSize = new System.Drawing.Size(580, 497);
         this.mClusterDasPropertiesControl.MinimumSize = new System.Drawing.Size(442, 465);
         this.mClusterDasPropertiesControl.Name = "mClusterDasPropertiesControl";
         // 
         // HAPg
         // 
         this.Controls.Add(this.mClusterDasPropertiesControl);
         this.MaximumSize = new System.Drawing.Size(580, 465);
         this.MinimumSize = new System.Drawing.Size(442, 465);
         this.Name = "HAPg";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
      }

      private void AddSummaryItem(System.Windows.Forms.ListView listView, string text1, string text2)
      {
         ListViewItem item = new ListViewItem(text1);
         item.SubItems.Add(text2);
         listView.Items.Add(item);
      }

      /// <summary>
      /// Sets the defaults medium and none. Both names are already lowercase, so
      /// GetServerFormatValue leaves them unchanged; OnActivate later shows them in the control.
      /// </summary>
      private void InitializeDasConfigSpec()
      {
         //Setting default values for DasConfig property.
         this.mParent.Cluster.DasConfig.DefaultVmSettings.RestartPriority_ = GetServerFormatValue(Vmomi.Cluster.DasVmSettings.RestartPriority.medium.ToString());
         this.mParent.Cluster.DasConfig.DefaultVmSettings.IsolationResponse_ = GetServerFormatValue(Vmomi.Cluster.DasVmSettings.IsolationResponse.none.ToString());
      }

      /// <summary>
      /// Copies every control value into DasConfig. Enum values go through GetServerFormatValue so
      /// they are stored with a lowercase first letter.
      /// </summary>
      private void SetDasConfigSpec()
      {
         this.mParent.Cluster.DasConfig.Enabled = this.mClusterDasPropertiesControl.EnableService;
         this.mParent.Cluster.DasConfig.AdmissionControlEnabled = this.mClusterDasPropertiesControl.AdmissionControlEnabled;
         this.mParent.Cluster.DasConfig.FailoverLevel = this.mClusterDasPropertiesControl.FailoverLevel;
         this.mParent.Cluster.DasConfig.DefaultVmSettings.RestartPriority_ = GetServerFormatValue(this.mClusterDasPropertiesControl.RestartPriority.ToString());
         this.mParent.Cluster.DasConfig.DefaultVmSettings.IsolationResponse_ = GetServerFormatValue(this.mClusterDasPropertiesControl.IsolationResponse.ToString());

         //Get Cluster Health Monitjor setting values
         this.SetAdvancedOptions();
      }

      /// <summary>
      /// Lowercases only the first character, and only if it is a letter. For example, "High"
      /// becomes "high"; null, empty, or "1abc" come back as given.
      /// </summary>
      private String GetServerFormatValue(String value)
      {
         String serverFormatString = value;
         if (!String.IsNullOrEmpty(value) && (Char.IsLetter(value[0])))
         {
            Char temp = Char.ToLower(value[0]);
            serverFormatString = String.Format("{0}{1}", temp, value.Substring(1));
         }
         return serverFormatString;
      }

      private void SetAdvancedOptions()
      {
         // The list is cleared first, so the repeated calls from OnBack and ValidateData replace
         // the options instead of piling up copies.
         this.mParent.Cluster.DasConfig.Option.Clear();
         foreach (OptionValue option in this.mClusterDasPropertiesControl.HealthMonitoringSettings.AdvancedOptions)
         {
            // Each option is copied into a new OptionValue, and its value is stored as text
            // through ToString.
            OptionValue temp = OptionValue.NewInstance();
            temp.Key = option.Key;
            temp.Value = (option.Value).ToString();
            this.mParent.Cluster.DasConfig.Option.Append(temp);
         }
      }
      #endregion
   }
}
