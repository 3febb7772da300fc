/*
 * Holds display data on top of ItemInfo: resource configuration, runtime info, status, power and
 * connection state, a pending question, a template flag and a share multiplier. Each property only
 * reads or writes its own backing field, so callers may set them in any order, and nothing is
 * derived or checked.
 */
using System.Windows.Forms;
using EvteTo.CustomControls;

using vim = Vmomi;

namespace VpxClient {
	public class ResourcePoolItemInfo : ItemInfo {
		#region Fields

		private vim.ResourceConfigSpec mResourceConfigSpec;
		private vim.ResourcePool.RuntimeInfo mRuntimeInfo;
		private vim.ManagedEntity.Status mStatus;
		private vim.VirtualMachine.PowerState mPowerState;
		private vim.VirtualMachine.ConnectionState mConnectionState;
		private vim.Vm.QuestionInfo mQuestion;
		private bool mIsTemplate;
		/// <summary>
		/// Starts at -1, not 0, so a multiplier that was never assigned reads back as -1.
		/// </summary>
		private int mVmShareMultiplier = -1;

		#endregion

		#region Constructor

		/// <summary>
		/// Sets nothing, so reference fields stay null and the other fields keep their default
		/// values until they are set.
		/// </summary>
		public ResourcePoolItemInfo() {
		}

		#endregion

		#region Properties

		public vim.ResourceConfigSpec ResourceConfigSpec {
			get { return this.mResourceConfigSpec; }
			set { this.mResourceConfigSpec = value; }
		}

		public vim.ResourcePool.RuntimeInfo RuntimeInfo {
			get { return this.mRuntimeInfo; }
			set { this.mRuntimeInfo = value; }
		}
		
		public vim.ManagedEntity.Status Status {
			get { return this.mStatus; }
			set { this.mStatus = value; }
		}

		public vim.VirtualMachine.PowerState PowerState {
			get { return this.mPowerState; }
			set { this.mPowerState = value; }
		}

		public vim.VirtualMachine.ConnectionState ConnectionState {
			get { return this.mConnectionState; }
			set { this.mConnectionState = value; }
		}

		public vim.Vm.QuestionInfo Question {
			get { return this.mQuestion; }
			set { this.mQuestion = value; }
		}

		public bool IsTemplate {
			get { return this.mIsTemplate; }
			set { this.mIsTemplate = value; }
		}

		public int VmShareMultiplier {
			get { return this.mVmShareMultiplier; }
			set { this.mVmShareMultiplier = value; }
		}

		#endregion
	}
}
