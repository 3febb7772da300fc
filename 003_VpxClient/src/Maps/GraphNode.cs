using System.Collections;
using SoldeTro;
using VirtualInfrastructure;
using Vmomi;

namespace VpxClient.Maps
{
	/// <summary>
	/// Pairs one SoldeTro node with the inventory object it stands for. The child list is created
	/// in the constructor and is never replaced, only read through ChildNodes.
	/// </summary>
	public class GraphNode
	{
		public enum ObjectType
		{
			VM,
			Host,
			Datastore,
			Network,
			Unknown
		}

		private TSNode mSoldeTroNode;
		private ArrayList mChildNodes;

		public string mFullNodeName;
		public string mLabelName;
		public string mNodePictureName;
		public string mNodeCircleName;
		public TSGraph owner;
		public TSDList mInfoList;
		public TSDList mVMInfoList;
		public ArrayList mSubgraphStorage;
		public int maxSize;
		public int mIndex;
		public int mMaxHeight;
		public ObjectType mObjectType;
		public ManagedObject mManagedObject;
		public string mDictionaryKey;
		public TSDList mMyInList;
		public TSDList mMyOutList;

		public ArrayObject Datastores;
		public ArrayObject Networks;
		public HostSystemArray Hosts;
		public VirtualMachineArray VMs;

		public GraphNode(TSNode tsNode)
		{
			mChildNodes = new ArrayList();
			mSoldeTroNode = tsNode;
			// Starts at -1 rather than 0, so an index that was never assigned is not mistaken for
			// the first slot.
			mIndex = -1;
		}

		public TSNode SoldeTroNode
		{
			get { return mSoldeTroNode; }
			set { mSoldeTroNode = value; }
		}

		public ArrayList ChildNodes
		{
			get { return mChildNodes; }
		}
	}
}
