using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AxSoldeTro;
using SoldeTro;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi;
using VmomiSupport;
using VpxClient.Common.Localization;

namespace VpxClient.Maps
{
   /// <summary>
   /// A map of inventory objects drawn by the graph editor: one node for each virtual machine,
   /// host, datastore and network the map's connections let in (ValidateMo), and an edge for each
   /// connection between two of them. The nodes are kept by object in one dictionary per kind, each
   /// node remembering the nodes it is joined to (GraphNode.ChildNodes), so the node and edge sets
   /// are there even where the editor can't make its window; the editor draws them when it can.
   /// </summary>
   public class InventoryMapView : MapView
   {
      #region Constants

      /// <summary>The width and height of a node's picture, in logical units.</summary>
      protected const int OFFICIAL_NODE_SIZE = 32;

      /// <summary>Space between nodes in the hierarchical layout.</summary>
      protected const int DEFAULT_NODE_SPACING = 30;

      /// <summary>The smallest zoom the user can go down to when the graph fits the window at a larger one.</summary>
      private const double LOWEST_ZOOM = 0.1;

      #endregion

      #region Fields

      /// <summary>The graph editor that draws the map.</summary>
      protected AxTSUnicodeGraphEditorControl mSoldeTroWindow;

      protected NodeDictionary mVMDictionary = new NodeDictionary();
      protected NodeDictionary mHostDictionary = new NodeDictionary();
      protected NodeDictionary mDatastoreDictionary = new NodeDictionary();
      protected NodeDictionary mNetworkDictionary = new NodeDictionary();

      /// <summary>The nodes hidden in the editor when the graph was last laid out.</summary>
      protected TSDList mHiddenNodesAtLastLayout;

      /// <summary>
      /// When set, the host of a mapped virtual machine joins the map (with the host to virtual
      /// machine connection) even when it is not among the objects added.
      /// </summary>
      protected bool mAllowedToAddHosts = true;

      private bool mEditorReady;
      private Exception mEditorError;
      private Label mTitleLabel;
      private Label mUnavailableLabel;
      private object mVMPicture;
      private object mHostPicture;
      private object mDatastorePicture;
      private object mNetworkPicture;

      #endregion

      #region Constructor

      public InventoryMapView()
      {
         mTitleLabel = new Label();
         mTitleLabel.Dock = DockStyle.Top;
         mTitleLabel.BackColor = Color.White;
         mTitleLabel.Font = new Font(Font, FontStyle.Bold);
         mTitleLabel.Name = "mTitleLabel";
         mTitleLabel.Height = 20;
         Controls.Add(mTitleLabel);

         mSoldeTroWindow = new AxTSUnicodeGraphEditorControl();
         mSoldeTroWindow.Name = "mSoldeTroWindow";
         mSoldeTroWindow.Dock = DockStyle.Fill;
         BackColor = Color.White;
      }

      #endregion

      #region Properties

      /// <summary>True once the graph editor has made its window and draws the map.</summary>
      public bool EditorReady
      {
         get { return mEditorReady; }
      }

      /// <summary>Why the graph editor could not make its window, or null.</summary>
      public Exception EditorError
      {
         get { return mEditorError; }
      }

      #endregion

      #region Editor

