/*
 * Hosts one machine's console and toolbar in a resizable window, pointing both at the machine in
 * OnLoad. Setting the connection passes it to the console view and subscribes to the machine's
 * inventory node, whose changes retitle the window. Dispose finds that node again through the
 * connection to unsubscribe, then detaches the toolbar and view from the machine.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClient.Common.Localization;
using VpxClient.Toolbars;

namespace VpxClient.Common.Controls
{
   /// <summary>
   /// The console of one virtual machine in a window of its own: the machine's toolbar (without
   /// its open-console button) above the console view. The window is titled with the machine's
   /// name and keeps it while the machine is renamed.
   /// </summary>
   public class FormConsole : Form
   {
      #region Fields

      private Vmomi.VirtualMachine mVirtualMachine;
      private VmomiSupport.VcService mService;
      private VirtualMachineToolbar mToolbar;
      private ConsoleView mConsoleView;

      #endregion

      public FormConsole(Vmomi.VirtualMachine vm)
      {
         mVirtualMachine = vm;
         // The machine is stored before the title is built, because UpdateTitle reads its name.
         InitializeComponent();
         UpdateTitle();
      }

      #region Properties

      /// <summary>The connection the console's machine belongs to.</summary>
      public VmomiSupport.VcService VIService
      {
         get { return mService; }
         set
         {
            mService = value;
            mConsoleView.VIService = mService;
            // Without a connection, or when the inventory has no node for the machine, the window
            // receives no title updates.
            VmomiSupport.InventoryTreeNode node = mService == null ? null : mService.Inventory.GetNode(mVirtualMachine);
            if (node != null)
            {
               node.DataChangeListeners += OnNodeDataChange;
            }
         }
      }

      public Vmomi.VirtualMachine VirtualMachine
      {
         get { return mVirtualMachine; }
      }

      #endregion

      #region Component code

      private void InitializeComponent()
      {
         this.mToolbar = new VirtualMachineToolbar();
         this.mConsoleView = new ConsoleView();
         this.SuspendLayout();
         //
         // mToolbar
         //
         this.mToolbar.Dock = DockStyle.Top;
         this.mToolbar.Name = "mToolbar";
         this.mToolbar.IsHostedInConsole = true;
         //
         // mConsoleView
         //
         this.mConsoleView.Dock = DockStyle.Fill;
         this.mConsoleView.Name = "mConsoleView";
         //
         // FormConsole
         //
         this.ClientSize = new Size(800, 640);
         this.Controls.Add(this.mConsoleView);
         this.Controls.Add(this.mToolbar);
         this.Name = "FormConsole";
         this.StartPosition = FormStartPosition.WindowsDefaultLocation;
         this.ResumeLayout(false);
      }

      #endregion

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         ManagedObjectArray objects = new ManagedObjectArray();
         objects.Append(mVirtualMachine);
         mToolbar.SetManagedObjects(objects);
         mConsoleView.SetObject(mVirtualMachine);
      }

      /// <summary>Sends Ctrl+Alt+Del to the machine in this window's console.</summary>
      public void SendCADToMKS()
      {
         mConsoleView.ConsoleSendCAD();
      }

      private void UpdateTitle()
      {
         Text = String.Format(Resource.GetString("Common.Controls.FormConsole.Title"), mVirtualMachine.GetName());
      }

      private void OnNodeDataChange(VmomiSupport.InventoryTreeNode node)
      {
         // Ignores notifications that arrive once the window has been disposed.
         if (!IsDisposed)
         {
            UpdateTitle();
         }
      }

      protected override void Dispose(bool disposing)
      {
         // Unsubscribing needs the connection to find the node again, as the setter did.
         if (disposing && mService != null)
         {
            VmomiSupport.InventoryTreeNode node = mService.Inventory.GetNode(mVirtualMachine);
            if (node != null)
            {
               node.DataChangeListeners -= OnNodeDataChange;
            }
            mToolbar.SetManagedObjects(null);
            mConsoleView.SetObject(null);
         }
         base.Dispose(disposing);
      }
   }
}
