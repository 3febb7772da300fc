/*
 * Presents the server's advanced settings as bindable UI fields and writes the edited ones back.
 * The constructor caches every option definition and current value from the option manager in two
 * hashtables keyed by option key. Load then binds each field to its key, fills its value (and its
 * limits, for numbers) from those caches, and registers it in mDataFields. Save pushes license and
 * statistics changes through their own managers, then sends every registered field marked Modified
 * in one update call before emptying mDataFields, so Load must run before each Save for fields to
 * be written.
 */
using System;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.Common.ControlBinding;
using VmomiSupport;
using VpxClient.Common.Localization;

namespace VpxClient.VCConfig {
   internal class IVirtualCenterSettingsImpl :
      IVirtualCenterSettings,
      IActiveDirectorySettings,
      IConnectionSettings,
      ILicenseServerSettings,
      ILoggingSettings,
      IRuntimeSettings,
      ISmtpServerSettings,
      ISnmpSettings,
      IStatisticsSettings,
      IWebServiceSettings,
      IDatabaseSettings {

      private const string LOG_LEVEL = "log.level";

      /// <summary>
      /// Both caches are filled here, before any Load step reads them. Hashtable.Add throws
      /// ArgumentException if the server reports the same key twice, so the keys must be unique.
      /// </summary>
      public IVirtualCenterSettingsImpl() {
         Vmomi.ServiceInstanceContent serviceContent = Globals.Vmomi.ServiceContent;
         this.mOptionManager = serviceContent.Setting;
         this.mLicenseManager = serviceContent.LicenseManager;
         Vmomi.Option.OptionDefArray supportedOptions = this.mOptionManager.GetSupportedOption();
         Vmomi.Option.OptionValueArray optionValues = this.mOptionManager.GetSetting();
         foreach (Vmomi.Option.OptionDef optionDef in supportedOptions) {
            this.mOptionDefs.Add(optionDef.Key, optionDef);
         }
         foreach (Vmomi.Option.OptionValue optionValue in optionValues) {
            this.mOptionValues.Add(optionValue.Key, optionValue);
         }
         DebugWrite_OptionDefs(supportedOptions);
         DebugWrite_OptionValues(optionValues);
      }

      private void DebugWrite_OptionDefs(Vmomi.Option.OptionDefArray supportedOptions) {
         foreach (Vmomi.Option.OptionDef optionDef in supportedOptions) {
         }
      }

      private void DebugWrite_OptionValues(Vmomi.Option.OptionValueArray optionValues) {
         foreach (Vmomi.Option.OptionValue optionValue in optionValues) {
         }
      }

      #region IVirtualCenterCOnfiguration Interface Implementation

      /// <summary>
      /// Each step registers its fields in mDataFields, which Save later walks. Logging is
      /// registered with Hashtable.Add rather than the indexer, so its key must not already be
      /// present. Because Save clears the table, the sequence Load, Save, Load succeeds, while
      /// calling Load twice in a row throws. None of these steps is wrapped in a try block, so an
      /// exception in one stops the steps after it.
      /// </summary>
      public void Load() {
         LoadActiveDirectorySettings();
         LoadConnectionSettings();
         LoadRuntimeSettings();
         LoadSmtpServerSettings();
         LoadSnmpSettings();
         LoadStatisticsSettings();
         LoadLoggingOptions();
         LoadLicenseServerSettings();
         LoadWebServiceSettings();
         LoadDatabaseSettings();
      }
      /// <summary>
      /// The license and statistics saves each get their own try block, so a failure in one is
      /// shown to the user and the remaining saves still run. An exception from UpdateValues is not
      /// caught here, and mDataFields is then not cleared.
      /// </summary>
      public void Save() {
         try {
            SaveLicenseServerSettings();
         }
         catch (Exception e) {
            VpxClientCommon.Util.Dialogs.ShowException(e, Resource.GetString("VCConfig.IVirtualCenterSettingsImpl.LicenseServer"));
         }
         try {
            SaveStatisticsSettings();
         }
         catch (Exception e) {
            VpxClientCommon.Util.Dialogs.ShowException(e, Resource.GetString("VCConfig.IVirtualCenterSettingsImpl.Statistics"));
         }

         Vmomi.Option.OptionValueArray optionValues = new Vmomi.Option.OptionValueArray();
         // Only fields edited since binding are sent. A tag with no cached value yields null from
         // the Hashtable indexer and is skipped. The cached OptionValue is changed in place before
         // it is appended, so the cache holds the new value even if the later update call fails.
         foreach (IDataField dataField in this.mDataFields.Values) {
            if (dataField.Modified) {
               object tag = dataField.Tag;
               VpxDebug.Assert(tag is string);
               if (null != tag) {
                  Vmomi.Option.OptionValue optionValue = this.mOptionValues[tag] as Vmomi.Option.OptionValue;
                  VpxDebug.Assert(null != optionValue, "OptionValue is null for " + tag);
                  if (null != optionValue) {
                     this.UpdateOptionValue(dataField, optionValue);
                     optionValues.Append(optionValue);
                  }
               }
            }
         }

         // When nothing was modified, no update request is sent at all.
         if (optionValues.Count > 0) {
            // Commit changes
            this.mOptionManager.UpdateValues(optionValues);
         }

         // Clearing drops all bindings, so no field is saved again until Load registers it anew.
         mDataFields.Clear();
      }

      /// <summary>
      /// Picks the conversion by the field's interface, testing in this order, so a field that
      /// implements several takes the first match. A single selection stores the Key of its
      /// selected ChoiceOptionItem, such as the logging level key. Any other selected item type, or
      /// no selection, leaves the value unchanged.
      /// </summary>
      private void UpdateOptionValue(IDataField dataField, Vmomi.Option.OptionValue optionValue) {
         if (dataField is INumericalField) {
            VpxDebug.Assert(optionValue.Value is int);
            optionValue.Value = (dataField as INumericalField).Value;
         }
         else if (dataField is ITextField) {
            VpxDebug.Assert(optionValue.Value is string);
            optionValue.Value = (dataField as ITextField).Text;
         }
         else if (dataField is IBoolean) {
            VpxDebug.Assert(optionValue.Value is bool);
            optionValue.Value = (dataField as IBoolean).State;
         }
         else if (dataField is ISingleSelection) {
            ChoiceOptionItem choiceOptionItem = (dataField as ISingleSelection).SelectedItem as ChoiceOptionItem;
            if (null != choiceOptionItem) {
               optionValue.Value = choiceOptionItem.ElementDescription.Key;
            }
         }
      }

      /// <summary>
      /// Binds using the tag already set on the field, as the SNMP fields carry their keys from
      /// construction. A field without a string tag is skipped.
      /// </summary>
      private void BindDataField(IDataField dataField) {
         string tag = dataField.Tag as string;
         VpxDebug.Assert(null != tag);
         if (null != tag) {
            BindDataField(dataField, tag);
         }
      }

      /// <summary>
      /// Registration uses the indexer, so rebinding the same key replaces the earlier field.
      /// Numbers take their value from the cached OptionValue and their range from the definition.
      /// A key with no cached value leaves optionValue null, so the access throws, and a non-int
      /// value throws InvalidCastException. Fields of other kinds, such as single selections, are
      /// registered without a value being loaded.
      /// </summary>
      private void BindDataField(IDataField dataField, string tag) {
         dataField.Tag = tag;
         this.mDataFields[tag] = dataField;

         if (dataField is INumericalField) {
            Vmomi.Option.IntOption intOption = GetIntOption(tag);
            Vmomi.Option.OptionValue optionValue = this.mOptionValues[tag] as Vmomi.Option.OptionValue;
            INumericalField nf = dataField as INumericalField;
            nf.Value = (int)optionValue.Value;
            nf.Maximum = intOption.Max;
            nf.Minimum = intOption.Min;
         }
         else if (dataField is ITextField) {
            (dataField as ITextField).Text = GetTextOption(tag);
         }
         else if (dataField is IBoolean) {
            (dataField as IBoolean).State = GetBoolOption(tag);
         }

         // Cleared after the values are assigned, so Save counts only user edits made after
         // binding as changes.
         dataField.Modified = false;
      }
      #endregion

      #region IActiveDirectorySettings Interface Implementation
      /// <summary>
      /// Each key must exist among the definitions. Otherwise the numeric and boolean helpers throw
      /// ApplicationException during binding.
      /// </summary>
      public void LoadActiveDirectorySettings() {
         this.BindDataField(this.mConnectionTimeout, "ads.timeout");
         this.BindDataField(this.mEnableQueryLimit, "ads.maxFetchEnabled");
         this.BindDataField(this.mQuerySizeLimit, "ads.maxFetch");
         this.BindDataField(this.mEnableValidation, "ads.checkIntervalEnabled");
         this.BindDataField(this.mValidationPeriod, "ads.checkInterval");
      }
      INumericalField IActiveDirectorySettings.ConnectionTimeout {
         get { return this.mConnectionTimeout; }
      }
      IBoolean IActiveDirectorySettings.EnableQueryLimit {
         get { return this.mEnableQueryLimit; }
      }
      INumericalField IActiveDirectorySettings.QuerySizeLimit {
         get { return this.mQuerySizeLimit; }
      }
      IBoolean IActiveDirectorySettings.EnableValidation {
         get { return this.mEnableValidation; }
      }
      INumericalField IActiveDirectorySettings.ValidationPeriod {
         get { return this.mValidationPeriod; }
      }
      #endregion

      #region IConnectionSettings Interface Implementation
      private void LoadConnectionSettings() {
         this.BindDataField(this.mNormOpTimeoutSeconds, "client.timeout.normal");
         this.BindDataField(this.mLongOpTimeoutMinutes, "client.timeout.long");
      }
      INumericalField IConnectionSettings.NormOpTimeoutSeconds {
         get { return this.mNormOpTimeoutSeconds; }
      }
      INumericalField IConnectionSettings.LongOpTimeoutMinutes {
         get { return this.mLongOpTimeoutMinutes; }
      }
      #endregion

      #region ILicenseServerSettings Interface Implementation
      /// <summary>
      /// The override switch is bound before the privilege check, so it is registered and saved
      /// through the option manager even when the user lacks the license privilege.
      /// mLicenseServerNotSupported becomes false only when the source is a license server or an
      /// evaluation license, and only then does SaveLicenseServerSettings act.
      /// </summary>
      private void LoadLicenseServerSettings() {
         // Assume LicenseServer is not supported in the host
         mLicenseServerNotSupported = true;
         this.BindDataField(mOverrideHostBoolSwitch, "LicenseServer.matchHostToVirtualCenter");

         Vmomi.LicenseManager.LicenseServer curLicenseServer = null;
         // Without the license privilege on the root folder, the method returns with NotSupported
         // still true, so SaveLicenseServerSettings later does nothing.
         if (!VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(Globals.Vmomi.ServiceContent.RootFolder,
            VmomiSupport.PrivilegeIds.Global.Licenses)) {
            mLicenseServerNoPermission = true;
            return;
         }
         if (null != mLicenseManager) {
            Vmomi.LicenseManager.FeatureInfoArray availableRoles = mLicenseManager.QuerySupportedFeatures(null);
            mVCEdition = mLicenseManager.GetLicensedEdition();
            LicenseEditionItem curLicenseEdition = null;
            // Only features flagged as editions are offered. The one whose key equals the licensed
            // edition becomes the initial selection; if no key matches, nothing is selected.
            foreach (Vmomi.LicenseManager.FeatureInfo featureInfo in availableRoles) {
               if ((bool)featureInfo.Edition) {
                  LicenseEditionItem licenseEditionItem = new LicenseEditionItem(featureInfo.FeatureName, featureInfo.Key);
                  if (mVCEdition == featureInfo.Key) {
                     curLicenseEdition = licenseEditionItem;
                  }
                  mVCLicenseEdition.Add(licenseEditionItem);
               }
            }
            if (null != curLicenseEdition) {
               mVCLicenseEdition.SelectedItem = curLicenseEdition;
            }

            Vmomi.LicenseManager.LicenseSource licenseSource = null;
            // A NotSupported fault leaves the source null. Any other failure is shown and also
            // leaves it null. In both cases neither type test below matches, and the license
            // server stays marked unsupported.
            try {
               licenseSource = mLicenseManager.GetSource();
            }
            catch (Vmomi.Fault.NotSupported) {
               licenseSource = null;
            }
            catch (Exception e) {
               VpxClientCommon.Util.Dialogs.ShowException(e);
            }

            if (licenseSource is Vmomi.LicenseManager.LicenseServer) {
               curLicenseServer = licenseSource as Vmomi.LicenseManager.LicenseServer;
               mLicenseServerNotSupported = false;
               // The server string is set before IsUsingLocalLicenseServer runs, because that
               // method reads it. When the string resolves to the client's server, the text is
               // blanked, since the local switch stands for that choice.
               mRemoteHostString.Text = curLicenseServer.LicenseServer_;
               mLocalServerBoolSwitch.State = IsUsingLocalLicenseServer();
               if (mLocalServerBoolSwitch.State) {
                  mRemoteHostString.Text = "";
               }
            }
            else if (licenseSource is Vmomi.LicenseManager.EvaluationLicense) {
               mLicenseServerNotSupported = false;
               mUseEvaluation.State = true;
               // Clearing the stored edition makes any selected edition with a non-empty key
               // differ from it, so SaveLicenseServerSettings then calls SetEdition.
               mVCEdition = "";
            }
         }
      }

      /// <summary>
      /// Compares resolved DNS addresses rather than names, so different spellings of the same
      /// machine still match. The remote string may carry a port prefix: "27000@lichost" yields
      /// "lichost", and a string with no '@' is used whole. Any exception, such as an unresolvable
      /// name, is swallowed and gives false.
      /// </summary>
      private bool IsUsingLocalLicenseServer() {
         String strIpAddrToCheck = "";
         String VcServerHostAddress
            = ((VmomiSupport.BaseService)Globals.Vmomi.Service).ConnectionInfo.Url.Host;

         // The connection host is replaced by this machine's name only when it is exactly
         // "localhost". The comparison is case-sensitive, so other spellings are resolved as
         // given.
         if(VcServerHostAddress == "localhost")
            VcServerHostAddress = System.Net.Dns.GetHostName();

         int ipIndexStartPos = mRemoteHostString.Text.LastIndexOf('@');

         if(-1 == ipIndexStartPos)
            strIpAddrToCheck = mRemoteHostString.Text;
         else
            strIpAddrToCheck = mRemoteHostString.Text.Substring(ipIndexStartPos+1);

         try {
            System.Net.IPAddress[] VcHostIpAddrInfo = System.Net.Dns.GetHostAddresses(VcServerHostAddress);
            System.Net.IPAddress[] strIpAddrInfo = System.Net.Dns.GetHostAddresses(strIpAddrToCheck);

            // Returns true on the first address that appears in both lists. If no address is
            // shared, the loops finish and the method falls through to false.
            foreach(System.Net.IPAddress ip_vc in VcHostIpAddrInfo) {
               foreach(System.Net.IPAddress ip_remote in strIpAddrInfo) {
                  if(ip_vc.Equals(ip_remote)) {
                     return true;
                  }
               }
            }
         }
         catch {}
         return false;
      }

      /// <summary>
      /// Acts only when at least one of the four license fields changed since load. The evaluation
      /// path and the server path exclude each other, and the edition step after them runs in
      /// either case.
      /// </summary>
      private void SaveLicenseServerSettings() {
         if (mLicenseServerNotSupported) {
            return;
         }
         if (mLocalServerBoolSwitch.Modified ||
             mRemoteHostString.Modified ||
             mVCLicenseEdition.Modified ||
             mUseEvaluation.Modified) {
            if (mUseEvaluation.State) {
               try {
                  // The source is read back after configuring to get the expiration set by the
                  // server. The dialog is shown only when the date text is non-empty, and the two
                  // resource paragraphs are joined into one format string that receives that date.
                  Vmomi.LicenseManager.EvaluationLicense evaluationLicense = Vmomi.LicenseManager.EvaluationLicense.NewInstance();
                  Vmomi.LicenseManager.LicenseSource oldLicense = mLicenseManager.GetSource();
                  mLicenseManager.ConfigureSource(null, evaluationLicense);

                  // Get the actual expiration date
                  evaluationLicense = mLicenseManager.GetSource() as
                     Vmomi.LicenseManager.EvaluationLicense;
                  string evaluationExpirationDate = VpxClient.Licensing.Util.GetExpirationDate(evaluationLicense);
                  if (!String.IsNullOrEmpty(evaluationExpirationDate)) {
                     string speilMsg =
                        Resource.GetString("vpxClient.EvaluationLicense.VcEvaluationNoticePara1") +
                        Resource.GetString("vpxClient.EvaluationLicense.VcEvaluationNoticePara2");
                     string msg = String.Format(speilMsg, evaluationExpirationDate);
                     // The dialog is shown in confirm-only mode and disposed by the using block
                     // once it closes. Its purchase link depends on the days remaining on the
                     // evaluation license.
                     using (VpxClient.Licensing.EvalExitDebrief eed = new VpxClient.Licensing.EvalExitDebrief()) {
                        eed.Text = Resource.GetString("Licensing.ConfirmEvaluation.Caption");
                        eed.PurchaseInfoUrl = VpxClient.Licensing.Util.GetEvalUrl(VpxClient.Licensing.Util.GetRemainingDays(evaluationLicense));
                        eed.PurchaseInfoText = Resource.GetString("vpxClient.EvaluationLicense.PurchaseInfoText");
                        eed.EvalDebrief = msg;
                        eed.ConfirmOnlyMode = true;
                        eed.ShowDialog();
                     }
                  }
               }
               catch (Exception e) {
                  VpxClientCommon.Util.Dialogs.ShowException(e);
               }
            }
            else {
               Vmomi.LicenseManager.LicenseServer allocatedLicense =
                  Vmomi.LicenseManager.LicenseServer.NewInstance();
               // With the local switch on, the remote host text is ignored and the fixed local
               // server string is sent instead. A NotSupported fault from ConfigureSource is only
               // traced, not shown.
               if (!mLocalServerBoolSwitch.State) {
                  allocatedLicense.LicenseServer_ = mRemoteHostString.Text;
               }
               else {
                  allocatedLicense.LicenseServer_ = "27000@localhost";
               }

               try {
                  mLicenseManager.ConfigureSource(null, allocatedLicense);
               }
               catch (Vmomi.Fault.NotSupported e) {
                  VirtualInfrastructure.Utils.Log.Trace(e.Message);
               }
               catch (Exception e) {
                  VpxClientCommon.Util.Dialogs.ShowException(e);
               }
            }
            // SetEdition is called only when the selected edition's key differs from the one read
            // at load, or from the empty value left by the evaluation case.
            try {
               LicenseEditionItem selectedLicenseEdition =
                  mVCLicenseEdition.SelectedItem as LicenseEditionItem;
               if (selectedLicenseEdition.Tag != mVCEdition) {
                  mLicenseManager.SetEdition(null, selectedLicenseEdition.Tag);
               }
            }
            catch (Exception e) {
               VpxClientCommon.Util.Dialogs.ShowException(e);
            }
         }
      }

      /// <summary>
      /// True until a license server or evaluation source was found at load, and also when the user
      /// lacked permission.
      /// </summary>
      bool ILicenseServerSettings.NotSupported {
         get { return mLicenseServerNotSupported; }
      }
      bool ILicenseServerSettings.NoPermission {
         get { return mLicenseServerNoPermission; }
      }
      IBoolean ILicenseServerSettings.LocalServerBoolSwitch {
         get { return mLocalServerBoolSwitch; }
      }
      ITextField ILicenseServerSettings.RemoteHostString {
         get { return mRemoteHostString; }
      }
      IBoolean ILicenseServerSettings.OverrideHostBoolSwitch {
         get { return mOverrideHostBoolSwitch; }
      }
      IBoolean ILicenseServerSettings.UseEvaluation {
         get { return mUseEvaluation; }
      }
      ISingleSelection ILicenseServerSettings.VCLicenseEdition {
         get { return mVCLicenseEdition; }
      }

      #endregion ILicenseServerSettings Interface Implementation

      #region ILoggingSettings  implementation

      ISingleSelection ILoggingSettings.LoggingOptions {
         get { return this.mLoggingOptions; }
      }

      /// <summary>
      /// Uses a separate registration path because the level is a choice option, which
      /// BindDataField does not load.
      /// </summary>
      private void LoadLoggingOptions() {
         LoadAddSimpleSingleSelectionOptions(LOG_LEVEL, mLoggingOptions);
      }

      /// <summary>
      /// If current value is empty set it to default.
      /// </summary>
      private void LoadAddSimpleSingleSelectionOptions(string optionKey, SimpleSingleSelection selection) {
         string cvalue = string.Empty;
         if (mOptionValues.ContainsKey(optionKey)) {
            Vmomi.Option.OptionValue optionValue = mOptionValues[optionKey] as Vmomi.Option.OptionValue;
            if (null != optionValue) {
               if (optionValue.Value is string) {
                  cvalue = optionValue.Value as string;
               }
            }
         }
         if (mOptionDefs.ContainsKey(optionKey)) {
            Vmomi.Option.OptionDef optionDef = mOptionDefs[optionKey] as Vmomi.Option.OptionDef;
            Vmomi.Option.ChoiceOption choiceOption = optionDef.OptionType as Vmomi.Option.ChoiceOption;
            if (null != choiceOption.ChoiceInfo) {
               int nFilters = choiceOption.ChoiceInfo.Count;
               int nDefault = 0;
               if (null != choiceOption.DefaultIndex) {
                  nDefault = (int)choiceOption.DefaultIndex;
               }

               for (int i = 0; i < nFilters; ++i) {
                  Vmomi.ElementDescription elementDescription = choiceOption.ChoiceInfo[i];
                  ChoiceOptionItem item = new ChoiceOptionItem(elementDescription);
                  selection.Add(item);

                  if (string.Empty == cvalue && nDefault == i) {
                     selection.SelectedItem = item;
                  }
                  else if (elementDescription.Key == cvalue) {
                     selection.SelectedItem = item;
                  }
               }
            }
         }
         // Reset after the items and selection are set, so the initial choice is not sent as an
         // edit. The tag is the option key that Save looks up in the value cache.
         selection.Modified = false;
         selection.Tag = optionKey;
         // Hashtable.Add throws ArgumentException if this key is already registered.
         this.mDataFields.Add(optionKey, selection);
      }

      #endregion ILoggingSettings  implementation

      #region IRuntimeSettings Interface Implementation
      /// <summary>
      /// instance.id is bound as a number, so its cached value must be an int, or the cast in
      /// BindDataField throws.
      /// </summary>
      private void LoadRuntimeSettings() {
         this.BindDataField(this.mVirtualCenterUniqueID, "instance.id");
         this.BindDataField(this.mVirtualCenterTcpPort, "VirtualCenter.PortNumber");
         this.BindDataField(this.mVirtualCenterManagedIp, "VirtualCenter.ManagedIP");
      }

      INumericalField IRuntimeSettings.VirtualCenterUniqueID {
         get { return this.mVirtualCenterUniqueID; }
      }
      ITextField IRuntimeSettings.VirtualCenterManagedIp {
         get { return this.mVirtualCenterManagedIp; }
      }
      INumericalField IRuntimeSettings.VirtualCenterTcpPort {
         get { return this.mVirtualCenterTcpPort; }
      }
      #endregion

      #region ISmtpServerSettings Interface Implementation
      private void LoadSmtpServerSettings() {
         this.BindDataField(this.mSmtpServerHost, "mail.smtp.server");
         this.BindDataField(this.mSmtpServerAccount, "mail.sender");
      }

      ITextField ISmtpServerSettings.SmtpServerHost {
         get { return this.mSmtpServerHost; }
      }
      ITextField ISmtpServerSettings.SmtpServerAccount {
         get { return this.mSmtpServerAccount; }
      }

      #endregion ISmtpServerSettings Interface Implementation

      #region ISnmpSettings Members

      /// <summary>
      /// Uses the one-argument overload, which takes each key from the tag already on the field.
      /// </summary>
      private void LoadSnmpSettings() {
         this.BindDataField(this.mSnmpEnableReceiver1);
         this.BindDataField(this.mSnmpEnableReceiver2);
         this.BindDataField(this.mSnmpEnableReceiver3);
         this.BindDataField(this.mSnmpEnableReceiver4);
         this.BindDataField(this.mSnmpReceiverUrl1);
         this.BindDataField(this.mSnmpReceiverUrl2);
         this.BindDataField(this.mSnmpReceiverUrl3);
         this.BindDataField(this.mSnmpReceiverUrl4);
         this.BindDataField(this.mSnmpReceiverPort1);
         this.BindDataField(this.mSnmpReceiverPort2);
         this.BindDataField(this.mSnmpReceiverPort3);
         this.BindDataField(this.mSnmpReceiverPort4);
         this.BindDataField(this.mSnmpReceiverCommunity1);
         this.BindDataField(this.mSnmpReceiverCommunity2);
         this.BindDataField(this.mSnmpReceiverCommunity3);
         this.BindDataField(this.mSnmpReceiverCommunity4);
      }
      /// <summary>
      /// Receivers are numbered 1 to 4. Any other index trips the debug assertion and returns null,
      /// and the same holds for the three accessors below.
      /// </summary>
      IBoolean ISnmpSettings.EnableReceiver(int index) {
         switch (index) {
            case 1: return this.mSnmpEnableReceiver1;
            case 2: return this.mSnmpEnableReceiver2;
            case 3: return this.mSnmpEnableReceiver3;
            case 4: return this.mSnmpEnableReceiver4;
         }
         VpxDebug.Assert(false);
         return null;
      }
      ITextField ISnmpSettings.SnmpReceiverUrl(int index) {
         switch (index) {
            case 1: return this.mSnmpReceiverUrl1;
            case 2: return this.mSnmpReceiverUrl2;
            case 3: return this.mSnmpReceiverUrl3;
            case 4: return this.mSnmpReceiverUrl4;
         }
         VpxDebug.Assert(false);
         return null;
      }
      /// <summary>
      /// Declared public rather than as an explicit interface member, so it can also be called
      /// through the class itself.
      /// </summary>
      public INumericalField SnmpReceiverPort(int index) {
         switch (index) {
            case 1: return this.mSnmpReceiverPort1;
            case 2: return this.mSnmpReceiverPort2;
            case 3: return this.mSnmpReceiverPort3;
            case 4: return this.mSnmpReceiverPort4;
         }
         VpxDebug.Assert(false);
         return null;
      }
      ITextField ISnmpSettings.SnmpCommunity(int index) {
         switch (index) {
            case 1: return this.mSnmpReceiverCommunity1;
            case 2: return this.mSnmpReceiverCommunity2;
            case 3: return this.mSnmpReceiverCommunity3;
            case 4: return this.mSnmpReceiverCommunity4;
         }
         VpxDebug.Assert(false);
         return null;
      }

      #endregion ISnmpSettings Members

      #region IStatisticsSettings Interface Implementation

      /// <summary>
      /// The server array is kept alongside the wrappers so that save can modify and resend the
      /// same interval objects. Calling this again appends another wrapper for each interval.
      /// </summary>
      private void LoadStatisticsSettings() {

         this.mPerformanceManager = Globals.Vmomi.ServiceContent.PerfManager;
         this.mServerHistoricalIntervals = this.mPerformanceManager.GetHistoricalInterval();
         foreach (Vmomi.HistoricalInterval interval in this.mServerHistoricalIntervals) {
            this.mHistoricalIntervals.Add(new IStatisticsSamplingImpl(interval));
         }
      }
      /// <summary>
      /// Only wrappers flagged through UpdateInterval are sent, each matched to the server interval
      /// with the same key, stopping at the first match. The update runs asynchronously with a
      /// silent handler, so server errors from it are not reported. The try block in Save catches
      /// only failures raised while sending.
      /// </summary>
      private void SaveStatisticsSettings() {
         foreach (IStatisticsSamplingImpl statistics in this.mHistoricalIntervals) {
            if (statistics.Updating) {
               foreach (Vmomi.HistoricalInterval interval in this.mServerHistoricalIntervals) {
                  if (interval.Key == statistics.Key.Value) {
                     interval.Enabled = statistics.SamplingEnabled.State;
                     interval.Length = statistics.SamplesLength.Value;
                     interval.SamplingPeriod = statistics.SamplingInterval.Value;
                     interval.Level = (VirtualInfrastructure.IntOptional)statistics.StatisticsLevel.Value;
                     this.mPerformanceManager.UpdateHistoricalInterval(interval, new VirtualInfrastructure.MethodInvocationReturnHandler(AsyncError.SilentHandler));
                     break;
                  }
               }
            }
         }
      }
      #endregion IStatisticsSettings Interface Implementation


      #region IStatisticsSettings IMembers
      System.Collections.ICollection IStatisticsSettings.Samplings {
         get { return this.mHistoricalIntervals; }
      }
      /// <summary>
      /// Flags the first held wrapper whose key equals the given one. If no key matches, nothing is
      /// flagged and the edit is not saved, so this must be called for every edited sampling.
      /// </summary>
      void IStatisticsSettings.UpdateInterval(IStatisticsSampling histInt) {
         foreach (IStatisticsSampling curHistInt in this.mHistoricalIntervals) {
            if (curHistInt.Key.Value == histInt.Key.Value) {
               IStatisticsSampling curHistIntImpl = curHistInt;
               curHistIntImpl.Updating = true;
               break;
            }
         }
      }
      #endregion IStatisticsSettings IMembers

      #region IWebServiceSettings Members
      void LoadWebServiceSettings() {
         this.BindDataField(this.mWebServiceHttpPort, "WebService.Ports.http");
         this.BindDataField(this.mWebServiceHttpsPort, "WebService.Ports.https");
         this.BindDataField(this.mWebServiceCompatibleWith1x, "WebService.CompatibleWith1x");
      }

      INumericalField IWebServiceSettings.HttpPort {
         get {
            return mWebServiceHttpPort;
         }
      }

      INumericalField IWebServiceSettings.HttpsPort {
         get {
            return mWebServiceHttpsPort;
         }
      }


      IBoolean IWebServiceSettings.CompatibleWith1x {
         get {
            return this.mWebServiceCompatibleWith1x;
         }
      }
      #endregion

      #region IDatabaseSettings Members

      VpxClient.Common.ControlBinding.ITextField IDatabaseSettings.DBPassword {
         get { return mDBPassword; }
      }

      VpxClient.Common.ControlBinding.INumericalField IDatabaseSettings.MaxDBConnection {
         get { return mMaxDBConnection; }
      }

      /// <summary>
      /// The password is bound as an ordinary text field, so it is read from and written back
      /// through the option cache like any string option.
      /// </summary>
      void LoadDatabaseSettings() {
         this.BindDataField(this.mDBPassword, "VirtualCenter.DBPassword");
         this.BindDataField(this.mMaxDBConnection, "VirtualCenter.MaxDBConnection");
      }
      #endregion


      #region Helper Functions

      /// <summary>
      /// Matches the definition's exact runtime type, so subclasses of StringOption are not treated
      /// as strings. Definitions of other kinds, and missing definitions, give an empty string
      /// after a debug assertion. A string definition without a cached value makes the overload
      /// below throw ArgumentNullException.
      /// </summary>
      private string GetTextOption(string tag) {
         string text = string.Empty;
         Vmomi.Option.OptionDef optionDef = mOptionDefs[tag] as Vmomi.Option.OptionDef;
         Vmomi.Option.OptionValue optionValue = mOptionValues[tag] as Vmomi.Option.OptionValue;
         if (null != optionDef) {
            Type optionType = optionDef.OptionType.GetType();
            if (typeof(Vmomi.Option.StringOption) == optionType) {
               return GetTextOption(optionDef.OptionType as Vmomi.Option.StringOption, optionValue);
            }
            else if (typeof(Vmomi.Option.IntOption) == optionType) {
               VpxDebug.Assert(false);
            }
            else if (typeof(Vmomi.Option.LongOption) == optionType) {
               VpxDebug.Assert(false);
            }
            else if (typeof(Vmomi.Option.FloatOption) == optionType) {
               VpxDebug.Assert(false);
            }
            return string.Empty;
         }
         VpxDebug.Assert(false, "OptionDef not found for " + tag);
         return text;
      }
      /// <summary>
      /// A missing definition throws ApplicationException carrying the key. A bool definition uses
      /// the cached value, or its default when none is cached, and any other type returns false.
      /// </summary>
      private bool GetBoolOption(string tag) {
         bool state = false;
         Vmomi.Option.OptionDef optionDef = mOptionDefs[tag] as Vmomi.Option.OptionDef;
         Vmomi.Option.OptionValue optionValue = mOptionValues[tag] as Vmomi.Option.OptionValue;
         if (null != optionDef) {
            Type type = optionDef.OptionType.GetType();
            if (typeof(Vmomi.Option.BoolOption) == type) {
               Vmomi.Option.BoolOption boolOption = optionDef.OptionType as Vmomi.Option.BoolOption;
               if (null != optionValue) {
                  state = (bool)optionValue.Value;
               }
               else {
                  state = boolOption.DefaultValue;
               }
            }
            else {
               VpxDebug.Assert(false);
            }
            return state;
         }
         throw new ApplicationException(tag);
      }

      /// <summary>
      /// Starts from a new IntOption so that a non-int definition still returns an object, whose
      /// limits then come from that new instance rather than the server. A missing definition
      /// throws ApplicationException carrying the key.
      /// </summary>
      private Vmomi.Option.IntOption GetIntOption(string tag) {
         Vmomi.Option.IntOption intOption = Vmomi.Option.IntOption.NewInstance();
         Vmomi.Option.OptionDef optionDef = mOptionDefs[tag] as Vmomi.Option.OptionDef;
         Vmomi.Option.OptionValue optionValue = mOptionValues[tag] as Vmomi.Option.OptionValue;
         if (null != optionDef) {
            Type type = optionDef.OptionType.GetType();
            if (typeof(Vmomi.Option.IntOption) == type) {
               if (optionDef.OptionType is Vmomi.Option.IntOption) {
                  intOption = optionDef.OptionType as Vmomi.Option.IntOption;
               }
               else {
                  VpxDebug.Assert(false);
               }
            }
            else if (typeof(Vmomi.Option.LongOption) == type) {
               VpxDebug.Assert(false);
            }
            else if (typeof(Vmomi.Option.StringOption) == type) {
               VpxDebug.Assert(false);
            }
            else if (typeof(Vmomi.Option.FloatOption) == type) {
               VpxDebug.Assert(false);
            }
            return intOption;
         }
         throw new ApplicationException(tag);
      }

      /// <summary>
      /// Returns the stored int, or the definition's default when the stored value is null. Both
      /// arguments must be non-null.
      /// </summary>
      private int __GetIntOption(Vmomi.Option.IntOption intOption, Vmomi.Option.OptionValue optionValue) {
         VpxDebug.Assert(null != intOption);
         VpxDebug.Assert(null != optionValue);
         if (null == intOption || null == optionValue) {
            throw new ArgumentNullException("");
         }
         int ivalue;
         int max = intOption.Max;
         int min = intOption.Min;
         int defaultValue = intOption.DefaultValue;
         VpxDebug.Assert(defaultValue <= max);
         VpxDebug.Assert(defaultValue >= min);

         if (null != optionValue.Value) {
            VpxDebug.Assert(optionValue.Value is int);
            int loadvalue = (int)optionValue.Value;
            ivalue = loadvalue;
         }
         else {
            ivalue = defaultValue;
         }
         return ivalue;
      }

      /// <summary>
      /// Returns the stored string, or the definition's default when the stored value is null. Both
      /// arguments must be non-null.
      /// </summary>
      private string GetTextOption(Vmomi.Option.StringOption stringOption, Vmomi.Option.OptionValue optionValue) {
         VpxDebug.Assert(null != stringOption);
         VpxDebug.Assert(null != optionValue);
         if (null == stringOption || null == optionValue) {
            throw new ArgumentNullException("");
         }
         string defaultValue = stringOption.DefaultValue;
         string text = defaultValue;

         if (null != optionValue.Value) {
            VpxDebug.Assert(optionValue.Value is string);
            string loadText = (string)optionValue.Value;
            text = loadText;
         }
         else {
            text = defaultValue;
         }
         return text;
      }

      #endregion


      #region Misc. Private Members including Classes
      private Vmomi.Option.OptionManager mOptionManager = null;
      private Vmomi.LicenseManager mLicenseManager = null;
      private bool mLicenseServerNoPermission = false;
      private Vmomi.PerformanceManager mPerformanceManager = null;
      /// <summary>
      /// Key of the licensed edition read at load, compared with the selected edition at save.
      /// </summary>
      private string mVCEdition = "";
      /// <summary>
      /// Current server value for each option key, filled by the constructor. Save updates these
      /// objects in place.
      /// </summary>
      private System.Collections.Hashtable mOptionValues = new System.Collections.Hashtable();
      /// <summary>
      /// Option definition for each key, supplying the type, range and default used during binding.
      /// </summary>
      private System.Collections.Hashtable mOptionDefs = new System.Collections.Hashtable();
      /// <summary>
      /// Fields bound by Load, keyed by option key. Save walks this table and then clears it.
      /// </summary>
      private System.Collections.Hashtable mDataFields = new System.Collections.Hashtable();


      // Actie Directory
      private NumericalField mConnectionTimeout = new NumericalField(30);
      private IBooleanImpl mEnableQueryLimit = new IBooleanImpl(true);
      private NumericalField mQuerySizeLimit = new NumericalField(2500);
      private IBooleanImpl mEnableValidation = new IBooleanImpl(true);
      private NumericalField mValidationPeriod = new NumericalField(24);

      // Connection
      private NumericalField mNormOpTimeoutSeconds = new NumericalField(0);
      private NumericalField mLongOpTimeoutMinutes = new NumericalField(0);

      // Licensing
      private IBooleanImpl mLocalServerBoolSwitch = new IBooleanImpl(true);
      private TextField mRemoteHostString = new TextField();
      private IBooleanImpl mOverrideHostBoolSwitch = new IBooleanImpl(false);
      private IBooleanImpl mUseEvaluation = new IBooleanImpl(false);
      private SimpleSingleSelection mVCLicenseEdition =
         new SimpleSingleSelection(typeof(LicenseEditionItem));

      /// <summary>
      /// One entry of the edition list. ToString gives the text shown, and Tag gives the feature
      /// key passed to SetEdition.
      /// </summary>
      private class LicenseEditionItem {
         private string mDisplayName;
         private string mTag;
         public LicenseEditionItem(string displayName, string tag) {
            mDisplayName = displayName;
            mTag = tag;
         }
         public override string ToString() {
            return mDisplayName;
         }
         public string Tag {
            get { return mTag; }
         }
      }
      /// <summary>
      /// Starts true so that license saving stays off unless LoadLicenseServerSettings finds a
      /// usable source.
      /// </summary>
      private bool mLicenseServerNotSupported = true;

      // Logging
      private SimpleSingleSelection mLoggingOptions
         = new SimpleSingleSelection(typeof(ChoiceOptionItem));

      /// <summary>
      /// Wraps one choice of a choice option. Save writes its ElementDescription.Key back as the
      /// option value.
      /// </summary>
      private class ChoiceOptionItem {
         private Vmomi.ElementDescription mElementDescription = null;
         public ChoiceOptionItem(Vmomi.ElementDescription elementDescription) {
            VpxDebug.Assert(null != elementDescription);
            mElementDescription = elementDescription;
         }
         /// <summary>
         /// Example: a label "info" with the summary "Normal" is shown as "info (Normal)".
         /// </summary>
         public string DisplayName {
            get {
               string displayName = string.Format("{0} ({1})",
                  mElementDescription.Label,
                  mElementDescription.Summary);
               return displayName;
            }
         }
         public Vmomi.ElementDescription ElementDescription {
            get { return mElementDescription; }
         }
         public override string ToString() {
            return DisplayName;
         }
      }

      // Runtime
      private NumericalField mVirtualCenterUniqueID = new NumericalField(0);
      private NumericalField mVirtualCenterTcpPort = new NumericalField(0);
      private TextField mVirtualCenterManagedIp = new TextField();

      // SmtpServer
      private TextField mSmtpServerHost = new TextField();
      private TextField mSmtpServerAccount = new TextField();

      // Snmp
      private IBooleanImpl mSnmpEnableReceiver1 = new IBooleanImpl(true, "snmp.receiver.1.enabled");
      private IBooleanImpl mSnmpEnableReceiver2 = new IBooleanImpl(true, "snmp.receiver.2.enabled");
      private IBooleanImpl mSnmpEnableReceiver3 = new IBooleanImpl(true, "snmp.receiver.3.enabled");
      private IBooleanImpl mSnmpEnableReceiver4 = new IBooleanImpl(true, "snmp.receiver.4.enabled");
      private NumericalField mSnmpReceiverPort1 = new NumericalField(902, "snmp.receiver.1.port");
      private NumericalField mSnmpReceiverPort2 = new NumericalField(902, "snmp.receiver.2.port");
      private NumericalField mSnmpReceiverPort3 = new NumericalField(902, "snmp.receiver.3.port");
      private NumericalField mSnmpReceiverPort4 = new NumericalField(902, "snmp.receiver.4.port");
      private TextField mSnmpReceiverUrl1 = new TextField(string.Empty, "snmp.receiver.1.name");
      private TextField mSnmpReceiverUrl2 = new TextField(string.Empty, "snmp.receiver.2.name");
      private TextField mSnmpReceiverUrl3 = new TextField(string.Empty, "snmp.receiver.3.name");
      private TextField mSnmpReceiverUrl4 = new TextField(string.Empty, "snmp.receiver.4.name");
      private TextField mSnmpReceiverCommunity1 = new TextField(string.Empty, "snmp.receiver.1.community");
      private TextField mSnmpReceiverCommunity2 = new TextField(string.Empty, "snmp.receiver.2.community");
      private TextField mSnmpReceiverCommunity3 = new TextField(string.Empty, "snmp.receiver.3.community");
      private TextField mSnmpReceiverCommunity4 = new TextField(string.Empty, "snmp.receiver.4.community");

      // Statistics
      private System.Collections.ArrayList mHistoricalIntervals = new System.Collections.ArrayList();
      /// <summary>
      /// Replaced by the server's array in LoadStatisticsSettings. SaveStatisticsSettings edits and
      /// resends its elements.
      /// </summary>
      private Vmomi.HistoricalIntervalArray mServerHistoricalIntervals = new Vmomi.HistoricalIntervalArray();

      // WebService
      private NumericalField mWebServiceHttpPort = new NumericalField(0);
      private NumericalField mWebServiceHttpsPort = new NumericalField(0);
      private TextField mWebServiceSslCertificate = new TextField();
      private TextField mWebServiceCaChain = new TextField();
      private TextField mWebServicePrivateKey = new TextField();
      private TextField mWebServicePassphrase = new TextField();
      private IBooleanImpl mWebServiceCompatibleWith1x = new IBooleanImpl(false);

      // Database
      private TextField mDBPassword = new TextField();
      private NumericalField mMaxDBConnection = new NumericalField(1);
      #endregion
   }
}
