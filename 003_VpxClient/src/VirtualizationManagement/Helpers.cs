using System;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.VirtualizationManagement.Analysis;
using VpxClient.VirtualizationManagement.Consolidation;
using VpxClient.VirtualizationManagement.Discovery;
using VpxClient.VirtualizationManagement.Setup;
using PropertyCollector = Vmomi.Core.PropertyCollector;

namespace VpxClient.VirtualizationManagement
{
   /// <summary>
   /// What the consolidation views, dialogs and wizard share: the server's virtualization
   /// service, the one analysis view, the commands on the analysis and on recommendations, and the
   /// checks of account names.
   /// </summary>
   internal class Helpers
   {
      #region Constants

      /// <summary>The analysis the client works with.</summary>
      public const string DEFAULT_ANALYSIS = "default_analysis";

      /// <summary>The service's fault that says its data collector has no account yet.</summary>
      private const string AGENT_FAULT = "Agent";
      private const string COLLECTOR_ACCOUNT_MISSING = "collectorAccountMissing";

      #endregion

      #region Variables

      private static AnalysisView sAnalysisView;
      private static AnalysisCommands sAnalysisCommands = new AnalysisCommands();
      private static PlacementCommands sPlacementCommands = new PlacementCommands();

      #endregion

      #region Properties

      /// <summary>The server's virtualization service, or null where the server has none.</summary>
      public static Vmomi.VirtualizationManager VirtualizationManager
      {
         get
         {
            Vmomi.ServiceInstanceContent content = Globals.Vmomi.ServiceContent;
            return content == null ? null : content.VirtualizationManager;
         }
      }

      /// <summary>The analysis view, which registers itself when it is made.</summary>
      public static AnalysisView AnalysisView
      {
         get { return sAnalysisView; }
         set { sAnalysisView = value; }
      }

      public static AnalysisCommands AnalysisCommands
      {
         get { return sAnalysisCommands; }
      }

      public static PlacementCommands PlacementCommands
      {
         get { return sPlacementCommands; }
      }

      #endregion

      #region Methods

      /// <summary>
      /// A filter on a collector: its configuration (the systems under analysis) and, when asked,
      /// its performance samples.
      /// </summary>
      public static PropertyCollector.FilterSpec GetInventoryFilterSpec(Vmomi.VirtualizationCollector collector,
                                                                        bool includePerformance)
      {
         PropertyCollector.PropertySpec propertySpec = PropertyCollector.PropertySpec.NewInstance();
         propertySpec.Type = typeof(Vmomi.VirtualizationCollector);
         propertySpec.PathSet.Append(Vmomi.VirtualizationCollector.PropertyPath.Configuration);
         if (includePerformance)
         {
            propertySpec.PathSet.Append(Vmomi.VirtualizationCollector.PropertyPath.Performance);
         }

         PropertyCollector.ObjectSpec objectSpec = PropertyCollector.ObjectSpec.NewInstance();
         objectSpec.Obj = collector;

         PropertyCollector.FilterSpec filterSpec = PropertyCollector.FilterSpec.NewInstance();
         filterSpec.ObjectSet.Append(objectSpec);
         filterSpec.PropSet.Append(propertySpec);
         return filterSpec;
      }

      /// <summary>
      /// The account name as the service takes it: trimmed, and a "user@domain" name written as
      /// "domain\user".
      /// </summary>
      public static string GetValidUserName(string userName)
      {
         string name = userName == null ? string.Empty : userName.Trim();
         int at = name.IndexOf('@');
         if (at > 0 && at < name.Length - 1 && name.IndexOf('\\') < 0)
         {
            name = name.Substring(at + 1) + "\\" + name.Substring(0, at);
         }
         return name;
      }

      /// <summary>
      /// True when the name is no domain account: it names no domain, or the domain is this
      /// machine (".", or its name).
      /// </summary>
      public static bool IsNonDomainUser(string userName)
      {
         string name = GetValidUserName(userName);
         int slash = name.IndexOf('\\');
         if (slash <= 0)
         {
            return true;
         }
         string domain = name.Substring(0, slash);
         return domain == "." || string.Equals(domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>
      /// Adds systems to the analysis. While the service's data collector has no account, the
      /// setup wizard runs first; systems are added only when it finishes.
      /// </summary>
      public static void InvokeInitialSetupWizardIfNecessaryAndAddSystems()
      {
         try
         {
            if (IsSetupNecessary())
            {
               using (WzSetup wizard = new WzSetup())
               {
                  if (!wizard.Run(Globals.TheApp))
                  {
                     return;
                  }
               }
            }
            AnalysisCommands.AddSystems();
         }
         catch (Exception e)
         {
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }

      private static bool IsSetupNecessary()
      {
         foreach (Vmomi.VirtualizationManager.Fault fault in VirtualizationManager.GetFault())
         {
            if (fault.FaultTypeId == AGENT_FAULT && fault.Data != null)
            {
               foreach (Vmomi.KeyValue data in fault.Data)
               {
                  if (data.Key == "Id" && data.Value == COLLECTOR_ACCOUNT_MISSING)
                  {
                     return true;
                  }
               }
            }
         }
         return false;
      }

      #endregion
   }

   /// <summary>
   /// The commands on the analysis: adding systems (through the discovery dialog, kept for the
   /// session) and removing them.
   /// </summary>
   internal class AnalysisCommands
   {
      private FormSettings mFormSettings;

      /// <summary>Shows the discovery dialog with the service's domains.</summary>
      public void AddSystems()
      {
         if (mFormSettings == null || mFormSettings.IsDisposed)
         {
            mFormSettings = new FormSettings();
            mFormSettings.DomainsList = Helpers.VirtualizationManager.QueryDomain();
         }
         mFormSettings.ShowDialog(Globals.TheApp);
      }

      /// <summary>Takes the systems out of the analysis; the analysis list is filled again.</summary>
      public void RemoveSystems(Vmomi.VirtualizationManager.PhysicalEntityArray entities)
      {
         StringArray keys = new StringArray();
         foreach (Vmomi.VirtualizationManager.PhysicalEntity entity in entities)
         {
            keys.Append(entity.Key);
         }
         Helpers.VirtualizationManager.RemovePhysicalEntity(Helpers.DEFAULT_ANALYSIS, keys);
         if (Helpers.AnalysisView != null)
         {
            Helpers.AnalysisView.List.DoRefresh();
         }
      }
   }

   /// <summary>The commands on recommendations.</summary>
   internal class PlacementCommands
   {
      /// <summary>Shows the hosts recommended for the systems; OK makes their virtual machines.</summary>
      public void ShowRecommendationsForm(Vmomi.VirtualizationManager.PlacementDataArray placements)
      {
         using (FormRecommendations form = new FormRecommendations())
         {
            form.Placements = placements;
            form.ShowDialog(Globals.TheApp);
         }
      }
   }
}