      /// <summary>
      /// The editor makes its window with the view's; it joins the view only once its window is
      /// made, so a system without the editor keeps the view (and its node sets) without it.
      /// </summary>
      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);
         mTitleLabel.Text = mTitle;
         if (!mEditorReady && mEditorError == null)
         {
            try
            {
               mSoldeTroWindow.CreateControl();
               Controls.Add(mSoldeTroWindow);
               mSoldeTroWindow.BringToFront();
               mEditorReady = true;
               DrawGraph();
            }
            catch (Exception ex)
            {
               mEditorError = ex;
               Log.Trace(ex);
               mUnavailableLabel = new Label();
               mUnavailableLabel.Name = "mUnavailableLabel";
               mUnavailableLabel.Dock = DockStyle.Fill;
               mUnavailableLabel.TextAlign = ContentAlignment.MiddleCenter;
               Controls.Add(mUnavailableLabel);
               mUnavailableLabel.BringToFront();
               UpdateUnavailableText();
            }
         }
      }

      /// <summary>Where the editor can't draw, the view says so and how large the map is.</summary>
      private void UpdateUnavailableText()
      {
         if (mUnavailableLabel == null)
         {
            return;
         }
         int edges = 0;
         List<GraphNode> nodes = AllNodes();
         foreach (GraphNode node in nodes)
         {
            edges += node.ChildNodes.Count;
         }
         mUnavailableLabel.Text = string.Format(Resource.GetString("Maps.InventoryMapView.EditorUnavailable"),
                                                mEditorError.Message, nodes.Count, edges);
      }

      private object Picture(string name)
      {
         return PictureDispatchRetriever.GetPictureDispatchInterface(Resource.GetImage(name));
      }

      /// <summary>Makes the editor's node of a graph node: its picture, its label and its tooltip.</summary>
      private void DrawNode(GraphNode node)
      {
         if (mVMPicture == null)
         {
            mVMPicture = Picture("icons/vm");
            mHostPicture = Picture("icons/host");
            mDatastorePicture = Picture("icons/datastore");
            mNetworkPicture = Picture("icons/network");
         }
         object picture = node.mObjectType == GraphNode.ObjectType.VM ? mVMPicture
            : node.mObjectType == GraphNode.ObjectType.Host ? mHostPicture
            : node.mObjectType == GraphNode.ObjectType.Datastore ? mDatastorePicture
            : mNetworkPicture;

         TSNode tsNode = (TSNode)mSoldeTroWindow.graph.addNode();
         TSEPictureTextView view = (TSEPictureTextView)mSoldeTroWindow.factory.newNodeView("TSEPictureTextView");
         view.loadPictureFromDispatch(picture, -1, mSoldeTroWindow.factory);
         view.resizable = true;
         view.preserveAspectRatio = false;
         tsNode.attachView(view, true);
         tsNode.width = OFFICIAL_NODE_SIZE;
         tsNode.height = OFFICIAL_NODE_SIZE;
         tsNode.addLabel(node.mLabelName);
         tsNode.toolTipText = node.mFullNodeName;
         node.SoldeTroNode = tsNode;
         node.owner = mSoldeTroWindow.graph;
      }

      /// <summary>Draws every node and edge the map holds that the editor does not have yet.</summary>
      private void DrawGraph()
      {
         if (!mEditorReady)
         {
            return;
         }
         foreach (GraphNode node in AllNodes())
         {
            if (node.SoldeTroNode == null)
            {
               DrawNode(node);
            }
         }
         foreach (GraphNode node in AllNodes())
         {
            foreach (GraphNode target in node.ChildNodes)
            {
               if (mSoldeTroWindow.graph.incidentEdge(node.SoldeTroNode, target.SoldeTroNode, true) == null)
               {
                  mSoldeTroWindow.graph.addEdge(node.SoldeTroNode, target.SoldeTroNode);
               }
            }
         }
      }

      #endregion

      #region Nodes and edges

      private IEnumerable<NodeDictionary> Dictionaries()
      {
         yield return mVMDictionary;
         yield return mHostDictionary;
         yield return mDatastoreDictionary;
         yield return mNetworkDictionary;
      }

      private List<GraphNode> AllNodes()
      {
         List<GraphNode> nodes = new List<GraphNode>();
         foreach (NodeDictionary dictionary in Dictionaries())
         {
            foreach (GraphNode node in dictionary.Values)
            {
               nodes.Add(node);
            }
         }
         return nodes;
      }

      private NodeDictionary DictionaryFor(ManagedObject mo)
      {
         if (mo is VirtualMachine) return mVMDictionary;
         if (mo is HostSystem) return mHostDictionary;
         if (mo is Datastore) return mDatastoreDictionary;
         if (mo is Network) return mNetworkDictionary;
         return null;
      }

      /// <summary>The node of an object on the map, or null.</summary>
      public GraphNode GetGraphNode(ManagedObject mo)
      {
         NodeDictionary dictionary = mo == null ? null : DictionaryFor(mo);
         return dictionary == null ? null : dictionary[mo];
      }

      /// <summary>Joins two nodes once; the editor draws the edge when it is there.</summary>
      protected void AddEdge(GraphNode from, GraphNode to)
      {
         if (from == null || to == null || from == to || from.ChildNodes.Contains(to) || to.ChildNodes.Contains(from))
         {
            return;
         }
         from.ChildNodes.Add(to);
         if (mEditorReady && from.SoldeTroNode != null && to.SoldeTroNode != null)
         {
            mSoldeTroWindow.graph.addEdge(from.SoldeTroNode, to.SoldeTroNode);
         }
      }

      /// <summary>
      /// Whether an object of the kind has a place on the map: virtual machines, hosts, datastores
      /// and networks that one of the map's connections (or its show-all choices) reaches.
      /// </summary>
      protected virtual bool ValidateMo(ManagedObject mo)
      {
         ConnectionType c = mCustomConnections;
         if (c == null)
         {
            return false;
         }
         if (mo is VirtualMachine)
         {
            return c.ShowAllVMs || c.HostToVM || c.VMtoDatastore || c.VMtoNetwork;
         }
         if (mo is HostSystem)
         {
            return c.ShowAllHosts || c.HostToVM || c.HostToDatastore || c.HostToNetwork;
         }
         if (mo is Datastore)
         {
            return c.HostToDatastore || c.VMtoDatastore;
         }
         if (mo is Network)
         {
            return c.HostToNetwork || c.VMtoNetwork;
         }
         return false;
      }

      private GraphNode AddNode(ManagedObject mo, MapEntityInfo info)
      {
         NodeDictionary dictionary = DictionaryFor(mo);
         GraphNode node = dictionary[mo];
         if (node == null)
         {
            node = new GraphNode(null);
            node.mManagedObject = mo;
            node.mDictionaryKey = mo.Suid;
            node.mObjectType = mo is VirtualMachine ? GraphNode.ObjectType.VM
               : mo is HostSystem ? GraphNode.ObjectType.Host
               : mo is Datastore ? GraphNode.ObjectType.Datastore
               : GraphNode.ObjectType.Network;
            node.mIndex = dictionary.Count;
            dictionary.Add(mo, node);
         }
         string name = info != null && info.Name != null ? info.Name
            : VIService != null ? VIService.Inventory.GetName(mo as ManagedEntity) : mo.Id;
         node.mFullNodeName = name;
         node.mLabelName = name;
         if (info != null)
         {
            node.Datastores = info.Datastores;
            node.Networks = info.Networks;
            node.Hosts = info.Hosts;
            node.VMs = info.VMs;
         }
         return node;
      }

      /// <summary>The host a mapped virtual machine runs on, from the inventory.</summary>
      private HostSystem HostOf(VirtualMachine vm)
      {
         if (VIService == null || VIService.Inventory == null)
         {
            return null;
         }
         VirtualMachineNode vmNode = VIService.Inventory.GetNode(vm) as VirtualMachineNode;
         return vmNode == null ? null : vmNode.Host;
      }

      /// <summary>
      /// Puts the objects the map lets in on it and joins them as its connections say, then lays
      /// the map out (PostLayoutOperations). An object already on the map takes the new info.
      /// </summary>
      public void AddNodes(Dictionary<ManagedObject, MapEntityInfo> mapEntities)
      {
         if (mapEntities == null)
         {
            return;
         }
         foreach (KeyValuePair<ManagedObject, MapEntityInfo> entry in mapEntities)
         {
            if (ValidateMo(entry.Key))
            {
               AddNode(entry.Key, entry.Value);
            }
         }

         ConnectionType c = mCustomConnections;
         if (c != null)
         {
            // A machine's host joins the map with it where hosts may be added.
            if (c.HostToVM && mAllowedToAddHosts)
            {
               foreach (GraphNode vmNode in new ArrayList(mVMDictionary.Values))
               {
                  HostSystem host = HostOf((VirtualMachine)vmNode.mManagedObject);
                  if (host != null && mHostDictionary[host] == null && ValidateMo(host))
                  {
                     MapEntityInfo hostInfo;
                     mapEntities.TryGetValue(host, out hostInfo);
                     AddNode(host, hostInfo);
                  }
               }
            }
            foreach (GraphNode node in AllNodes())
            {
               if (node.mObjectType == GraphNode.ObjectType.VM)
               {
                  if (c.HostToVM)
                  {
                     AddEdge(GetGraphNode(HostOf((VirtualMachine)node.mManagedObject)), node);
                  }
                  if (c.VMtoDatastore)
                  {
                     AddEdges(node, node.Datastores);
                  }
                  if (c.VMtoNetwork)
                  {
                     AddEdges(node, node.Networks);
                  }
               }
               else if (node.mObjectType == GraphNode.ObjectType.Host)
               {
                  if (c.HostToVM)
                  {
                     AddEdges(node, node.VMs);
                  }
                  if (c.HostToDatastore)
                  {
                     AddEdges(node, node.Datastores);
                  }
                  if (c.HostToNetwork)
                  {
                     AddEdges(node, node.Networks);
                  }
               }
            }
         }

         DrawGraph();
         UpdateUnavailableText();
         PostLayoutOperations();
      }

      private void AddEdges(GraphNode from, ArrayObject targets)
      {
         if (targets == null)
         {
            return;
         }
         foreach (object target in targets)
         {
            AddEdge(from, GetGraphNode(target as ManagedObject));
         }
      }

      /// <summary>Takes the objects and their edges off the map and lays it out again.</summary>
      public void RemoveNodes(Dictionary<ManagedObject, MapEntityInfo> mapEntities)
      {
         if (mapEntities == null)
         {
            return;
         }
         foreach (ManagedObject mo in mapEntities.Keys)
         {
            GraphNode node = GetGraphNode(mo);
            if (node == null)
            {
               continue;
            }
            foreach (GraphNode other in AllNodes())
            {
               other.ChildNodes.Remove(node);
            }
            DictionaryFor(mo).Remove(mo);
            if (mEditorReady && node.SoldeTroNode != null)
            {
               mSoldeTroWindow.graph.removeNode(node.SoldeTroNode);
            }
         }
         UpdateUnavailableText();
         PostLayoutOperations();
      }

      /// <summary>Empties the map.</summary>
      public virtual void ClearGraph()
      {
         foreach (NodeDictionary dictionary in Dictionaries())
         {
            dictionary.Clear();
         }
         if (mEditorReady)
         {
            mSoldeTroWindow.graph.emptyTopology();
            mSoldeTroWindow.invalidate();
         }
         UpdateUnavailableText();
      }

      #endregion

      #region Layout

      /// <summary>What a map does once its nodes are placed; the plain maps lay the graph out.</summary>
      protected virtual void PostLayoutOperations()
      {
         LayoutGraph();
      }

      /// <summary>Lays the graph out top to bottom and fits it in the window.</summary>
      public virtual void LayoutGraph()
      {
         if (!mEditorReady)
         {
            return;
         }
         try
         {
            mHiddenNodesAtLastLayout = mSoldeTroWindow.factory.newNodeList();
            if (mSoldeTroWindow.graph.hasHiddenNodes())
            {
               foreach (TSDNode node in mSoldeTroWindow.graph.hideGraph.nodeList)
               {
                  mHiddenNodesAtLastLayout.append(node, false);
               }
            }
            mSoldeTroWindow.mainDisplayGraph.hTailor.constantNodeSpacing = DEFAULT_NODE_SPACING;
            mSoldeTroWindow.mainDisplayGraph.layout(TSLayoutStyle.TS_HIERARCHICAL_LAYOUT, false);
            CalculateZoomMinimum();
            mSoldeTroWindow.fitInWindow();
            mSoldeTroWindow.graphManager.invalidate();
         }
         catch (Exception e)
         {
            Log.Trace(e);
         }
      }

      /// <summary>
      /// The user can zoom out only until the whole graph fits the window (or, for a graph that
      /// fits at full size, not below full size).
      /// </summary>
      protected void CalculateZoomMinimum()
      {
         if (!mEditorReady)
         {
            return;
         }
         TSRect bounds = mSoldeTroWindow.mainDisplayGraph.getBoundingRect();
         double fit = 1.0;
         if (bounds.width > 0 && bounds.height > 0)
         {
            fit = Math.Min((double)mSoldeTroWindow.ClientSize.Width / bounds.width,
                           (double)mSoldeTroWindow.ClientSize.Height / bounds.height);
         }
         mSoldeTroWindow.displayPreferences.minZoomLevel = Math.Max(LOWEST_ZOOM, Math.Min(fit, 1.0));
      }

      #endregion

      #region Print and export

      /// <summary>Prints the map through the system's print dialog.</summary>
      public void CreatePrintWindow()
      {
         if (mEditorReady)
         {
            mSoldeTroWindow.loadSystemPrintDialog();
         }
      }

      /// <summary>Saves the map as a picture (JPG or BMP) where the user chooses.</summary>
      public void CreateExportWindow()
      {
         if (mEditorReady)
         {
            mSoldeTroWindow.loadSaveAsImageDialog();
         }
      }

      #endregion

      protected override void Dispose(bool disposing)
      {
         if (disposing && mSoldeTroWindow != null && !mEditorReady)
         {
            // Not among the controls, so not disposed with them.
            mSoldeTroWindow.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
