using System.Windows.Forms;
using UiCommands = VpxClient.Common.UiCommands;
using VpxClient.Common;

namespace VpxClient.GettingStarted
{
   /// <summary>
   /// Getting Started page of the inventory's root folder: the link host names the command, a
   /// datacenter or a folder is made under the root.
   /// </summary>
   public class RootNodeHtmlView : HtmlViewBase
   {
      private System.ComponentModel.IContainer components;

      public RootNodeHtmlView()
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
         Vmomi.Folder root = ManagedObject as Vmomi.Folder;
         if (e.Url.Host.Equals("close"))
         {
            e.Cancel = true;
            CloseTab();
         }
         else if (e.Url.Host.Equals("new_datacenter"))
         {
            e.Cancel = true;
            UiCommands.Folder.CreateDatacenter(root);
         }
         else if (e.Url.Host.Equals("new_folder"))
         {
            e.Cancel = true;
            UiCommands.Folder.CreateFolder(root);
         }
      }

      /// <summary>The new user pages lead to adding a first datacenter.</summary>
      protected override void LoadHtml()
      {
         if (mNewUserMode)
         {
            NavigateTo("Getting_Started\\gs_create_datacenter.html");
         }
         else
         {
            NavigateTo("Getting_Started\\gs_what_is_vc.html");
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
