/*
 * Builds and lays out a graph of the hosts a chosen virtual machine could be moved to, and marks
 * how suitable each one is. CreateVMotionMapInventoryGraph walks up from the VM's current host to
 * the nearest cluster or datacenter. It reads every host under that ancestor with one blocking
 * property-collector call into the shared mMapEntities dictionary, then hands the entities to the
 * base view to create nodes. PostLayoutOperations then links each host to the VM networks and
 * datastores it shares, picks an icon from those matches and CPU load, orders hosts left to right,
 * pins node kinds to fixed levels, lays out the graph and starts an asynchronous CPU and software
 * compatibility query. When that reply arrives, OnRetrieveCompatibilityFilter records the per-host
 * flags, sets mGotCPUSoftwareInfo and redraws icons, tooltips and layout; the Stop link or
 * ClearGraph suppresses a pending reply instead.
 */
namespace VpxClient.Maps {
    using System;
    using VirtualInfrastructure;
    using VirtualInfrastructure.Utils;
    using SoldeTro;
    using VpxClient.Common.Localization;
    using System.Windows.Forms;
    using VpxClient.Common.Util;
    using System.Drawing;
    using System.Collections;
    using VmomiSupport;
    using System.Collections.Generic;
    using VpxClient.Common;

    /// <summary>
    /// Map view for a single VM: it keeps per-host migration data in mMapEntities and draws the
    /// hosts twice, once before and once after compatibility results arrive.
    /// </summary>
    public class VMotionMapView : InventoryMapView {

        /// <summary>
        /// Fixed node gap handed to the hierarchical layout tailor in HierarchicalLayout; OVERLAP
        /// goes to the tailor's allowedLabelOverlapPerMil setting there.
        /// </summary>
        protected const int NODE_SPACING = 40;
        protected const int OVERLAP = 800;
        protected const int QUERY_LIMIT = 5;

        /// <summary>
        /// The VM whose targets are mapped; set by CreateVMotionMapInventoryGraph, and ClearGraph
        /// uses a non-null value as the sign that VM-specific state must be reset.
        /// </summary>
        InventoryTreeNode mVMInventoryNode = null;
        /// <summary>
        /// Exact levels given to each node kind by SetLevelConstraintsForNodeTypes: VM 0, networks
        /// 1, hosts 2, datastores 3. DEFAULT_LEVEL_SPACING is what LayoutGraph passes to
        /// HierarchicalLayout.
        /// </summary>
        protected int VM_LEVEL = 0;
        protected int DEFAULT_LEVEL_SPACING = 25;
        /// <summary>
        /// Host icons for the four load buckets chosen in DiscernTotalSuitability (under 25, under
        /// 50, under 75, and the rest), plus the icon for hosts that fail the network, datastore or
        /// compatibility test; each is built once by InitializeHostIcons.
        /// </summary>
        protected object mHostLoad1PictureDisplay;
        protected object mHostLoad2PictureDisplay;
        protected object mHostLoad3PictureDisplay;
        protected object mHostLoad4PictureDisplay;
        protected object mNoVMotionHostPictureDisplay;
        // This dictionary holds map entity info for hosts and VM's
        // Key: host's corresponding ManagedObject; VM's corresponding Mangaged Object
        // Value: MapEntityInfo object corresponding to each host
        private Dictionary<ManagedObject, MapEntityInfo> mMapEntities = null;
        /// <summary>
        /// Becomes true only after a successful compatibility reply; until then every host counts
        /// as CPU and software compatible and tooltips carry no compatibility notes.
        /// </summary>
        protected bool mGotCPUSoftwareInfo = false;

        /// <summary>
        /// Host graph nodes in display order, suitable hosts first and each group by rising CPU
        /// load; created lazily from the graph factory, then cleared and refilled on each ordering
        /// pass.
        /// </summary>
        protected TSDList mNodeOrderList;

        /// <summary>
        /// Progress text shown while the compatibility query runs; on failure the error strings are
        /// put into the same progress label.
        /// </summary>
        protected string LOAD_STRING =
            Resource.GetString("Maps.VMotionMapView.LoadString");
        protected string COMPATIBILITY_STRING =
            Resource.GetString("Maps.VMotionMapView.CompatibilityString");

        protected string LOAD_ERROR_STRING =
            Resource.GetString("Maps.VMotionMapView.ErrorString");
        protected string COMPATIBILITY_ERROR_STRING =
            Resource.GetString("Maps.VMotionMapView.ErrorString");

        protected int NETWORK_LEVEL = 1;
        protected int HOST_LEVEL = 2;
        protected int DATASTORE_LEVEL = 3;

        /// <summary>
        /// Pending asynchronous queries, kept so KillOutstandingAsyncFunctions can switch off their
        /// return notification.
        /// </summary>
        public MethodInvocation mLoadFilterMethodInvocation = null;
        /// <summary>
        /// Bottom-left status label and its Stop link, both created in InitializeLabels.
        /// </summary>
        Label mProgressLabel;
        LinkLabel mStopLinkLabel;
        public MethodInvocation mCompatiblityFilterMethodInvocation = null;


        /// <summary>
        /// Exclusive upper bounds, in percent, for the first three load buckets; any load at or
        /// above MEDIUM_LOAD gets the fourth icon.
        /// </summary>
        protected int TINY_LOAD = 25;
        protected int LIGHT_LOAD = 50;
        protected int MEDIUM_LOAD = 75;
        protected int HEAVY_LOAD = 100;



