/*
 * Lets the user choose the install medium: a CD drive on this computer, a CD drive on the host, an
 * ISO file on this computer or an ISO file on a datastore. Two top radios (device, ISO) each
 * enable a pair of sub radios. Every radio has AutoCheck off, so the handlers keep the choices
 * exclusive themselves. AbleItems recomputes every Enabled flag and the wizard's Next state from
 * the current checks. OnActivate refills the drive lists, applies defaults once, and only then
 * marks the page active, which lets the change handlers act. BackingType, BackingParam and
 * BackingParam2 expose the final choice to the wizard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using Vmomi.Vm;
using static Vmomi.Vm.Device.VirtualCdrom;
using VpxClient.Common.Localization;

namespace VpxClient.GOSInstall {
    public class PageMedium : TocWzPage {
      /// <summary>
      /// Compared with GetDriveType's result, so that only drive letters reporting this type are
      /// listed.
      /// </summary>
      protected const uint CDROM_TYPE = 5;
      /// <summary>
      /// Set by SetUpDefaults when no medium is available, or through CantRun. While true,
      /// AbleItems keeps Next disabled.
      /// </summary>
      private bool mCantRun;
      public bool CantRun {
         get { return mCantRun; }
         set {
            mCantRun = value;
            // Before the page is active the setter only stores the value. It takes effect the next
            // time AbleItems runs.
            if (mIsActivated) {
               AbleItems();
            }
         }
      }
      /// <summary>
      /// A sub radio counts only if it is both enabled and checked, so a check left under a
      /// disabled group is ignored. Both client choices map to RemotePassthroughBackingInfo, and
      /// BackingParam2 tells them apart. Returns null when no choice is usable.
      /// </summary>
      public System.Type BackingType {
         get {
            if (mRadClientDevice.Enabled && mRadClientDevice.Checked) {
               return typeof(RemotePassthroughBackingInfo);
            }
            if (mRadHostDevice.Enabled && mRadHostDevice.Checked) {
               return typeof(AtapiBackingInfo);
            }
            if (mRadClientISO.Enabled && mRadClientISO.Checked) {
               return typeof(RemotePassthroughBackingInfo);
            }
            if (mRadHostISO.Enabled && mRadHostISO.Checked) {
               return typeof(IsoBackingInfo);
            }
            return null;
         }
      }
      /// <summary>
      /// Returns the trimmed drive name or file path that matches BackingType's choice, for example
      /// "D:" when client drive D: is selected. Returns an empty string when no choice is usable.
      /// </summary>
      public string BackingParam {
         get {
            if (mRadClientDevice.Enabled && mRadClientDevice.Checked) {
               return mCmbClient.SelectedItem.ToString().Trim();
            }
            if (mRadHostDevice.Enabled && mRadHostDevice.Checked) {
               return mCmbHost.SelectedItem.ToString().Trim();
            }
            if (mRadClientISO.Enabled && mRadClientISO.Checked) {
               return mTxtClient.Text.Trim();
            }
            if (mRadHostISO.Enabled && mRadHostISO.Checked) {
               return mTxtHost.Text.Trim();
            }
            return String.Empty;
         }
      }
      /// <summary>
      /// True only for a client ISO file, the one case where BackingType alone cannot tell a file
      /// from a drive.
      /// </summary>
      public bool BackingParam2 {
         get {
            if (mRadClientISO.Enabled && mRadClientISO.Checked) {
               return true;
            }
            return false;
         }
      }
      private GOSInstallWizard mWiz;
      /// <summary>
      /// False until the first OnActivate finishes, and again while later activations refill the
      /// lists. Every change handler does nothing while it is false.
      /// </summary>
      private bool mIsActivated;
      /// <summary>
      /// Defaults are applied only on the first visit, so coming back to the page keeps the user's
      /// earlier choice.
      /// </summary>
      private bool mEverActivated;

      public PageMedium() {
         InitializeComponent();
      }
      public PageMedium(GOSInstallWizard wiz) : base(wiz) {
         InitializeComponent();

         mWiz = wiz;
         mTitle = Resource.GetString("GosInstall.PageMedium.Title");
         mSubtitle = Resource.GetString("GosInstall.PageMedium.Subtitle");
         mTocEntry = Resource.GetString("GosInstall.PageMedium.TocEntry");
      }

      #region User input actions

      public override void OnActivate() {
         base.OnActivate();
         // Cleared until the lists are refilled below, so the refill's reselection of the chosen
         // drive is no change of medium and leaves later pages done.
         mIsActivated = false;
         // Client drives are probed only when the VM has the new BIOS. The host list is rebuilt on
         // every activation.
         if (mWiz.VmHasNewBIOS) {
            PopulateClientCdroms();
         }
         PopulateHostCdroms();

         if (!mEverActivated) {
            mEverActivated = true;
            SetUpDefaults();
         }
         mIsActivated = true;
         // Run after mIsActivated is set so that it also fixes the Next state for the refilled
         // lists.
         AbleItems();

         // Keep keyboard-only operation possible on this page: if Next is
         // disabled, move focus to the enabled combo boxes and buttons.
         if (mWiz.NextEnabled) {
            mWiz.FocusNext();
         } else {
            // Each matching control takes focus in turn, so the last enabled combo box or button
            // in Controls order keeps it.
            foreach(Control k in Controls)
               if (k.Enabled && (k is ComboBox || k is Button)) {
                  k.Focus();
               }
         }

      }
      public override PageValidationResult ValidateData() {
         //
         // If we picked an ISO on this computer, check that the file exists.
         //
         mWiz.Cursor = Cursors.WaitCursor;

         // A client ISO path must exist on this computer. If it does not, the method shows an
         // error, restores the cursor, and selects the text for retyping before returning Fail.
         if (mRadClientISO.Enabled && mRadClientISO.Checked) {
            string file = mTxtClient.Text.Trim();
            // Relies on AbleItems having disabled Next while the trimmed text is empty.
            VpxDebug.Assert(file != String.Empty, "Shouldn't get here, Next should be disabled.");

            if (!System.IO.File.Exists(file)) {
               Dialogs.ShowError(String.Format(Resource.GetString("GosInstall.PageMedium.FileDoesntExist"), file), Resource.GetString("GosInstall.PageMedium.Title"));
               mWiz.Cursor = Cursors.Default;
               mTxtClient.Focus();
               mTxtClient.SelectAll();
               return PageValidationResult.Fail;
            }
         } else if (mRadHostISO.Enabled && mRadHostISO.Checked) {
            // For a datastore ISO the path is only asserted to be non-empty. It is not looked up
            // here.
            string file = mTxtHost.Text.Trim();
            VpxDebug.Assert(file != String.Empty, "Shouldn't get here, Next should be disabled.");
         }

         mWiz.Cursor = Cursors.Default;
         return PageValidationResult.Accept;
      }

      //
      // Set defaults for first activation.
      //
      private void SetUpDefaults() {
         // Order of preference is client drive (new BIOS and at least one drive), then host drive,
         // then datastore ISO when a datastore browser exists, then client ISO with the new BIOS.
         // For example, an old BIOS with no host drives and no browser shows the NoMedia error and
         // sets mCantRun.
         if (mWiz.VmHasNewBIOS && mCmbClient.Items.Count > 0) {
            // The CheckedChanged handlers ignore these changes because mIsActivated is still
            // false. All radios start unchecked, so no sibling needs clearing.
            mRadDevice.Checked = true;
            mRadClientDevice.Checked = true;
         } else if (mCmbHost.Items.Count > 0) {
            mRadDevice.Checked = true;
            mRadHostDevice.Checked = true;
         } else if (mWiz.mDatastoreBrowser != null) {
            mRadISO.Checked = true;
            mRadHostISO.Checked = true;
         } else if (mWiz.VmHasNewBIOS) {
            mRadISO.Checked = true;
            mRadClientISO.Checked = true;
         } else {
            Dialogs.ShowError(
               Resource.GetString("GosInstall.PageMedium.NoMedia"), 
               Resource.GetString("GosInstall.PageMedium.Title"));
            mCantRun = true;
         }
      }

      //
      // Controls whether other controls can only be adjusted when a 
      // radio button is checked.  If mCantRun is true, Next stays
      // disabled.
      //
      private void AbleItems() {
         // The device group is usable if either drive list could be used, and the ISO group if
         // either ISO source exists. A sub radio is enabled only under its checked top radio.
         mRadDevice.Enabled = (mWiz.VmHasNewBIOS && mCmbClient.Items.Count > 0) || (mCmbHost.Items.Count > 0);
         mRadClientDevice.Enabled = mRadDevice.Checked && (mCmbClient.Items.Count > 0);
         mCmbClient.Enabled = mRadClientDevice.Enabled && mRadClientDevice.Checked;

         mRadHostDevice.Enabled = mRadDevice.Checked && (mCmbHost.Items.Count > 0);
         mCmbHost.Enabled = mRadHostDevice.Enabled && mRadHostDevice.Checked;

         mLblInsertCDROM.Enabled = mRadDevice.Checked;

         mRadISO.Enabled = mWiz.VmHasNewBIOS || (mWiz.mDatastoreBrowser != null);
         mRadClientISO.Enabled = mRadISO.Checked && mWiz.VmHasNewBIOS;
         mTxtClient.Enabled = mRadClientISO.Enabled && mRadClientISO.Checked;
         mBtnBrowseClient.Enabled = mRadClientISO.Enabled && mRadClientISO.Checked;

         mRadHostISO.Enabled = mRadISO.Checked && (mWiz.mDatastoreBrowser != null);
         mTxtHost.Enabled = mRadHostISO.Enabled && mRadHostISO.Checked;
         mBtnBrowseDatastores.Enabled = mRadHostISO.Enabled && mRadHostISO.Checked;

         // Next needs a usable choice with a non-blank value. For example, a host drive radio with
         // no selected item, or a text box holding only spaces, leaves Next off.
         if (mCantRun) {
            mWiz.NextEnabled = false;
         } else if (mRadClientDevice.Enabled && mRadClientDevice.Checked) {
            mWiz.NextEnabled = (mCmbClient.SelectedIndex >= 0) && (mCmbClient.SelectedItem.ToString().Trim() != String.Empty);
         } else if (mRadHostDevice.Enabled && mRadHostDevice.Checked) {
            mWiz.NextEnabled = (mCmbHost.SelectedIndex >= 0) && (mCmbHost.SelectedItem.ToString().Trim() != String.Empty); 
         } else if (mRadClientISO.Enabled && mRadClientISO.Checked) {
            mWiz.NextEnabled = mTxtClient.Text.Trim() != String.Empty;
         } else if (mRadHostISO.Enabled && mRadHostISO.Checked) {
            mWiz.NextEnabled = mTxtHost.Text.Trim() != String.Empty;
         } else {
            mWiz.NextEnabled = false;
         }
      }

      //
      // Compile the list of client cdrom drives.
      //
      private void PopulateClientCdroms() {
         // The selected drive string is kept so that SelectPrevious can find it again by value
         // after the list is cleared.
         object previous = mCmbClient.SelectedItem;
         mCmbClient.Items.Clear();
         // Probes every letter A: to Z:. Letters with no CD drive return another type and are
         // skipped.
         // Where Kernel32 is missing (not Windows) the client lists no drives.
         try {
            // Probes all 26 letters as strings such as "C:".
            for (char c='A'; c <= 'Z'; c++) {
               string s = c + ":";
               uint ret = GetDriveType(s);
               if (ret == CDROM_TYPE) {
                  mCmbClient.Items.Add(s);
               }
            }
         } catch (DllNotFoundException) {
         } catch (EntryPointNotFoundException) {
         }
         SelectPrevious(mCmbClient, previous);
      }
      
      // 
      // Compile the list of host cdrom devices.
      //
      private void PopulateHostCdroms() {
         object previous = mCmbHost.SelectedItem;
         mCmbHost.Items.Clear();
         // Host drive names are listed in the order that mConfigTarget.CdRom gives them.
         foreach (CdromInfo cdi in mWiz.mConfigTarget.CdRom) {
            mCmbHost.Items.Add(cdi.Name);
         }
         SelectPrevious(mCmbHost, previous);
      }

      //
      // After a refill, keep the drive chosen before if it is still listed, otherwise choose the
      // first drive.
      //
      private static void SelectPrevious(ComboBox cmb, object previous) {
         // Worked cases: with list ["D:","E:"], previous "E:" gives index 1, previous "F:" gives
         // 0, and an empty list gives -1, which clears the selection. Setting SelectedIndex raises
         // SelectedIndexChanged, which reaches OnAnyChange.
         int i = previous == null ? -1 : cmb.Items.IndexOf(previous);
         if (i < 0 && cmb.Items.Count > 0) {
            i = 0;
         }
         cmb.SelectedIndex = i;
      }

      //
      // If one radio button is selected once, don't allow it
      // to be deselected when the user tries to deselect it,
      // just stay selected.
      //
      private void OnRadioClicked(object sender, System.EventArgs e) {
         // With AutoCheck off a click never changes Checked by itself. This handler turns a
         // clicked, unchecked radio on, which raises that radio's CheckedChanged handler. Clicking
         // an already checked radio does nothing.
         if (mIsActivated && (sender is RadioButton) && !((RadioButton)sender).Checked) {
            ((RadioButton)sender).Checked = true;
         }
      }

      //
      // This overall cdrom radio button was checked.
      //
      private void OnCdromChecked(object sender, System.EventArgs e) {
         // Clearing mRadISO raises OnISOChecked, which returns at once because that radio is now
         // unchecked. AbleItems runs first so the sub radios' Enabled state matches the new group
         // before a default sub radio is picked. The client drive is preferred when it is enabled.
         if (mIsActivated && mRadDevice.Checked) {
            mRadISO.Checked = false;
            AbleItems();
            if (!(mRadClientDevice.Checked || mRadHostDevice.Checked)) {
               if (mRadClientDevice.Enabled) {
                  mRadClientDevice.Checked = true;
               } else {
                  VpxDebug.Assert(mRadHostDevice.Enabled, "Hey, mRadDevice became checked but niether subcase was enabled");
                  mRadHostDevice.Checked = true;
               }
            }
            OnAnyChange(sender, e);
         }
      }
      //
      // This overall iso radio button was checked.
      //
      private void OnISOChecked(object sender, System.EventArgs e) {
         // Mirror of OnCdromChecked for the ISO group, preferring the client file when it is
         // enabled.
         if (mIsActivated && mRadISO.Checked) {
            mRadDevice.Checked = false;
            AbleItems();
            if (!(mRadClientISO.Checked || mRadHostISO.Checked)) {
               if (mRadClientISO.Enabled) {
                  mRadClientISO.Checked = true;
               } else {
                  VpxDebug.Assert(mRadHostISO.Enabled, "Hey, mRadISO became checked but niether subcase was enabled");
                  mRadHostISO.Checked = true;
               }
            }
            OnAnyChange(sender, e);
         }
      }

      //
      // These determine which radio button (if any) is checked.
      //
      private void OnClientCdromChecked(object sender, System.EventArgs e) {
         // Checking one sub radio clears its sibling by hand, since AutoCheck is off. The
         // sibling's own handler then returns because it is unchecked.
         if (mIsActivated && mRadClientDevice.Checked) {
            mRadHostDevice.Checked = false;
            AbleItems();
            OnAnyChange(sender, e);
         }
      }
      private void OnHostCdromChecked(object sender, System.EventArgs e) {
         if (mIsActivated && mRadHostDevice.Checked) {
            mRadClientDevice.Checked = false;
            AbleItems();
            OnAnyChange(sender, e);
         }
      }
      private void OnClientISOChecked(object sender, System.EventArgs e) {
         if (mIsActivated && mRadClientISO.Checked) {
            mRadHostISO.Checked = false;
            AbleItems();
            OnAnyChange(sender, e);
         }
      }
      private void OnHostISOChecked(object sender, System.EventArgs e) {
         if (mIsActivated && mRadHostISO.Checked) {
            mRadClientISO.Checked = false;
            AbleItems();
            OnAnyChange(sender, e);
         }
      }

      //
      // Browse for a file on the client, populate the text box, and 
      // make it so.
      //
      private void OnBrowseClient(object sender, System.EventArgs e) {
            // The dialog opens at the current text. Cancelling leaves the box unchanged.
            mOpenFileDialog.FileName = mTxtClient.Text;
            if (DialogResult.OK == mOpenFileDialog.ShowDialog(this)) {
               mTxtClient.Text = mOpenFileDialog.FileName;
               AbleItems();
            }
      }

      //
      // Browse for a file on a datastore, populate the text box, and
      // make it so.
      //
      private void OnBrowseDatastore(object sender, System.EventArgs e) {
         string filename = mTxtHost.Text;
         // The current path is passed by ref, and only a true result copies the returned path into
         // the box.
         if (mWiz.mDSBUI.BrowseForIsoImage(ref filename)) {
            mTxtHost.Text = filename;
            AbleItems();
         }
      }

      //
      // We just did something; adjust the screen, and invalidate later pages.
      //
      private void OnAnyChange(object sender, System.EventArgs e) {
         // Enable states are refreshed on every change, but later pages are invalidated only once
         // the page is active.
         AbleItems();
         if (mIsActivated) {
            mWiz.InvalidateLaterPages();
         }
      }
      #endregion

      #region Windows Form Designer generated code

      // PInvoke variables and methods
      [DllImport("Kernel32.dll")]
      protected static extern uint GetDriveType(string drive);

      /// <summary>
      /// The file dialog is created outside the components container, so it is disposed and cleared
      /// separately.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         if ( disposing ) {
            if( mOpenFileDialog != null ) {
               mOpenFileDialog.Dispose();
               mOpenFileDialog = null;
            }
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
      private System.Windows.Forms.RadioButton mRadHostDevice;
      private System.Windows.Forms.RadioButton mRadClientISO;
      private System.Windows.Forms.RadioButton mRadHostISO;
      private System.Windows.Forms.RadioButton mRadClientDevice;
      private System.Windows.Forms.ComboBox mCmbClient;
      private System.Windows.Forms.ComboBox mCmbHost;
      private System.Windows.Forms.TextBox mTxtClient;
      private System.Windows.Forms.TextBox mTxtHost;
      private System.Windows.Forms.Button mBtnBrowseClient;
      private System.Windows.Forms.Button mBtnBrowseDatastores;
      private System.Windows.Forms.Label mLblInsertCDROM;
      private System.Windows.Forms.RadioButton mRadDevice;
      private System.Windows.Forms.RadioButton mRadISO;
      private System.Windows.Forms.OpenFileDialog mOpenFileDialog;
      private System.ComponentModel.IContainer components;

      #endregion

      /// <summary>
      /// Every radio has AutoCheck off and two handlers: Click goes to OnRadioClicked and
      /// CheckedChanged goes to its own handler. The combo boxes and text boxes send every change
      /// to OnAnyChange. Positions and texts are set here in code, not taken from resources.
      /// </summary>
      private void InitializeComponent()
      {
         this.mRadHostDevice = new System.Windows.Forms.RadioButton();
         this.mRadClientISO = new System.Windows.Forms.RadioButton();
         this.mRadHostISO = new System.Windows.Forms.RadioButton();
         this.mRadClientDevice = new System.Windows.Forms.RadioButton();
         this.mCmbClient = new System.Windows.Forms.ComboBox();
         this.mCmbHost = new System.Windows.Forms.ComboBox();
         this.mTxtClient = new System.Windows.Forms.TextBox();
         this.mTxtHost = new System.Windows.Forms.TextBox();
         this.mBtnBrowseClient = new System.Windows.Forms.Button();
         this.mBtnBrowseDatastores = new System.Windows.Forms.Button();
         this.mLblInsertCDROM = new System.Windows.Forms.Label();
         this.mRadDevice = new System.Windows.Forms.RadioButton();
         this.mRadISO = new System.Windows.Forms.RadioButton();
         this.mOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
         this.SuspendLayout();
         // 
         // mRadHostDevice
         // 
         this.mRadHostDevice.AutoCheck = false;
         this.mRadHostDevice.AutoSize = true;
         this.mRadHostDevice.Location = new System.Drawing.Point(48, 80);
         this.mRadHostDevice.Name = "mRadHostDevice";
         this.mRadHostDevice.Size = new System.Drawing.Size(150, 17);
         this.mRadHostDevice.TabIndex = 5;
         this.mRadHostDevice.TabStop = true;
         this.mRadHostDevice.Text = "Use a CDROM on the host";
         this.mRadHostDevice.UseVisualStyleBackColor = true;
         this.mRadHostDevice.Click += new System.EventHandler(this.OnRadioClicked);
         this.mRadHostDevice.CheckedChanged += new System.EventHandler(this.OnHostCdromChecked);
         // 
         // mRadClientISO
         // 
         this.mRadClientISO.AutoCheck = false;
         this.mRadClientISO.AutoSize = true;
         this.mRadClientISO.Location = new System.Drawing.Point(48, 184);
         this.mRadClientISO.Name = "mRadClientISO";
         this.mRadClientISO.Size = new System.Drawing.Size(152, 17);
         this.mRadClientISO.TabIndex = 9;
         this.mRadClientISO.TabStop = true;
         this.mRadClientISO.Text = "Use a file on this computer";
         this.mRadClientISO.UseVisualStyleBackColor = true;
         this.mRadClientISO.Click += new System.EventHandler(this.OnRadioClicked);
         this.mRadClientISO.CheckedChanged += new System.EventHandler(this.OnClientISOChecked);
         // 
         // mRadHostISO
         // 
         this.mRadHostISO.AutoCheck = false;
         this.mRadHostISO.AutoSize = true;
         this.mRadHostISO.Location = new System.Drawing.Point(48, 248);
         this.mRadHostISO.Name = "mRadHostISO";
         this.mRadHostISO.Size = new System.Drawing.Size(143, 17);
         this.mRadHostISO.TabIndex = 12;
         this.mRadHostISO.TabStop = true;
         this.mRadHostISO.Text = "Use a file on a datastore";
         this.mRadHostISO.UseVisualStyleBackColor = true;
         this.mRadHostISO.Click += new System.EventHandler(this.OnRadioClicked);
         this.mRadHostISO.CheckedChanged += new System.EventHandler(this.OnHostISOChecked);
         // 
         // mRadClientDevice
         // 
         this.mRadClientDevice.AutoCheck = false;
         this.mRadClientDevice.AutoSize = true;
         this.mRadClientDevice.Location = new System.Drawing.Point(48, 40);
         this.mRadClientDevice.Name = "mRadClientDevice";
         this.mRadClientDevice.Size = new System.Drawing.Size(175, 17);
         this.mRadClientDevice.TabIndex = 2;
         this.mRadClientDevice.TabStop = true;
         this.mRadClientDevice.Text = "Use a CDROM on this computer";
         this.mRadClientDevice.UseVisualStyleBackColor = true;
         this.mRadClientDevice.Click += new System.EventHandler(this.OnRadioClicked);
         this.mRadClientDevice.CheckedChanged += new System.EventHandler(this.OnClientCdromChecked);
         // 
         // mCmbClient
         // 
         this.mCmbClient.FormattingEnabled = true;
         this.mCmbClient.Location = new System.Drawing.Point(240, 40);
         this.mCmbClient.Name = "mCmbClient";
         this.mCmbClient.Size = new System.Drawing.Size(160, 21);
         this.mCmbClient.TabIndex = 3;
         this.mCmbClient.SelectedIndexChanged += new System.EventHandler(this.OnAnyChange);
         // 
         // mCmbHost
         // 
         this.mCmbHost.FormattingEnabled = true;
         this.mCmbHost.Location = new System.Drawing.Point(240, 80);
         this.mCmbHost.Name = "mCmbHost";
         this.mCmbHost.Size = new System.Drawing.Size(160, 21);
         this.mCmbHost.TabIndex = 6;
         this.mCmbHost.SelectedIndexChanged += new System.EventHandler(this.OnAnyChange);
         // 
         // mTxtClient
         // 
         this.mTxtClient.Location = new System.Drawing.Point(64, 208);
         this.mTxtClient.Name = "mTxtClient";
         this.mTxtClient.Size = new System.Drawing.Size(312, 21);
         this.mTxtClient.TabIndex = 10;
         this.mTxtClient.TextChanged += new System.EventHandler(this.OnAnyChange);
         // 
         // mTxtHost
         // 
         this.mTxtHost.Location = new System.Drawing.Point(64, 272);
         this.mTxtHost.Name = "mTxtHost";
         this.mTxtHost.Size = new System.Drawing.Size(312, 21);
         this.mTxtHost.TabIndex = 13;
         this.mTxtHost.TextChanged += new System.EventHandler(this.OnAnyChange);
         // 
         // mBtnBrowseClient
         // 
         this.mBtnBrowseClient.Location = new System.Drawing.Point(384, 208);
         this.mBtnBrowseClient.Name = "mBtnBrowseClient";
         this.mBtnBrowseClient.Size = new System.Drawing.Size(75, 23);
         this.mBtnBrowseClient.TabIndex = 11;
         this.mBtnBrowseClient.Text = "Browse...";
         this.mBtnBrowseClient.UseVisualStyleBackColor = true;
         this.mBtnBrowseClient.Click += new System.EventHandler(this.OnBrowseClient);
         // 
         // mBtnBrowseDatastores
         // 
         this.mBtnBrowseDatastores.Location = new System.Drawing.Point(384, 272);
         this.mBtnBrowseDatastores.Name = "mBtnBrowseDatastores";
         this.mBtnBrowseDatastores.Size = new System.Drawing.Size(75, 23);
         this.mBtnBrowseDatastores.TabIndex = 14;
         this.mBtnBrowseDatastores.Text = "Browse";
         this.mBtnBrowseDatastores.UseVisualStyleBackColor = true;
         this.mBtnBrowseDatastores.Click += new System.EventHandler(this.OnBrowseDatastore);
         // 
         // mLblInsertCDROM
         // 
         this.mLblInsertCDROM.AutoSize = true;
         this.mLblInsertCDROM.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mLblInsertCDROM.Location = new System.Drawing.Point(56, 120);
         this.mLblInsertCDROM.Name = "mLblInsertCDROM";
         this.mLblInsertCDROM.Size = new System.Drawing.Size(347, 13);
         this.mLblInsertCDROM.TabIndex = 7;
         this.mLblInsertCDROM.Text = "Be sure the CDROM is in the selected drive before continuing";
         // 
         // mRadDevice
         // 
         this.mRadDevice.AutoCheck = false;
         this.mRadDevice.AutoSize = true;
         this.mRadDevice.Location = new System.Drawing.Point(8, 16);
         this.mRadDevice.Name = "mRadDevice";
         this.mRadDevice.Size = new System.Drawing.Size(92, 17);
         this.mRadDevice.TabIndex = 1;
         this.mRadDevice.TabStop = true;
         this.mRadDevice.Text = "Use a CDROM";
         this.mRadDevice.UseVisualStyleBackColor = true;
         this.mRadDevice.Click += new System.EventHandler(this.OnRadioClicked);
         this.mRadDevice.CheckedChanged += new System.EventHandler(this.OnCdromChecked);
         // 
         // mRadISO
         // 
         this.mRadISO.AutoCheck = false;
         this.mRadISO.AutoSize = true;
         this.mRadISO.Location = new System.Drawing.Point(8, 160);
         this.mRadISO.Name = "mRadISO";
         this.mRadISO.Size = new System.Drawing.Size(96, 17);
         this.mRadISO.TabIndex = 8;
         this.mRadISO.TabStop = true;
         this.mRadISO.Text = "Use an ISO file";
         this.mRadISO.UseVisualStyleBackColor = true;
         this.mRadISO.Click += new System.EventHandler(this.OnRadioClicked);
         this.mRadISO.CheckedChanged += new System.EventHandler(this.OnISOChecked);
         // 
         // mOpenFileDialog
         // 
         this.mOpenFileDialog.DefaultExt = "ISO";
         this.mOpenFileDialog.FileName = "openFileDialog1";
         this.mOpenFileDialog.Filter = "ISO files|*.ISO|All Files|*.*";
         this.mOpenFileDialog.Title = "Select CDROM Image";
         // 
         // PageMedium
         // 
         this.Controls.Add(this.mRadISO);
         this.Controls.Add(this.mRadDevice);
         this.Controls.Add(this.mLblInsertCDROM);
         this.Controls.Add(this.mBtnBrowseDatastores);
         this.Controls.Add(this.mBtnBrowseClient);
         this.Controls.Add(this.mTxtHost);
         this.Controls.Add(this.mTxtClient);
         this.Controls.Add(this.mCmbHost);
         this.Controls.Add(this.mCmbClient);
         this.Controls.Add(this.mRadHostISO);
         this.Controls.Add(this.mRadClientISO);
         this.Controls.Add(this.mRadHostDevice);
         this.Controls.Add(this.mRadClientDevice);
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "PageMedium";
         this.Size = new System.Drawing.Size(472, 352);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
    }
}
