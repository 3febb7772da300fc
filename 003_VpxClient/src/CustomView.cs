using System;
using System.Collections.Generic;
using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClient.PluginManager;
using Vim = VirtualInfrastructure;
using VimClient = VpxClientCommon;
using VimUtil = VpxClientCommon.Util.Inventory;

namespace VpxClient
{
   public class CustomView : VimClient.ViewData
   {
      // Common implementation
      private ViewImpl mViewExtension;

      // Default constructor
      public CustomView()
      : base()
      {
      }

      // Constructor with extension
      public CustomView(object v)
      : base()
      {
         // Navigate's plug-in view search reads mViewExtension, and only this constructor sets it.
         // The cast throws if v is not a ViewImpl.
         mViewExtension = (ViewImpl)v;
      }

      /// <summary>
      /// The underlying extension instance.
      /// </summary>
      public Object ViewExtension {
         get {
            return mViewExtension;
         }
      }

      /**
      * A new view has been activated (tab)
      */
      public override void AfterViewActivated()
      {
         // The admin property view is told about the new tab before the base class handles
         // activation.
         if (this.Parent is VpxClient.Admin.AdminPropView) {
            ((VpxClient.Admin.AdminPropView)this.Parent).NewViewActivated();
         }
         base.AfterViewActivated();
      }

      /**
       * Navigates to the specified object
       * @param moref: Managed Object reference in string format
       */
      public void NavigateTo(string moref)
      {
         VpxDebug.Assert(moref != "", "empty moref returned");

         // Null when the moref does not resolve. In that case nothing happens.
         Vim.ManagedObject mo = Globals.Vmomi.Service.ManagedObjectIdentifiedBy[moref];
         if (mo != null) {
            Globals.TheApp.NavigateTo(mo);
         }
      }

      /**
       * Navigates to the specified object's specified view in Client
       * @param moref    : Managed Object reference in string format
       * @param viewName : View name by ID (ex: "Summary") or user 
       *                   selectable name (ex: "Virtual Machines")
       */
      public void Navigate(string moref, string viewName)
      {
         Navigate(moref, viewName, null);
      }

      public void NavigateWithContext(string moref, string viewName, string additionalContext)
      {
         Navigate(moref, viewName, additionalContext);
      }

      private void Navigate(string moref, string viewName, string additionalContext)
      {
         VpxDebug.Assert(moref != "", "empty moref returned");

         Vim.ManagedObject mo = Globals.Vmomi.Service.ManagedObjectIdentifiedBy[moref];

         if (mo != null) { // valid reference
            // first, obtain view ID for the specified view
            int viewId = -1;
            bool found = false;
            try {
               // The parse ignores case, so "summary" matches. Enum.Parse also accepts numeric
               // strings. Any failure, including a null name, falls through to the plug-in search
               // below.
               viewId = (int) Enum.Parse(typeof(ViewID), viewName, true);
               found = true;
            } catch {
            }

            // if the specified view is not a view ID, try to search the available
            // plug-in views
            if (!found) {
               string moType = GetMOType(mo);
               foreach (ViewImpl parent in mViewExtension.VIApp.Views.Values) {
                  string s = parent.Type.ToString();
                  // Plug-in view types look like "Inventory.Template". Removing the prefix leaves
                  // "Template", which is compared with GetMOType's result.
                  if (s.Contains("Inventory")) {
                     s = s.Remove(0, "Inventory.".Length);
                     if (s == moType) {
                        foreach (ViewImpl sub in parent.SubViews) {
                           if (sub.Name == viewName) {
                              viewId = sub.Id;
                              // An empty or null context leaves any context set earlier on the sub
                              // view in place.
                              if (additionalContext != null && additionalContext.Length > 0)
                              {
                                 sub.AdditionalContext = additionalContext;
                              }
                              found = true;
                              break;
                           }
                        }
                     }
                     // Only the first matching plug-in view is used.
                     if (found) {
                        break;
                     }
                  }
               }
            }

            // After finding the specified view ID, switch to the view
            if (found) {
               // Returning here skips the plain object navigation below.
               Globals.TheApp.NavigateTo(mo, (ViewID)viewId);
               return;
            }

            // at least, navigate to this object
            Globals.TheApp.NavigateTo(mo);
         }
      }

      /**
       * Obtains the specified MO's type in a string format
       */
      private string GetMOType(Vim.ManagedObject mo)
      {
         VimUtil.Types moType = VimUtil.GetType(mo, Globals.Vmomi.Service.Inventory);
         if (moType == VimUtil.Types.Vm) {
            try {
               // Templates are VirtualMachineNodes with IsTemplate set. If the cast or lookup
               // fails, the error is logged and the type stays Vm.
               VmomiSupport.VirtualMachineNode vmNode = (VmomiSupport.VirtualMachineNode)Globals.Vmomi.Service.Inventory.GetNode(mo);
               if (vmNode.IsTemplate) {
                  moType = VimUtil.Types.Template;
               }
            } catch (Exception e) {
               this.Log.Trace(e);
               // ignore all exceptions,  simply return vm type
            }
         }

         // The enum name must match the suffix of a plug-in view's Type string.
         return moType.ToString();
      }
   }
}