        /// <summary>
        /// InitializeLabels must run before mProgressLabel is touched, because it creates the
        /// label; the entity dictionary starts empty and is replaced by the caller's dictionary in
        /// CreateVMotionMapInventoryGraph.
        /// </summary>
        public VMotionMapView() : base() {

            mTitle = Resource.GetString("Maps.VMotionMapView.VMotionMap");
            mCustomConnections = new MapView.ConnectionType(true, false, false, true, true, false, false);

            InitializeHostIcons();
            InitializeLabels();

            mVMInventoryNode = null;

            mMapEntities = new Dictionary<ManagedObject, MapEntityInfo>();
            mProgressLabel.Visible = false;
            mLoadFilterMethodInvocation = null;
            mCompatiblityFilterMethodInvocation = null;
        }

        /// <summary>
        /// Each icon is loaded and converted only while its field is still null, so repeated calls
        /// reuse the existing picture objects; the converted form is what loadPictureFromDispatch
        /// takes when ResetHostLabelAndImage rebuilds a host view.
        /// </summary>
        private void InitializeHostIcons() {
            if (mHostLoad1PictureDisplay == null) {
                Image greenIcon = Resource.GetImage("icons/GreenHost");
                mHostLoad1PictureDisplay = PictureDispatchRetriever.GetPictureDispatchInterface(greenIcon);
            }
            if (mHostLoad2PictureDisplay == null) {
                Image greenIcon = Resource.GetImage("icons/GrassGreenHost");
                mHostLoad2PictureDisplay = PictureDispatchRetriever.GetPictureDispatchInterface(greenIcon);
            }
            if (mHostLoad3PictureDisplay == null) {
                Image greenIcon = Resource.GetImage("icons/PaleGreenHost");
                mHostLoad3PictureDisplay = PictureDispatchRetriever.GetPictureDispatchInterface(greenIcon);
            }
            if (mHostLoad4PictureDisplay == null) {
                Image greenIcon = Resource.GetImage("icons/BarelyGreenHost");
                mHostLoad4PictureDisplay = PictureDispatchRetriever.GetPictureDispatchInterface(greenIcon);
            }
            if (mNoVMotionHostPictureDisplay == null) {
                Image greenIcon = Resource.GetImage("icons/NoVMotionHost");
                mNoVMotionHostPictureDisplay = PictureDispatchRetriever.GetPictureDispatchInterface(greenIcon);
            }
        }

        private void InitializeLabels() {
            this.mProgressLabel = new System.Windows.Forms.Label();
            this.mStopLinkLabel = new System.Windows.Forms.LinkLabel();
            // Layout is suspended while both labels are configured and added, then resumed without
            // forcing a layout pass.
            this.SuspendLayout();

            this.mProgressLabel.BackColor = System.Drawing.Color.White;
            this.mProgressLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mProgressLabel.Location = new System.Drawing.Point(8, 423);
            this.mProgressLabel.Name = "mProgressLabel";
            this.mProgressLabel.Size = new System.Drawing.Size(208, 16);
            this.mProgressLabel.TabIndex = 1;
            this.mProgressLabel.Text = VpxClient.Common.Localization.Resource.GetString("Maps.VMotionMapView.RetrievingCPULoadInformation");
            this.mProgressLabel.Visible = false;
            // Anchoring to bottom-left keeps the label at the bottom edge when the view is
            // resized.
            this.mProgressLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;

            // 
            // mStopLinkLabel
            // 
            this.mStopLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
            this.mStopLinkLabel.BackColor = System.Drawing.Color.White;
            this.mStopLinkLabel.Location = new System.Drawing.Point(256, 422);
            this.mStopLinkLabel.Name = "mStopLinkLabel";
            this.mStopLinkLabel.Size = new System.Drawing.Size(32, 16);
            this.mStopLinkLabel.TabIndex = 2;
            this.mStopLinkLabel.TabStop = true;
            this.mStopLinkLabel.Text = VpxClient.Common.Localization.Resource.GetString("Maps.VMotionMapView.Stop");
            this.mStopLinkLabel.Visible = false;
            // Clicking Stop runs KillOutstandingAsyncFunctions.
            this.mStopLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mStopLinkLabel_LinkClicked);
            this.mStopLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;

            this.Controls.Add(this.mStopLinkLabel);
            this.Controls.Add(this.mProgressLabel);

