/*
 * Shows a host's license source, active edition and licensed add-on features, and lets a user who
 * holds the license privilege change each of them. Choosing an object in SetObject starts a
 * refresh timer and calls RefreshPage. RefreshPage reads one option and then runs GetLicenseInfo,
 * which queries usage and availability from the license manager and sorts features into edition,
 * implicit and optional tables. It then picks the active edition, trims the optional list and
 * rebuilds both panels and the source row. A source or edition change is an asynchronous license
 * manager call tracked in mCurrentMethod, and OnLicenseChangeCompleted re-enables the links and
 * refreshes. Add-on changes are made call by call and then refreshed, while the tables and
 * mLicenseSource filled by each refresh are what the link handlers pass to their dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Common;
using VpxClient.Licensing;
using VpxClientCommon.Util;
using VmomiSupport;
using VirtualInfrastructure;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient.HostConfig
{
    /// <summary>
    /// Page bound to one host. The fields below are refilled on every GetLicenseInfo pass and read
    /// afterwards by the link click handlers and by the dialogs those handlers open.
    /// </summary>
    public class LicenseConfig : HostConfigPage
    {
        // keep the same as defined in "licensekeys.idl"
        // use it here to minimize the changes for Apollo
        const string NOT_CONFIGURED_KEY = "Unlicensed content";

        // keep the same as defined in "vimlicense.xml"
        const string CPU_PACKAGE        = "cpuPackage";
        /// <summary>
        /// These cost-unit values are compared with FeatureInfo.CostUnit_ in GetLicenseLabel to
        /// choose CPU, host or VM wording. Any other unit falls back to the generic LicensedFor
        /// text.
        /// </summary>
        const string HOST_PACKAGE       = "host";
        const string VM_PACKAGE         = "VM";

        /// <summary>
        /// Re-read from the service content on each GetLicenseInfo pass. When it is null the pass
        /// stops right after clearing the panels, so the page stays empty.
        /// </summary>
        Vmomi.LicenseManager mLicMgr = null;
        /// <summary>
        /// Taken from the LicenseServer.matchHostToVirtualCenter option in RefreshPage, and forced
        /// to false whenever reading or casting that option throws.
        /// </summary>
        bool mVCManagingServer;
        /// <summary>
        /// Key of the active edition, or empty when none is active. Empty makes the edition panel
        /// show a single Unlicensed label and leaves the add-ons panel blank.
        /// </summary>
        string mProductEdition = "";
        /// <summary>
        /// Source returned by QueryUsage. Its runtime type (evaluation, license server or local)
        /// decides the source row text, the link states and whether the evaluation offer is shown;
        /// null shows the offer.
        /// </summary>
        Vmomi.LicenseManager.LicenseSource mLicenseSource;

        /// <summary>
        /// Option manager and the values read from it by RefreshPage. mValNew ends up holding the
        /// entry at index 0 of mValues.
        /// </summary>
        Vmomi.Option.OptionManager mOptions;
        Vmomi.Option.OptionValue mValNew;
        Vmomi.Option.OptionValueArray mValues;

        /// <summary>
        /// Set to 300000 ms (five minutes) in InitializeComponent. Each tick re-runs GetLicenseInfo
        /// and the header refresh.
        /// </summary>
        Timer mRefreshTimer;

        /// <summary>
        /// All of these tables are keyed by feature key. Optional features feed the add-ons panel
        /// and dialog, editions feed the edition dialog, and implicit features are listed under the
        /// edition.
        /// </summary>
        Hashtable mOptionalFeatures;
        /// <summary>
        /// Holds availability entries that have stock above zero, or every listed entry when the
        /// license source cannot be reached.
        /// </summary>
        Hashtable mAvailableFeatures;
        Hashtable mAvailableEditions;
        Hashtable mImplicitFeatures;
        /// <summary>
        /// Reservation entries from the usage query. They are used to pick the active edition and
        /// to word each feature's status.
        /// </summary>
        Hashtable mReservations;
        /// <summary>
        /// Whether the source was reachable during the last usage query. It gates the edition and
        /// add-on links and adds NotFound to the server name.
        /// </summary>
        bool mIsSourceAvailable = false;
        /// <summary>
        /// Full local key when it passes the pattern check in GetSerialNumber, otherwise empty. It
        /// is shown in the source row and passed to the source dialog.
        /// </summary>
        string mSerialNumber = "";

        // OfferEvalPanel stuff
        bool mIsChangingToEval;
        /// <summary>
        /// Result of the Global.Licenses privilege check on the host. Without it all three links
        /// stay disabled and availability is never queried.
        /// </summary>
        bool mHasLicensePrivilege;
        /// <summary>
        /// Pending asynchronous license call, or null when none is pending. While set, the Cursor
        /// getter reports a wait cursor, and dispose or cleanup turns off its return notification.
        /// </summary>
        MethodInvocation mCurrentMethod;
        /// <summary>
        /// Host version string from the inventory node. It is compared with two exact values to
        /// choose the old key format in the source dialog.
        /// </summary>
        string mProductVersion = "";

        public LicenseConfig()
        {
            InitializeComponent();
            // Each link area covers the whole text, so a click anywhere on the label fires
            // LinkClicked.
            mEditSourceLink.LinkArea = new LinkArea(0, mEditSourceLink.Text.Length);
            mEditEditionLink.LinkArea = new LinkArea(0, mEditEditionLink.Text.Length);
            mAddOnsLink.LinkArea = new LinkArea(0, mAddOnsLink.Text.Length);

            // Update all labels to be localizable
            mLicensedFeaturesHeader.Caption = Resource.GetString("HostConfig.LicenseConfig.LicensedFeatures");
            staticLicenseSources.Caption = Resource.GetString("HostConfig.LicenseConfig.LicenseSources");
            mRowLicenseSource.RowName = Resource.GetString("HostConfig.LicenseConfig.HostLicFile");
            staticHostEditionHeader.Caption = Resource.GetString("HostConfig.LicenseConfig.HostEdition");
            mAddOnsHeader.Caption = Resource.GetString("HostConfig.LicenseConfig.AddOns");

            mLicenseSource = null;

            mEditSourceLink.LinkClicked += mEditSourceLink_LinkClicked;
            mEditEditionLink.LinkClicked += mEditEditionLink_LinkClicked;
            mAddOnsLink.LinkClicked +=mAddOnsLink_LinkClicked;
            mOfferEvalPanel.EvalActivationClicked += mOfferEvalPanel_EvalActivationClicked;
            mMinSize = Size; // hard code some min size so it doesn't get super small when undocked
        }

        /// <summary>
        /// Asks the license manager to switch the host to src without waiting for the result.
        /// Leaving evaluation mode first needs the user to confirm the exit warning; if they
        /// decline, nothing changes. The links stay disabled until OnLicenseChangeCompleted runs.
        /// If the call throws at once, the error is shown and the links are turned back on.
        /// </summary>
        private void SetLicenseSource(Vmomi.LicenseManager.LicenseSource src)
        {
            try
            {
                bool wasEval = mLicenseSource is Vmomi.LicenseManager.EvaluationLicense;
                if (wasEval && !Licensing.Util.ShowEvalExit(true /*last host! stronger warning*/, mLicenseSource as Vmomi.LicenseManager.EvaluationLicense))
                {
                    return;
                }

                // Recorded before the call so that the next GetLicenseInfo pass can show the
                // evaluation expiry notice once, through ShowEvalNotice.
                mIsChangingToEval = src is Vmomi.LicenseManager.EvaluationLicense;
                Cursor.Current = Cursors.WaitCursor;
                ForceLinkState(false);
                // The handle is kept so that the Cursor getter, Dispose and
                // CleanupManagedObjectRelatedData can all see that a call is still pending.
                mCurrentMethod = mLicMgr.ConfigureSource(mManagedObject as Vmomi.HostSystem,
                    src, OnLicenseChangeCompleted);
            }
            catch (Exception e)
            {
                VpxClientCommon.Util.Dialogs.ShowException(e);
                ForceLinkState(true);
            }
        }

        void mOfferEvalPanel_EvalActivationClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A new evaluation source is built for each click and goes through the same path as
            // any other source change.
            SetLicenseSource( Vmomi.LicenseManager.EvaluationLicense.NewInstance());
        }

        /// <summary>
        /// Shows the offer panel only while the host has no license source. The main panel moves by
        /// the offer panel's height only when visibility actually flips, so repeated calls do not
        /// drift. For example, with a 40-pixel offer panel and the main panel at Y 40, hiding the
        /// offer moves the main panel to Y 0.
        /// </summary>
        private void SetEvalOfferVisible()
        {
            bool hadPreviouslyBeenVisible = mOfferEvalPanel.Visible;
            mOfferEvalPanel.Visible = mLicenseSource == null;
            if (hadPreviouslyBeenVisible != mOfferEvalPanel.Visible)
            {
                if (!mOfferEvalPanel.Visible)
                {
                    Point pt = mMainControlPanel.Location;
                    pt.Y -= mOfferEvalPanel.Height;
                    mMainControlPanel.Location = pt;
                }
                else
                {
                    Point pt = mMainControlPanel.Location;
                    pt.Y += mOfferEvalPanel.Height ;
                    mMainControlPanel.Location = pt ;
                }
            }
        }

        /// <summary>
        /// Runs after mLicenseSource has been refreshed. It clears the flag first, so the notice
        /// appears at most once per switch to evaluation, and only when an expiration date string
        /// comes back.
        /// </summary>
        private void ShowEvalNotice()
        {
            if (mIsChangingToEval)
            {
                mIsChangingToEval = false;

                Vmomi.LicenseManager.EvaluationLicense eval = mLicenseSource as Vmomi.LicenseManager.EvaluationLicense;
                string expDate = Licensing.Util.GetExpirationDate(eval);
                if (!String.IsNullOrEmpty(expDate))
                {
                    string sMsg = String.Format(Resource.GetString("vpxClient.EvaluationLicense.EsxEvaluationNotice"), expDate);
                    Dialogs.ShowInfo(sMsg, Resource.GetString("Licensing.ConfirmEvaluation.Caption"));
                }
            }
        }

        private string GetKeyPrefix(string sKey)
        {
            // Returns the text before the first hyphen, so "AB12C-XYZ" gives "AB12C". A key with
            // no hyphen gives an empty string.
            int hyphenPos = sKey.IndexOf('-');
            if (-1 != hyphenPos)
            {
                return sKey.Substring(0, hyphenPos);
            }
            return "";
        }

        /// <summary>
        /// Creates a LabelEx sized to nWidth by 16 pixels at the given point inside conHost. The
        /// caller uses its Height to stack the next row.
        /// </summary>
        private LabelEx AddLabel( Control conHost, string sLabelText, int nWidth, Point ptLocation)
        {
            LabelEx labelAny = new LabelEx();
            labelAny.AntiAliasedText = false;
            labelAny.Text = sLabelText;
            labelAny.Size = new Size(nWidth, 16);
            labelAny.Location = ptLocation;
            conHost.Controls.Add(labelAny);
            return labelAny;
        }

        /// <summary>
        /// Builds the status text for one feature from its reservation. No reservation, or the
        /// noLicense state, reads as NotUsed. The licensed state chooses singular or plural wording
        /// from the cost unit and the Required count: cpuPackage with Required 2 uses
        /// LicensedForCPUs formatted with "2", and Required 1 uses LicensedForCPU.
        /// </summary>
        private string GetLicenseLabel(string sFeatureKey, Hashtable hashFeatures, Hashtable hashReservations)
        {
            Vmomi.LicenseManager.FeatureInfo featInfo = null;
            Vmomi.LicenseManager.ReservationInfo reserveInfo = null;

            if (hashFeatures.Contains(sFeatureKey))
            {
                featInfo = hashFeatures[sFeatureKey] as Vmomi.LicenseManager.FeatureInfo;
            }

            if (hashReservations.Contains(sFeatureKey))
            {
                reserveInfo = hashReservations[sFeatureKey] as Vmomi.LicenseManager.ReservationInfo;
            }

            if (reserveInfo == null)
            {
                return Resource.GetString("HostConfig.LicenseConfig.NotUsed");
            }

            switch ( reserveInfo.State_)
            {
                case Vmomi.LicenseManager.ReservationInfo.State.noLicense:
                    {
                        return Resource.GetString("HostConfig.LicenseConfig.NotUsed");
                    }
                case Vmomi.LicenseManager.ReservationInfo.State.unlicensedUse:
                    {
                        return Resource.GetString("HostConfig.LicenseConfig.NoLic");
                    }
                case Vmomi.LicenseManager.ReservationInfo.State.unlicensedUseExpired:
                    {
                        return Resource.GetString("HostConfig.LicenseConfig.UnLicUse");
                    }
                case Vmomi.LicenseManager.ReservationInfo.State.licensed:
                    {
                        string sResourceKey = "";
                        // Only the licensed branch reads featInfo, which is null when sFeatureKey
                        // is missing from hashFeatures.
                        if (CPU_PACKAGE == featInfo.CostUnit_)
                        {
                            if (1 < reserveInfo.Required)
                            {
                                sResourceKey = "HostConfig.LicenseConfig.LicensedForCPUs";
                            }
                            else
                            {
                                sResourceKey = "HostConfig.LicenseConfig.LicensedForCPU";
                            }
                        }
                        else if (HOST_PACKAGE == featInfo.CostUnit_)
                        {
                            if (1 < reserveInfo.Required)
                            {
                                sResourceKey = "HostConfig.LicenseConfig.LicensedForHosts";
                            }
                            else
                            {
                                sResourceKey = "HostConfig.LicenseConfig.LicensedForHost";
                            }
                        }
                        else if (VM_PACKAGE == featInfo.CostUnit_)
                        {
                            if (1 < reserveInfo.Required)
                            {
                                sResourceKey = "HostConfig.LicenseConfig.LicensedForVms";
                            }
                            else
                            {
                                sResourceKey = "HostConfig.LicenseConfig.LicensedForVm";
                            }
                        }
                        else
                        {
                            sResourceKey = "HostConfig.LicenseConfig.LicensedFor";
                        }
                        return String.Format(Resource.GetString(sResourceKey), reserveInfo.Required.ToString());
                    }
                case Vmomi.LicenseManager.ReservationInfo.State.unlicensedOverUse:
                    {
                        return Resource.GetString("HostConfig.LicenseConfig.BadReserv");
                    }
                default:
                    {
                        // An unknown state fails the assertion only in debug builds. Release
                        // builds fall through to the BadReserv text.
                        Debug.Assert(false,
                            String.Format("In ReservationInfo.State for {0}. " +
                            "Please add the new state to the code path!!!",
                            reserveInfo.State_));
                        return Resource.GetString("HostConfig.LicenseConfig.BadReserv");
                    }
            }
        }

        public override void SetObject(ManagedObject obj)
        {
            // A null object, or the one already shown, is ignored. Re-selecting the same host
            // therefore does not re-query anything.
            if (obj == null) return;
            if (obj == ManagedObject) return;

            try
            {
                base.SetObject(obj);
                HostSystemNode hostNode = Globals.Vmomi.Service.Inventory.GetNode(mManagedObject) as HostSystemNode;
                mProductVersion = hostNode.AboutInfo.Version;

                // The timer is started only once, so a tick that stopped it after an error is
                // restarted by the next object change.
                if (!mRefreshTimer.Enabled)
                {
                    mRefreshTimer.Start();
                }

                RefreshPage();
            }
            catch (Exception e)
            {
                VpxClientCommon.Util.Dialogs.ShowException(e);
            }
        }

        protected override void RefreshPage()
        {
            base.RefreshPage();

            // Decode the values.

            try
            {
                mOptions = VpxClient.Common.Globals.Vmomi.ServiceContent.Setting;
                mValNew = null;
                mValues = null;
                //Init to "host is NOT managed by VC"
                mVCManagingServer = false;
                
                mValues = mOptions.QueryView("LicenseServer.matchHostToVirtualCenter");

                // When the query returns no entries, a default entry with the value true is
                // appended to the returned array, so the read at index 0 that follows always has
                // an entry.
                if (mValues.Count == 0)
                {
                    mValNew = new Vmomi.Option.OptionValue();
                    mValNew.Key = "LicenseServer.matchHostToVirtualCenter";
                    mValNew.Value = true;
                    mValues.Append(mValNew);
                }

                mValNew = (Vmomi.Option.OptionValue)mValues[0];
                // The unboxing cast throws if the value is not a bool; the catch below then leaves
                // the flag false.
                mVCManagingServer = (bool)mValNew.Value;
            }
            catch
            {
                mVCManagingServer = false;
            }

            // Runs whether or not the option could be read.
            GetLicenseInfo();

        }//RefreshPage

        private void SortFeature(Vmomi.LicenseManager.FeatureInfo feature)
        {
            // The order of the checks matters. An explicit Edition flag or a null state marks an
            // edition, the implicit state marks an implicit feature, and everything else is
            // optional. A key that is sorted twice overwrites its own entry in the same table.
            if (feature.Edition != null && (bool)feature.Edition)
            {
                mAvailableEditions[feature.Key] = feature;
            }
            // for enterprise, if State_ is null it is an edition
            else if (feature.State_ == null)
            {
                mAvailableEditions[feature.Key] = feature;
            }
            else if (feature.State_ == Vmomi.LicenseManager.FeatureInfo.State.implicitFlag)
            {
                mImplicitFeatures[feature.Key] = feature;
            }
            else
            {
                mOptionalFeatures[feature.Key] = feature;
            }
        }

        /// <summary>
        /// Sets all three links to bEnabled without looking at the privilege or source rules.
        /// EnableLinks applies those rules later.
        /// </summary>
        private void ForceLinkState(bool bEnabled)
        {
            mEditSourceLink.Enabled = bEnabled;
            mEditEditionLink.Enabled = bEnabled;
            mAddOnsLink.Enabled = bEnabled;
        }

        /// <summary>
        /// Applies the link rules in order. With no privilege, every link is off. Otherwise the
        /// edition link is off for the not-configured local key. The add-ons link needs at least
        /// one optional feature and a non-evaluation source. An unavailable source then turns off
        /// edition and add-ons but leaves the source link on.
        /// </summary>
        private void EnableLinks(bool bSourceAvailable)
        {
            if (!mHasLicensePrivilege)
            {
                mEditSourceLink.Enabled = false;
                mEditEditionLink.Enabled = false;
                mAddOnsLink.Enabled = false;
                return;
            }

            mEditSourceLink.Enabled = true;
            mEditEditionLink.Enabled = true;
            mAddOnsLink.Enabled = true;
            Vmomi.LicenseManager.LocalLicense local = mLicenseSource as Vmomi.LicenseManager.LocalLicense;
            if (local != null && local.LicenseKeys == NOT_CONFIGURED_KEY)
            {
                mEditEditionLink.Enabled = false;
            }

            mAddOnsLink.Enabled = 0 < mOptionalFeatures.Count && !(mLicenseSource is Vmomi.LicenseManager.EvaluationLicense);

            // Doing this at the end to override previously set values
            if (!bSourceAvailable)
            {
                mEditEditionLink.Enabled = false;
                mAddOnsLink.Enabled = false;
            }
        }

        private void ClearLicensePanels()
        {
            // Restores the default row name, because the license server, serial number and
            // evaluation branches replace it.
            mRowLicenseSource.RowName = Resource.GetString("HostConfig.LicenseConfig.HostLicFile");
            mRowLicenseSource.RowValue = "";
            panelHostFeatures.Controls.Clear();
            panelAddOnFeatures.Controls.Clear();
        }

        public override void AfterPageAdded()
        {
            RefreshHostHeaderText();
        }

        private void GetLicenseInfo()
        {
            Hashtable hashFeatures;

            try
            {
                mLicMgr = Globals.Vmomi.ServiceContent.LicenseManager;
                // The panels are cleared before the checks below, so each early return leaves an
                // empty page rather than stale data.
                ClearLicensePanels();

                if (mLicMgr == null) return; // no license manager

                hashFeatures = new Hashtable();
                Vmomi.HostSystem host = mManagedObject as Vmomi.HostSystem;
                // A non-host object, or a host that is not connected, stops the pass. The tables
                // from the previous pass are then kept.
                if (host == null || !IsHostConnected)
                {
                    // on VC without a host selected we can't do much here.
                    return;
                }

                // The tables are rebuilt on every pass, so features that have disappeared since
                // the last query are dropped.
                mAvailableFeatures = new Hashtable();
                mAvailableEditions = new Hashtable();
                mOptionalFeatures = new Hashtable();
                mImplicitFeatures = new Hashtable();
                mReservations = new Hashtable();

                Vmomi.LicenseManager.LicenseUsageInfo licUsage = mLicMgr.QueryUsage(host);
                mLicenseSource = licUsage.Source;
                mIsSourceAvailable = licUsage.SourceAvailable;
                // Both calls depend on mLicenseSource and must run after it is assigned from this
                // query.
                SetEvalOfferVisible();
                ShowEvalNotice();

                foreach (Vmomi.LicenseManager.FeatureInfo feat in licUsage.FeatureInfo)
                {
                    hashFeatures[feat.Key] = feat;
                }

                foreach (Vmomi.LicenseManager.ReservationInfo reserv in licUsage.ReservationInfo)
                {
                    mReservations[reserv.Key] = reserv;
                }

                // Sometimes the QuerySourceAvailability fails, and we dont have access
                // to what licenses are available from a license server.  This is ok
                // because we will use all the available features on the host anyway.
                Vmomi.LicenseManager.AvailabilityInfoArray avail = null;
                // Availability is only queried with the license privilege. Without it avail stays
                // null and EnableLinks later receives false.
                mHasLicensePrivilege = VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(
                                   mManagedObject as Vmomi.ManagedEntity, PrivilegeIds.Global.Licenses);
                if (mHasLicensePrivilege)
                {
                    avail = mLicMgr.QuerySourceAvailability(host);
                }
                if (avail != null)
                {
                    foreach (Vmomi.LicenseManager.AvailabilityInfo info in avail)
                    {
                        // When the source is unreachable, every listed feature is accepted
                        // regardless of its count.
                        if (0 < info.Available || !mIsSourceAvailable)
                        {
                            mAvailableFeatures[info.Feature.Key] = info.Feature;

                            // no need to check if base features are there
                            if (hashFeatures.Contains(info.Feature.Key))
                            {
                                Vmomi.LicenseManager.FeatureInfo feature = (Vmomi.LicenseManager.FeatureInfo)hashFeatures[info.Feature.Key];
                                SortFeature(feature);
                            }
                        }
                    }
                }

                // Every reserved feature is sorted as well. A reservation whose key has no feature
                // entry leaves feature null, SortFeature then throws, and the empty catch skips
                // that reservation.
                foreach (Vmomi.LicenseManager.ReservationInfo reserv in licUsage.ReservationInfo)
                {
                    try
                    {
                        Vmomi.LicenseManager.FeatureInfo feature = hashFeatures[reserv.Key] as Vmomi.LicenseManager.FeatureInfo;
                        SortFeature(feature);
                    }
                    catch
                    {
                    }
                }

                // Get currently active feature set
                mProductEdition = "";
                if (mLicenseSource is Vmomi.LicenseManager.EvaluationLicense)
                {
                    Vmomi.LicenseManager.EvaluationLicense evalLic = mLicenseSource as Vmomi.LicenseManager.EvaluationLicense;
                    // An evaluation with hours left counts as the esxFull edition. An expired one
                    // leaves the edition empty, and the page shows Unlicensed.
                    if (evalLic.RemainingHours > 0)
                    {
                        mProductEdition = "esxFull";
                    }
                }
                else
                {
                    if (0 < mReservations.Count)
                    {
                        // The first available edition with a reservation in any state other than
                        // noLicense is chosen. Hashtable enumeration order is not defined, so that
                        // is the order "first" refers to.
                        foreach (string key in mAvailableEditions.Keys)
                        {
                            if (mReservations.ContainsKey(key))
                            {
                                Vmomi.LicenseManager.ReservationInfo resInfo = mReservations[key] as Vmomi.LicenseManager.ReservationInfo;
                                if (resInfo.State_ != Vmomi.LicenseManager.ReservationInfo.State.noLicense)
                                {
                                    mProductEdition = key;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no reservations, the server is asked about each edition key in
                        // turn, one CheckFeature call per key, until one returns true.
                        foreach (string key in mAvailableEditions.Keys)
                        {
                            if (mLicMgr.CheckFeature(host, key))
                            {
                                mProductEdition = key;
                                break;
                            }
                        }
                    }
                }

                // The serial number must be set before the source row is built below.
                // PareOptionalFeatures must run before EnableLinks and the panels, because both
                // read the trimmed optional table.
                mSerialNumber = GetSerialNumber();

                PareOptionalFeatures();

                // The edition and add-on links need both a reachable source and a successful
                // availability query.
                EnableLinks(mIsSourceAvailable && (null != avail));

                PopulateHostEditionPanel(hashFeatures, mReservations);
                PopulateAddOnsPanel(hashFeatures, mReservations);

                // The source row depends on the source type. A null source reads Not installed. A
                // server shows its formatted name, with NotFound added when unreachable. A local
                // source shows Not installed, the serial number or Installed. An evaluation shows
                // its evaluation string.
                if (mLicenseSource == null)
                {
                    mRowLicenseSource.RowValue = Resource.GetString("HostConfig.LicenseConfig.NotInstalled");
                }
                else if (mLicenseSource is Vmomi.LicenseManager.LicenseServer)
                {
                    string src = ((Vmomi.LicenseManager.LicenseServer)mLicenseSource).LicenseServer_;
                    mRowLicenseSource.RowName = Resource.GetString("HostConfig.LicenseConfig.LicServer");
                    mRowLicenseSource.RowValue = VpxClient.Common.Util.Format.LicenseServerFromFlexNet(src);
                    if (!mIsSourceAvailable)
                    {
                        mRowLicenseSource.RowValue = String.Format(Resource.GetString("HostConfig.LicenseConfig.NotFound"),
                            mRowLicenseSource.RowValue);
                    }
                }
                else if (mLicenseSource is Vmomi.LicenseManager.LocalLicense)
                {
                    if (((Vmomi.LicenseManager.LocalLicense)mLicenseSource).LicenseKeys == NOT_CONFIGURED_KEY)
                    {
                        mRowLicenseSource.RowValue = Resource.GetString("HostConfig.LicenseConfig.NotInstalled");
                    }
                    else if (!String.IsNullOrEmpty(mSerialNumber))
                    {
                        mRowLicenseSource.RowName = Resource.GetString("HostConfig.LicenseConfig.HostSerNum");
                        mRowLicenseSource.RowValue = mSerialNumber;
                    }
                    else
                    {
                        // in case none-TKB key was assigned to a host
                        mRowLicenseSource.RowValue = Resource.GetString("HostConfig.LicenseConfig.Installed");
                    }
                }
                else if (mLicenseSource is Vmomi.LicenseManager.EvaluationLicense)
                {
                    mRowLicenseSource.RowName = Resource.GetString("VC.EvaluationLicense.EvaluationMode");
                    mRowLicenseSource.RowValue = Licensing.Util.GetEvalString( mLicenseSource as Vmomi.LicenseManager.EvaluationLicense);
                }
            }
            catch (Exception e)
            {
                // Errors are shown here and the pass ends, so the timer keeps running. Only an
                // exception that escapes to RefreshTimer_Tick stops it.
                VpxClientCommon.Util.Dialogs.ShowException(e);
            }
        }//GetLicenseInfo

        protected string GetSerialNumber()
        {
            // Only a local source can yield a serial number. The trimmed key must start with five
            // uppercase letters or digits followed by a hyphen, so "AB12C-..." is returned whole
            // and "ab12c-..." gives an empty string.
            Vmomi.LicenseManager.LocalLicense localLicense = mLicenseSource as Vmomi.LicenseManager.LocalLicense;
            if (null != localLicense)
            {
                string licenseKey = localLicense.LicenseKeys;
                licenseKey = licenseKey.Trim();
                //Here we use very strict check
                Regex regCaseSensitive = new Regex("^[A-Z0-9]{5}-");
                if (regCaseSensitive.IsMatch(licenseKey))
                {
                    return licenseKey;
                }
            }
            return "";
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stops the timer so no tick runs GetLicenseInfo against a disposed page.
                if (mRefreshTimer.Enabled)
                {
                    mRefreshTimer.Stop();
                }

                // Turns off the return notification of a pending call so OnLicenseChangeCompleted
                // does not run after disposal.
                if (mCurrentMethod != null)
                {
                    mCurrentMethod.ReturnNotificationEnabled = false;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the edition panel. The edition name sits at x 0 and its status at x 250,
        /// filling the rest of the width. Implicit features follow, indented by 8 pixels.
        /// </summary>
        private void PopulateHostEditionPanel(Hashtable hashFeatures,
            Hashtable hashReservations)
        {
            LabelEx labelAny;
            int nYpos = 0;

            panelHostFeatures.Controls.Clear();

            // On this path the panel height and the add-on positions are left as they were.
            if (mProductEdition.Length == 0)
            {
                labelAny = AddLabel(panelHostFeatures, Resource.GetString("HostConfig.LicenseConfig.Unlicensed"),
                    180, new Point(0, 0));
                return;
            }

            Vmomi.LicenseManager.FeatureInfo feat = mAvailableEditions[mProductEdition] as Vmomi.LicenseManager.FeatureInfo;
            labelAny = AddLabel(panelHostFeatures, feat.FeatureName, 180, new Point(0, nYpos));
            labelAny = AddLabel(panelHostFeatures, GetLicenseLabel(feat.Key, hashFeatures, hashReservations),
                panelHostFeatures.Width - 250, new Point(250, 0));

            // The row advance uses the status label's height, since both labels in the row share
            // the same top.
            nYpos += labelAny.Height;

            foreach ( Vmomi.LicenseManager.FeatureInfo info in mImplicitFeatures.Values)
            {
                labelAny = AddLabel(panelHostFeatures, info.FeatureName, 240, new Point(8, nYpos));
                nYpos += labelAny.Height;
            }
            // The panel is resized to its rows, and the add-ons header and link are placed 8
            // pixels below it. With 16-pixel labels, one edition row and two implicit rows give a
            // height of 48.
            panelHostFeatures.Height = nYpos;
            mAddOnsHeader.Location = new Point(mAddOnsHeader.Location.X, panelHostFeatures.Location.Y + nYpos + 8);
            mAddOnsLink.Location = new Point(mAddOnsLink.Location.X, panelHostFeatures.Location.Y + nYpos + 8);
            // The add-on panel starts 26 pixels below the add-ons header.
            panelAddOnFeatures.Location = new Point(panelAddOnFeatures.Location.X,mAddOnsHeader.Location.Y + 26);
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Runs both refreshes every five minutes. Any exception that escapes is shown once
                // and stops the timer until the next SetObject.
                GetLicenseInfo();
                RefreshHostHeaderText();
            }
            catch ( Exception exc)
            {
                VpxClientCommon.Util.Dialogs.ShowException( exc);
                mRefreshTimer.Stop();
            }
        }

        private void PopulateAddOnsPanel(Hashtable hashFeatures,
            Hashtable hashReservations)
        {
            LabelEx labelAny;
            int nYpos = 0;

            panelAddOnFeatures.Controls.Clear();

            // Without an active edition the add-on panel stays empty. Unlike the edition panel, it
            // shows no placeholder label.
            if (mProductEdition.Length == 0)
            {
                return;
            }

            // One row per optional feature, with the name at x 0 and the status at x 250. Each row
            // advances by the status label's height.
            foreach (Vmomi.LicenseManager.FeatureInfo info in mOptionalFeatures.Values)
            {
                labelAny = AddLabel(panelAddOnFeatures, info.FeatureName, 180, new Point(0, nYpos));
                labelAny = AddLabel(panelAddOnFeatures, GetLicenseLabel(info.Key, hashFeatures, hashReservations),
                    panelAddOnFeatures.Width - 250, new Point(250, nYpos));
                nYpos += labelAny.Height;
            }
            panelAddOnFeatures.Height = nYpos;
        }

        protected override void CleanupManagedObjectRelatedData()
        {
            // Turns off the pending call's notification before the host data is cleaned up, so a
            // late completion does not act on another object.
            if (mCurrentMethod != null)
            {
                mCurrentMethod.ReturnNotificationEnabled = false;
            }
            base.CleanupManagedObjectRelatedData();
        }

        #region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private VpxClient.Licensing.OfferEvaluationPanel mOfferEvalPanel;
        private System.Windows.Forms.Panel mMainControlPanel;
        private System.Windows.Forms.LinkLabel mEditSourceLink;
        private System.Windows.Forms.Panel panelAddOnFeatures;
        private System.Windows.Forms.Panel panelHostFeatures;
        private System.Windows.Forms.LinkLabel mAddOnsLink;
        private VpxClient.HeaderLabel mAddOnsHeader;
        private System.Windows.Forms.LinkLabel mEditEditionLink;
        private VpxClient.HeaderLabel staticHostEditionHeader;
        private VpxClient.HostConfig.ConfigSummaryRow mRowLicenseSource;
        private VpxClient.HeaderLabel staticLicenseSources;
        private VpxClient.HeaderLabel mLicensedFeaturesHeader;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseConfig));
            this.mRefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.mOfferEvalPanel = new VpxClient.Licensing.OfferEvaluationPanel();
            this.mMainControlPanel = new System.Windows.Forms.Panel();
            this.mEditSourceLink = new System.Windows.Forms.LinkLabel();
            this.panelAddOnFeatures = new System.Windows.Forms.Panel();
            this.panelHostFeatures = new System.Windows.Forms.Panel();
            this.mAddOnsLink = new System.Windows.Forms.LinkLabel();
            this.mAddOnsHeader = new VpxClient.HeaderLabel();
            this.mEditEditionLink = new System.Windows.Forms.LinkLabel();
            this.staticHostEditionHeader = new VpxClient.HeaderLabel();
            this.mRowLicenseSource = new VpxClient.HostConfig.ConfigSummaryRow();
            this.staticLicenseSources = new VpxClient.HeaderLabel();
            this.mLicensedFeaturesHeader = new VpxClient.HeaderLabel();
            this.mMainControlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mRefreshTimer
            // 
            this.mRefreshTimer.Interval = 300000;
            this.mRefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // mOfferEvalPanel
            // 
            this.mOfferEvalPanel.BackColor = System.Drawing.Color.Goldenrod;
            resources.ApplyResources(this.mOfferEvalPanel, "mOfferEvalPanel");
            this.mOfferEvalPanel.Name = "mOfferEvalPanel";
            // 
            // mMainControlPanel
            // 
            this.mMainControlPanel.Controls.Add(this.mEditSourceLink);
            this.mMainControlPanel.Controls.Add(this.panelAddOnFeatures);
            this.mMainControlPanel.Controls.Add(this.panelHostFeatures);
            this.mMainControlPanel.Controls.Add(this.mAddOnsLink);
            this.mMainControlPanel.Controls.Add(this.mAddOnsHeader);
            this.mMainControlPanel.Controls.Add(this.mEditEditionLink);
            this.mMainControlPanel.Controls.Add(this.staticHostEditionHeader);
            this.mMainControlPanel.Controls.Add(this.mRowLicenseSource);
            this.mMainControlPanel.Controls.Add(this.staticLicenseSources);
            this.mMainControlPanel.Controls.Add(this.mLicensedFeaturesHeader);
            resources.ApplyResources(this.mMainControlPanel, "mMainControlPanel");
            this.mMainControlPanel.Name = "mMainControlPanel";
            // 
            // mEditSourceLink
            // 
            resources.ApplyResources(this.mEditSourceLink, "mEditSourceLink");
            this.mEditSourceLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.mEditSourceLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mEditSourceLink.Name = "mEditSourceLink";
            this.mEditSourceLink.TabStop = true;
            this.mEditSourceLink.UseCompatibleTextRendering = true;
            this.mEditSourceLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            // 
            // panelAddOnFeatures
            // 
            resources.ApplyResources(this.panelAddOnFeatures, "panelAddOnFeatures");
            this.panelAddOnFeatures.Name = "panelAddOnFeatures";
            // 
            // panelHostFeatures
            // 
            resources.ApplyResources(this.panelHostFeatures, "panelHostFeatures");
            this.panelHostFeatures.Name = "panelHostFeatures";
            // 
            // mAddOnsLink
            // 
            resources.ApplyResources(this.mAddOnsLink, "mAddOnsLink");
            this.mAddOnsLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.mAddOnsLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mAddOnsLink.Name = "mAddOnsLink";
            this.mAddOnsLink.TabStop = true;
            this.mAddOnsLink.UseCompatibleTextRendering = true;
            this.mAddOnsLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            // 
            // mAddOnsHeader
            // 
            resources.ApplyResources(this.mAddOnsHeader, "mAddOnsHeader");
            this.mAddOnsHeader.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.mAddOnsHeader.Caption = null;
            this.mAddOnsHeader.Closed = false;
            this.mAddOnsHeader.Name = "mAddOnsHeader";
            // 
            // mEditEditionLink
            // 
            resources.ApplyResources(this.mEditEditionLink, "mEditEditionLink");
            this.mEditEditionLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.mEditEditionLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mEditEditionLink.Name = "mEditEditionLink";
            this.mEditEditionLink.TabStop = true;
            this.mEditEditionLink.UseCompatibleTextRendering = true;
            this.mEditEditionLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            // 
            // staticHostEditionHeader
            // 
            resources.ApplyResources(this.staticHostEditionHeader, "staticHostEditionHeader");
            this.staticHostEditionHeader.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.staticHostEditionHeader.Caption = null;
            this.staticHostEditionHeader.Closed = false;
            this.staticHostEditionHeader.Name = "staticHostEditionHeader";
            // 
            // mRowLicenseSource
            // 
            resources.ApplyResources(this.mRowLicenseSource, "mRowLicenseSource");
            this.mRowLicenseSource.Name = "mRowLicenseSource";
            this.mRowLicenseSource.RowValue = "--";
            // 
            // staticLicenseSources
            // 
            resources.ApplyResources(this.staticLicenseSources, "staticLicenseSources");
            this.staticLicenseSources.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.staticLicenseSources.Caption = null;
            this.staticLicenseSources.Closed = false;
            this.staticLicenseSources.Name = "staticLicenseSources";
            // 
            // mLicensedFeaturesHeader
            // 
            resources.ApplyResources(this.mLicensedFeaturesHeader, "mLicensedFeaturesHeader");
            this.mLicensedFeaturesHeader.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
            this.mLicensedFeaturesHeader.Caption = null;
            this.mLicensedFeaturesHeader.Closed = false;
            this.mLicensedFeaturesHeader.Name = "mLicensedFeaturesHeader";
            // 
            // LicenseConfig
            // 
            this.Controls.Add(this.mMainControlPanel);
            this.Controls.Add(this.mOfferEvalPanel);
            resources.ApplyResources(this, "$this");
            this.Name = "LicenseConfig";
            this.mMainControlPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void OnLicenseChangeCompleted(MethodInvocation method)
        {
            // The pending handle is cleared first so the Cursor getter stops reporting a wait
            // cursor.
            mCurrentMethod = null;
            if (method.Error != null)
            {
                // Only NotEnoughLicenses raised by ConfigureSource offers to release licenses.
                // Args[1] is the source that was passed to ConfigureSource.
                if (method.Error is Vmomi.Fault.NotEnoughLicenses &&
                    method.MethodName == VmomiSupport.MetaTypes.Vmomi.LicenseManager.ConfigureSource)
                {
                    // If the user accepts, a new call is already pending and the links stay
                    // disabled. If they decline, EnableLinks restores the links under the
                    // privilege and source rules.
                    if (!OfferLicenseRelease(method.Args[1] as Vmomi.LicenseManager.LicenseSource))
                    {
                        EnableLinks(mIsSourceAvailable);
                    }
                }
                else
                {
                    // For any other error, EnableLinks is used instead of ForceLinkState so the
                    // privilege and source rules still apply.
                    VpxClientCommon.Util.Dialogs.ShowException(method.Error);
                    EnableLinks(mIsSourceAvailable);
                }
                return;
            }

            // Update the header for the host
            RefreshHostHeaderText();

            // Re-enable links
            ForceLinkState(true);
            // On success the links are forced on, and RefreshPage then re-runs EnableLinks with
            // fresh data.
            RefreshPage();
        }

        private void RefreshHostHeaderText()
        {
            // The header belongs to a HostPropView two levels up. Nothing is updated when that
            // view or the host node is missing.
            if (Parent != null && Parent.Parent != null)
            {
                HostPropView view = Parent.Parent as HostPropView;
                HostSystemNode hostNode = Globals.Vmomi.Service.Inventory.GetNode(mManagedObject) as HostSystemNode;
                if (view != null && hostNode != null)
                {
                    view.UpdateHeaderText(hostNode.Summary);
                }
            }
        }

        /// <summary>
        /// Asks whether to release the host's licenses. On Yes, it clears the edition with a
        /// blocking SetEdition call and then retries ConfigureSource with the same source. It
        /// returns true only when that retry is pending.
        /// </summary>
        private bool OfferLicenseRelease(Vmomi.LicenseManager.LicenseSource source)
        {
            string strCaption = Resource.GetString("HostConfig.LicensedFeatures.OfferLicenseRelease");
            string strLabel = Resource.GetString("HostConfig.LicensedFeatures.OfferLicenseReleaseLabel");
            DialogResult result = Dialogs.ShowYesNoQs( strCaption, strLabel);
            if (result == DialogResult.Yes)
            {
                Vmomi.HostSystem host = mManagedObject as Vmomi.HostSystem;
                mLicMgr.SetEdition(host, "");
                mCurrentMethod = mLicMgr.ConfigureSource(host, source,
                   OnLicenseChangeCompleted);
                return true;
            }
            return false;
        }

        // Propagate wait cursor to child controls
        public override Cursor Cursor
        {
            get
            {
                // Child controls read this getter, so a pending license call shows the wait cursor
                // across the whole page.
                if (mCurrentMethod == null)
                {
                    return base.Cursor;
                }
                return System.Windows.Forms.Cursors.WaitCursor;
            }
            set
            {
                base.Cursor = value;
            }
        }

        private void mEditSourceLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FormSetLicenseSource form = new FormSetLicenseSource())
            {
                // The dialog starts from the current serial number and source. The old format is
                // used only for host versions "3.0.0" and "3.0.1".
                form.SerialNumber = mSerialNumber;
                form.LicenseSource = mLicenseSource;
                form.UseOldFormat = mProductVersion == "3.0.0" || mProductVersion == "3.0.1";

                DialogResult dRet = form.ShowDialog(this);
                // A change is made only when the dialog returns OK and reports a new source.
                // DoEvents lets the closed dialog clear from the screen before the call starts.
                if (DialogResult.OK == dRet && form.NewSourceSelected)
                {
                    Application.DoEvents();
                    SetLicenseSource(form.LicenseSource);
                }
            }
        }

        private void mEditEditionLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FormSelectLicenseEdition form = new FormSelectLicenseEdition())
            {
                // The dialog gets the same editions table this page uses. Choosing Unlicensed is
                // not offered while in evaluation mode.
                form.AvailableEditions = mAvailableEditions;
                form.ProductEdition = mProductEdition;
                form.AllowUnlicensed = !(mLicenseSource is Vmomi.LicenseManager.EvaluationLicense);

                DialogResult dRet = form.ShowDialog(this);
                if (DialogResult.OK == dRet)
                {
                    Application.DoEvents();
                    // Picking the edition that is already active sends no call.
                    if (form.ProductEdition != mProductEdition)
                    {
                        try
                        {
                            ForceLinkState(false);
                            // Runs asynchronously like a source change. Completion goes through
                            // OnLicenseChangeCompleted, where any error re-enables the links.
                            mCurrentMethod = mLicMgr.SetEdition(mManagedObject as Vmomi.HostSystem,
                                form.ProductEdition, OnLicenseChangeCompleted);
                        }
                        catch (Exception ex)
                        {
                            VpxClientCommon.Util.Dialogs.ShowException(ex);
                            ForceLinkState(true);
                        }
                    }
                }
            }
        }

        //remove features that cannot be configured from optional list
        private void PareOptionalFeatures()
        {
            // An empty edition key is not in the table, so feat is null and the add-on list is
            // emptied.
            Vmomi.LicenseManager.FeatureInfo feat = mAvailableEditions[mProductEdition] as Vmomi.LicenseManager.FeatureInfo;

            Hashtable newOptionalFeatures = new Hashtable();
            // The implicit table is copied up front; the copy only replaces mImplicitFeatures when
            // the final filter runs.
            Hashtable newImplicitFeatures = mImplicitFeatures.Clone() as Hashtable;

            if (feat == null)
            {
                // This can happen if we are not licensed at all (such as unconnected)
                mOptionalFeatures.Clear();
                return;
            }

            // User cannot explicitly enable esxVmx unless edition is "esxVdi"
            if (mOptionalFeatures.Contains("esxVmx") && mProductEdition != "esxVdi")
            {
                mOptionalFeatures.Remove("esxVmx");
            }

            // Without dependent keys, or outside a single-host inventory, the lists are kept as
            // they are apart from the removal above.
            if (feat.DependentKey == null || !Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                return;
            }

            // Only optional features whose key appears in the edition's DependentKey are kept.
            // Implicit features listed there move to the optional table. For example, with
            // DependentKey holding A and B, optional {A, C} and implicit {B}, the result is
            // optional {A, B} and implicit empty.
            foreach (string key in mOptionalFeatures.Keys)
            {
                if (feat.DependentKey.Contains(key))
                {
                    newOptionalFeatures.Add(key, mOptionalFeatures[key]);
                }
            }

            foreach (string key in mImplicitFeatures.Keys)
            {
                if (feat.DependentKey.Contains(key))
                {
                    newOptionalFeatures.Add(key, mImplicitFeatures[key]);
                    newImplicitFeatures.Remove(key);
                }
            }

            mOptionalFeatures = newOptionalFeatures;
            mImplicitFeatures = newImplicitFeatures;
        }

        private void mAddOnsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (FormSelectAddOns form = new FormSelectAddOns())
            {
                // The dialog gets the live optional and reservation tables. InitForm must run
                // after both are set and before ShowDialog.
                form.OptionalFeatures = mOptionalFeatures;
                form.Reservations = mReservations;
                form.InitForm();

                DialogResult dRet = form.ShowDialog(this);
                if (DialogResult.OK == dRet)
                {
                    ArrayList enabledFeat = form.EnabledFeatures;
                    ArrayList disabledFeat = form.DisabledFeatures;
                    Vmomi.HostSystem host = mManagedObject as Vmomi.HostSystem;
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    // Enables run before disables. Each call waits for its result, and a failure
                    // is shown for that key without stopping the remaining keys.
                    foreach (string key in enabledFeat)
                    {
                        try
                        {
                            mLicMgr.Enable(host, key);
                        }
                        catch (Exception ex)
                        {
                            VpxClientCommon.Util.Dialogs.ShowException(ex);
                        }
                    }

                    foreach (string key in disabledFeat)
                    {
                        try
                        {
                            mLicMgr.Disable(host, key);
                        }
                        catch (Exception ex)
                        {
                            VpxClientCommon.Util.Dialogs.ShowException(ex);
                        }
                    }
                    // A single refresh after all calls rebuilds the panels, then the cursor is
                    // reset.
                    RefreshPage();
                    Cursor.Current = Cursors.Default;
                }
            }
        }
    }
}
