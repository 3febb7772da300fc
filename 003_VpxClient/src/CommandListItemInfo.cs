/*
 * Pairs a method name with the privilege IDs it needs, along with a settable managed object. The
 * single-privilege constructor wraps its one ID in a new list. TemplateItemInfo only forwards to
 * the base constructors and adds nothing.
 */
using System.Collections;

using Vmomi;
using VirtualInfrastructure;

namespace VpxClient
{
	public class CommandListItemInfo
	{
		private MethodName mMethod;
		private ArrayList mPrivIds;
		public VirtualInfrastructure.ManagedObject Entity;

		public CommandListItemInfo(MethodName m, VmomiSupport.PrivilegeId p)
		{
			mMethod = m;
			mPrivIds = new ArrayList();
			mPrivIds.Add(p);
		}

		public CommandListItemInfo(MethodName m, ArrayList privs)
		{
			mMethod = m;
			// The caller's list is stored by reference, so later changes to it show through
			// Privilege.
			mPrivIds = privs;
		}

		public MethodName Method
		{
			get
			{
				return mMethod;
			}
		}

		public ArrayList Privilege
		{
			get
			{
				return mPrivIds;
			}
		}
	}

	internal class TemplateItemInfo : CommandListItemInfo
	{
		public TemplateItemInfo(MethodName m, VmomiSupport.PrivilegeId p) : base(m, p)
		{
		}

		public TemplateItemInfo(MethodName m, ArrayList privs) : base(m, privs)
		{
		}
	}

}
