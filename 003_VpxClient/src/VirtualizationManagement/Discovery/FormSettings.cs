/*
 * Collects systems to add to analysis through one of two modes chosen by a radio button: pick
 * discovered physical entities, filtered by domain, or enter computer names, an IP range or a text
 * file by hand. UpdateAddButton enables Add from the current mode's input, and mButtonAdd_Click
 * routes to the matching add path. The domain path builds one PhysicalEntitySpec per selected list
 * key and calls AddPhysicalEntity directly. The manual path validates the input, asks for
 * credentials, sends SystemGroup and IpRange arrays to AddSystemToAnalysis, and watches the
 * returned task. When that task finishes, per-system failures are appended to an error log whose
 * path is fixed in the constructor. The form is hidden rather than closed, so one instance and its
 * state are reused across showings.
 */
using System;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClientCommon.Util;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using static Vmomi.VirtualizationManager;
using SystemGroup = Vmomi.VirtualizationManager.SystemGroup;
using SystemGroupArray = Vmomi.VirtualizationManager.SystemGroupArray;
using IpRange = Vmomi.VirtualizationManager.IpRange;
using IpRangeArray = Vmomi.VirtualizationManager.IpRangeArray;
using VpxClient.VirtualizationManagement.Analysis;
using VpxClient.VirtualizationManagement.Controls;
using VmomiFault = Vmomi.Fault;
using VirtualInfrastructure.Utils;
using System.Collections.Generic;
using System.IO;

namespace VpxClient.VirtualizationManagement.Discovery
{
   /// <summary>
   /// Form for editing the Discovery settings.
   /// </summary>
   public class FormSettings : DialogBase
   {
      #region Private Members

      /// <summary>
      /// String for the systems that are displayed in the Log window.
      /// </summary>
      private const string INDIVIDUAL_SYSTEM = "individualSystem";

      /// <summary>
      /// Compared case-insensitively against SystemAdditionData.Type in
      /// OnAddSystemToAnalysisComplete to choose the error-message format; a type matching none of
      /// the three constants is written as an empty line.
      /// </summary>
      private const string GROUP = "group";
      private const string IPRANGE = "ipRange";
      /// <summary>
      /// Pixel height removed from both the group box and the form when the constructor hides the
      /// manual-entry controls.
      /// </summary>
      private const int HEIGHT_VARIANCE = 200;

      /// <summary>
      /// Array of domains to be displayed in the combobox
      /// </summary>
      private VirtualInfrastructure.StringArray mDomains;

      /// <summary>
      /// Created in the constructor. Its List supplies the selected items, whose Tag ItemInfo.ID
      /// values become entity keys, and it receives the DomainFilter chosen in the combo box.
      /// </summary>
      private PhysicalEntityView mPhysicalEntityView;

      // Name of the Error file
      private string mErrorFileName = string.Empty;

      #endregion
      #region Web Form Designer generated code

      /// <summary>
      /// InitializeComponent must run first because every later step touches designer controls. The
      /// error log path is generated only here, so each form instance writes all of its failure
      /// reports to one file.
      /// </summary>
      public FormSettings()
      {
         InitializeComponent();

         // If we are not running on PLUTO display only the Domains Settings
         //
         if (!Globals.Vmomi.IsPlutoVcServer)
         {
            // The chained assignment hides both radios and the manual panel, leaving only the
            // domain part usable.
            mRadioDomain.Visible =  mRadioManual.Visible = mPanelManual.Visible = false;
            // Moves the domain panel into the slot where the manual radio sat, so it fills the
            // space the hidden controls leave.
            mPanelDomain.Location = mRadioManual.Location;
            // The same 200 pixels is removed from the group box and from the form. For example, a
            // 500-pixel group box becomes 300 pixels, which keeps the buttons below it aligned.
            staticBaseGrpBox.Size = new System.Drawing.Size(staticBaseGrpBox.Size.Width, staticBaseGrpBox.Size.Height - HEIGHT_VARIANCE);
            this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - HEIGHT_VARIANCE);
         }
         // Created after InitializeComponent because Init is handed mPanelPhysicalEntityView,
         // which exists only once the designer code has run.
         mPhysicalEntityView = new PhysicalEntityView();
         // With FilterByDomain on, the list shows the entities that match the DomainFilter set by
         // mComboDomains_SelectedValueChanged.
         mPhysicalEntityView.List.FilterByDomain = true;
         mPhysicalEntityView.Init(this, mPanelPhysicalEntityView, 512);
         // keep track of selected ips
         this.mPhysicalEntityView.List.SelectedIndexChanged += new System.EventHandler(this.List_SelectedIndexChanged);
         DialogsDisplayParams.SetDialogDisplayParams(this);

         // Add starts disabled until UpdateAddButton finds input. The refresh button is hidden, so
         // domain changes reach the list only through the combo box.
         mButtonRefresh.BackgroundImage = Resource.GetImage("icons/refresh");
         mButtonAdd.Enabled = false;
         mButtonRefresh.Visible = false;
         // Register a VisibleChanged event handler
         this.VisibleChanged += new EventHandler(FormSettings_VisibleChanged);
         // Initialize the name of the LogFile
         LogFileSequence errorSeq = new LogFileSequence();
         errorSeq.FilePrefix = "viclient-analysisErr";
         // The generated path is kept for OnAddSystemToAnalysisComplete, which appends to it, and
         // for the error message that tells the user where to look.
         mErrorFileName = errorSeq.GenerateNextLogFilename();
         // Delete the error log file if already exists
         if (File.Exists(mErrorFileName))
         {
            // Clears a leftover file at the same path so that this instance's log holds only its
            // own failures.
            File.Delete(mErrorFileName);
         }
      }

