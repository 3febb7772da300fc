/*
 * Shows a web page in an embedded HTML view and lets the user pick an OVF package by following a
 * link to it. The page address is read from the local machine registry in the constructor. If it
 * is missing, a fixed error page is shown instead. The Navigating handler catches links ending in
 * ".ovf", keeps the address, cancels the browser navigation and asks the wizard to move past the
 * page. ValidateData then downloads and parses that address with the same checks as the file
 * import page.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using VirtualInfrastructure.Ovf;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Uses an HTML view to allow selection of the package to import
   /// </summary>
   public class NWzImportVmtnPage : TocWzPage
   {
      private NWz mNWz;
      /// <summary>
      /// Address of the picked package. It stays null until the Navigating handler sees an ".ovf"
      /// link and is exposed as Url for the summary.
      /// </summary>
      private string mUrl;
      private IContainer components;
      private EvteTo.CustomControls.HtmlView mHtmlView;

      /// <summary>
      /// The URL of the OVF package selected in the HTML view
      /// </summary>
      public string Url
      {
         get
         {
            return mUrl;
         }
      }


      public NWzImportVmtnPage(TocWizard myBoss) : base(myBoss)
      {
         InitializeComponent();
         this.mNWz = (NWz)myBoss;

         mGroupDepth = 1;
         mTitle = Resource.GetString( "NWz.ImportVmtnPage.Title" );
         mSubtitle = Resource.GetString( "NWz.ImportVmtnPage.Subtitle" );
         mTocEntry = Resource.GetString("NWz.ImportVmtnPage.TOCentry");
         mPageContextID = 1217;

         mHtmlView.SetBrowserParameters(false, false, true);

         // the ovf import relies on a URL configured in the registry
         string ovfimporturl = GetOvfImportUrl();
         // A null address means the registry lookup failed in any way; then a built-in explanatory
         // page is shown instead of navigating.
         if (ovfimporturl != null)
         {
            mHtmlView.NavigateToURL(ovfimporturl);
         }
         else
         {
            string filler = "<html><head><title>Ovf import URL not found</title></head><body><H1><strong>Unable to find Ovf import URL</strong></H1><p>The following registry value<br><b>HKEY_LOCAL_MACHINE\\SOFTWARE\\VMware, Inc.\\VMware Virtual Infrastructure Client\\OvfImportURL</b><br>must contain a valid URL pointing to the Ovf import web pages.</p></body></html>";
            mHtmlView.DocumentText = filler;
         }
      }

      /// <summary>
      /// Next stays disabled every time the page is shown. The page can only be left forward
      /// through the Navigating handler.
      /// </summary>
      public override void OnActivate()
      {
         // next/finish can only be enabled upon event notification
         mNWz.NextEnabled = false;
      }

      public override void AddSummaryItems(ListView list)
      {
         ListViewItem lvi = null;

         lvi = new ListViewItem(Resource.GetString("NWz.ImportVmtnPage.Summary"));
         lvi.SubItems.Add(Url);
         list.Items.Add(lvi);
      }

      /// <summary>
      /// Downloads the stored address with WebClient, rejects .vmx addresses, parses the stream as
      /// an OVF envelope holding a VM and stores it on the wizard. It then runs the hardware test
      /// when options and target are set. The stream is closed and the cursor restored in the
      /// finally on every path.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         Cursor oldCursor = Cursor.Current;
         Cursor.Current = Cursors.WaitCursor;

         this.mNWz.OvfImportEnvelope = null;
         Stream ovfImportStream = null;
         try
         {
            WebClient client = new WebClient();

            Uri url;
            try
            {
               // If no package was picked, mUrl is null and Trim throws. The catch below reports
               // that as a URL read error.
               url = new Uri(mUrl.Trim());
               if (url.ToString().ToLower().EndsWith(".vmx"))
               {
                  return ReturnError("NWz.FileImportPage.VmxFileNotSupported", null);
               }

               ovfImportStream = client.OpenRead(url.ToString());
               mNWz.ImportFile = null;
               // ImportFile is cleared so the wizard holds a single source, the URL.
               mNWz.ImportUrl = url.ToString();
            }
            catch (Exception ex)
            {
               return ReturnError("NWz.FileImportPage.UrlReadError", ex);
            }

            try
            {
               OvfEnvelope ovfenv = OvfEnvelope.FromStream(ovfImportStream);
               if (!(ovfenv.Entity is OvfVm))
               {
                  // This page's load/parser requires that a VM be found
                  return ReturnError("NWz.FileImportPage.InvalidContent", null);
               }

               this.mNWz.OvfImportEnvelope = ovfenv;

               // Without options or a target the test is skipped and the parsed envelope alone
               // gives Success. A null test result fails without a message box from this method.
               if (mNWz.Options != null && mNWz.Target != null)
               {
                  OvfVirtualHardwareSection ovf = NWzImportErrors.TestImport(mNWz.OvfImportEnvelope, mNWz.Options, mNWz.Target);
                  if (ovf == null)
                  {
                     return PageValidationResult.Failure;
                  }
                  else
                  {
                     mNWz.OvfImportHardware = ovf;
                  }
               }

               return PageValidationResult.Success;
            }
            catch (OvfException ovfEx)
            {
               return ReturnError("NWz.FileImportPage.ParseError", ovfEx);
            }
            catch (Exception ex)
            {
               return ReturnError("NWz.FileImportPage.ParseError", ex);
            }
         }
         finally
         {
            if (ovfImportStream != null)
            {
               ovfImportStream.Close();
            }

            Cursor.Current = oldCursor;
         }
      }

      PageValidationResult ReturnError(string resourceString, Exception ex)
      {
         string msg;
         if (ex != null)
         {
            msg = string.Format(Resource.GetString(resourceString), ex.Message);
         }
         else
         {
            msg = Resource.GetString(resourceString);
         }
         MessageBox.Show(msg, Resource.GetString("NWz.FileImportPage.TOCentry"), MessageBoxButtons.OK, MessageBoxIcon.Error);
         return PageValidationResult.Failure;
      }

      /// <returns>the URL to the OVF import web page or null if the URL could not be found</returns>
      string GetOvfImportUrl()
      {
         try
         {
            string[] path = new string[] { "Software", "VMware, Inc.", "VMware Virtual Infrastructure Client" };
            string url = LoadValue(path, "OvfImportURL", null);
            return url;
         }
         catch
         {
            return null;
         }
      }

      /// <summary>
      /// Walks the key names one level at a time from the local machine root, closing each parent
      /// after opening its child. Any exception, including a missing subkey or a missing value,
      /// makes the method return default_value.
      /// </summary>
      static string LoadValue(string[] path, string name, string default_value)
      {
         string value;

         try
         {
            // root key is LocalMachine
            RegistryKey key = Registry.LocalMachine;

            // walk registry path
            foreach (string keyName in path)
            {
               // A missing subkey gives null here. The next OpenSubKey call or the GetValue call
               // then throws, and the catch returns default_value.
               RegistryKey next = key.OpenSubKey(keyName);
               key.Close();
               key = next;
            }

            // read value
            using (key)
            {
               // With a null default and no such value, GetValue returns null and ToString throws,
               // so the catch again yields default_value.
               value = key.GetValue(name, default_value).ToString();
            }
         }
         catch
         {
            value = default_value;
         }

         return value;
      }

      /// <summary>
      /// Matches only the exact lowercase ending ".ovf" on the absolute URI. Other links navigate
      /// normally inside the view.
      /// </summary>
      private void mHtmlView_Navigating(System.Windows.Forms.WebBrowserNavigatingEventArgs e)
      {
         string uri = e.Url.AbsoluteUri;
         if (uri.EndsWith(".ovf"))
         {
            this.mUrl = uri;
            // Cancelling keeps the browser on the current page while the address is kept for
            // download in ValidateData.
            e.Cancel = true;
            mNWz.SkipCurrentPage();
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// The view starts with an empty HTML document; the constructor then replaces it by
      /// navigating or by setting the error page. Navigation events go to mHtmlView_Navigating.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(NWzImportVmtnPage));
         this.mHtmlView = new EvteTo.CustomControls.HtmlView();
         this.SuspendLayout();

         resources.ApplyResources(this.mHtmlView, "mHtmlView");
         this.mHtmlView.BorderStyle = BorderStyle.FixedSingle;
         this.mHtmlView.DocumentText = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n<HTML><HEAD>\r\n<META http-equiv=Content-Type content=\"text/html; charset=utf-8\"></HEAD>\r\n<BODY><PRE></PRE></BODY></HTML>\r\n";
         this.mHtmlView.Name = "mHtmlView";
         this.mHtmlView.Navigating += new EvteTo.CustomControls.HtmlView.OnNavigating(this.mHtmlView_Navigating);

         this.Controls.Add(this.mHtmlView);
         this.Name = "NWzImportVmtnPage";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
