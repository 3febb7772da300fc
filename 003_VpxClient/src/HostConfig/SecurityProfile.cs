/*
 * Shows a host's firewall open ports (or its services), lockdown mode state and datastore
 * principal user name, and opens dialogs that change them. SetObject moves the inventory-node
 * listener to the new host and works out which links are enabled. It then registers a
 * property-collector filter on the host's config, which OnUpdates caches into mConfigInfo,
 * mServiceInfo and mFirewallInfo before calling RefreshPage. RefreshPage rebuilds the port labels
 * top to bottom using the running offset mPortOffset, fills mHashServices and mHashFirewall for
 * the firewall dialog, and restacks the panels. Ruleset edits are sent asynchronously and counted
 * in mPendingRulesetChanges, so the firewall link stays disabled until that count returns to zero.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Vmomi.Host;
using VmomiSupport;
using Vmomi.Core;
using Vmomi;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClient.Common.Util;
using Localization = VpxClient.Common.Localization;
using Service = Vmomi.Host.Service;

namespace VpxClient.HostConfig
{
    public class SecurityProfile : VpxClient.HostConfig.HostConfigPage
    {
        private ViewIDObject viewIDObject1;
        private LinkLabel mlinkFirewallProperties;
        private Panel panelFirewallOpenPorts;
        private HeaderLabel headerLabel2;
        private LinkLabel mlinkEditDelegate;
        private Label staticVMDelegate;
        private Label staticVMDelegateLabel;
        private Panel panelDelegate;
        private ConfigManager mConfigManager;
        private ConfigInfo mConfigInfo;
        private FirewallInfo mFirewallInfo;
        private ServiceInfo mServiceInfo;
        /// <summary>
        /// Y position for the next label added to panelFirewallOpenPorts; each row adds 16, and the
        /// final value becomes the panel height.
        /// </summary>
        private int mPortOffset = 0;
        private bool mInMaintenanceMode = false;
        /// <summary>
        /// Service key to Service, rebuilt by SetPortInfo on each refresh and handed to
        /// FormSecurityProfile.
        /// </summary>
        private Hashtable mHashServices; 
        /// <summary>
        /// Ruleset key to Ruleset for every ruleset, enabled or not, rebuilt by SetPortInfo and
        /// handed to FormSecurityProfile.
        /// </summary>
        private Hashtable mHashFirewall;
        private HeaderLabel staticHeader;
        private HeaderLabel staticFirewallHeader;
        private ConfigSummaryRow mRowUserName;
        /// <summary>
        /// Set only while the firewall properties dialog is open, so OnUpdates can push fresh data
        /// into it.
        /// </summary>
        private FormSecurityProfile mForm
            = null;
        /// <summary>
        /// Number of asynchronous enable/disable ruleset calls still awaiting OnRulesetChanged;
        /// reset to 0 when the page switches hosts.
        /// </summary>
        private int mPendingRulesetChanges = 0;

        private Panel panelLockDownMode;   
        private Label staticLockDownMode;
        private LinkLabel mlinkEditLockDownMode;
        private Label staticLockDownModeExpl;
        private HeaderLabel headerLabel1;
        private ConfigSummaryRow mRowLockDownMode;
        /// <summary>
        /// Mirrors ConfigInfo.AdminDisabled from the last update; true means lockdown mode is on.
        /// </summary>
        private bool mLockDownModeEnabled;
        private bool mHostConnected;
        /// <summary>
        /// Kept from the host node so RefreshPage can tell whether the host supports lockdown mode.
        /// </summary>
        private AboutInfo mHostAboutInfo;
        private LinkLabel mRefreshLnk;

        private System.ComponentModel.Container components = null;

        public bool HasModifyPrivilege
        {
            get
            {
                // Firewall edits need the NetService privilege on the host; with no object loaded
                // the answer is false.
                return ManagedObject != null && Helper.CheckPrivilegeOnEntity(ManagedObject as ManagedEntity,
                    VmomiSupport.PrivilegeIds.Host.Config.NetService);
            }
        }

        private bool CanModifyDisableAdminSetting()
        {
            // Lockdown changes need a connected host and the Settings privilege, which is checked
            // separately from the firewall privilege.
            return ManagedObject != null && mHostConnected &&
               Helper.CheckPrivilegeOnEntity(ManagedObject as ManagedEntity, VmomiSupport.PrivilegeIds.Host.Config.Settings);
        }
        
        public SecurityProfile()
        {
            InitializeComponent();
            //Set localized values
            this.staticHeader.Caption = Localization.Resource.GetString(
                "HostConfig.SecurityProfile.SecurityProfile");
            this.mRowUserName.RowName = Localization.Resource.GetString(
                "HostConfig.SecurityProfile.UserName");

            // Sets the link area to the whole text so that every part of the label is clickable.
            mlinkFirewallProperties.LinkArea = new LinkArea(0, mlinkFirewallProperties.Text.Length);
            mlinkEditDelegate.LinkArea = new LinkArea(0, mlinkEditDelegate.Text.Length);

            mRowLockDownMode.RowName = Localization.Resource.GetString("HostConfig.SecurityProfile.LockDownMode");

            mlinkEditDelegate.LinkClicked += new LinkLabelLinkClickedEventHandler(mlinkEditDelegate_LinkClicked);
            mlinkFirewallProperties.LinkClicked += new LinkLabelLinkClickedEventHandler(mlinkFirewallProperties_LinkClicked);
            mlinkEditLockDownMode.LinkClicked += new LinkLabelLinkClickedEventHandler(mlinkEditLockDownMode_LinkClicked);
            // Stays hidden until RefreshPage confirms the host supports lockdown mode.
            panelLockDownMode.Visible = false;
        }

        private LabelEx AddLabel(Control conHost, string sLabelText, 
            int nWidth, Point ptLocation)
        {
            LabelEx pLabel = new LabelEx();
            pLabel.AntiAliasedText = false;
            pLabel.Text = sLabelText;
			// The fixed 16-pixel height matches the 16-pixel step that the listing methods add to
			// mPortOffset for each row.
			pLabel.Size = new Size(nWidth, 16); 
            pLabel.Location = ptLocation; 
            conHost.Controls.Add(pLabel);

            return pLabel;
        }

        private void OnHostNodeChanged(VmomiSupport.InventoryTreeNode node)
        {
            // Runs on every data change of the watched node and once directly from SetObject;
            // nodes that are not hosts are ignored.
            HostSystemNode hostNode = node as HostSystemNode;
            if (hostNode != null)
            {

                mInMaintenanceMode = hostNode.InMaintenanceMode;
                // Entering or leaving maintenance mode changes whether the delegate link is
                // usable.
                mlinkEditDelegate.Enabled = CanChangeDelegate();

                mHostAboutInfo = hostNode.AboutInfo;

                mHostConnected = (hostNode.ConnectionState 
                    == HostSystem.ConnectionState.connected);
                // The connection state is stored before this check because
                // CanModifyDisableAdminSetting reads mHostConnected.
                mlinkEditLockDownMode.Enabled = CanModifyDisableAdminSetting();
            }
        }

        public override void SetObject(VirtualInfrastructure.ManagedObject obj)
        {
            // Re-selecting the same object returns here, which avoids registering a second
            // listener on its node.
            if (obj == this.ManagedObject)
            {
                return;
            }
            mPendingRulesetChanges = 0;

            // Remove listener from old object.
            VmomiSupport.InventoryTreeNode oldNode = Globals.Vmomi.Service.Inventory.GetNode(ManagedObject);
            if (oldNode != null)
            {
                oldNode.DataChangeListeners -= new VmomiSupport.InventoryNodeChangeHandler(OnHostNodeChanged);
            }

            base.SetObject(obj);

            if (obj == null)
            {
                return;
            }

           // Add a listener to new object.
            VmomiSupport.InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(mManagedObject);
            
            // The config manager is fetched only for a connected host; otherwise the firewall and
            // refresh links are disabled below.
            if (this.IsHostConnected)
            {
                mConfigManager = ((HostSystem)obj).GetConfigManager();
            }

            if (mConfigManager == null || !this.IsHostConnected)
            {
                mlinkFirewallProperties.Enabled = false;
                mRefreshLnk.Enabled = false;
            }
            else
            {
                mlinkFirewallProperties.Enabled = true;
                mRefreshLnk.Enabled = true;
            }

            node.DataChangeListeners += new VmomiSupport.InventoryNodeChangeHandler(OnHostNodeChanged);
            // Calls the handler once by hand so the maintenance and connection fields are filled
            // before any change event arrives.
            OnHostNodeChanged(node);

            // Both rows show the not-specified text until OnUpdates delivers the host's config.
            this.mRowUserName.RowValue = Localization.Resource.GetString(
                "HostConfig.SecurityProfile.NotSpecified");
            this.mRowLockDownMode.RowValue = Localization.Resource.GetString(
                "HostConfig.SecurityProfile.NotSpecified");

            CreateServiceFilter();

            HostSystemNode node2 = node as HostSystemNode;
            // The delegate panel appears only when the host reports that it supports a datastore
            // principal.
            if (node2 != null && node2.Capability != null 
                && node2.Capability.DatastorePrincipalSupported)
            {
                panelDelegate.Visible = true;
            }
            else
            {
                panelDelegate.Visible = false;                
            }
        }

        private void CreateServiceFilter()
        {
            PropertyCollector.FilterSpec fs = PropertyCollector.FilterSpec.NewInstance();

            PropertyCollector.ObjectSpec objSpec = PropertyCollector.ObjectSpec.NewInstance();
            // The host is the root of the traversal, and Skip set to false makes the host's own
            // properties part of the result.
            objSpec.Obj = mManagedObject;
            // Set skip to false so that we visit the root property, i.e. config.
            objSpec.Skip = false;
            
            PropertyCollector.TraversalSpec traversalSpec = PropertyCollector.TraversalSpec.NewInstance();
            // Follows the host's configManager references to its firewall system and service
            // system.
            traversalSpec.Type = typeof(Vmomi.HostSystem);

            traversalSpec.Path = ((MetaTypes.Vmomi.HostSystem.Type)MetaTypes.Vmomi.HostSystem.Instance).
                PropertyPath.ConfigManager.FirewallSystem;
            objSpec.SelectSet.Append(traversalSpec);

            traversalSpec = PropertyCollector.TraversalSpec.NewInstance();
            traversalSpec.Type = typeof(Vmomi.HostSystem);
            traversalSpec.Path = ((MetaTypes.Vmomi.HostSystem.Type)MetaTypes.Vmomi.HostSystem.Instance).
                PropertyPath.ConfigManager.ServiceSystem;
            objSpec.SelectSet.Append(traversalSpec);

            fs.ObjectSet.Append(objSpec);


            // For now, we just get root properties, i.e. config.
            PropertyCollector.PropertySpec propSpec = PropertyCollector.PropertySpec.NewInstance();
            // Only HostSystem.config is requested, so the changes handled in OnUpdates carry a
            // ConfigInfo value.
            propSpec.Type = typeof(Vmomi.HostSystem);
            propSpec.PathSet.Append(((MetaTypes.Vmomi.HostSystem.Type)MetaTypes.Vmomi.HostSystem.Instance).PropertyPath.Config);
            fs.PropSet.Append(propSpec);
        
            
            CreateFilter(fs);
        }

        protected override void OnUpdates(PropertyCollector.FilterUpdateArray fUpdates)
        {
            // Only changes whose value is a ConfigInfo are used; all other changes in the update
            // set are ignored.
            foreach (PropertyCollector.FilterUpdate update in fUpdates)
            {
                foreach (PropertyCollector.ObjectUpdate ou in update.ObjectSet)
                {
                    foreach (PropertyCollector.Change change in ou.ChangeSet)
                    {
                        if (change.Val is ConfigInfo)
                        {
                            mConfigInfo = change.Val as ConfigInfo;

                            mServiceInfo = mConfigInfo.Service;
                            mFirewallInfo = mConfigInfo.Firewall;

                            // A null AdminDisabled leaves the previous lockdown value unchanged.
                            if (mConfigInfo.AdminDisabled != null)
                            {
                                mLockDownModeEnabled = (bool)mConfigInfo.AdminDisabled;

                            }
                            this.mRowUserName.RowValue = mConfigInfo.DatastorePrincipal;
                        }
                    }
                }
            }
            // The page is rebuilt once after the whole update set is processed, not once for each
            // change.
            RefreshPage();
            if (mForm != null)
            {
                // If the firewall dialog is open, it gets the tables that RefreshPage just
                // rebuilt, followed by the new config.
                mForm.Init(mHashServices, mHashFirewall);
            }
            if (mForm != null)
            {
                mForm.SetConfigInfo(mConfigInfo);
            }
            Application.DoEvents();
        }

        // Update UI to reflect current Disable Admin setting.
        private void UpdateDisableAdminSetting()
        { 
            // Lockdown enabled means admin access is disabled on the host, so a true value maps to
            // the enabled text.
            if (mLockDownModeEnabled)
            {
                this.mRowLockDownMode.RowValue = Localization.Resource.GetString(
               "HostConfig.SecurityProfile.LockDownModeEnabled");
            }
            else
            {
                this.mRowLockDownMode.RowValue = Localization.Resource.GetString(
                "HostConfig.SecurityProfile.LockDownModeDisabled");
            }
        }

        private bool CanChangeDelegate()
        {
            // The datastore principal can be changed only while the host is in maintenance mode
            // and the user has the Maintenance privilege.
            return ManagedObject != null && mInMaintenanceMode && Helper.CheckPrivilegeOnEntity(
                ManagedObject as ManagedEntity, VmomiSupport.PrivilegeIds.Host.Config.Maintenance);
        }

        protected override void RefreshPage()
        {
            try
            {
                // The AND keeps the link disabled if SetObject or pending ruleset calls disabled
                // it; the privilege check can only turn it off, never on.
                mlinkFirewallProperties.Enabled &= this.HasModifyPrivilege;
                mlinkEditDelegate.Enabled = CanChangeDelegate();
                // Lockdown mode is shown only when the inventory is not a single-host connection
                // and the host's about info reports support.
                if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
                {
                    HostCalculatedCapability hostCapability = new HostCalculatedCapability(mHostAboutInfo);
                    if (hostCapability.DisableAdminSupported)
                    {
                        panelLockDownMode.Visible = true;
                        UpdateDisableAdminSetting();
              
                        mlinkEditLockDownMode.Enabled = CanModifyDisableAdminSetting();
                    }
                    else
                    {
                        this.panelLockDownMode.Visible = false;
                    }
                }
                else
                {
                    this.panelLockDownMode.Visible = false;
                }

                HostSystem host = mManagedObject as HostSystem;
                // The offset is reset to zero before SetPortInfo rebuilds the labels from the top
                // of the panel.
                mPortOffset = 0;

                if (host != null)
                {
                    SetPortInfo();
                }

                AdjustControls();

                // The parent is cast to HostConfig so the page can ask it to resize; any exception
                // here, including a failed cast, is shown in a dialog.
                if (this.Parent != null)
                {
                    ((VpxClient.HostConfig.HostConfig)this.Parent).DoResize();
                }
            }
            catch(Exception e)
            {
                VpxClientCommon.Util.Dialogs.ShowException(e);
            }
        }

        private void AdjustControls()
        {
            // Panels are stacked 8 pixels apart below the ports panel. Example: ports panel at Y
            // 40 with height 80 puts lockdown at 128; a lockdown height of 60 then puts the
            // delegate panel at 196.
            if (panelLockDownMode.Visible == true)
            {
                this.panelLockDownMode.Location = new Point(this.panelLockDownMode.Location.X,
                    this.panelFirewallOpenPorts.Location.Y + this.panelFirewallOpenPorts.Size.Height + 8);
                this.panelDelegate.Location = new Point(this.panelDelegate.Location.X,
                    this.panelLockDownMode.Location.Y + this.panelLockDownMode.Size.Height + 8);
            }

            else
            {
                this.panelDelegate.Location = new Point(this.panelDelegate.Location.X,
                    this.panelFirewallOpenPorts.Location.Y + this.panelFirewallOpenPorts.Size.Height + 8);
            }
           
            // The minimum height is the bottom of the delegate panel, so the host page can size
            // around the full content.
            this.MinimumSize = new Size(this.Width, panelDelegate.Bottom);
        }

        private void SetPortInfo()
        {
            // Fresh tables are made before the null check, so the dialog gets empty tables when no
            // service info has arrived yet.
            mHashServices = new Hashtable();
            mHashFirewall = new Hashtable();
            Hashtable hashIncomingPorts = new Hashtable();
            Hashtable hashOutgoingPorts = new Hashtable();

            if (mServiceInfo == null)
            {
                return;
            }

            // Without a config manager the old labels are kept, and the panel height is not
            // changed.
            if (mConfigManager != null)
            {
                this.panelFirewallOpenPorts.Controls.Clear();

                ServiceSystem pServiceSystem = mConfigManager.ServiceSystem;
                FirewallSystem pFirewallSystem = mConfigManager.FirewallSystem;

                // Get Services
                if (pServiceSystem != null)
                {
                    ServiceArray pServices = mServiceInfo.Service;

                    foreach (Service service in pServices)
                    {
                        // With duplicate service keys, the first service wins.
                        if (!mHashServices.Contains(service.Key))
                        {
                            mHashServices.Add(service.Key, service);
                        }
                    }
                }

                if (pFirewallSystem != null)
                {
                    // Get Rules
                    if (mFirewallInfo != null && mFirewallInfo.Ruleset != null)
                    {
                        foreach (Ruleset rule in mFirewallInfo.Ruleset)
                        {
                            // With duplicate ruleset keys, the later ruleset overwrites the
                            // earlier one; only enabled rulesets contribute listed ports.
                            mHashFirewall[rule.Key] = rule;
                            if (rule.Enabled)
                            {
                                SortInOutPorts(rule, ref hashIncomingPorts, ref hashOutgoingPorts);
                            }
                        }
                    }

                    // Incoming rows are drawn first and outgoing rows below them, both advancing
                    // the same mPortOffset.
                    AddPortListings(Localization.Resource.GetString("HostConfig.SecurityProfile.Incoming"), hashIncomingPorts);
                    AddPortListings(Localization.Resource.GetString("HostConfig.SecurityProfile.OutGoing"), hashOutgoingPorts);
                    staticFirewallHeader.Caption = Localization.Resource.GetString(
                        "HostConfig.SecurityProfile.Firewall");
                }
                else // Show us the Service Path.
                {
                    // With no firewall system, the panel lists service labels instead and the
                    // header is retitled to match.
                    AddServiceListings(mHashServices);
                    staticFirewallHeader.Caption = Localization.Resource.GetString(
                        "HostConfig.SecurityProfile.Services");
                }

                // mPortOffset now equals the total height of every row added, so it becomes the
                // panel height.
                this.panelFirewallOpenPorts.Size = new Size(this.panelFirewallOpenPorts.Width, mPortOffset);
            }
        }

        private void SortInOutPorts(Ruleset rule, ref Hashtable hashIncoming, 
            ref Hashtable hashOutgoing)
        {
            // A ruleset with both inbound and outbound rules shows up in both tables, keyed by the
            // Ruleset object.
            ArrayList inPorts = GetPorts(rule, true);
            ArrayList outPorts = GetPorts(rule, false);

            if (0 < inPorts.Count)
            {
                hashIncoming[rule] = inPorts;
            }

            if (0 < outPorts.Count)
            {
                hashOutgoing[rule] = outPorts;
            }
        }

        public static string MakePortString(ArrayList arrPorts)
        {
            string sPorts = "";
            for (int i = 0; i < arrPorts.Count; i++)
            {
                // Joins each rule's port, or "start-end" when EndPort is set, with commas.
                // Example: ports 80, 443, 80 give "80,443".
                Ruleset.Rule rule = (arrPorts[i] as Ruleset.Rule);
                // Remove duplicates ports
                if (-1 == sPorts.IndexOf(rule.Port.ToString()))
                {
                    if (0 < sPorts.Length)
                    {
                        sPorts += ",";
                    }
                    sPorts += rule.Port;
                    if (rule.EndPort != null)
                    {
                        sPorts += "-" + rule.EndPort;
                    }
                }                
            }
            return sPorts;
        }

        public static string MakeProtocolString(ArrayList arrPorts)
        {
            string sProtocol = "";
            for (int i = 0; i < arrPorts.Count; i++)
            {
                // Joins distinct protocol names with commas and upper-cases the result. Example:
                // tcp, udp, tcp give "TCP,UDP".
                Ruleset.Rule rule = (arrPorts[i] as Ruleset.Rule);
                // Remove duplicates protocols
                if (-1 == sProtocol.IndexOf(rule.Protocol_))
                {
                    if (0 < sProtocol.Length)
                    {
                        sProtocol += ",";
                    }
                    sProtocol += rule.Protocol_;
                }
            }
            return sProtocol.ToUpper();
        }

        public static ArrayList GetPorts(Ruleset ruleSet, bool bInPorts)
        {
            ArrayList arrPorts = new ArrayList();

            // Returns the rules in the requested direction in their original order; rules with any
            // other direction are left out.
            foreach (Ruleset.Rule rule in ruleSet.Rule_)
            {
                if (bInPorts && rule.Direction_ == Ruleset.Rule.Direction.Inbound)
                {
                    arrPorts.Add(rule);
                }
                else if (!bInPorts && rule.Direction_ == Ruleset.Rule.Direction.Outbound)
                {                    
                    arrPorts.Add(rule);
                }
            }
            return arrPorts;
        }

        private void AddPortListings(string sLabel, Hashtable hashPorts)
        {
            int nTabSpace = 8;
            bool bEmpty = true;
            // The section heading spans the full panel width at the current offset.
            LabelEx pLabel = AddLabel(this.panelFirewallOpenPorts, sLabel,
                this.panelFirewallOpenPorts.Width, 
                new Point(0, mPortOffset));
            pLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            mPortOffset += 16;

            if (0 < hashPorts.Keys.Count)
            {
                bEmpty = false;

                foreach (Ruleset ruleSet in hashPorts.Keys)
                {
                    ArrayList rules = (hashPorts[ruleSet] as ArrayList);
                    string sPorts = "";
                    string sProtocol = "";

                    sPorts = MakePortString(rules);
                    sProtocol = MakeProtocolString(rules);

                    // The ruleset name is indented 16 pixels and is 176 wide, ending at x 192
                    // where the port column starts.
                    pLabel = AddLabel(this.panelFirewallOpenPorts, ruleSet.Label, 
                        192 - (nTabSpace * 2),
                        new Point(nTabSpace * 2, mPortOffset));
                    pLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

                    pLabel = AddLabel(this.panelFirewallOpenPorts, sPorts + " (" + sProtocol + ")", this.panelFirewallOpenPorts.Width - (192 - (nTabSpace * 2)),
                        new Point(192, mPortOffset));
                    // The port column is anchored top and right, so it follows the panel's right
                    // edge when the page is resized.
                    pLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                    mPortOffset += 16;
                }
                // When at least one ruleset was listed the method returns here; execution only
                // reaches the grayed none row when the table is empty.
                if (!bEmpty)
                {
                    return;
                }
            }

            // An empty table gets one grayed none row, so a section is never left with just its
            // heading.
            pLabel = AddLabel(this.panelFirewallOpenPorts, Localization.Resource.GetString(
                "HostConfig.SecurityProfile.NonePorts"), 192 - (nTabSpace * 2),
                new Point(nTabSpace * 2, mPortOffset));
            pLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            pLabel.ForeColor = SystemColors.GrayText;

            mPortOffset += 16;
        }

        private void AddServiceListings(Hashtable hashServices)
        {
            int nTabSpace = 8;
            bool bEmpty = true;

            LabelEx pLabel = null;

            if (0 < hashServices.Keys.Count)
            {
                bEmpty = false;

                // Each service label takes one 16-pixel row at the same indent as the ruleset
                // names.
                foreach (Service service in hashServices.Values)
                {
                    pLabel = AddLabel(this.panelFirewallOpenPorts, service.Label, 192 - (nTabSpace * 2),
                        new Point(nTabSpace * 2, mPortOffset));
                    pLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                    mPortOffset += 16;
                }
                if (!bEmpty)
                {
                    return;
                }
            }

            // The grayed none row is reached only when there are no services.
            pLabel = AddLabel(this.panelFirewallOpenPorts, Localization.Resource.GetString(
                "HostConfig.SecurityProfile.NonePorts"), 192 - (nTabSpace * 2),
                new Point(nTabSpace * 2, mPortOffset));
            pLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            pLabel.ForeColor = SystemColors.GrayText;
            mPortOffset += 16;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityProfile));
            this.viewIDObject1 = new EvteTo.CustomControls.ViewIDObject();
            this.mlinkFirewallProperties = new System.Windows.Forms.LinkLabel();
            this.panelFirewallOpenPorts = new System.Windows.Forms.Panel();
            this.headerLabel2 = new HeaderLabel();
            this.mlinkEditDelegate = new System.Windows.Forms.LinkLabel();
            this.staticVMDelegate = new System.Windows.Forms.Label();
            this.staticVMDelegateLabel = new System.Windows.Forms.Label();
            this.panelDelegate = new System.Windows.Forms.Panel();
            this.mRowUserName = new ConfigSummaryRow();
            this.staticHeader = new HeaderLabel();
            this.staticFirewallHeader = new HeaderLabel();
            this.panelLockDownMode = new System.Windows.Forms.Panel();
            this.mRowLockDownMode = new ConfigSummaryRow();
            this.headerLabel1 = new HeaderLabel();
            this.staticLockDownModeExpl = new System.Windows.Forms.Label();
            this.mlinkEditLockDownMode = new System.Windows.Forms.LinkLabel();
            this.staticLockDownMode = new System.Windows.Forms.Label();
            this.mRefreshLnk = new System.Windows.Forms.LinkLabel();
            this.panelDelegate.SuspendLayout();
            this.panelLockDownMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewIDObject1
            // 
            this.viewIDObject1.ViewID = EvteTo.CustomControls.ViewID.None;
            // 
            // mlinkFirewallProperties
            // 
            resources.ApplyResources(this.mlinkFirewallProperties, "mlinkFirewallProperties");
            this.mlinkFirewallProperties.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mlinkFirewallProperties.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mlinkFirewallProperties.Name = "mlinkFirewallProperties";
            this.mlinkFirewallProperties.TabStop = true;
            this.mlinkFirewallProperties.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            // 
            // panelFirewallOpenPorts
            // 
            resources.ApplyResources(this.panelFirewallOpenPorts, "panelFirewallOpenPorts");
            this.panelFirewallOpenPorts.Name = "panelFirewallOpenPorts";
            // 
            // headerLabel2
            // 
            resources.ApplyResources(this.headerLabel2, "headerLabel2");
            this.headerLabel2.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.headerLabel2.Caption = null;
            this.headerLabel2.Closed = false;
            this.headerLabel2.Name = "headerLabel2";
            // 
            // mlinkEditDelegate
            // 
            resources.ApplyResources(this.mlinkEditDelegate, "mlinkEditDelegate");
            this.mlinkEditDelegate.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mlinkEditDelegate.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mlinkEditDelegate.Name = "mlinkEditDelegate";
            this.mlinkEditDelegate.TabStop = true;
            this.mlinkEditDelegate.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            // 
            // staticVMDelegate
            // 
            resources.ApplyResources(this.staticVMDelegate, "staticVMDelegate");
            this.staticVMDelegate.Name = "staticVMDelegate";
            // 
            // staticVMDelegateLabel
            // 
            resources.ApplyResources(this.staticVMDelegateLabel, "staticVMDelegateLabel");
            this.staticVMDelegateLabel.Name = "staticVMDelegateLabel";
            // 
            // panelDelegate
            // 
            resources.ApplyResources(this.panelDelegate, "panelDelegate");
            this.panelDelegate.Controls.Add(this.headerLabel2);
            this.panelDelegate.Controls.Add(this.staticVMDelegate);
            this.panelDelegate.Controls.Add(this.staticVMDelegateLabel);
            this.panelDelegate.Controls.Add(this.mlinkEditDelegate);
            this.panelDelegate.Controls.Add(this.mRowUserName);
            this.panelDelegate.Name = "panelDelegate";
            // 
            // mRowUserName
            // 
            resources.ApplyResources(this.mRowUserName, "mRowUserName");
            this.mRowUserName.Name = "mRowUserName";
            this.mRowUserName.RowValue = "";
            // 
            // staticHeader
            // 
            resources.ApplyResources(this.staticHeader, "staticHeader");
            this.staticHeader.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
            this.staticHeader.Closed = false;
            this.staticHeader.Name = "staticHeader";
            // 
            // staticFirewallHeader
            // 
            resources.ApplyResources(this.staticFirewallHeader, "staticFirewallHeader");
            this.staticFirewallHeader.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.staticFirewallHeader.Closed = false;
            this.staticFirewallHeader.Name = "staticFirewallHeader";
            // 
            // panelLockDownMode
            // 
            resources.ApplyResources(this.panelLockDownMode, "panelLockDownMode");
            this.panelLockDownMode.Controls.Add(this.mRowLockDownMode);
            this.panelLockDownMode.Controls.Add(this.headerLabel1);
            this.panelLockDownMode.Controls.Add(this.staticLockDownModeExpl);
            this.panelLockDownMode.Controls.Add(this.mlinkEditLockDownMode);
            this.panelLockDownMode.Controls.Add(this.staticLockDownMode);
            this.panelLockDownMode.Name = "panelLockDownMode";
            // 
            // mRowLockDownMode
            // 
            resources.ApplyResources(this.mRowLockDownMode, "mRowLockDownMode");
            this.mRowLockDownMode.Name = "mRowLockDownMode";
            this.mRowLockDownMode.RowValue = "";
            // 
            // headerLabel1
            // 
            resources.ApplyResources(this.headerLabel1, "headerLabel1");
            this.headerLabel1.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.headerLabel1.Caption = null;
            this.headerLabel1.Closed = false;
            this.headerLabel1.Name = "headerLabel1";
            // 
            // staticLockDownModeExpl
            // 
            resources.ApplyResources(this.staticLockDownModeExpl, "staticLockDownModeExpl");
            this.staticLockDownModeExpl.Name = "staticLockDownModeExpl";
            // 
            // mlinkEditLockDownMode
            // 
            resources.ApplyResources(this.mlinkEditLockDownMode, "mlinkEditLockDownMode");
            this.mlinkEditLockDownMode.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mlinkEditLockDownMode.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mlinkEditLockDownMode.Name = "mlinkEditLockDownMode";
            this.mlinkEditLockDownMode.TabStop = true;
            this.mlinkEditLockDownMode.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            // 
            // staticLockDownMode
            // 
            resources.ApplyResources(this.staticLockDownMode, "staticLockDownMode");
            this.staticLockDownMode.Name = "staticLockDownMode";
            // 
            // mRefreshLnk
            // 
            resources.ApplyResources(this.mRefreshLnk, "mRefreshLnk");
            this.mRefreshLnk.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.mRefreshLnk.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mRefreshLnk.Name = "mRefreshLnk";
            this.mRefreshLnk.TabStop = true;
            this.mRefreshLnk.UseCompatibleTextRendering = true;
            this.mRefreshLnk.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.mRefreshLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mRefreshLnk_LinkClicked);
            // 
            // SecurityProfile
            // 
            this.Controls.Add(this.mRefreshLnk);
            this.Controls.Add(this.panelLockDownMode);
            this.Controls.Add(this.staticHeader);
            this.Controls.Add(this.panelDelegate);
            this.Controls.Add(this.panelFirewallOpenPorts);
            this.Controls.Add(this.mlinkFirewallProperties);
            this.Controls.Add(this.staticFirewallHeader);
            resources.ApplyResources(this, "$this");
            this.Name = "SecurityProfile";
            this.panelDelegate.ResumeLayout(false);
            this.panelLockDownMode.ResumeLayout(false);
            this.panelLockDownMode.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        private  void mlinkEditLockDownMode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The dialog starts from the cached lockdown state, and the host is called only on
                // OK with a changed value.
                using (FormLockDownMode form = new FormLockDownMode())
                {
                    form.EnableLockDownMode = mLockDownModeEnabled;

                    DialogResult result = form.ShowDialog(this);

                    if (DialogResult.OK == result && mLockDownModeEnabled
                        != form.EnableLockDownMode)
                    {                     
                      Application.DoEvents();
                      Cursor.Current = Cursors.WaitCursor;

                      Vmomi.HostSystem host = mManagedObject as Vmomi.HostSystem;
                      if (host != null)
                      {
                          // Enabling lockdown calls DisableAdmin, and disabling it calls
                          // EnableAdmin.
                          if (form.EnableLockDownMode)
                          {
                              host.DisableAdmin();
                          }
                          else
                          {
                              host.EnableAdmin();
                          }
                      }
                      // mLockDownModeEnabled is not changed here, so the row keeps the old value
                      // until OnUpdates receives the new AdminDisabled.
                      RefreshPage();
                      }
                }
            }
            catch (Exception ed)
            {
                VpxClientCommon.Util.Dialogs.ShowException(ed);
            }
            finally
            {
                // The finally block restores the cursor even when the host call throws.
                Cursor.Current = Cursors.Default;
            }
        }

        private void mlinkEditDelegate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                using (FormVMDelegate form = new FormVMDelegate())
                {
                    
                    // The dialog is prefilled with the current user name unless the row shows the
                    // localized specified text.
                    if (this.mRowUserName.RowValue != Localization.Resource.GetString(
                        "HostConfig.SecurityProfile.Specified"))
                    {
                        form.UserName = this.mRowUserName.RowValue;
                    }

                    DialogResult result = form.ShowDialog(this);

                    if (DialogResult.OK == result && mRowUserName.RowValue != form.UserName)
                    {
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;

                        Vmomi.HostSystem host = mManagedObject as Vmomi.HostSystem;
                        if (host != null && mConfigManager != null)
                        {
                            // The new principal is applied through the datastore system, with null
                            // as the second argument.
                            mConfigManager.DatastoreSystem.ConfigureDatastorePrincipal(
                                form.UserName, null);
                        }
                        RefreshPage();
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception ed)
            {
                VpxClientCommon.Util.Dialogs.ShowException(ed);
            }
        }

        private void OnRulesetChanged(VirtualInfrastructure.MethodInvocation method)
        {
            // Each finished ruleset call lowers the count; only the last one clears the wait
            // cursor and re-enables the link.
            mPendingRulesetChanges--;
            if (0 == mPendingRulesetChanges)
            {
                Application.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
                mlinkFirewallProperties.Enabled = true;
            }
            
            // Each invocation's result goes to the async error handler, whether or not it was the
            // last.
            AsyncError.Handler(method);
        }

        private void mlinkFirewallProperties_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The dialog is kept in mFormed field mForm so that OnUpdates can refresh it while
                // it is open.
                this.mForm = new FormSecurityProfile();
                mForm.Init(mHashServices, mHashFirewall);
                mForm.ServiceSystem = mConfigManager.ServiceSystem;
                mForm.DateTimeSystem = mConfigManager.DateTimeSystem;
                mForm.FirewallSystem = mConfigManager.FirewallSystem;
                mForm.SetConfigInfo(mConfigInfo);
                DialogResult result = mForm.ShowDialog(this);

                if (DialogResult.OK == result && IsHostConnected)
                {
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    ArrayList disabled = mForm.DisabledServices;
                    ArrayList enabled = mForm.EnabledServices;

                    // Every call is asynchronous; raising the count and disabling the link here
                    // keeps the link off until all of OnRulesetChanged's callbacks have run.
                    foreach (Ruleset rset in disabled)
                    {
                        mConfigManager.FirewallSystem.DisableRuleset(
                            rset.Key, new MethodInvocationReturnHandler(OnRulesetChanged));
                        mPendingRulesetChanges++;
                        Application.UseWaitCursor = true;
                        mlinkFirewallProperties.Enabled = false;
                    }

                    foreach (Ruleset rset in enabled)
                    {
                        mConfigManager.FirewallSystem.EnableRuleset(
                            rset.Key, new MethodInvocationReturnHandler(OnRulesetChanged));
                        mPendingRulesetChanges++;
                        Application.UseWaitCursor = true;
                        mlinkFirewallProperties.Enabled = false;
                    }
                    // This refresh runs before the asynchronous calls finish, so it still shows
                    // the old rulesets until a property update arrives.
                    RefreshPage();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ed)
            {
                VpxClientCommon.Util.Dialogs.ShowException(ed);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // Disposing the dialog and clearing mForm stops later updates from reaching it.
                this.mForm.Dispose();
                this.mForm = null;
            }
        }

        private void mRefreshLnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Asks the service system to refresh; any exception, including one from a missing
                // config manager, is shown in a dialog.
                this.mConfigManager.ServiceSystem.Refresh();
            }
            catch (Exception ed)
            {
                VpxClientCommon.Util.Dialogs.ShowException(ed);
            }
        }
    }
}