      /// <summary>
      /// The form is reused after Hide, so selections from an earlier showing would otherwise still
      /// be present when it is shown again.
      /// </summary>
      private void FormSettings_VisibleChanged(object sender, EventArgs e)
      {
         if (this.Visible == true)
         {
            // need to make sure this list is cleared when dialog visible
            this.mPhysicalEntityView.List.SelectedItems.Clear();
         }
      }

      // When the form closes, hide it intead of destroying it

      protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
      {
         // Cancelling the close keeps the instance alive. Hiding it lets the same domain list,
         // entity view and log path serve the next showing.
         e.Cancel = true;
         this.Hide();
      }

      #endregion

      #region Public members

      /// <summary>
      /// Array of domains - For PLUTO this array should include all the domains -
      /// For TPLUTO, this array should include ONLY the domains with the System 
      /// Management Extension installed.
      /// </summary>
      public StringArray DomainsList
      {
         // Write-only. FormSettings_Load reads this value only while the combo box is still empty,
         // so it must be set before the form is first shown.
         set 
         {
            this.mDomains = value;
         }
      }

      /// <summary>
      /// The internal Id of the help topic for this dialog.
      /// </summary>
      protected override void DetermineHelpID()
      {
         mHelpID = 1193;
      }
      #endregion

      #region Event handlers

      /// <summary>
      /// WinForms raises Load once, before the form is first shown; because the form is only hidden
      /// afterwards, the combo box is filled at most once. Index 0 holds a prompt string, not a
      /// domain, and the selection handler treats it as "no filter".
      /// </summary>
      private void FormSettings_Load(object sender, EventArgs e)
      {
         if (mComboDomains.Items.Count == 0 && mDomains != null && mDomains.Count > 0)
         {
            mComboDomains.Items.Add(Resource.GetString("Trident.Discovery.DomainSelection"));
            foreach (string domain in mDomains)
               mComboDomains.Items.Add(domain);
            // Selecting the prompt raises SelectedValueChanged, which clears the list's
            // DomainFilter.
            mComboDomains.SelectedIndex = 0;
         }

         // Manual mode is the default only when IsPlutoVcServer is true; otherwise the radio stays
         // hidden and unchecked. Changing Checked raises mRadioManual_CheckedChanged, which
         // enables one part and disables the other.
         mRadioManual.Checked = Globals.Vmomi.IsPlutoVcServer;
         UpdateAddButton();
      }

      /// <summary>
      /// Delegates to UpdateAddButton; called from mTextServers_TextChanged.
      /// </summary>
      private void RefreshDialog()
      {
         UpdateAddButton();
      }

      /// <summary>
      /// Add the specified servers as discovered systems.
      /// </summary>
      private bool AddServersFromDomains()
      {
         // Starts true, and cancelling the authentication dialog leaves it true, so
         // mButtonAdd_Click hides the form on cancel as well as on success.
         bool retCode = true;
         try
         {
            // With nothing selected, returns false after the message so the form stays open.
            if (this.mPhysicalEntityView.List.SelectedItems.Count <= 0)
            {
               Dialogs.ShowError(Resource.GetString("Trident.Discovery.PhysicalComputerSelection"));
               return false;
            }
            StringArray keys = new StringArray();
            foreach (ListViewItem lvi in this.mPhysicalEntityView.List.SelectedItems)
            {
               // Each selected item's Tag is expected to be an ItemInfo with a string ID. Any
               // exception raised here is caught below, shown to the user, and makes the method
               // return false.
               keys.Append((lvi.Tag as ItemInfo).ID as string);
            }
            using (FormAuthentication form = new FormAuthentication())
            {
               // Passes the entity keys to the authentication dialog before it is shown.
               form.EntityKeys = keys;
               if (form.ShowDialog() == DialogResult.OK)
               {
                  // The wait cursor stays on through the server call and is reset in finally on
                  // every path.
                  this.Cursor = Cursors.WaitCursor;
                  Vmomi.VirtualizationManager.PhysicalEntitySpecArray specs = new PhysicalEntitySpecArray();
                  foreach (string key in keys)
                  {
                     Vmomi.VirtualizationManager.PhysicalEntitySpec spec = Vmomi.VirtualizationManager.PhysicalEntitySpec.NewInstance();
                     spec.EntityKey = key;
                     // When SpecifyLater is set, no spec gets a CredentialSpec; otherwise every
                     // spec receives the same CredentialSpec object from the dialog.
                     if (form.SpecifyLater == false)
                     {
                        spec.CredentialSpec = form.CredentialSpec;
                     }
                     specs.Append(spec);
                  }
                  // A direct call with the fixed name "default_analysis"; unlike AddManualSystems,
                  // no task is watched, so a server error arrives here as an exception.
                  Helpers.VirtualizationManager.AddPhysicalEntity("default_analysis", specs);
                  retCode = true;
               }
            }
         }
         catch (Exception e)
         {
            // Returning false keeps the form open so the user can retry after seeing the
            // exception.
            retCode = false;
            this.Cursor = Cursors.Default;
            Dialogs.ShowException(e);
         }
         finally
         {
            this.Cursor = Cursors.Default;
         }

         return retCode;
      }

