/*
 * Shows the Getting Started page of a virtual machine and turns a link whose host names a command
 * into a call on the machine the view is bound to. HtmlViewBase passes each navigation of the page
 * to mHtmlView_Navigating, and tutorial links are handled before any command.
 */
using System.Windows.Forms;
using UiCommands = VpxClient.Common.UiCommands;

namespace VpxClient.GettingStarted
{
   /// <summary>
   /// Getting Started page of a virtual machine. The link host names the command: the machine is
   /// powered on, its settings are edited, its console is opened or a guest OS is installed.
   /// </summary>
   public class VMHtmlView : HtmlViewBase
   {
      private System.ComponentModel.IContainer components;

      public VMHtmlView()
      {
         InitializeComponent();
         // The browser is already made by HtmlViewBase's constructor, which runs before this one.
         LoadHtml();
      }

      protected override void mHtmlView_Navigating(WebBrowserNavigatingEventArgs e)
      {
         if (LaunchTutorialLegacy(e))
         {
            // LaunchTutorialLegacy has already cancelled the navigation and opened the tutorial in
            // the web browser.
            return;
         }
         Vmomi.VirtualMachine vm = ManagedObject as Vmomi.VirtualMachine;
         if (e.Url.Host.Equals("close"))
         {
            // Cancelling keeps the page in the tab; a host matching none of these names is left to
            // navigate.
            e.Cancel = true;
            CloseTab();
         }
         else if (e.Url.Host.Equals("power_on"))
         {
            e.Cancel = true;
            UiCommands.VirtualMachine.PowerOn(vm);
         }
         else if (e.Url.Host.Equals("edit_settings"))
         {
            e.Cancel = true;
            UiCommands.VirtualMachine.Edit(vm);
         }
         else if (e.Url.Host.Equals("open_console"))
         {
            e.Cancel = true;
            UiCommands.VirtualMachine.ShowConsoleDialog(vm);
         }
         else if (e.Url.Host.Equals("install_guest_os"))
         {
            e.Cancel = true;
            UiCommands.VirtualMachine.InstallGOS(vm);
         }
      }

      protected override void LoadHtml()
      {
         // Unlike the root folder's view, the page doesn't depend on mNewUserMode.
         NavigateTo("Getting_Started\\gs_what_is_vm.html");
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
