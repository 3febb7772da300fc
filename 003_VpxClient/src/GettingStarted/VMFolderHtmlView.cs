/*
 * Shows the virtual machine folder getting-started page and turns its links into commands. The
 * page is loaded from the constructor. Navigations whose URL host is "close", "new_folder" or
 * "new_vm_scratch" are cancelled and used to close the tab, create a folder, or start a new VM
 * under the current managed object. Other navigations go through normally, after
 * LaunchTutorialLegacy has had a chance to take them.
 */
using Vmomi;
using UiCommands = VpxClient.Common.UiCommands;
using VpxClient.Common.Util;
using System.Windows.Forms;

namespace VpxClient.GettingStarted
{
   /// <summary>
   /// Summary description for VMFolderHtmlView.
   /// </summary>
   public class VMFolderHtmlView : HtmlViewBase
   {
      private System.ComponentModel.IContainer components;

      public VMFolderHtmlView()
      {
         InitializeComponent();

         LoadHtml();
      }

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
         else if (e.Url.Host.Equals("new_folder"))
         {
            e.Cancel = true;
            UiCommands.Folder.CreateFolder(ManagedObject as Folder);
         }
         else if (e.Url.Host.Equals("new_vm_scratch"))
         {
            e.Cancel = true;
            // The direct cast throws if the managed object is not a ManagedEntity, where the
            // folder command's "as" gives null.
            UiCommands.VirtualMachine.NewVM((ManagedEntity)ManagedObject);
         }
      }

      protected override void LoadHtml()
      {
         NavigateTo("Getting_Started\\gs_what_is_folder_vm.html");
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
