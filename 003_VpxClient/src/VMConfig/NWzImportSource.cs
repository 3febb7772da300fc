/*
 * Lets the user pick where an import comes from (a local file, a URL typed by hand, or the vmtn
 * option) and checks that choice when the wizard moves on. The radio choice and the two
 * recent-entry combo boxes are loaded from the user's registry preferences in the constructor and
 * written back in ValidateData. For file or URL sources, ValidateData opens a stream, parses it as
 * an OVF envelope that must describe a VM, and stores the envelope and source on the owning NWz
 * wizard. The vmtn choice only sets a flag on the wizard and defers fetching to a later page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using Microsoft.Win32;
using VirtualInfrastructure.Ovf;
using System.IO;
using System.Net;
using Helper = VpxClient.Common.Util.Helper;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Allows the file to import to be located and specified
   /// Called Import properties or Import file location in the user interface
   /// </summary>
   public class NWzImportSource : TocWzPage
   {
      /// <summary>
      /// The owning wizard, cast from the constructor argument; every validation result, import
      /// source and Next-button state is written to it.
      /// </summary>
      private NWz mNWz;
      private IContainer components;
      private RadioButton mImportFromFile;
      private Label staticPageDescription2;
      private RadioButton mImportFromUrl;
      private Button mBrowseButton;
      private Label staticDirectoryLabel;
      private Label staticUrlLabel;
      private ComboBox mUrl;
      private ComboBox mFile;
      private Label staticVmtnLabel;
      private RadioButton mImportFromVmtn;
      private Label staticPageDescription1;
      
      public NWzImportSource(TocWizard myBoss)
         : base(myBoss)
      {
         InitializeComponent();

         this.mNWz = (NWz)myBoss;
         mTitle = Resource.GetString( "NWz.FileImportPage.Title" );
         mSubtitle = Resource.GetString( "NWz.FileImportPage.Subtitle" );
         mTocEntry = Resource.GetString("NWz.FileImportPage.TOCentry");
         mPageContextID = 1216;

         // The radio choice made here raises CheckedChanged, which enables the matching combo box
         // and sets the wizard's Next state, so the controls and wizard must already exist.
         LoadDefaults();
      }

      /// <summary>
      /// Lets the wizard select the vmtn source from outside; checking the radio runs
      /// CheckedChanged like a user click.
      /// </summary>
      public void ForceVmtn()
      {
         mImportFromVmtn.Checked = true;
      }

      void LoadDefaults()
      {
         // "file" is the fallback when no preference is stored, because GetPreferencesProp only
         // overwrites the ref value when it finds one.
         string kind = "file";
         RegKey.GetPreferencesProp("LastImportKind", ref kind);

         LoadComboboxDefaults(mFile, "RecentImportFiles");
         LoadComboboxDefaults(mUrl, "RecentImportURLs");

         if (kind == "file")
         {
            mImportFromFile.Checked = true;
         }
         else if (kind == "url")
         {
            mImportFromUrl.Checked = true;
         }
         else
         {
            // Any stored kind other than "file" or "url" lands here, so an unknown value selects
            // vmtn.
            mImportFromVmtn.Checked = true;
         }
      }

      /// <summary>
      /// Fills a combo box from values named value_0 to value_9 under a subkey of the user's
      /// preferences key. When a key is missing, the box stays empty and nothing is selected.
      /// </summary>
      void LoadComboboxDefaults(ComboBox cb, string registryKey)
      {
         cb.Items.Clear();

         // Remember the recent import files and URLs
         RegistryKey regkey = Registry.CurrentUser.OpenSubKey(Helper.VpxClientKey.Preferences);
         if (regkey != null)
         {
            try
            {
               RegistryKey importKey = regkey.OpenSubKey(registryKey);
               if (importKey != null)
               {
                  try
                  {
                     // Reads only the first ten slots. A gap is skipped, not treated as the end,
                     // so value_0 and value_3 alone still give two items.
                     for (int i = 0; i < 10; ++i)
                     {
                        string regValue = "value_" + i;
                        string regString = (string) importKey.GetValue(regValue);
                        // Blank or whitespace-only entries are dropped. A value stored as a
                        // non-string type makes the cast throw, and only the finally blocks run
                        // before that propagates.
                        if (regString != null && regString.Trim() != String.Empty)
                        {
                           cb.Items.Add(regString);
                        }
                     }
                  }
                  finally
                  {
                     importKey.Close();
                  }
               }
            }
            finally
            {
               regkey.Close();
            }
         }

         // Selecting index 0 puts the most recent entry in the text box and raises TextChanged,
         // which updates the Next button.
         if (cb.Items.Count > 0)
         {
            cb.SelectedIndex = 0;
         }
      }

      /// <summary>
      /// Builds a most-recent-first list of up to ten entries: the current text first, then the
      /// existing items minus any equal to it. Example: text "c.ovf" with items [a, c.ovf, b] gives
      /// [c.ovf, a, b]. The box is refilled with that list and the list is written to value_0
      /// onward.
      /// </summary>
      void SaveComboboxDefaults(ComboBox cb, string registryName)
      {
         List<string> mru = new List<string>();

         if (cb.Text != String.Empty)
         {
            mru.Add(cb.Text);
         }

         // The count check stops the list at ten even when the text was added, so at most nine old
         // items follow it.
         for (int i = 0; mru.Count < 10 && i < cb.Items.Count; ++i)
         {
            if (cb.Text != cb.Items[i].ToString())
            {
               mru.Add(cb.Items[i].ToString());
            }
         }

         // The box is rebuilt before the registry write so the on-screen order matches what is
         // saved.
         cb.Items.Clear();
         foreach (string s in mru)
         {
            cb.Items.Add(s);
         }

         if(cb.Items.Count > 0)
         {
            cb.SelectedIndex = 0;
         }

         // CreateSubKey opens the key or creates it, so the first save works even when no
         // preferences key exists yet.
         RegistryKey regkey = Registry.CurrentUser.CreateSubKey(Helper.VpxClientKey.Preferences);
         if (regkey != null)
         {
            try
            {
               RegistryKey mruKey = regkey.CreateSubKey(registryName);
               if (mruKey != null)
               {
                  try
                  {
                     // Slots are rewritten from value_0 up to the list length; slots above that
                     // keep whatever they held before.
                     for (int i = 0; i < mru.Count; ++i)
                     {
                        string regValue = "value_" + i;
                        mruKey.SetValue(regValue, mru[i]);
                     }
                  }
                  finally
                  {
                     mruKey.Close();
                  }
               }
            }
            finally
            {
               regkey.Close();
            }
         }
      }

      /// <summary>
      /// Save in the registry
      /// </summary>
      /// <param name="kind">"file", "url", or "vmtn"</param>
      void SaveDefaultKind(string kind)
      {
         RegKey.SavePreferencesProp("LastImportKind", kind);
      }


      /// <summary>
      /// Adds one row naming the file or URL to the wizard summary; the vmtn choice adds no row
      /// here.
      /// </summary>
      public override void AddSummaryItems(ListView list)
      {
         ListViewItem lvi = null;

         if (mImportFromFile.Checked)
         {
            lvi = new ListViewItem(Resource.GetString("NWz.FileImportPage.FileSummary"));
            lvi.SubItems.Add(mFile.Text);
            list.Items.Add(lvi);
         }
         else if(mImportFromUrl.Checked)
         {
            lvi = new ListViewItem(Resource.GetString("NWz.FileImportPage.UrlSummary"));
            lvi.SubItems.Add(mUrl.Text);
            list.Items.Add(lvi);
         }
      }

      /// <summary>
      /// Moves focus to the combo box of the checked source. Select(0, 0) clears the highlight in
      /// the other box, so only the active one shows selected text.
      /// </summary>
      public override void OnActivate()
      {
         // focus on the active text box,  highlight the text
         Focus();

         if (mImportFromFile.Checked)
         {
            mFile.Focus();
            mUrl.Select(0, 0);
         }
         else if (mImportFromUrl.Checked)
         {
            mUrl.Focus();
            mFile.Select(0, 0);
         }
         else
         {
            mFile.Select(0, 0);
            mUrl.Select(0, 0);
         }
      }

      /// <summary>
      /// Records the chosen kind on the wizard, then for file or URL sources saves both recent
      /// lists, opens the source, and parses it. It returns Success only when an OVF envelope
      /// holding a VM was read and, if options and target are set, the hardware test passed. Every
      /// failure shows a message box through ReturnError or returns Failure.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         if (mImportFromFile.Checked)
         {
            SaveDefaultKind("file");
            mNWz.EstablishVmtn(false);
         }
         else if (mImportFromUrl.Checked)
         {
            SaveDefaultKind("url");
            mNWz.EstablishVmtn(false);
         }
         else // vmtn
         {
            // The vmtn source does no loading here. It returns before the recent lists are saved
            // and before the stored envelope is reset.
            SaveDefaultKind("vmtn");
            mNWz.EstablishVmtn(true);
            return PageValidationResult.Success;
         }

         // Both lists are saved before the source is checked, so a typed entry is remembered even
         // if the steps below reject it.
         SaveComboboxDefaults(mFile, "RecentImportFiles");
         SaveComboboxDefaults(mUrl, "RecentImportURLs");

         // The previous cursor is restored in the outer finally, on every return path.
         Cursor oldCursor = Cursor.Current;
         Cursor.Current = Cursors.WaitCursor;

         // Cleared first so a failed validation never leaves an envelope from an earlier attempt
         // on the wizard.
         this.mNWz.OvfImportEnvelope = null;
         Stream ovfImportStream = null;
         try
         {
            if (mImportFromFile.Checked)
            {
               string filename = mFile.Text.Trim();

               // The extension check is case-insensitive, so "A.VMX" is rejected too.
               if (filename.ToLower().EndsWith(".vmx"))
               {
                  return ReturnError("NWz.FileImportPage.VmxFileNotSupported", null);
               }

               if (!File.Exists(filename))
               {
                  mFile.Focus();
                  return ReturnError("NWz.FileImportPage.ImportFileDoesNotExist", null);
               }

               try
               {
                  // The stream stays open past this block for parsing and is closed in the outer
                  // finally. ImportUrl is cleared so only one source is recorded on the wizard.
                  ovfImportStream = File.OpenRead(filename);
                  mNWz.ImportFile = filename;
                  mNWz.ImportUrl = null;
               }
               catch (Exception ex)
               {
                  mFile.Focus();
                  return ReturnError("NWz.FileImportPage.NoReadPermissions", ex);
               }
            }
            else if (mImportFromUrl.Checked)
            {
               WebClient client = new WebClient();

               Uri url;
               try
               {
                  // An unparsable URL, a .vmx address and any download failure all end in the same
                  // catch; the .vmx case returns its own message before reaching it.
                  url = new Uri(mUrl.Text.Trim());
                  if (url.ToString().ToLower().EndsWith(".vmx"))
                  {
                     return ReturnError("NWz.FileImportPage.VmxFileNotSupported", null);
                  }
                  // WebClient.OpenRead starts the download and returns a response stream. Network
                  // and HTTP errors surface here as exceptions.
                  ovfImportStream = client.OpenRead(url.ToString());
                  mNWz.ImportFile = null;
                  mNWz.ImportUrl = url.ToString();
               }
               catch (Exception ex)
               {
                  mUrl.Focus();
                  return ReturnError("NWz.FileImportPage.UrlReadError", ex);
               }
            }

            try
            {
               // Both sources meet here with an open stream. Parsing errors of any type end in the
               // ParseError message; OvfException is caught separately but handled the same way.
               OvfEnvelope ovfenv = OvfEnvelope.FromStream(ovfImportStream);
               if (!(ovfenv.Entity is OvfVm))
               {
                  // This page's load/parser requires that a VM be found
                  mUrl.Focus();
                  return ReturnError("NWz.FileImportPage.InvalidContent", null);
               }

               // The envelope is stored before the hardware test, so it stays on the wizard even
               // if TestImport then rejects it.
               this.mNWz.OvfImportEnvelope = ovfenv;

               // The hardware test runs only when the wizard already has options and a target.
               // Otherwise the envelope alone is enough for Success. A null result fails the page
               // without a message box from this method.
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
               mUrl.Focus();
               return ReturnError("NWz.FileImportPage.ParseError", ovfEx);
            }
            catch (Exception ex)
            {
               mUrl.Focus();
               return ReturnError("NWz.FileImportPage.ParseError", ex);
            }
         }
         finally
         {
            // Runs after every return inside the try, including error returns, so the file or HTTP
            // stream is always released.
            if (ovfImportStream != null)
            {
               ovfImportStream.Close();
            }

            Cursor.Current = oldCursor;
         }
      }

      /// <summary>
      /// Shows an error box titled with the page's table-of-contents text and returns Failure, so
      /// callers can return its result directly. When an exception is given, its Message fills the
      /// resource string's format placeholder.
      /// </summary>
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

      /// <summary>
      /// Opens a file picker that starts in the directory of the current entry when that directory
      /// exists. The chosen path replaces the combo text, which raises TextChanged and so
      /// CheckNext.
      /// </summary>
      private void mBrowseButton_Click(object sender, EventArgs e)
      {
         using (OpenFileDialog ofd = new OpenFileDialog())
         {
            string directory = null;

            if (mFile.Text != String.Empty)
            {
               try
               {
                  // Malformed path text can make GetDirectoryName throw. The empty catch swallows
                  // that, so the dialog then opens at its default location.
                  string preDirectory = Path.GetDirectoryName(mFile.Text);
                  if (Directory.Exists(preDirectory))
                  {
                     directory = preDirectory;
                  }
               }
               catch
               {
               }
            }

            if (directory != null)
            {
               ofd.InitialDirectory = directory;
            }
            ofd.Filter = Resource.GetString("VMConfig.NWzImportSource.FileType");
            ofd.FilterIndex = 1;
            // RestoreDirectory puts the process working directory back after the dialog closes.
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
               string filename = ofd.FileName;
               mFile.Text = filename;
            }
         }
      }

      /// <summary>
      /// Next is enabled only when the active source has non-empty text; whitespace counts as text
      /// and is trimmed only during validation. The vmtn source always enables Next.
      /// </summary>
      void CheckNext()
      {
         bool enabled = false;

         if (mImportFromFile.Checked)
         {
            enabled = mFile.Text != String.Empty;
         }
         else if (mImportFromUrl.Checked)
         {
            enabled = mUrl.Text != String.Empty;
         }
         else  // mImportFromVmtn.Checked
         {
            enabled = true;
         }
         mNWz.NextEnabled = enabled;
      }

      /// <summary>
      /// Shared by all three radio buttons, so it runs once for the button being unchecked and once
      /// for the one being checked. Each run reads the final checked state, so both runs give the
      /// same result.
      /// </summary>
      private void CheckedChanged(object sender, EventArgs e)
      {
         if (mImportFromUrl.Checked)
         {
            mFile.Enabled = false;
            mFile.Select(0, 0);
            mUrl.Enabled = true;
            mUrl.Focus();
         }
         else if (mImportFromFile.Checked)
         {
            mUrl.Enabled = false;
            mFile.Enabled = true;
            mFile.Focus();
         }
         else
         {
            mFile.Enabled = false;
            mUrl.Enabled = false;
            // With neither box enabled, focus goes to the wizard's Next control through FocusNext.
            mNWz.FocusNext();
         }
         CheckNext();
      }

      private void mFile_TextChanged(object sender, EventArgs e)
      {
         CheckNext();
      }

      private void mUrl_TextChanged(object sender, EventArgs e)
      {
         CheckNext();
      }

      /// <summary>
      /// Disposes the designer container only on an explicit Dispose call. The base class disposes
      /// child controls.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Control text and layout come from the form's resources. The three radio buttons share one
      /// CheckedChanged handler and each combo box reports text changes to CheckNext.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(NWzImportSource));
         this.mImportFromFile = new RadioButton();
         this.staticPageDescription2 = new Label();
         this.mImportFromUrl = new RadioButton();
         this.mBrowseButton = new Button();
         this.staticDirectoryLabel = new Label();
         this.staticUrlLabel = new Label();
         this.mUrl = new ComboBox();
         this.mFile = new ComboBox();
         this.staticVmtnLabel = new Label();
         this.mImportFromVmtn = new RadioButton();
         this.staticPageDescription1 = new Label();
         this.SuspendLayout();

         resources.ApplyResources(this.mImportFromFile, "mImportFromFile");
         this.mImportFromFile.Name = "mImportFromFile";
         this.mImportFromFile.TabStop = true;
         this.mImportFromFile.UseVisualStyleBackColor = true;
         this.mImportFromFile.CheckedChanged += new EventHandler(this.CheckedChanged);

         resources.ApplyResources(this.staticPageDescription2, "staticPageDescription2");
         this.staticPageDescription2.Name = "staticPageDescription2";

         resources.ApplyResources(this.mImportFromUrl, "mImportFromUrl");
         this.mImportFromUrl.Name = "mImportFromUrl";
         this.mImportFromUrl.TabStop = true;
         this.mImportFromUrl.UseVisualStyleBackColor = true;
         this.mImportFromUrl.CheckedChanged += new EventHandler(this.CheckedChanged);

         resources.ApplyResources(this.mBrowseButton, "mBrowseButton");
         this.mBrowseButton.Name = "mBrowseButton";
         this.mBrowseButton.UseVisualStyleBackColor = true;
         this.mBrowseButton.Click += new EventHandler(this.mBrowseButton_Click);

         resources.ApplyResources(this.staticDirectoryLabel, "staticDirectoryLabel");
         this.staticDirectoryLabel.Name = "staticDirectoryLabel";

         resources.ApplyResources(this.staticUrlLabel, "staticUrlLabel");
         this.staticUrlLabel.Name = "staticUrlLabel";

         resources.ApplyResources(this.mUrl, "mUrl");
         this.mUrl.FormattingEnabled = true;
         this.mUrl.Name = "mUrl";
         this.mUrl.TextChanged += new EventHandler(this.mUrl_TextChanged);

         resources.ApplyResources(this.mFile, "mFile");
         this.mFile.FormattingEnabled = true;
         this.mFile.Name = "mFile";
         this.mFile.TextChanged += new EventHandler(this.mFile_TextChanged);

         resources.ApplyResources(this.staticVmtnLabel, "staticVmtnLabel");
         this.staticVmtnLabel.Name = "staticVmtnLabel";

         resources.ApplyResources(this.mImportFromVmtn, "mImportFromVmtn");
         this.mImportFromVmtn.Name = "mImportFromVmtn";
         this.mImportFromVmtn.TabStop = true;
         this.mImportFromVmtn.UseVisualStyleBackColor = true;
         this.mImportFromVmtn.CheckedChanged += new EventHandler(this.CheckedChanged);

         resources.ApplyResources(this.staticPageDescription1, "staticPageDescription1");
         this.staticPageDescription1.Name = "staticPageDescription1";

         this.Controls.Add(this.staticPageDescription1);
         this.Controls.Add(this.staticVmtnLabel);
         this.Controls.Add(this.mImportFromVmtn);
         this.Controls.Add(this.mFile);
         this.Controls.Add(this.mUrl);
         this.Controls.Add(this.staticUrlLabel);
         this.Controls.Add(this.staticDirectoryLabel);
         this.Controls.Add(this.mBrowseButton);
         this.Controls.Add(this.mImportFromUrl);
         this.Controls.Add(this.staticPageDescription2);
         this.Controls.Add(this.mImportFromFile);
         this.Name = "NWzImportSource";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
