/*
 * Holds the HA settings of a cluster as bindable fields that the HA page binds its controls to.
 * The constructor fills the restart priority and isolation response lists with EnumChoice items,
 * leaving out the machine-only "use the cluster's setting" values, and offering shut down only on
 * the current server version, then selects medium and power off. Initialize overwrites only the
 * settings the configuration has set, clamping the failover level to its range.
 * BuildReconfigureSpec writes every setting back into a new configuration, turning the enum
 * choices into server names. The advanced options are stored and handed out as copies.
 */
using System;

using VirtualInfrastructure.Utils;
using VpxClient.Common.ControlBinding;
using VpxClient.Common.Util;

namespace VpxClient.Cluster.ClusterProperties.DAS
{
   /// <summary>
   /// The HA (DAS) settings of a cluster for the settings pages: whether HA is on, the number of
   /// host failures it allows, the restart priority and isolation response machines get, admission
   /// control and the advanced options. Initialize loads them from the cluster's configuration;
   /// BuildReconfigureSpec makes the configuration to send.
   /// </summary>
   internal class IClusterDasEditorImpl : IClusterDasEditor
   {
      #region Choice of a list

      /// <summary>A server enum value, shown by its label.</summary>
      internal class EnumChoice
      {
         /// <summary>
         /// A boxed enum value; SelectValue finds a choice by comparing it with Equals.
         /// </summary>
         private object mValue;
         private string mText;

         public EnumChoice(object value, ServerEnumsList.EnumList labels)
         {
            mValue = value;
            // Without a label list the enum member's own name is shown.
            mText = labels == null ? value.ToString() : labels.Val(value);
         }

         public object Value
         {
            get { return mValue; }
         }

         public override string ToString()
         {
            return mText;
         }
      }

      #endregion

      #region Fields

      /// <summary>The number of host failures HA can be set to allow.</summary>
      public const int MinFailoverLevel = 1;
      /// <summary>
      /// The page's NumericUpDown uses the same range, and Initialize clamps to it.
      /// </summary>
      public const int MaxFailoverLevel = 4;

      /// <summary>
      /// Defaults until Initialize: HA off, admission control on, failover level 1.
      /// </summary>
      private IBooleanImpl mEnableService = new IBooleanImpl(false);
      private IBooleanImpl mAdmissionControlEnabled = new IBooleanImpl(true);
      private NumericalField mFailoverLevel = new NumericalField(MinFailoverLevel);
      private SimpleSingleSelection mRestartPriority = new SimpleSingleSelection(typeof(EnumChoice));
      private SimpleSingleSelection mIsolationResponse = new SimpleSingleSelection(typeof(EnumChoice));
      private Vmomi.Option.OptionValueArray mAdvancedOptions = new Vmomi.Option.OptionValueArray();
      /// <summary>
      /// IsLicensed reports this; it starts true.
      /// </summary>
      private bool mIsLicensed = true;

      #endregion

      public IClusterDasEditorImpl()
      {
         mFailoverLevel.Minimum = MinFailoverLevel;
         mFailoverLevel.Maximum = MaxFailoverLevel;

         // The cluster-wide lists leave out "use the cluster's setting", which only a machine has.
         foreach (Vmomi.Cluster.DasVmSettings.RestartPriority priority in
                  Enum.GetValues(typeof(Vmomi.Cluster.DasVmSettings.RestartPriority)))
         {
            // clusterRestartPriority is left out, so no choice in the list has that value.
            if (priority != Vmomi.Cluster.DasVmSettings.RestartPriority.clusterRestartPriority)
            {
               mRestartPriority.Add(new EnumChoice(priority, ServerEnumsList.mDasPriorities));
            }
         }
         foreach (Vmomi.Cluster.DasVmSettings.IsolationResponse response in
                  Enum.GetValues(typeof(Vmomi.Cluster.DasVmSettings.IsolationResponse)))
         {
            // Shut down is offered by servers of the current version only.
            if (response == Vmomi.Cluster.DasVmSettings.IsolationResponse.clusterIsolationResponse ||
                (response == Vmomi.Cluster.DasVmSettings.IsolationResponse.shutdown && !Common.Globals.Vmomi.IsPlutoVcServer))
            {
               continue;
            }
            mIsolationResponse.Add(new EnumChoice(response, ServerEnumsList.mDasResponses));
         }
         // Selected after the lists are filled, because SelectValue can only pick an item already
         // in the list.
         SelectValue(mRestartPriority, Vmomi.Cluster.DasVmSettings.RestartPriority.medium);
         SelectValue(mIsolationResponse, Vmomi.Cluster.DasVmSettings.IsolationResponse.powerOff);
      }

