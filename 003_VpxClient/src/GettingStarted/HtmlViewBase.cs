using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using EvteTo.CustomControls;
using VpxClient.Common;
using VpxClientCommon;
using VpxClientCommon.Util;

namespace VpxClient.GettingStarted
{
   /// <summary>
   /// Marks a public method of a Getting Started view that the page's script may call through
   /// window.external.
   /// </summary>
   [AttributeUsage(AttributeTargets.Method)]
   public class AvailableAttribute : Attribute
   {
      private bool mAvailable;

      public AvailableAttribute(bool available)
      {
         mAvailable = available;
      }

      public bool Available
      {
         get { return mAvailable; }
      }
   }

   /// <summary>
   /// The base of the Getting Started tabs: a browser that shows a page of the Getting_Started
   /// folder beside the program. A link whose host names a command is handled by the view
   /// (mHtmlView_Navigating); the page is told which of its commands are disabled
   /// (SetHTMLCommands) each time it has loaded.
   /// </summary>
   [ComVisible(true)]
   public class HtmlViewBase : ViewData
   {
      #region Types

      public delegate void OnUserModeChange();

      /// <summary>What became of a call into the page's script.</summary>
      public enum InvokeJavascriptResult
      {
         Success,
         NoDocument,
         Failed
      }

      #endregion

      #region Constants

      /// <summary>The folder of the pages, beside the program.</summary>
      private const string HTML_FOLDER = "Getting_Started";

      /// <summary>The page's script function that greys out the disabled commands.</summary>
      private const string JS_SET_DISABLED_METHODS = "setDisabledMethods";

      /// <summary>The host of a link that opens a tutorial page.</summary>
      private const string TUTORIAL_HOST = "tutorial";

      #endregion

      #region Static members

      /// <summary>
      /// Heard by every Getting Started view when the user switches between the new user pages
      /// and the overview pages.
      /// </summary>
      public static event OnUserModeChange UserModeChangeListeners;

      /// <summary>True while the new user pages are shown instead of the overview pages.</summary>
      public static bool mNewUserMode = false;

      /// <summary>The number of hosts in the inventory.</summary>
      public static int NumHosts
      {
         get
         {
            if (Globals.Vmomi.Service == null || Globals.Vmomi.Service.Inventory == null)
            {
               return 0;
            }
            return CountHosts(Globals.Vmomi.Service.Inventory.Root);
         }
      }

      private static int CountHosts(VmomiSupport.InventoryTreeNode node)
      {
         if (node == null)
         {
            return 0;
         }
         int count = node is VmomiSupport.HostSystemNode ? 1 : 0;
         foreach (VmomiSupport.InventoryTreeNode child in node.childNodes)
         {
            count += CountHosts(child);
         }
         return count;
      }

      #endregion

      #region Fields

      private System.ComponentModel.IContainer components = null;

      /// <summary>The browser the page is shown in.</summary>
      protected WebBrowser mHtmlView;

      /// <summary>
      /// Shows the page where the browser has no engine: Mono's WebBrowser (the one with the field
      /// webHost) renders nothing here, so the plain stand-in shows the page instead.
      /// </summary>
      protected PlainBrowser.PlainPageView mPageView;

      private static readonly bool sNoEngine = typeof(WebBrowserBase).GetField("webHost",
         System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) != null;

      /// <summary>The names of the page's commands that are disabled now; unused slots are null.</summary>
      protected object[] mDisabledMethods = new object[0];

      #endregion

      #region Construction

