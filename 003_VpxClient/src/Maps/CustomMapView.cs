/*
 * Builds a custom inventory map from a caller-supplied set of entities, keeping only objects whose
 * kind matches the connection flags chosen for the map. CreateInventoryGraph stores those flags
 * and then adds the nodes, and ValidateMo checks each object against the stored flags.
 */
namespace VpxClient.Maps {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Text;
    using System.Drawing.Drawing2D;
    using VpxClient.Common.Localization;

    public class CustomMapView : InventoryMapView {

        public CustomMapView() : base() {
            mTitle = Resource.GetString("Maps.CustomMapView.CustomMap");
            // All seven flags start off, so ValidateMo rejects every object until
            // CreateInventoryGraph supplies real flags.
            mCustomConnections = new ConnectionType(false, false, false, false, false, false, false);
        }

        public void CreateInventoryGraph(Dictionary<VirtualInfrastructure.ManagedObject, MapEntityInfo> mapEntities, ConnectionType customConnections) {
            // Each call rebuilds from scratch; a null entity set leaves the graph empty and the
            // flags null.
            this.ClearGraph();
            if (mCustomConnections != null) {
                mCustomConnections = null;
            }
            if (mapEntities == null) {
                return;
            }
            // The flags are stored before AddNodes runs, so nodes are added under the new flags.
            mCustomConnections = customConnections;
            mAllowedToAddHosts = false;
            this.AddNodes(mapEntities);
        }

        protected override bool ValidateMo(VirtualInfrastructure.ManagedObject mo) {
            // A standalone ComputeResource passes this test, but no branch below returns true for
            // it, so it ends up false.
            if ((mo is Vmomi.VirtualMachine) || (mo is Vmomi.HostSystem) || (mo is Vmomi.Datastore) || (mo is Vmomi.Network) || ((mo is Vmomi.ComputeResource) && !(mo is Vmomi.ClusterComputeResource))) {
                if (mo is Vmomi.VirtualMachine) {
                    if (mCustomConnections.ShowAllVMs || mCustomConnections.HostToVM || mCustomConnections.VMtoDatastore || mCustomConnections.VMtoNetwork) {
                        return true;
                    }
                }

                if (mo is Vmomi.HostSystem) {
                    if (mCustomConnections.ShowAllHosts || mCustomConnections.HostToVM || mCustomConnections.HostToDatastore || mCustomConnections.HostToNetwork) {
                        return true;
                    }
                }

                // Example: with only VMtoDatastore set, datastores and virtual machines pass but
                // hosts and networks do not.
                if (mo is Vmomi.Datastore) {
                    if (mCustomConnections.HostToDatastore || mCustomConnections.VMtoDatastore) {
                        return true;
                    }
                }

                if (mo is Vmomi.Network) {
                    if (mCustomConnections.HostToNetwork || mCustomConnections.VMtoNetwork) {
                        return true;
                    }
                }

                return false;
            }
            return false;
        }
     }
}