      /// <summary>Loads the settings; unset ones keep their defaults.</summary>
      public void Initialize(Vmomi.Cluster.DasConfigInfo info)
      {
         VpxDebug.Assert(null != info);
         // Besides the debug assertion, a null configuration returns at once and every setting
         // keeps its default.
         if (null == info)
         {
            return;
         }
         if (null != info.Enabled)
         {
            mEnableService.State = (bool)info.Enabled;
         }
         if (null != info.AdmissionControlEnabled)
         {
            mAdmissionControlEnabled.State = (bool)info.AdmissionControlEnabled;
         }
         if (null != info.FailoverLevel)
         {
            // Clamps into 1..4: a level of 7 becomes 4 and 0 becomes 1.
            mFailoverLevel.Value = Math.Max(MinFailoverLevel, Math.Min(MaxFailoverLevel, (int)info.FailoverLevel));
         }
         if (null != info.DefaultVmSettings)
         {
            if (!String.IsNullOrEmpty(info.DefaultVmSettings.RestartPriority_))
            {
               // The server's name is turned back into the enum value; a value the list does not
               // offer matches no choice, so the earlier selection stays.
               SelectValue(mRestartPriority, TypeOps.ValueForServiceGivenEnumName(
                  typeof(Vmomi.Cluster.DasVmSettings.RestartPriority), info.DefaultVmSettings.RestartPriority_));
            }
            if (!String.IsNullOrEmpty(info.DefaultVmSettings.IsolationResponse_))
            {
               SelectValue(mIsolationResponse, TypeOps.ValueForServiceGivenEnumName(
                  typeof(Vmomi.Cluster.DasVmSettings.IsolationResponse), info.DefaultVmSettings.IsolationResponse_));
            }
         }
         // A missing option array becomes an empty one, since the setter clones its value and
         // needs one.
         AdvancedOptions = info.Option ?? new Vmomi.Option.OptionValueArray();
      }

      /// <summary>The HA configuration the pages' settings make.</summary>
      public Vmomi.Cluster.DasConfigInfo BuildReconfigureSpec()
      {
         Vmomi.Cluster.DasConfigInfo info = new Vmomi.Cluster.DasConfigInfo();
         // Every setting is written, including those Initialize left at their defaults.
         info.Enabled = mEnableService.State;
         info.AdmissionControlEnabled = mAdmissionControlEnabled.State;
         info.FailoverLevel = mFailoverLevel.Value;
         info.DefaultVmSettings = new Vmomi.Cluster.DasVmSettings();
         // The enum values go back to the server as their server names.
         info.DefaultVmSettings.RestartPriority_ = TypeOps.ServerGivenEnumName(RestartPriorityValue);
         info.DefaultVmSettings.IsolationResponse_ = TypeOps.ServerGivenEnumName(IsolationResponseValue);
         info.Option = AdvancedOptions;
         return info;
      }

      private static void SelectValue(SimpleSingleSelection selection, object value)
      {
         // Picks the first choice whose value is equal; with no match the selection is left as it
         // was.
         foreach (EnumChoice choice in selection)
         {
            if (choice.Value.Equals(value))
            {
               selection.SelectedItem = choice;
               return;
            }
         }
      }

      #region Values

      /// <summary>The restart priority chosen.</summary>
      public Vmomi.Cluster.DasVmSettings.RestartPriority RestartPriorityValue
      {
         get
         {
            EnumChoice choice = mRestartPriority.SelectedItem as EnumChoice;
            // Medium when nothing is selected, the same default the constructor selects.
            return choice == null ? Vmomi.Cluster.DasVmSettings.RestartPriority.medium
                                  : (Vmomi.Cluster.DasVmSettings.RestartPriority)choice.Value;
         }
      }

      /// <summary>The isolation response chosen.</summary>
      public Vmomi.Cluster.DasVmSettings.IsolationResponse IsolationResponseValue
      {
         get
         {
            EnumChoice choice = mIsolationResponse.SelectedItem as EnumChoice;
            // Power off when nothing is selected, the constructor's default.
            return choice == null ? Vmomi.Cluster.DasVmSettings.IsolationResponse.powerOff
                                  : (Vmomi.Cluster.DasVmSettings.IsolationResponse)choice.Value;
         }
      }

      #endregion

      #region IClusterDasEditor Members

      public IBoolean EnableService
      {
         get { return mEnableService; }
      }

      public bool IsLicensed()
      {
         return mIsLicensed;
      }

      public INumericalField FailoverLevel
      {
         get { return mFailoverLevel; }
      }

      public ISingleSelection RestartPriority
      {
         get { return mRestartPriority; }
      }

      public ISingleSelection IsolationResponse
      {
         get { return mIsolationResponse; }
      }

      public IBoolean AdmissionControlEnabled
      {
         get { return mAdmissionControlEnabled; }
      }

      /// <summary>The advanced options; callers get and give copies.</summary>
      public Vmomi.Option.OptionValueArray AdvancedOptions
      {
         // Both directions clone, so a caller changing its array does not change the stored
         // options; the setter needs a non-null value.
         get { return (Vmomi.Option.OptionValueArray)mAdvancedOptions.ValueClone(); }
         set { mAdvancedOptions = (Vmomi.Option.OptionValueArray)value.ValueClone(); }
      }

      #endregion
   }
}