      public HtmlViewBase()
      {
         InitializeComponent();
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         if (sNoEngine)
         {
            this.mPageView = new PlainBrowser.PlainPageView();
            this.mPageView.Dock = DockStyle.Fill;
            this.mPageView.Name = "mPageView";
            this.mPageView.Navigating += new WebBrowserNavigatingEventHandler(this.OnHtmlViewNavigating);
            this.mPageView.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.OnHtmlViewDocumentCompleted);
            this.mPageView.ObjectForScripting = this;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mPageView);
            this.Name = "HtmlViewBase";
            return;
         }
         this.mHtmlView = new WebBrowser();
         this.SuspendLayout();
         //
         // mHtmlView
         //
         this.mHtmlView.Dock = DockStyle.Fill;
         this.mHtmlView.AllowWebBrowserDrop = false;
         this.mHtmlView.IsWebBrowserContextMenuEnabled = false;
         this.mHtmlView.WebBrowserShortcutsEnabled = false;
         this.mHtmlView.ScriptErrorsSuppressed = true;
         this.mHtmlView.Name = "mHtmlView";
         this.mHtmlView.Navigating += new WebBrowserNavigatingEventHandler(this.OnHtmlViewNavigating);
         this.mHtmlView.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.OnHtmlViewDocumentCompleted);
         //
         // HtmlViewBase
         //
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.mHtmlView);
         this.Name = "HtmlViewBase";
         this.ResumeLayout(false);
         this.mHtmlView.ObjectForScripting = this;
      }

      #endregion

      #region Page

      /// <summary>Loads the view's page; the views pick it from their state.</summary>
      protected virtual void LoadHtml()
      {
      }

      /// <summary>Shows a page of the Getting_Started folder, given as "Getting_Started\page.html".</summary>
      protected void NavigateTo(string page)
      {
         string path = Path.Combine(Application.StartupPath,
            page.Replace('\\', Path.DirectorySeparatorChar));
         if (mPageView != null)
         {
            mPageView.Navigate(new Uri(path));
            return;
         }
         mHtmlView.Navigate(new Uri(path));
      }

      /// <summary>
      /// Tells the page which commands are disabled: the page's script greys out the commands
      /// named in mDisabledMethods.
      /// </summary>
      protected virtual InvokeJavascriptResult SetHTMLCommands()
      {
         HtmlDocument document = mPageView != null ? null : mHtmlView.Document;
         if (document == null && mPageView == null)
         {
            return InvokeJavascriptResult.NoDocument;
         }
         System.Collections.ArrayList names = new System.Collections.ArrayList();
         foreach (object name in mDisabledMethods)
         {
            if (name != null)
            {
               names.Add(name);
            }
         }
         try
         {
            object[] args = new object[] { string.Join(",", (string[])names.ToArray(typeof(string))) };
            if (mPageView != null)
            {
               mPageView.InvokeScript(JS_SET_DISABLED_METHODS, args);
            }
            else
            {
               document.InvokeScript(JS_SET_DISABLED_METHODS, args);
            }
         }
         catch (Exception e)
         {
            VirtualInfrastructure.Utils.Log.Trace(e);
            return InvokeJavascriptResult.Failed;
         }
         return InvokeJavascriptResult.Success;
      }

      /// <summary>
      /// A link that opens a tutorial page (host "tutorial") is shown in the web browser and not
      /// in the tab; true when the link was one.
      /// </summary>
      protected bool LaunchTutorialLegacy(WebBrowserNavigatingEventArgs e)
      {
         if (e.Url == null || !e.Url.Host.Equals(TUTORIAL_HOST))
         {
            return false;
         }
         e.Cancel = true;
         string page = Path.Combine(Path.Combine(Application.StartupPath, HTML_FOLDER),
            e.Url.AbsolutePath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
         Dialogs.ShowWebPage(new Uri(page).AbsoluteUri);
         return true;
      }

      /// <summary>
      /// Closes the Getting Started tab of the page the view is on; the tab stays closed (see
      /// PropViewBase.TabDisabledInRegistry).
      /// </summary>
      protected void CloseTab()
      {
         ViewEx page = Parent as ViewEx;
         if (page == null)
         {
            return;
         }
         foreach (ButtonEx button in page.Buttons)
         {
            if (button.ViewIDs.Count > 0 && button.ViewIDs[0].ViewID == ViewID)
            {
               string caption = button.Text;
               Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(PropViewBase.DisabledTabsKey);
               key.SetValue(caption, true);
               key.Close();
               page.RemoveTab(caption);
               break;
            }
         }
      }

      /// <summary>A link of the page was followed; the views handle their commands here.</summary>
      protected virtual void mHtmlView_Navigating(WebBrowserNavigatingEventArgs e)
      {
      }

      private void OnHtmlViewNavigating(object sender, WebBrowserNavigatingEventArgs e)
      {
         mHtmlView_Navigating(e);
      }

      private void OnHtmlViewDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
      {
         SetHTMLCommands();
      }

      #endregion

      #region Dispose

      /// <summary>Runs before the view is disposed; views let go of what they listen to.</summary>
      public virtual void BeforeDispose()
      {
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            BeforeDispose();
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #endregion
   }
}