            this.Name = "VMotionMapView";
            // Moving each label to child index 0 puts it at the front of the z-order, so both draw
            // over the graph window; the Stop link is moved last and ends up frontmost.
            this.Controls.SetChildIndex(this.mProgressLabel, 0);
            this.Controls.SetChildIndex(this.mStopLinkLabel, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// VM-specific state is reset only when a VM map is loaded, but the base graph is cleared
        /// in every case. mMapEntities is left as it is, because the next
        /// CreateVMotionMapInventoryGraph replaces it.
        /// </summary>
        public override void ClearGraph() {

            if (mVMInventoryNode != null) {
                mVMInventoryNode = null;
                mGotCPUSoftwareInfo = false;
                if (mNodeOrderList != null) {
                    mNodeOrderList.clear();
                }
                //Kill outstanding async functions
                KillOutstandingAsyncFunctions();
            }

            base.ClearGraph();
        }

        /// <summary>
        /// Clears any previous map, then fills mapEntities with candidate hosts and asks the base
        /// view to add nodes for all entities. The caller's dictionary becomes mMapEntities, so
        /// hosts are added to or replaced in that same object. A null node or dictionary leaves an
        /// empty graph.
        /// </summary>
        public void CreateVMotionMapInventoryGraph(InventoryTreeNode node,
            Dictionary<ManagedObject, MapEntityInfo> mapEntities) {

            ClearGraph();

            if (mapEntities == null || node == null)
                return;

            VpxDebug.Assert(node is VirtualMachineNode);
            mVMInventoryNode = node;
            mMapEntities = mapEntities;
            // Hosts must be in mapEntities before AddNodes, so that they get graph nodes.
            FindVMotionCandidateHosts(node);
            AddNodes(mapEntities);
        }

        /// <summary>
        /// Order matters. The matches from ConnectHostsToVMsNetworksAndDatastores feed the icon
        /// choice, and the TotalCompatibility flags set while choosing icons feed
        /// DetermineLoadOrdering. Level and order constraints must be registered before LayoutGraph
        /// runs. The compatibility query starts last and later triggers a second icon pass and
        /// layout.
        /// </summary>
        protected override void PostLayoutOperations() {
            ConnectHostsToVMsNetworksAndDatastores();

            BottomAlign(mVMInventoryNode);
            SetLevelConstraintsForNodeTypes();

            UpdateHostIconsAndDisplay();
            DetermineLoadOrdering();

            LayoutGraph();
            DetermineVMotionSuccessAndAddToGraph();
        }

        /// <summary>
        /// Walks up from the VM's current host to the nearest ancestor that is a cluster or
        /// datacenter, and collects the hosts under it. A VM without a host, or a host with no such
        /// ancestor, adds no hosts.
        /// </summary>
        private void FindVMotionCandidateHosts(InventoryTreeNode node) {
            VirtualMachineNode vmNode = (VirtualMachineNode)node;
            if (vmNode.Host == null) {
                return;
            }
            HostSystemNode currentHostNode = (HostSystemNode)VIService.Inventory.GetNode(vmNode.Host);
            InventoryTreeNode currentNode = currentHostNode;
            while (true) {
                InventoryTreeNode parentNode = currentNode.ParentNode;
                if (parentNode == null) {
                    break;
                }
                if ((parentNode.ManagedObject is Vmomi.ClusterComputeResource)
                    || (parentNode.ManagedObject is Vmomi.Datacenter)) {
                    GetHosts(parentNode);
                    break;
                }
                currentNode = parentNode;
            }
        }

        /// <summary>
        /// Reads name, networks, datastores, CPU usage, core count and per-core MHz for every host
        /// under node, in one blocking RetrieveContents call through a container view. It then
        /// stores one MapEntityInfo per host in mMapEntities.
        /// </summary>
        private void GetHosts(InventoryTreeNode node) {
            TypeArray arrayOfTypes = new TypeArray();
            arrayOfTypes.Append(typeof(Vmomi.HostSystem));
            // The view is recursive (the true argument), so hosts inside nested folders and
            // clusters are included.
            Vmomi.View.ContainerView cview =
                VIService.ServiceInstanceContent.ViewManager.CreateContainerView(
                    node.ManagedObject as Vmomi.ManagedEntity, arrayOfTypes, true);

            Vmomi.Core.PropertyCollector.FilterSpec filterSpec =
                Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();

            Vmomi.Core.PropertyCollector.FilterSpecArray filterSpecs =
                new Vmomi.Core.PropertyCollector.FilterSpecArray();
            filterSpecs.Append(filterSpec);

            Vmomi.Core.PropertyCollector.ObjectSpec objectSpec =
                Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
            objectSpec.Obj = cview;
            objectSpec.Skip = false;
            filterSpec.ObjectSet.Append(objectSpec);

            filterSpec.PropSet = PropertyCollectorOps.ToPropSpecs(
                new PropertyPath[] {
                    MetaTypes.Vmomi.ManagedEntity.PropertyPath.Name,
                    MetaTypes.Vmomi.HostSystem.PropertyPath.Network,
                    MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore,
                    MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallCpuUsage,
                    MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.NumCpuCores,
                    MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.CpuMhz,
                });

            Vmomi.Core.PropertyCollector.TraversalSpec traversalSpec =
                PropertyCollectorOps.ToTraversalSpec(
                MetaTypes.Vmomi.View.ManagedObjectView.PropertyPath.View);
            // The traversal also follows each host's network and datastore links, so ObjectContent
            // for those may come back too; the loop below skips anything that is not a host.
            objectSpec.SelectSet.Append(traversalSpec);

            traversalSpec.SelectSet = PropertyCollectorOps.ToSelectSpecs(
                new PropertyPath[] {
                    MetaTypes.Vmomi.HostSystem.PropertyPath.Network,
                    MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore
                });

            Vmomi.Core.PropertyCollector.ObjectContentArray result =
                VIService.UpdatesManager.PropertyCollector.RetrieveContents(filterSpecs);

            // The view is needed only for the retrieval, so it is destroyed right after; the
            // destroy runs asynchronously and its failures go to AsyncError.Handler.
            cview.Destroy(new MethodInvocationReturnHandler(AsyncError.Handler));

            foreach (Vmomi.Core.PropertyCollector.ObjectContent objectContent in result) {
                if (!(objectContent.Obj is Vmomi.HostSystem)) {
                    continue;
                }
                VIDebug.Assert(objectContent.Obj is Vmomi.HostSystem,
                    "expecting updates only on hosts");

                MapEntityInfo entityInfo = new MapEntityInfo();
                entityInfo.VMotionHostInfo = new VMotionHostInfo((Vmomi.HostSystem)objectContent.Obj);

                // Null property values are skipped, so an entity keeps its default for any
                // property that comes back without a value.
                foreach (Vmomi.DynamicProperty prop in objectContent.PropSet) {
                    if (prop.Val != null) {
                        if (prop.Name == MetaTypes.Vmomi.ManagedEntity.PropertyPath.Name) {
                            entityInfo.Name = (string)prop.Val;
                        } else if (prop.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Datastore) {
                            entityInfo.Datastores = (Vmomi.DatastoreArray)prop.Val;
                        } else if (prop.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Network) {
                            entityInfo.Networks = (Vmomi.NetworkArray)prop.Val;
                        } else if (prop.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.QuickStats_.OverallCpuUsage) {
                            // The three CPU fields feed the load percentage in
                            // DiscernTotalSuitability and the ordering in AssignOrderByLoad.
                            entityInfo.VMotionHostInfo.CPULoad = (int)prop.Val;
                        } else if (prop.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.NumCpuCores) {
                            entityInfo.VMotionHostInfo.NumCores = (short)prop.Val;
                        } else if (prop.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware.CpuMhz) {
                            entityInfo.VMotionHostInfo.ProcessorSpeed = (int)prop.Val;
                        }
                    }
                }

                // A host already in the dictionary has its entry replaced, so repeated calls keep
                // one entry per host.
                ManagedObject managedObj = objectContent.Obj;
                if (mMapEntities.ContainsKey(managedObj)) {
                    mMapEntities[managedObj] = entityInfo;
                } else {
                    mMapEntities.Add(managedObj, entityInfo);
                }
            }
        }

        /// <summary>
        /// For each host, records whether it reaches every network and every datastore the VM uses.
        /// The compare methods also add the host-to-network and host-to-datastore edges, so those
        /// edges exist only after this runs.
        /// </summary>
        private void ConnectHostsToVMsNetworksAndDatastores() {

            foreach (ManagedObject managedObj in mMapEntities.Keys) {
                if (managedObj is Vmomi.HostSystem) {
                    GraphNode graphNode = GetGraphNode(managedObj);
                    VMotionHostInfo infoNode = mMapEntities[managedObj].VMotionHostInfo;
                    infoNode.DatastoresMatch =
                            CompareDatastoreArrays(graphNode);
                    infoNode.NetworksMatch =
                            CompareNetworkArrays(graphNode);
                }
            }
        }

        /// <summary>
        /// Recomputes every host's icon and tooltip. An exception is logged and ends the pass, so
        /// later hosts keep their previous look.
        /// </summary>
        private void UpdateHostIconsAndDisplay() {
            try {
                foreach (ManagedObject managedObject in mMapEntities.Keys) {
                    if (managedObject is Vmomi.HostSystem) {
                        VMotionHostInfo infoNode = mMapEntities[managedObject].VMotionHostInfo;
                        GraphNode hostGraphNode = GetGraphNode(infoNode.Host);

                        DiscernTotalSuitability(hostGraphNode, infoNode);
                    }
                }
            } catch (Exception ex) {
                Log.Trace(ex);
            }
        }

        /// <summary>
        /// A host can take the VM only if it reaches all the VM's networks and datastores and, once
        /// compatibility data exists, is both CPU and software compatible. Suitable hosts get
        /// TotalCompatibility, which DetermineLoadOrdering reads, and one of four icons by load;
        /// all others get the no-migration icon.
        /// </summary>
        private void DiscernTotalSuitability(GraphNode hostGraphNode, VMotionHostInfo infoNode) {

            bool hostIsCPUAndHWCompatible = true;
            // If we have compatibility info
            if (mGotCPUSoftwareInfo) {
                hostIsCPUAndHWCompatible = infoNode.CPUCompatible && infoNode.SoftwareCompatible;
            }

            // Load as a percentage of total CPU capacity. For example, CPULoad 3000 on 4 cores at
            // 2500 MHz gives 100 * 3000 / 10000 = 30, which falls in the second bucket (25 to
            // under 50). The int cast truncates, so 29.9 becomes 29. The division is done in
            // float, so a zero core count or speed yields infinity or NaN instead of throwing.
            int scalarLoad = (int)(100 * ((float)infoNode.CPULoad /
                (float)(infoNode.NumCores * infoNode.ProcessorSpeed)));
            // If a host has networks and datastores as the VM that is to be 
            // migrated and has all the
            // hardware required to run the VM, then it is suitable, so show it in colors
            string stringLoad = Convert.ToString(scalarLoad);
            if (infoNode.NetworksMatch && infoNode.DatastoresMatch) {
                if (hostIsCPUAndHWCompatible) {
                    infoNode.TotalCompatibility = true;
                    // Otherwise we can color the host image in a fashion to indicate how
                    // busy it will be after we cast off the VM.
                    if (scalarLoad < TINY_LOAD) {
                        ResetHostLabelAndImage(hostGraphNode,
                            mHostLoad1PictureDisplay, stringLoad, infoNode);
                    } else if (scalarLoad < LIGHT_LOAD) {
                        ResetHostLabelAndImage(hostGraphNode,
                            mHostLoad2PictureDisplay, stringLoad, infoNode);
                    } else if (scalarLoad < MEDIUM_LOAD) {
                        ResetHostLabelAndImage(hostGraphNode,
                            mHostLoad3PictureDisplay, stringLoad, infoNode);
                    } else {
                        ResetHostLabelAndImage(hostGraphNode,
                            mHostLoad4PictureDisplay, stringLoad, infoNode);
                    }
                } else {
                    // Networks and datastores match, but the reply reported a CPU or software
                    // incompatibility.
                    ResetHostLabelAndImage(hostGraphNode,
                        mNoVMotionHostPictureDisplay, stringLoad, infoNode);
                }
            } else {
                ResetHostLabelAndImage(hostGraphNode,
                    mNoVMotionHostPictureDisplay, stringLoad, infoNode);
            }
        }

        /// <summary>
        /// Rebuilds the node view with the given icon only when this host has compatibility data,
        /// or when no data has arrived for any host yet. On the second pass, a host missing from
        /// the reply therefore keeps its previous icon. The tooltip is always rewritten: name,
        /// newline, CPU text with the load and %, then any notes.
        /// </summary>
        private void ResetHostLabelAndImage(GraphNode hostGraphNode, object obPictureDisp,
            string load, VMotionHostInfo infoNode) {
            TSEPictureTextView graph;
            if (infoNode.GotCompatInfo || !mGotCPUSoftwareInfo) {
                graph = (TSEPictureTextView)mSoldeTroWindow.factory.newNodeView("TSEPictureTextView");
                graph.loadPictureFromDispatch(obPictureDisp, -1, mSoldeTroWindow.factory);
                graph.resizable = true;
                graph.preserveAspectRatio = false;
                hostGraphNode.SoldeTroNode.attachView(graph, true);
                // The picture view is resizable with no fixed aspect ratio, and the node is forced
                // back to the shared OFFICIAL_NODE_SIZE square.
                hostGraphNode.SoldeTroNode.width = OFFICIAL_NODE_SIZE;
                hostGraphNode.SoldeTroNode.height = OFFICIAL_NODE_SIZE;
            }

            string labelString = hostGraphNode.mFullNodeName + "\n";

            string cpuString = Resource.GetString("Maps.VMotionMapView.CPU");
            string notCPUString = Resource.GetString("Maps.VMotionMapView.CPUNotCompatible");
            string notSWString = Resource.GetString("Maps.VMotionMapView.SoftwareNotCompatible");

            labelString += cpuString + load + "%";

            //If we have compatibility info
            if (mGotCPUSoftwareInfo) {
                // Notes appear only after a compatibility reply. Both incompatibility notes can
                // appear together, and a host absent from the reply gets the no-data note instead.
                if (infoNode.GotCompatInfo) {
                    if (!infoNode.CPUCompatible) {
                        labelString += notCPUString;
                    }
                    if (!infoNode.SoftwareCompatible) {
                        labelString += notSWString;
                    }
                } else {
                    labelString += Resource.GetString("Maps.VMotionMapView.NoCompatInfo");
                }
            }


            hostGraphNode.SoldeTroNode.toolTipText = labelString;
        }

        /// <summary>
        /// Splits hosts by TotalCompatibility and rebuilds mNodeOrderList with the suitable ones
        /// first, each group from least to most loaded. It registers the list as a left-to-right
        /// order constraint named HostPriority at EXCELLENT strength.
        /// </summary>
        private void DetermineLoadOrdering() {
            Vmomi.HostSystemArray compatibleHostArray = new Vmomi.HostSystemArray();
            Vmomi.HostSystemArray nonCompatibleHostArray = new Vmomi.HostSystemArray();
            foreach (ManagedObject managedObject in mMapEntities.Keys) {
                if (managedObject is Vmomi.HostSystem) {
                    VMotionHostInfo infoNode = mMapEntities[managedObject].VMotionHostInfo;
                    if (infoNode.TotalCompatibility) {
                        compatibleHostArray.Append(infoNode.Host);
                    } else {
                        nonCompatibleHostArray.Append(infoNode.Host);
                    }
                }
            }

            if (mNodeOrderList == null) {
                mNodeOrderList = mSoldeTroWindow.factory.newNodeList();
            }
            // Cleared before refilling, so a reused list holds no hosts from an earlier pass.
            mNodeOrderList.clear();

            AssignOrderByLoad(compatibleHostArray);
            AssignOrderByLoad(nonCompatibleHostArray);
            mSoldeTroWindow.mainDisplayGraph.hTailor.addLeftToRightOrderConstraint(mNodeOrderList,
                (int)TSConstraintStrength.EXCELLENT,
                "HostPriority");
        }

        /// <summary>
        /// Selection sort that empties hostArray: each round scans for the smallest raw CPULoad,
        /// appends that host's node and removes the host. Because the test is &lt;=, the last of
        /// equal loads wins, so loads 300, 100, 100 come out as the third host, then the second,
        /// then the first. It sorts by raw CPULoad, not by the tooltip percentage.
        /// </summary>
        private void AssignOrderByLoad(Vmomi.HostSystemArray hostArray) {

            while (hostArray.Count > 0) {
                // Every host passed in must be a key of mMapEntities, or the lookup throws
                // KeyNotFoundException.
                VMotionHostInfo lessLoadedNode = mMapEntities[hostArray[0]].VMotionHostInfo;
                Vmomi.HostSystem lessLoadedHost = hostArray[0];
                foreach (Vmomi.HostSystem host in hostArray) {
                    VMotionHostInfo vmni = mMapEntities[host].VMotionHostInfo;
                    if (vmni.CPULoad <= lessLoadedNode.CPULoad) {
                        lessLoadedNode = vmni;
                        lessLoadedHost = host;
                    }
                }
                GraphNode hostNode = GetGraphNode(lessLoadedHost);
                mNodeOrderList.append(hostNode.SoldeTroNode, true);
                hostArray.Remove(lessLoadedHost);
            }
        }

        /// <summary>
        /// Returns whether the host reaches every VM network, matching by Suid, and adds a
        /// host-to-network edge for each match. A network counts as found only if it has its own
        /// graph node. The scan goes on after a miss, so edges for later networks are still added.
        /// </summary>
        private bool CompareNetworkArrays(GraphNode hostGraphNode) {

            ArrayObject vmNetworks = null;
            if (mVMInventoryNode != null) {
                vmNetworks = mVMDictionary[mVMInventoryNode.ManagedObject].Networks;
            }

            ArrayObject hostNetworks = null;
            if (hostGraphNode != null) {
                hostNetworks = hostGraphNode.Networks;
            }

            bool networksMatch = true;
            // A null VM list counts as a match, and a null host list with VM networks counts as a
            // mismatch.
            if (vmNetworks == null) {
                return true;
            } else if (hostNetworks == null && vmNetworks != null) {
                return false;
            }

            bool foundNetwork;
            foreach (Vmomi.Network vmNetwork in vmNetworks) {
                foundNetwork = false;
                foreach (Vmomi.Network hostNetwork in hostNetworks) {
                    if (vmNetwork.Suid == hostNetwork.Suid) {
                        GraphNode networkGraphNode = GetGraphNode(hostNetwork);
                        if (networkGraphNode != null) {
                            AddEdge(hostGraphNode, networkGraphNode);
                            foundNetwork = true;
                            break;
                        }
                    }
                }
                if (networksMatch && !foundNetwork) {
                    networksMatch = false;
                }
            }
            return networksMatch;
        }

        /// <summary>
        /// Same matching as CompareNetworkArrays, applied to datastores: Suid equality, a datastore
        /// graph node required, and one edge added per match.
        /// </summary>
        private bool CompareDatastoreArrays(GraphNode hostGraphNode) {

            ArrayObject vmDatastores = null;
            if (mVMInventoryNode != null) {
                vmDatastores = mVMDictionary[mVMInventoryNode.ManagedObject].Datastores;
            }

            ArrayObject hostDatastores = null;
            if (hostGraphNode != null) {
                hostDatastores = hostGraphNode.Datastores;
            }

            bool datastoresMatch = true;
            // Same null rules as for networks: a null VM list is a match, and host-null with VM
            // datastores is a mismatch.
            if (vmDatastores == null) {
                return true;
            } else if (hostDatastores == null && vmDatastores != null) {
                return false;
            }

            bool foundDatastore;
            foreach (Vmomi.Datastore vmDatastore in vmDatastores) {
                foundDatastore = false;
                foreach (Vmomi.Datastore hostDatastore in hostDatastores) {
                    if (vmDatastore.Suid == hostDatastore.Suid) {
                        GraphNode datastoreGraphNode = GetGraphNode(hostDatastore);
                        if (datastoreGraphNode != null) {
                            AddEdge(hostGraphNode, datastoreGraphNode);
                            foundDatastore = true;
                            break;
                        }
                    }
                }
                if (datastoresMatch && !foundDatastore) {
                    datastoresMatch = false;
                }
            }
            return datastoresMatch;
        }

        /// <summary>
        /// Records the nodes hidden at this layout into mHiddenNodesAtLastLayout, then runs the
        /// hierarchical layout. Without a window or factory it does nothing. Any exception is
        /// logged and not rethrown, so callers such as the compatibility callback carry on.
        /// </summary>
        public override void LayoutGraph() {
            try {
                if (mSoldeTroWindow == null) {
                    return;
                }
                if (mSoldeTroWindow.factory == null) {
                    return;
                }
                // A fresh list on each call, so it holds only the nodes hidden in the current
                // graph.
                mHiddenNodesAtLastLayout = mSoldeTroWindow.factory.newNodeList();
                if (mSoldeTroWindow.graph.hasHiddenNodes()) {
                    foreach (TSDNode node in mSoldeTroWindow.graph.hideGraph.nodeList) {
                        mHiddenNodesAtLastLayout.append(node, false);
                    }
                }
                HierarchicalLayout(DEFAULT_LEVEL_SPACING);
            } catch (Exception e) {
                Log.Trace(e.Message);
                Log.Trace(e.StackTrace);
            }
        }

        /// <summary>
        /// Applies the spacing and label-overlap settings and runs a hierarchical layout. It then
        /// recomputes the minimum zoom, fits the graph to the window, applies zoom(1), and
        /// repaints, shows and focuses the window.
        /// </summary>
        public void HierarchicalLayout(int nodeSpacingScore) {
            mSoldeTroWindow.mainDisplayGraph.hTailor.constantNodeSpacing = NODE_SPACING;
            mSoldeTroWindow.mainDisplayGraph.tailor.allowedLabelOverlapPerMil = OVERLAP;
            mSoldeTroWindow.mainDisplayGraph.layout(TSLayoutStyle.TS_HIERARCHICAL_LAYOUT,
                false);

            CalculateZoomMinimum();
            mSoldeTroWindow.fitInWindow();
            mSoldeTroWindow.zoom(1);

            mSoldeTroWindow.graphManager.invalidate();
            mSoldeTroWindow.Visible = true;
            mSoldeTroWindow.Focus();
        }

        /// <summary>
        /// Pins every VM, network, host and datastore node to an exact level, giving four levels in
        /// the order VM, networks, hosts, datastores. Each host therefore sits between the networks
        /// and the datastores it is linked to.
        /// </summary>
        private void SetLevelConstraintsForNodeTypes() {
            int maxLevelDist = 1;

            foreach (DictionaryEntry entry in mVMDictionary) {
                GraphNode vmGraphNode = entry.Value as GraphNode;
                TSNode vmTSNode = vmGraphNode.SoldeTroNode;
                mSoldeTroWindow.mainDisplayGraph.hTailor.addOneNodeLevelConstraint(TSConstraintType.TS_CONSTRAINT_EXACT_LEVEL,
                    vmTSNode,
                    maxLevelDist,
                    VM_LEVEL,
                    "VM level");
            }

            foreach (DictionaryEntry entry in mNetworkDictionary) {
                GraphNode netGraphNode = entry.Value as GraphNode;
                mSoldeTroWindow.mainDisplayGraph.hTailor.addOneNodeLevelConstraint(TSConstraintType.TS_CONSTRAINT_EXACT_LEVEL,
                    netGraphNode.SoldeTroNode,
                    maxLevelDist,
                    NETWORK_LEVEL,
                    "Network level");
            }

            foreach (DictionaryEntry entry in mHostDictionary) {
                GraphNode hostGraphNode = entry.Value as GraphNode;
                mSoldeTroWindow.mainDisplayGraph.hTailor.addOneNodeLevelConstraint(TSConstraintType.TS_CONSTRAINT_EXACT_LEVEL,
                    hostGraphNode.SoldeTroNode,
                    maxLevelDist,
                    HOST_LEVEL,
                    "Host level");
            }

            foreach (DictionaryEntry entry in mDatastoreDictionary) {
                GraphNode dsGraphNode = entry.Value as GraphNode;
                mSoldeTroWindow.mainDisplayGraph.hTailor.addOneNodeLevelConstraint(TSConstraintType.TS_CONSTRAINT_EXACT_LEVEL,
                    dsGraphNode.SoldeTroNode,
                    maxLevelDist,
                    DATASTORE_LEVEL,
                    "Datastore level");
            }
        }


        /// <summary>
        /// Moves labels below their nodes for the VM, its current host, the VM's datastores and
        /// networks, and every host in mMapEntities. Returns early if the VM has no graph node. A
        /// current host, datastore or network without a graph node is skipped.
        /// </summary>
        protected void BottomAlign(InventoryTreeNode node) {

            // The node must wrap a VirtualMachine, or this cast throws.
            Vmomi.VirtualMachine virtualMachine = (Vmomi.VirtualMachine)node.ManagedObject;
            GraphNode vmGraphNode = GetGraphNode(virtualMachine);
            if (vmGraphNode == null) {
                return;
            }

            TSDList vmLabelList = vmGraphNode.SoldeTroNode.labelList;
            foreach (TSNodeLabel nodeLabel in vmLabelList) {
                nodeLabel.region = TSLabelRegion.TS_LABEL_REGION_BELOW;
            }

            if (((VirtualMachineNode)node).Host != null) {
                GraphNode hostGraphNode = GetGraphNode(((VirtualMachineNode)node).Host);
                if (hostGraphNode != null) {
                    TSDList labelList = hostGraphNode.SoldeTroNode.labelList;
                    foreach (TSNodeLabel nodeLabel in labelList) {
                        nodeLabel.region = TSLabelRegion.TS_LABEL_REGION_BELOW;
                    }
                }
            }
            // Go through the networks and datastores of the vm
            // and get its label list. Then set each label list
            // for south bottom alignment.
            ArrayObject datastores = vmGraphNode.Datastores;
            // A VM graph node without a datastore or network array has nothing to align there.
            if (datastores != null)
            foreach (Vmomi.Datastore datastore in datastores) {
                GraphNode dsGraphNode = GetGraphNode(datastore);
                if (dsGraphNode != null) {
                    TSDList labelList = dsGraphNode.SoldeTroNode.labelList;
                    foreach (TSNodeLabel nodeLabel in labelList) {
                        nodeLabel.region = TSLabelRegion.TS_LABEL_REGION_BELOW;
                    }
                }
            }

            ArrayObject networks = vmGraphNode.Networks;
            if (networks != null)
            foreach (Vmomi.Network network in networks) {
                GraphNode networkGraphNode = GetGraphNode(network);
                if (networkGraphNode != null) {
                    TSDList labelList = networkGraphNode.SoldeTroNode.labelList;
                    foreach (TSNodeLabel nodeLabel in labelList) {
                        nodeLabel.region = TSLabelRegion.TS_LABEL_REGION_BELOW;
                    }
                }
            }

            foreach (ManagedObject managedObj in mMapEntities.Keys) {
                if (managedObj is Vmomi.HostSystem) {
                    GraphNode hostGraphNode = GetGraphNode(managedObj);
                    TSDList labelList = hostGraphNode.SoldeTroNode.labelList;
                    foreach (TSNodeLabel nodeLabel in labelList) {
                        nodeLabel.region = TSLabelRegion.TS_LABEL_REGION_BELOW;
                    }
                }
            }
        }

        /// <summary>
        /// Sends one asynchronous QueryVMotionCompatibility call for every host, asking for the cpu
        /// and software checks, and shows the progress text with the Stop link. With no hosts
        /// nothing is sent, so icons stay based on networks, datastores and load only.
        /// </summary>
        private void DetermineVMotionSuccessAndAddToGraph() {
            Vmomi.HostSystemArray hostSystemArray = new Vmomi.HostSystemArray();

            foreach (ManagedObject managedObject in mMapEntities.Keys) {
                if (managedObject is Vmomi.HostSystem) {
                    hostSystemArray.Append((Vmomi.HostSystem)managedObject);
                }
            }

            if (hostSystemArray.Count == 0) {
                return;
            }

            Vmomi.VirtualMachine currentVirtualMachine = (Vmomi.VirtualMachine)mVMInventoryNode.ManagedObject;

            StringArray compatibilityOptions = new StringArray();
            compatibilityOptions.Append("cpu");
            compatibilityOptions.Append("software");
            // The invocation is stored so that Stop or ClearGraph can suppress
            // OnRetrieveCompatibilityFilter.
            mCompatiblityFilterMethodInvocation =
                Globals.Vmomi.ServiceInstance.QueryVMotionCompatibility(
                    currentVirtualMachine, hostSystemArray,
                    compatibilityOptions,
                    new MethodInvocationReturnHandler(OnRetrieveCompatibilityFilter));

            ShowProgressMessageAndAllowCancellation(COMPATIBILITY_STRING);
        }

        /// <summary>
        /// Handles the compatibility reply. On an error or a missing result, the progress label is
        /// reused to show the error text and mGotCPUSoftwareInfo stays false. Otherwise each listed
        /// host gets GotCompatInfo and the flags named in its Compatibility list, then icons,
        /// tooltips and layout are redrawn.
        /// </summary>
        private void OnRetrieveCompatibilityFilter(MethodInvocation method) {
            CloseMessageAndCancellation();

            if (method.Error != null) {
                Log.Trace(method.Error.Message);
                mProgressLabel.Text = COMPATIBILITY_ERROR_STRING;
                mProgressLabel.Visible = true;
                return;
            }

            Vmomi.ServiceInstance.HostVMotionCompatibilityArray hostCompList
                = method.ReturnValue as Vmomi.ServiceInstance.HostVMotionCompatibilityArray;
            if (hostCompList != null) {
                foreach (Vmomi.ServiceInstance.HostVMotionCompatibility hostComp in hostCompList) {
                    // Each returned host must already be a key of mMapEntities, or the lookup
                    // throws KeyNotFoundException.
                    VMotionHostInfo infoNode = mMapEntities[hostComp.Host].VMotionHostInfo;
                    infoNode.GotCompatInfo = true;
                    // Hosts for which Helper.IsEvteToServerHost is true are marked incompatible in
                    // both respects, whatever the reply lists for them.
                    if (Helper.IsEvteToServerHost(hostComp.Host)) {
                        infoNode.CPUCompatible = false;
                        infoNode.SoftwareCompatible = false;
                        continue;
                    }
                    // Only flags named in the reply are set to true; a flag that is not listed
                    // keeps the value the host info already had.
                    foreach (string compString in hostComp.Compatibility) {
                        if (compString == "cpu") {
                            infoNode.CPUCompatible = true;
                        } else if (compString == "software") {
                            infoNode.SoftwareCompatible = true;
                        }
                    }
                }

                // Set before the redraw, so UpdateHostIconsAndDisplay applies the new flags. Host
                // order is not recomputed here.
                mGotCPUSoftwareInfo = true;
                UpdateHostIconsAndDisplay();
                LayoutGraph();
            } else {
                VpxDebug.Assert(false, "Can't get compatibility Info, using default.");
                mProgressLabel.Text = COMPATIBILITY_ERROR_STRING;
                mProgressLabel.Visible = true;
            }
        }

        /// <summary>
        /// Shows the message and the Stop link together; CloseMessageAndCancellation hides both.
        /// </summary>
        private void ShowProgressMessageAndAllowCancellation(string progressMessage) {
            mProgressLabel.Text = progressMessage;
            mProgressLabel.Visible = true;
            mStopLinkLabel.Visible = true;
        }

        private void CloseMessageAndCancellation() {
            mProgressLabel.Visible = false;
            mStopLinkLabel.Visible = false;
        }

        private void mStopLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            KillOutstandingAsyncFunctions();
        }

        /// <summary>
        /// Turning off ReturnNotificationEnabled keeps the return handler from running when the
        /// server answers. The references are then dropped and the progress UI hidden; with nothing
        /// pending, the call only hides the UI.
        /// </summary>
        public void KillOutstandingAsyncFunctions() {
            if (mCompatiblityFilterMethodInvocation != null) {
                mCompatiblityFilterMethodInvocation.ReturnNotificationEnabled = false;
                mCompatiblityFilterMethodInvocation = null;
            }
            if (mLoadFilterMethodInvocation != null) {
                mLoadFilterMethodInvocation.ReturnNotificationEnabled = false;
                mLoadFilterMethodInvocation = null;
            }
            CloseMessageAndCancellation();
        }
    } // End of Class VMotionMapView 
} // End of Namespace VpxClient.Maps
