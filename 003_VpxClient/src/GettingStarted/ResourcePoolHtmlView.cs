/*
 * Shows the resource pool getting-started page and turns its links into commands. Each navigation
 * first goes to LaunchTutorialLegacy, and after that the URL host names the command. The matching
 * navigations are cancelled and used to close the tab, to edit the current resource pool, to
 * create a new pool, or to create a VM under the current managed object. The page chosen depends
 * on whether the client runs against a single host.
 */
using System;
using VpxClient.Common;
using static VpxClient.Common.UiCommands;
using VpxClient.Common.Util;
using System.Windows.Forms;

namespace VpxClient.GettingStarted
{
   /// <summary>
   /// Summary description for ResourcePoolHtmlView.
   /// </summary>
   public class ResourcePoolHtmlView : HtmlViewBase
   {
      private System.ComponentModel.IContainer components;

      public ResourcePoolHtmlView()
      {
         InitializeComponent();

         LoadHtml();
      }

      /// <summary>
      /// Any host other than the four names is left to navigate normally.
      /// </summary>
      protected override void mHtmlView_Navigating(WebBrowserNavigatingEventArgs e)
      {
         if (LaunchTutorialLegacy(e))
         {
            return;
         }

         if (e.Url.Host.Equals("close"))
         {
            e.Cancel = true;
            CloseTab();
         }
         else if (e.Url.Host.Equals("edit_resource_pool"))
         {
            e.Cancel = true;
            Vmomi.ResourcePool resourcePool = ManagedObject as Vmomi.ResourcePool;
            // Editing passes the pool's current config and runtime, so the editor starts from the
            // existing settings.
            VpxClient.Common.UiCommands.ResourcePool.EditResourcePool(
               resourcePool, resourcePool.GetConfig(), resourcePool.GetRuntime());
         }
         else if (e.Url.Host.Equals("new_vm_scratch"))
         {
            e.Cancel = true;
            // Through the static using of UiCommands, this is the same NewVM command the other
            // views call.
            VirtualMachine.NewVM(ManagedObject as Vmomi.ManagedEntity);
         }
         else if (e.Url.Host.Equals("new_resource_pool"))
         {
            e.Cancel = true;
            Vmomi.ResourcePool resourcePool = ManagedObject as Vmomi.ResourcePool;
            // The same editor is called with null config and runtime, for a new pool under the
            // current one.
            VpxClient.Common.UiCommands.ResourcePool.EditResourcePool(resourcePool, null, null);
         }
      }
      protected override void LoadHtml()
      {
         // The single-host client has a page of its own.
         if (Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            NavigateTo("Getting_Started\\HostClient_gs_what_is_resourcepool.html");
         }
         else
         {
            NavigateTo("Getting_Started\\gs_what_is_resourcepool.html");
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         this.AutoScaleMode = AutoScaleMode.Font;
      }
   }
}
