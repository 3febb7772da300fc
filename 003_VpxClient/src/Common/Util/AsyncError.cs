using System;
using VirtualInfrastructure;
using VirtualInfrastructure.Exceptions;
using VmomiSupport;
using VirtualInfrastructure.Utils;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using MetaTypes = VmomiSupport.MetaTypes;
using Vmomi;

namespace VpxClient.Common.Util
{
	/// <summary>
	/// Handles Asynchronous errors by displaying error messages and leveraging
	/// other handlers.
	/// </summary>
	public class AsyncError
	{
		/// <summary>
		/// Shows a dialog for a failed background call. The caption names the target entity when
		/// the inventory knows it.
		/// </summary>
		public static void Handler (VirtualInfrastructure.MethodInvocation method)
		{
			if (method.Error == null)
				return;

			string name = Globals.Vmomi.Service.Inventory.GetName(method.Target);
			if (name != null)
			{
				string caption = ErrorCaption(name, method);

				// check for insufficient licenses to power on
				if (((object)method.Error) is Vmomi.Fault.NotEnoughLicenses && method.MethodName == MetaTypes.Vmomi.VirtualMachine.PowerOn)
				{
					string msg = Resource.GetString("Error.VirtualMachine.PowerOnNotEnoughLicenses");
					Dialogs.ShowError(msg, caption);
				}
				else
				{
					Dialogs.ShowException(method.Error, caption);
				}
			}
			else
			{
				Dialogs.ShowException(method.Error);
			}
		}

		/// <summary>
		/// Like Handler, but only writes the fault to the trace log without showing any dialog.
		/// </summary>
		public static void SilentHandler(VirtualInfrastructure.MethodInvocation method)
		{
			if (method.Error == null)
				return;
      
			VmomiSupport.InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(method.Target);
			if (node != null)
			{
				String name = node.Name;
				string caption = ErrorCaption(node.Name, method);
				Log.Trace(method.Error, caption);
			}
			else
			{
				Log.Trace(method.Error);
			}
		}


    public static void DatastoreErrorHandler (VirtualInfrastructure.MethodInvocation method)
    {
      if (method.Error == null)
        return;

      // A duplicate name shows the server's own message, and an invalid argument is reported as a
      // bad path.
      if (((object)method.Error) is Vmomi.Fault.DuplicateName) 
      {
        Dialogs.ShowError(method.Error.Message, Resource.GetString("Common.Util.Error"));
      }
      else if (((object)method.Error) is Vmomi.Fault.InvalidArgument) 
      {
        Dialogs.ShowError(Resource.GetString("Util.AsyncError.InvalidPath"), Resource.GetString("Common.Util.Error"));
      }
      else
      {
        Dialogs.ShowException(method.Error);
      }
    }

		private static string ErrorCaption(string entityName, VirtualInfrastructure.MethodInvocation method)
		{
			// Looks up a caption per target type and action, e.g. "Error.VirtualMachine.PowerOn".
			string keyName = string.Format("Error.{0}.{1}",  method.Target.GetType().Name, method.ActionName);
			string info = Resource.GetString(keyName);
      
			// A value wrapped in "XXX", or the key itself, is treated as a key with no entry, so the
			// generic "AsyncError" caption is used.
			if (info == keyName || (info.StartsWith("XXX") && info.EndsWith("XXX")))
			{
				info = Resource.GetString("AsyncError");
			}
			return string.Format(info, entityName);

		}

		public static void OnUpdatesMgrError(Exception e)
		{
			// A NoPermission fault on the PropertyCollector that is not a NotAuthenticated fault
			// ends the application once the user closes the message.
			if ((e is Vmomi.Fault.NoPermission) && !(e is Vmomi.Fault.NotAuthenticated) &&
				((Vmomi.Fault.NoPermission)e).Object is Vmomi.Core.PropertyCollector)
			{
				/*
				 * In case Notifications from Update Manager appear as PropertyCollector invocation's errors - it means that we logged in
				 *  as admin, during admin session logged on another user(an operator, but probably to the same server) and then
				 *  logged-off. 
				 * There is no other way but exit, because session admin's will be broken
				 */
				Dialogs.ShowError(Resource.GetString("Common.Util.AsyncErrorNoPrivsLeft"), 
					Resource.GetString("Common.Util.AsyncErrorTerminateSession"));
				Globals.TheApp.Close();
			}
			else
			{
				Dialogs.ShowException(e);
			}
		}

        /// <summary>
        /// Simply exposes the base version
        /// </summary>
        public static FilterCreationHandler FilterCreationHandler = VpxClientCommon.Util.AsyncError.FilterCreationHandler;
	}
}
