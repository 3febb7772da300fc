/*
 * Shows the folder getting-started page and turns its links into folder commands. The page is
 * loaded once, from the constructor. Each navigation first goes to LaunchTutorialLegacy. After
 * that, the URL host is read as a command name: "close", "new_folder" or "add_host". Those
 * navigations are cancelled and run against the current managed object cast as a Folder, which is
 * null when it is not one.
 */
using System;
using Vmomi;
using UiCommands = VpxClient.Common.UiCommands;
using VpxClient.Common.Util;
using System.Windows.Forms;

namespace VpxClient.GettingStarted
{
   /// <summary>
   /// Summary description for FolderHtmlView.
   /// </summary>
   public class FolderHtmlView : HtmlViewBase
   {
      private System.ComponentModel.IContainer components;

      public FolderHtmlView()
      {
         InitializeComponent();
         LoadHtml();
      }

      /// <summary>
      /// A true result from LaunchTutorialLegacy means the tutorial took the navigation, so no
      /// command host is checked. Any other host name falls through and the browser navigates
      /// normally.
      /// </summary>
      protected override void mHtmlView_Navigating(WebBrowserNavigatingEventArgs e)
      {
         if (LaunchTutorialLegacy(e))
         {
            return;
         }
         if (e.Url.Host.Equals("close"))
         {
            // Cancelling keeps the browser on the current page, since the URL only names a
            // command.
            e.Cancel = true;
            CloseTab();
         }
         else if (e.Url.Host.Equals("new_folder"))
         {
            e.Cancel = true;
            UiCommands.Folder.CreateFolder(ManagedObject as Folder);
         }
         else if (e.Url.Host.Equals("add_host"))
         {
            e.Cancel = true;
            UiCommands.Folder.AddHost(ManagedObject as Folder);
         }
      }

      protected override void LoadHtml()
      {
         NavigateTo("Getting_Started\\gs_what_is_folder.html");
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