      /// <summary>
      /// Trims the three text boxes in place, which can raise their TextChanged handlers. Returns
      /// false at the first failed rule after showing its message, leaving focus on the offending
      /// box except in the one-part IP case. For example, "x.y.z.5 - x.y.z.20" passes (same prefix,
      /// 20 - 5 = 15 ≥ 0), "x.y.z.20-x.y.z.5" fails the order check, and "x.y.1.1-x.y.2.1" fails
      /// the prefix check.
      /// </summary>
      private bool ValidateManualEntries()
      {
         // Remove unnecesary spaces
         this.mTxtComputerList.Text = this.mTxtComputerList.Text.Trim();
         this.mTxtFileName.Text = this.mTxtFileName.Text.Trim();
         this.mTxtIPRange.Text = this.mTxtIPRange.Text.Trim();

         // At least one of the controls in the panel needs to be specified
         if (this.mTxtComputerList.Text.Length == 0 && this.mTxtIPRange.Text.Length == 0 && this.mTxtFileName.Text.Length == 0)
         {
            // Displaye an error message
            Dialogs.ShowError(Resource.GetString("Trident.Discovery.ValidateEntries.SpecifyInput"));
            this.mTxtComputerList.SelectAll();
            this.mTxtComputerList.Focus();
            return false;
         }

         // Check that the IP Range has valid entries
         string ipRange = mTxtIPRange.Text;
         if (ipRange.Length > 0)
         {
            // Without a dash the text cannot be a range, so the check fails before any splitting.
            if (!ipRange.Contains("-"))
            {
               Dialogs.ShowError(Resource.GetString("Trident.Discovery.ValidateEntries.FormatIPRange"));
               this.mTxtIPRange.SelectAll();
               this.mTxtIPRange.Focus();
               return false;
            }
            // A count of 2 keeps any further dashes inside the second part, which CheckIp then
            // judges. A leading or trailing dash, as in "-x.y.z.5", leaves a single part and
            // reaches the else branch.
            string[] ipArray = ipRange.Split(new Char[] { '-' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (ipArray.Length >= 2)
            {
               string beginIp = ipArray[0].Trim();
               string endIp = ipArray[1].Trim();

               if (!IPAddressEdit.CheckIp(beginIp) || !IPAddressEdit.CheckIp(endIp))
               {
                  Dialogs.ShowError(Resource.GetString("Trident.Discovery.ValidateEntries.FormatIPRange"));
                  this.mTxtIPRange.SelectAll();
                  this.mTxtIPRange.Focus();
                  return false;
               }

               //Remove the last ointeger from the IPAddress
               string beginIpSubnet = beginIp.Substring(0, beginIp.LastIndexOf("."));
               string endIpSubnet = endIp.Substring(0, endIp.LastIndexOf("."));

               if (beginIpSubnet != endIpSubnet)
               {
                  Dialogs.ShowError(Resource.GetString("Trident.Discovery.ValidateEntries.FormatIPRange"));
                  this.mTxtIPRange.SelectAll();
                  this.mTxtIPRange.Focus();
                  return false;
               }
               //Get the integer from the IPaddress
               string beginIpValue = beginIp.Substring(beginIp.LastIndexOf(".") + 1);
               string endIpValue = endIp.Substring(endIp.LastIndexOf(".") + 1);
               int startIP = Convert.ToInt32(beginIpValue);
               int endIP = Convert.ToInt32(endIpValue);

               // Equal ends are accepted and describe a single address; only a reversed range is
               // rejected.
               if ((endIP - startIP) < 0)
               {
                  Dialogs.ShowError(Resource.GetString("Trident.Discovery.ValidateEntries.FormatIPRange"));
                  this.mTxtIPRange.SelectAll();
                  this.mTxtIPRange.Focus();
                  return false;
               }
               
            }
            else
            {
               Dialogs.ShowError(Resource.GetString("Trident.Discovery.ValidateEntries.FormatIPRange"));
               return false;
            }

         }

         // validate the txt file
         if (mTxtFileName.Text.Length > 0)
         {
            // The expected extension comes from resources, and the comparison ignores case. A name
            // with no dot has LastIndexOf -1, so the whole name is compared against the extension.
            string textExtension = Resource.GetString("Trident.AddToAnalysisDlg.TextFileExtension");
            string fileTextExtension = mTxtFileName.Text.Substring(mTxtFileName.Text.LastIndexOf(".") + 1);
            // The file needs to be a .txt file
            if (string.Compare(fileTextExtension, textExtension, true) != 0)
            {
               string errorStr = Resource.GetString("Trident.Discovery.ValidateEntries.TextFileRequired");
               Dialogs.ShowError(errorStr);
               this.mTxtFileName.SelectAll();
               this.mTxtFileName.Focus();
               return false;
            }

            // The file needs to exist
            if (!File.Exists(mTxtFileName.Text))
            {
               string errorStr = string.Format(Resource.GetString("Trident.Discovery.ValidateEntries.FileDoesNotExist"), mTxtFileName.Text);
               Dialogs.ShowError(errorStr);
               this.mTxtFileName.SelectAll();
               this.mTxtFileName.Focus();
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Handler to add servers from discovered systems.
      /// </summary>
      private void mButtonAdd_Click(object sender, System.EventArgs e)
      {
         // Manual mode validates before doing anything else; invalid input returns early and
         // leaves the form open with the error already shown. Hide runs only when the chosen add
         // path returns true.
         try 
         {
            bool retCode = true;
            if (mRadioManual.Checked)
            {
                if (ValidateManualEntries() == false)
                    return;

                retCode = AddManualSystems();
            }
            else
            {
                retCode = AddServersFromDomains();
            }
            
            if (retCode)
            {
               this.Hide();
            }
         } 
         catch (Exception ex)
         {
            Dialogs.ShowException(ex);
         }
      }

      /// <summary>
      /// Handler for cancel.
      /// </summary>
      private void mButtonCancel_Click(object sender, System.EventArgs e)
      {
         this.Hide();
      }

      /// <summary>
      /// Handler for domain list selection change.
      /// </summary>
      private void mComboDomains_SelectedValueChanged(object sender, System.EventArgs e)
      {
         // Index 0 is the prompt entry, so the filter is cleared; this branch returns before
         // UpdateAddButton runs.
         if (mComboDomains.SelectedIndex == 0)
         {
            this.mPhysicalEntityView.List.DomainFilter = string.Empty;
            return;
         }
         // An existing user-chosen sort is kept; a sort is imposed only when none is set or the
         // setting begins with "None".
         if (this.mPhysicalEntityView.List.SortedColumnProp == "" || this.mPhysicalEntityView.List.SortedColumnProp.StartsWith("None"))
         {
            // Sort the list by system name
            this.mPhysicalEntityView.List.SortedColumnProp = "0-Ascending";
         }
         // The combo box text is the domain name itself, because Load added the domains as plain
         // strings.
         this.mPhysicalEntityView.List.DomainFilter = mComboDomains.SelectedItem.ToString();
         UpdateAddButton();  
      }

      /// <summary>
      /// Handler for servers textbox change.
      /// </summary>
      private void mTextServers_TextChanged(object sender, System.EventArgs e)
      {
         RefreshDialog();
      }
      /// <summary>
      /// Handler for the refresh button.
      /// </summary>
      private void mButtonRefresh_Click(object sender, EventArgs e)
      {
         // Does nothing while the prompt entry is selected, because no domain has been chosen to
         // discover.
         if (mComboDomains.SelectedIndex != 0)
         {
            this.mPhysicalEntityView.List.FireNewDiscovery();
         }
      }

      /// <summary>
      /// Handler for selection change in the list.
      /// </summary>
      private void List_SelectedIndexChanged(object sender, EventArgs e)
      {
         UpdateAddButton();
      }

      /// <summary>
      /// Updates state of Add button.
      /// </summary>
      private void UpdateAddButton()
      {
         // Only enables or disables the button; the content rules are checked later by
         // ValidateManualEntries. For example, an IP range of only spaces trims to empty and does
         // not count as input.
         if (this.mRadioManual.Checked)
         {
            if (this.mTxtComputerList.Text.Trim().Length > 0 || this.mTxtIPRange.Text.Trim().Length > 0 || this.mTxtFileName.Text.Trim().Length > 0)
               this.mButtonAdd.Enabled = true;
            else
               this.mButtonAdd.Enabled = false;
         }
         else
            this.mButtonAdd.Enabled = this.mPhysicalEntityView.List.SelectedItems.Count > 0;
      }
      #endregion

      /// <summary>
      /// Enables or disables the combo box, its label and the entity view together, so the part
      /// that is not in use cannot be edited.
      /// </summary>
      private void ShowDomainsPart(bool enable)
      {
          staticDomains.Enabled = enable;
          mComboDomains.Enabled = enable;
          mPanelPhysicalEntityView.Enabled = enable;
          mPhysicalEntityView.Enabled = enable;
          mPhysicalEntityView.List.Enabled = enable;
      }

      /// <summary>
      /// Enables or disables every manual-entry control, including Browse, as a group.
      /// </summary>
      private void ShowManualPart(bool enable)
      {
          staticLblComputerNames.Enabled = enable;
          mTxtComputerList.Enabled = enable;
          staticLblExampleComputerList.Enabled = enable;
          staticLblIPRange.Enabled = enable;
          mTxtIPRange.Enabled = enable;
          staticLblExampleIPRange.Enabled = enable;
          staticLblFileName.Enabled = enable;
          mTxtFileName.Enabled = enable;
          staticLblHelpFileName.Enabled = enable;
          mBtnBrowse.Enabled = enable;
      }

      /// <summary>
      /// Both radios share staticBaseGrpBox, so checking one unchecks the other. Manual's
      /// CheckedChanged therefore fires on both kinds of switch, and this single handler covers
      /// both.
      /// </summary>
      private void mRadioManual_CheckedChanged(object sender, EventArgs e)
      {
          if (mRadioManual.Checked)
          {
              ShowManualPart(true);
              ShowDomainsPart(false);
          }
          else
          {
              ShowDomainsPart(true);
              ShowManualPart(false);
          }

          UpdateAddButton();
      }

      private void mBtnBrowse_Click(object sender, EventArgs e)
      {
         using (OpenFileDialog openDlg = new OpenFileDialog())
         {
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openDlg.RestoreDirectory = true;
            openDlg.Filter = Resource.GetString("Trident.AddToAnalysisDlg.TextDocument");
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
               // Setting the text raises mTxtFileName_TextChanged, which re-evaluates the Add
               // button.
               this.mTxtFileName.Text = openDlg.FileName;
            }
         }
      }

      /// <summary>
      /// Each manual text box re-evaluates the Add button on every edit, so the button follows the
      /// input as it is typed.
      /// </summary>
      private void mTxtComputerList_TextChanged(object sender, EventArgs e)
      {
          UpdateAddButton();
      }

      private void mTxtIPRange_TextChanged(object sender, EventArgs e)
      {
          UpdateAddButton();
      }

      private void mTxtFileName_TextChanged(object sender, EventArgs e)
      {
          UpdateAddButton();
      }

      /// <summary>
      /// Add the specified servers as discovered systems.
      /// </summary>
      private bool AddManualSystems()
      {
         // Returns true both on success and when the user cancels authentication, so
         // mButtonAdd_Click hides the form in either case. It returns false only when an exception
         // is caught.
         bool retCode = true;
         try
         {
            // Get the system credentials from the user
            SystemCredential credentials = null;
            using (FormAuthentication form = new FormAuthentication())
            {
                // The finally block still resets the cursor when the cancel branch returns early.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // With SpecifyLater, credentials stays null and no group or range below gets a
                    // Credential assigned.
                    if (!form.SpecifyLater)
                        credentials = form.SystemCredentials;
                }
                else
                {
                    return true;
                }
            }

            // Set after the authentication dialog closes, so the wait cursor covers only the
            // request building and the server call.
            this.Cursor = Cursors.WaitCursor;

            // Get the system IP addresses or names from the user and add them to the 
            // list of SystemGroups
            SystemGroupArray groupArray = new SystemGroupArray();
            // The typed names become one SystemGroup whose name comes from resources; an empty
            // parsed list adds no group.
            if (mTxtComputerList.Text.Trim().Length > 0)
            {
                List<string> systemList = GetComputerList();
                if (systemList.Count > 0)
                {
                    SystemGroup group = SystemGroup.NewInstance();
                    group.Name = Resource.GetString("Trident.Discovery.AddManualSystems.GroupName");
                    group.Systems = new StringArray();
                    foreach (string computerName in systemList)
                        group.Systems.Append(computerName);

                    if (credentials != null)
                        group.Credential = credentials;

                    groupArray.Append(group);
                }
            }

            // Get the IP range specifications
            IpRangeArray ipRangeArray = new IpRangeArray();
            if (mTxtIPRange.Text.Trim().Length > 0)
            {
                // GetIPRangeSpecs returns null when the text does not split into two parts, and
                // then no range is sent.
                IpRange ipRange = GetIPRangeSpecs();
                if (ipRange != null)
                {
                    if (credentials != null)
                        ipRange.Credential = credentials;

                    ipRangeArray.Append(ipRange);
                }
            }

            // Get the computer names from the txt file
            if (mTxtFileName.Text.Trim().Length > 0)
            {
                List<string> systemListFromFile = GetComputerListFromFile();
                if (systemListFromFile.Count > 0)
                {
                    SystemGroup group = SystemGroup.NewInstance();
                    // The file's group name is formatted with the file path, which keeps it apart
                    // from the typed-names group.
                    group.Name = string.Format(Resource.GetString("Trident.Discovery.AddManualSystems.FileName"), mTxtFileName.Text);
                    group.Systems = new StringArray();
                    foreach (string computerName in systemListFromFile)
                        group.Systems.Append(computerName);

                    if (credentials != null)
                        group.Credential = credentials;

                    groupArray.Append(group);
                }
            }
            
            // When nothing was built, no server call is made and the method still returns true.
            if (groupArray.Count > 0 || ipRangeArray.Count > 0)
            {
                // Call AddSystemToAnalysis method and watch the task
                Vmomi.Task addSystemTask = Helpers.VirtualizationManager.AddSystemToAnalysis(groupArray, ipRangeArray);
                // The task runs asynchronously. This method returns, and the form may hide, before
                // OnAddSystemToAnalysisComplete receives the result.
                TaskMonitor.Watch(addSystemTask, new TaskMonitor.TaskCompletionHandler(OnAddSystemToAnalysisComplete), TaskMonitor.Options.Default, Globals.Vmomi.Service.UpdatesManager);
            }

            retCode = true;

         }
         catch (VmomiFault.MethodNotFound)
         {
            //Ignore MethodNotFound fault by not prompting an error message.
            this.Cursor = Cursors.Default;
            // Returning false keeps the form open, and no message is shown for this fault.
            retCode = false;
         }
         catch (Exception e)
         {
            this.Cursor = Cursors.Default;
            retCode = false;
            Dialogs.ShowException(e);
         }
         finally
         {
            this.Cursor = Cursors.Default;
         }

         return retCode;
      }

      /// <summary>
      /// Called after the task to add a system is done
      /// </summary>
      private void OnAddSystemToAnalysisComplete(Vmomi.TaskInfo taskInfo)
      {
         // Only a successful task is examined; any other state produces no output here.
         if (taskInfo.State_ == Vmomi.TaskInfo.State.success)
         {
            Vmomi.VirtualizationManager.SystemAdditionDataArray systemAdditionData = null;
            systemAdditionData = taskInfo.Result as Vmomi.VirtualizationManager.SystemAdditionDataArray;
            bool hasErrors = false;
            // The log is opened on the first entry with a nonzero ErrorCode, so no file or header
            // is written when every system succeeded. AppendText adds to the same path on each
            // completion, giving one header block per run.
            if (systemAdditionData != null && systemAdditionData.Count > 0)
            {
                StreamWriter errorLog = null;
               try
               {
                  foreach (Vmomi.VirtualizationManager.SystemAdditionData data in systemAdditionData)
                  {
                     if (data.ErrorCode != 0)
                     {
                        if (errorLog == null)
                        {
                           errorLog = File.AppendText(mErrorFileName);
                           string headerLine = Resource.GetString("Trident.Discovery.AddManualSystemsLogFileHeaderLine");
                           errorLog.WriteLine(headerLine);
                           errorLog.WriteLine(string.Format(Resource.GetString("Trident.Discovery.AddManualSystemsLogFileHeader"), DateTime.Now.ToString()));
                           errorLog.WriteLine(headerLine);
                           hasErrors = true;
                        }
                        string errorString = string.Empty;
                        // Each Type formats its own resource message; for IP ranges the Name is
                        // first turned into begin and end addresses.
                        if (string.Compare(INDIVIDUAL_SYSTEM, data.Type, true) == 0)
                        {
                           errorString =  string.Format(Resource.GetString("Trident.Discovery.AddManualSystemsLogFileErrorIndividual"), data.Name, data.ErrorMsg);
                        }
                        else if (string.Compare(GROUP, data.Type, true) == 0)
                        {
                           errorString = string.Format(Resource.GetString("Trident.Discovery.AddManualSystemsLogFileErrorGroup"), data.Name, data.ErrorMsg);
                        }
                        else if (string.Compare(IPRANGE, data.Type, true) == 0)
                        {
                            string beginIP = string.Empty;
                            string endIP = string.Empty;
                            // For IP-range entries, data.Name carries the base address and a
                            // count, which GetIPRangeString turns into two addresses.
                            GetIPRangeString(data.Name, ref beginIP, ref endIP);
                            errorString = string.Format(Resource.GetString("Trident.Discovery.AddManualSystemsLogFileErrorIPRange"), beginIP, endIP, data.ErrorMsg);
                        }

                        errorLog.WriteLine(errorString);
                     }
                  }
               }
               catch (Exception e)
               {
                   // A failure while writing is shown here; hasErrors may already be true, so the
                   // summary message below can still appear.
                   Dialogs.ShowException(e);
               }
               finally
               {
                   if (errorLog != null)
                   {
                       errorLog.Close();
                   }
               }
            }


            // Points the user to the log file rather than listing each failure in a dialog.
            if (hasErrors)
            {
                string errorMsgStr = string.Format(Resource.GetString("Trident.Discovery.AddManualSystemsErrors"), mErrorFileName);
                Dialogs.ShowError(errorMsgStr);
            }
         }
      }

      /// <summary>
      /// Expects text before the first colon to be the start address and text after the last colon
      /// to be the address count. The end address keeps the start's prefix and sets the last number
      /// to start + count - 1. For example, "x.y.z.10:5" gives lower bound 10, higher bound 14 and
      /// end "x.y.z.14"; a count of 1 gives end equal to start. This is the inverse of the count
      /// GetIPRangeSpecs sends.
      /// </summary>
      private void GetIPRangeString(string IPAddressAndNumberofMachines, ref string startIP, ref string endIP)
      {
         System.Diagnostics.Debug.Assert(IPAddressAndNumberofMachines.Contains(":"));
         startIP = IPAddressAndNumberofMachines.Substring(0, IPAddressAndNumberofMachines.IndexOf(":"));
         int numberOfMachines = Convert.ToInt32(IPAddressAndNumberofMachines.Substring(IPAddressAndNumberofMachines.LastIndexOf(":") + 1));
         //Get the integer from the IPaddress
         int lowerBound = Convert.ToInt32(startIP.Substring(startIP.LastIndexOf(".") + 1));
         int higherBound = lowerBound + numberOfMachines - 1;
         endIP = startIP.Substring(0, startIP.LastIndexOf(".") + 1) + higherBound.ToString();
      }

      /// <summary>
      /// Splits the box on commas, drops empty entries and trims each name. For example, "a, b,,c"
      /// yields a, b and c.
      /// </summary>
      private List<string> GetComputerList()
      {
         List<string> computerList = new List<string>();
         if (mTxtComputerList.Text.Trim().Length > 0)
         {
            string[] computerArray = mTxtComputerList.Text.Trim().Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (computerArray.Length > 0)
            {
               foreach(string computer in computerArray) 
                  computerList.Add(computer.Trim());
            }
         }
         return computerList;
      }

      /// <summary>
      /// Returns the IP range specification that the user entered
      /// </summary>
      private IpRange GetIPRangeSpecs()
      {
          // Relies on ValidateManualEntries having already checked the shared prefix and order.
          // For example, "x.y.z.10-x.y.z.20" gives BaseIp "x.y.z.10" and NumberOfAddresses 20 - 10
          // + 1 = 11.
          if (mTxtIPRange.Text.Trim().Length > 0)
          {
              string[] splitIPRange = mTxtIPRange.Text.Trim().Split(new Char[] { '-' }, 2, StringSplitOptions.RemoveEmptyEntries);
              if (splitIPRange.Length >= 2)
              {
                  IpRange ipRange = IpRange.NewInstance();
                  splitIPRange[0] = splitIPRange[0].Trim();
                  splitIPRange[1] = splitIPRange[1].Trim();
                  string beginRangeLastNumber = splitIPRange[0].Substring(splitIPRange[0].LastIndexOf(".") + 1);
                  string endRangeLastNumber = splitIPRange[1].Substring(splitIPRange[1].LastIndexOf(".") + 1);
                  int numberOfCoputers = Convert.ToInt32(endRangeLastNumber) - Convert.ToInt32(beginRangeLastNumber) + 1;
                  ipRange.BaseIp = splitIPRange[0];
                  ipRange.NumberOfAddresses = numberOfCoputers;

                  return ipRange;
              }
          }

          return null;
      }

      private List<string> GetComputerListFromFile()
      {
          List<string> computerList = new List<string>();
          // Read in the lines written from the file
          if (mTxtFileName.Text.Trim().Length > 0)
          {
              // Reads the trimmed path that ValidateManualEntries confirmed exists.
              string[] computers = File.ReadAllLines(mTxtFileName.Text.Trim());
              if (computers.Length > 0)
              {
                  string[] computerElements;
                  foreach (string computer in computers)
                  {
                      // We are stripping the buffer into words separated by new line, tab or space
                      computerElements = computer.Trim().Split(new Char[] { '\n', '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                      // The computer name is always the first element
                      if ((computerElements.Length > 0) && (computerElements[0].Length > 0))
                      {
                          computerList.Add(computerElements[0]);
                      }
                  }
              }
          }

          return computerList;
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // components is disposed only on an explicit Dispose; OnClosing cancels the close, so
         // closing the window never disposes the form.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
        #region Designer variables
        /// <summary>
        /// Controls are created in InitializeComponent. The constructor hides mRadioDomain,
        /// mRadioManual and mPanelManual when IsPlutoVcServer is false.
        /// </summary>
        private System.Windows.Forms.Button mButtonCancel;
        private System.Windows.Forms.Button mButtonRefresh;
        private System.Windows.Forms.Label staticDomains;
        private System.Windows.Forms.Button mButtonAdd;
        private System.Windows.Forms.ComboBox mComboDomains;
        private System.Windows.Forms.Panel mPanelPhysicalEntityView;
        private System.Windows.Forms.GroupBox staticBaseGrpBox;
        private Label staticLabelHelp;
        private RadioButton mRadioManual;
        private RadioButton mRadioDomain;
        private Label staticLblComputerNames;
        private TextBox mTxtComputerList;
        private Label staticLblExampleComputerList;
        private Label staticLblIPRange;
        private TextBox mTxtIPRange;
        private Label staticLblExampleIPRange;
        private Label staticLblFileName;
        private TextBox mTxtFileName;
        private Label staticLblHelpFileName;
        private Button mBtnBrowse;
        private Panel mPanelManual;
        private Panel mPanelDomain;
        // Required designer variable.
        System.ComponentModel.IContainer components = null;
        #endregion

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
         this.mButtonCancel = new System.Windows.Forms.Button();
         this.mButtonRefresh = new System.Windows.Forms.Button();
         this.staticDomains = new System.Windows.Forms.Label();
         this.mButtonAdd = new System.Windows.Forms.Button();
         this.mComboDomains = new System.Windows.Forms.ComboBox();
         this.mPanelPhysicalEntityView = new System.Windows.Forms.Panel();
         this.staticBaseGrpBox = new System.Windows.Forms.GroupBox();
         this.mPanelDomain = new System.Windows.Forms.Panel();
         this.mPanelManual = new System.Windows.Forms.Panel();
         this.mBtnBrowse = new System.Windows.Forms.Button();
         this.staticLblComputerNames = new System.Windows.Forms.Label();
         this.mTxtIPRange = new System.Windows.Forms.TextBox();
         this.staticLblHelpFileName = new System.Windows.Forms.Label();
         this.staticLblExampleIPRange = new System.Windows.Forms.Label();
         this.mTxtComputerList = new System.Windows.Forms.TextBox();
         this.staticLblIPRange = new System.Windows.Forms.Label();
         this.mTxtFileName = new System.Windows.Forms.TextBox();
         this.staticLblFileName = new System.Windows.Forms.Label();
         this.staticLblExampleComputerList = new System.Windows.Forms.Label();
         this.mRadioDomain = new System.Windows.Forms.RadioButton();
         this.mRadioManual = new System.Windows.Forms.RadioButton();
         this.staticLabelHelp = new System.Windows.Forms.Label();
         this.staticBaseGrpBox.SuspendLayout();
         this.mPanelDomain.SuspendLayout();
         this.mPanelManual.SuspendLayout();
         this.SuspendLayout();
         // 
         // mButtonHelp
         // 
         resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
         // 
         // mButtonCancel
         // 
         resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
         this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonCancel.Name = "mButtonCancel";
         this.mButtonCancel.UseVisualStyleBackColor = true;
         this.mButtonCancel.Click += new System.EventHandler(this.mButtonCancel_Click);
         // 
         // mButtonRefresh
         // 
         resources.ApplyResources(this.mButtonRefresh, "mButtonRefresh");
         this.mButtonRefresh.Name = "mButtonRefresh";
         this.mButtonRefresh.UseVisualStyleBackColor = true;
         this.mButtonRefresh.Click += new System.EventHandler(this.mButtonRefresh_Click);
         // 
         // staticDomains
         // 
         resources.ApplyResources(this.staticDomains, "staticDomains");
         this.staticDomains.Name = "staticDomains";
         // 
         // mButtonAdd
         // 
         resources.ApplyResources(this.mButtonAdd, "mButtonAdd");
         this.mButtonAdd.Name = "mButtonAdd";
         this.mButtonAdd.UseVisualStyleBackColor = true;
         this.mButtonAdd.Click += new System.EventHandler(this.mButtonAdd_Click);
         // 
         // mComboDomains
         // 
         this.mComboDomains.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mComboDomains.FormattingEnabled = true;
         resources.ApplyResources(this.mComboDomains, "mComboDomains");
         this.mComboDomains.Name = "mComboDomains";
         this.mComboDomains.SelectedValueChanged += new System.EventHandler(this.mComboDomains_SelectedValueChanged);
         // 
         // mPanelPhysicalEntityView
         // 
         resources.ApplyResources(this.mPanelPhysicalEntityView, "mPanelPhysicalEntityView");
         this.mPanelPhysicalEntityView.Name = "mPanelPhysicalEntityView";
         this.mPanelPhysicalEntityView.TabStop = true;
         // 
         // staticBaseGrpBox
         // 
         this.staticBaseGrpBox.Controls.Add(this.mPanelDomain);
         this.staticBaseGrpBox.Controls.Add(this.mPanelManual);
         this.staticBaseGrpBox.Controls.Add(this.mRadioDomain);
         this.staticBaseGrpBox.Controls.Add(this.mRadioManual);
         this.staticBaseGrpBox.Controls.Add(this.staticLabelHelp);
         resources.ApplyResources(this.staticBaseGrpBox, "staticBaseGrpBox");
         this.staticBaseGrpBox.Name = "staticBaseGrpBox";
         this.staticBaseGrpBox.TabStop = false;
         // 
         // mPanelDomain
         // 
         this.mPanelDomain.Controls.Add(this.staticDomains);
         this.mPanelDomain.Controls.Add(this.mComboDomains);
         this.mPanelDomain.Controls.Add(this.mButtonRefresh);
         this.mPanelDomain.Controls.Add(this.mPanelPhysicalEntityView);
         resources.ApplyResources(this.mPanelDomain, "mPanelDomain");
         this.mPanelDomain.Name = "mPanelDomain";
         // 
         // mPanelManual
         // 
         this.mPanelManual.Controls.Add(this.mBtnBrowse);
         this.mPanelManual.Controls.Add(this.staticLblComputerNames);
         this.mPanelManual.Controls.Add(this.mTxtIPRange);
         this.mPanelManual.Controls.Add(this.staticLblHelpFileName);
         this.mPanelManual.Controls.Add(this.staticLblExampleIPRange);
         this.mPanelManual.Controls.Add(this.mTxtComputerList);
         this.mPanelManual.Controls.Add(this.staticLblIPRange);
         this.mPanelManual.Controls.Add(this.mTxtFileName);
         this.mPanelManual.Controls.Add(this.staticLblFileName);
         this.mPanelManual.Controls.Add(this.staticLblExampleComputerList);
         resources.ApplyResources(this.mPanelManual, "mPanelManual");
         this.mPanelManual.Name = "mPanelManual";
         // 
         // mBtnBrowse
         // 
         resources.ApplyResources(this.mBtnBrowse, "mBtnBrowse");
         this.mBtnBrowse.Name = "mBtnBrowse";
         this.mBtnBrowse.UseVisualStyleBackColor = true;
         this.mBtnBrowse.Click += new System.EventHandler(this.mBtnBrowse_Click);
         // 
         // staticLblComputerNames
         // 
         resources.ApplyResources(this.staticLblComputerNames, "staticLblComputerNames");
         this.staticLblComputerNames.Name = "staticLblComputerNames";
         // 
         // mTxtIPRange
         // 
         resources.ApplyResources(this.mTxtIPRange, "mTxtIPRange");
         this.mTxtIPRange.Name = "mTxtIPRange";
         this.mTxtIPRange.TextChanged += new System.EventHandler(this.mTxtIPRange_TextChanged);
         // 
         // staticLblHelpFileName
         // 
         resources.ApplyResources(this.staticLblHelpFileName, "staticLblHelpFileName");
         this.staticLblHelpFileName.Name = "staticLblHelpFileName";
         // 
         // staticLblExampleIPRange
         // 
         resources.ApplyResources(this.staticLblExampleIPRange, "staticLblExampleIPRange");
         this.staticLblExampleIPRange.Name = "staticLblExampleIPRange";
         // 
         // mTxtComputerList
         // 
         resources.ApplyResources(this.mTxtComputerList, "mTxtComputerList");
         this.mTxtComputerList.Name = "mTxtComputerList";
         this.mTxtComputerList.TextChanged += new System.EventHandler(this.mTxtComputerList_TextChanged);
         // 
         // staticLblIPRange
         // 
         resources.ApplyResources(this.staticLblIPRange, "staticLblIPRange");
         this.staticLblIPRange.Name = "staticLblIPRange";
         // 
         // mTxtFileName
         // 
         resources.ApplyResources(this.mTxtFileName, "mTxtFileName");
         this.mTxtFileName.Name = "mTxtFileName";
         this.mTxtFileName.TextChanged += new System.EventHandler(this.mTxtFileName_TextChanged);
         // 
         // staticLblFileName
         // 
         resources.ApplyResources(this.staticLblFileName, "staticLblFileName");
         this.staticLblFileName.Name = "staticLblFileName";
         // 
         // staticLblExampleComputerList
         // 
         resources.ApplyResources(this.staticLblExampleComputerList, "staticLblExampleComputerList");
         this.staticLblExampleComputerList.Name = "staticLblExampleComputerList";
         // 
         // mRadioDomain
         // 
         resources.ApplyResources(this.mRadioDomain, "mRadioDomain");
         this.mRadioDomain.Name = "mRadioDomain";
         this.mRadioDomain.TabStop = true;
         this.mRadioDomain.UseVisualStyleBackColor = true;
         // 
         // mRadioManual
         // 
         resources.ApplyResources(this.mRadioManual, "mRadioManual");
         this.mRadioManual.Name = "mRadioManual";
         this.mRadioManual.TabStop = true;
         this.mRadioManual.UseVisualStyleBackColor = true;
         this.mRadioManual.CheckedChanged += new System.EventHandler(this.mRadioManual_CheckedChanged);
         // 
         // staticLabelHelp
         // 
         resources.ApplyResources(this.staticLabelHelp, "staticLabelHelp");
         this.staticLabelHelp.Name = "staticLabelHelp";
         // 
         // FormSettings
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.CancelButton = this.mButtonCancel;
         this.Controls.Add(this.mButtonCancel);
         this.Controls.Add(this.mButtonAdd);
         this.Controls.Add(this.staticBaseGrpBox);
         this.MaximizeBox = false;
         this.Name = "FormSettings";
         this.Load += new System.EventHandler(this.FormSettings_Load);
         this.Controls.SetChildIndex(this.staticBaseGrpBox, 0);
         this.Controls.SetChildIndex(this.mButtonAdd, 0);
         this.Controls.SetChildIndex(this.mButtonHelp, 0);
         this.Controls.SetChildIndex(this.mButtonCancel, 0);
         this.staticBaseGrpBox.ResumeLayout(false);
         this.staticBaseGrpBox.PerformLayout();
         this.mPanelDomain.ResumeLayout(false);
         this.mPanelDomain.PerformLayout();
         this.mPanelManual.ResumeLayout(false);
         this.mPanelManual.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
