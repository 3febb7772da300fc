/*
 * A WinForms user control that shows one client plugin as a row in the plugin manager, with its
 * name, vendor, version and description, plus either a download button or an enable checkbox. The
 * constructors fill the labels from a Vmomi.Extension, or from file version info when there is
 * none, and subscribe to the global plugin manager's PluginUnloaded event, which Dispose removes.
 * Downloading runs in a chain: a click saves the installer URL into the temp folder through an
 * async WebClient, progress events move the bar, completion starts the installer, and the
 * installer's exit deletes the file, rediscovers plugins and raises PluginInstalled. Toggling the
 * checkbox loads or unloads the plugin by full name and saves the state to the registry.
 * ParentForm must be a FormPluginManager, because OKEnabled is switched off while a download runs.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Net;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;

using VpxClientCommon.Util;


namespace VpxClient.PluginManager
{
    public class PluginControl : UserControl
    {
        /// <summary>
        /// Extension described by this row; Client[0].Url is the installer source used by the
        /// download button. It is null only when the FileVersionInfo constructor is called with no
        /// extension.
        /// </summary>
        Vmomi.Extension mExtension;
        /// <summary>
        /// Full temp-folder path of the downloaded installer, set on each download click and
        /// deleted once the installer process exits.
        /// </summary>
        string mDownloadPath;
        /// <summary>
        /// Key that matches PluginUnloaded notifications, the load/unload calls and the saved
        /// registry state; only the constructors that take fullName set it.
        /// </summary>
        string mFullName;
        /// <summary>
        /// Client for the current download, kept so ResetPluginControlState can cancel it.
        /// </summary>
        WebClient mWeb;
        string mDllPath;
        /// <summary>
        /// Raised by proc_Exited after the installer ends without a positive exit code and plugins
        /// have been rediscovered; it fires on the process-exit thread, not the UI thread.
        /// </summary>
        public event EventHandler PluginInstalled;
        public string DllPath
        {
            get
            {
                return mDllPath;
            }
            set
            {
                mDllPath = value;
            }
        }

        public PluginControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Row for a plugin offered by the server. Client must have at least one element, because
        /// index 0 is read without a length check.
        /// </summary>
        public PluginControl(Vmomi.Extension extension, bool installed)
        {
            mExtension = extension;
            InitializeComponent();
            mPluginPic.Image = Resource.GetImage("icons/plugin");
            if (mExtension.Description != null)
            {
                mNameLbl.Text = mExtension.Description.Label;
            }
            else
            {
                mNameLbl.Text = mExtension.Key;
            }
            if (mExtension.Client[0] != null)
            {
                mByLbl.Text = mExtension.Client[0].Company;
                mDescriptionLbl.Text = mExtension.Client[0].Description.Summary;
            }
            mVersionLbl.Text = mExtension.Version;
            // An installed plugin shows the installed label in place of the download button.
            if (installed)
            {
                mDownloadBtn.Visible = false;
                mInstalledLbl.Visible = true;
            }
            VpxClient.Common.Globals.ThePluginManager.PluginUnloaded += new PluginUnloadEvent(ThePluginManager_PluginUnloaded);
        }

        /// <summary>
        /// Unchecking here raises mEnableChkBox_CheckedChanged when the box was checked, so an
        /// unload reported elsewhere also runs this row's unload path and saves "Disabled".
        /// </summary>
        private void ThePluginManager_PluginUnloaded(string pluginName)
        { 
            if (mFullName == pluginName)
            {
                mEnableChkBox.Checked = false;
            }        
        }

        /// <summary>
        /// Row for a discovered plugin; with a null extension the labels come from fInfo, and the
        /// version goes into mVersionLabel.
        /// </summary>
        public PluginControl(Vmomi.Extension extension, string fullName, string state, FileVersionInfo fInfo)
        {
            mExtension = extension;
            InitializeComponent();
            mPluginPic.Image = Resource.GetImage("icons/plugin");
            if (extension == null)
            {
                mNameLbl.Text = fInfo.ProductName;
                mByLbl.Text = fInfo.CompanyName;
                mVersionLabel.Text = fInfo.ProductVersion;
                mDescriptionLbl.Text = fInfo.Comments;
            }
            else
            {
                if (mExtension.Description != null)
                {
                    mNameLbl.Text = mExtension.Description.Label;
                }
                else
                {
                    mNameLbl.Text = mExtension.Key;
                }
                if (mExtension.Client[0] != null)
                {
                    mByLbl.Text = mExtension.Client[0].Company;
                    mDescriptionLbl.Text = mExtension.Client[0].Description.Summary;
                }
                mVersionLbl.Text = mExtension.Version;
            }
            mProgress.Visible = false;
            mDownloadBtn.Visible = false;
            mEnableChkBox.Visible = true;
            mFullName = fullName;
            // The match is exact and case-sensitive, so null or any other text leaves the box
            // unchecked. The CheckedChanged handler is already attached by InitializeComponent, so
            // going from false to true here loads the plugin and saves "Enabled" while the control
            // is still being built.
            if (state == "Enabled")
            {
                mEnableChkBox.Checked = true;
            }
            else
            {
                mEnableChkBox.Checked = false;
            }
            VpxClient.Common.Globals.ThePluginManager.PluginUnloaded += new PluginUnloadEvent(ThePluginManager_PluginUnloaded);
        }

        /// <summary>
        /// Shows fullName as the display name; extension must be non-null and have a Client entry.
        /// </summary>
        public PluginControl(Vmomi.Extension extension, string fullName, string state)
        {
            mExtension = extension;
            InitializeComponent();
            mPluginPic.Image = Resource.GetImage("icons/plugin");
            mNameLbl.Text = fullName;
            if (mExtension.Client[0] != null)
            {
                mByLbl.Text = mExtension.Client[0].Company;
                mDescriptionLbl.Text = mExtension.Client[0].Description.Summary;
            }
            mVersionLbl.Text = mExtension.Version;
            mProgress.Visible = false;
            mDownloadBtn.Visible = false;
            mEnableChkBox.Visible = true;
            mFullName = fullName;
            if (state == "Enabled")
            {
                mEnableChkBox.Checked = true;
            }
            else
            {
                mEnableChkBox.Checked = false;
            }
            VpxClient.Common.Globals.ThePluginManager.PluginUnloaded += new PluginUnloadEvent(ThePluginManager_PluginUnloaded);
        }

        private int CheckProgressBarValue()
        {
            return mProgress.Value;
        }

        /// <summary>
        /// Returns the row to its pre-download look and re-enables OK on the parent form.
        /// CancelAsync leads to a cancelled completion event, which calls this method a second
        /// time; the second call only sets the same values again.
        /// </summary>
        private void ResetPluginControlState()
        {
            if (mWeb != null)
            {
                mWeb.CancelAsync();
            }
            mDownloadBtn.Visible = true;
            mInstalledLbl.Visible = false;
            mPercentLbl.Visible = false;
            mCancelLink.Visible = false;
            mProgress.Visible = false;
            ((FormPluginManager)ParentForm).OKEnabled = true;
        }

        static string DownloadErrorCaption
        {
            get { return Resource.GetString("PluginManager.PluginControl.InstallerErrorCaption"); }
        }

        /// <summary>
        /// The file name is the last '/'-separated segment of the URL, for example
        /// ".../files/setup.exe" gives "setup.exe". Split always returns at least one element, so
        /// the Length test always passes.
        /// </summary>
        private void mDownloadBtn_Click(object sender, EventArgs e)
        {
            try
            {
                mPercentLbl.Visible = true;
                mDownloadBtn.Visible = false;
                mCancelLink.Visible = true;
                mProgress.Visible = true;
                mProgress.Step = 0;
                string location = mExtension.Client[0].Url;
                string[] name = location.Split('/');
                if (name.Length > 0)
                {
                    string fileName = name[name.Length - 1];
                    RegistryKey regKey = Registry.LocalMachine.OpenSubKey(VpxClient.Common.Util.Helper.VpxClientKey.REGKEY_PLUGIN_INSTALL_PATH);
                    string tempDir = System.IO.Path.GetFullPath(System.IO.Path.GetTempPath());
                    // GetFileName strips any directory part, and the check below rejects a path
                    // outside the temp folder or equal to it. A URL ending in '/' gives an empty
                    // name, so the combined path equals tempDir and its length fails the test.
                    mDownloadPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(tempDir, System.IO.Path.GetFileName(fileName)));
                    if (!mDownloadPath.StartsWith(tempDir, StringComparison.OrdinalIgnoreCase) || mDownloadPath.Length <= tempDir.Length)
                    {
                        throw new ArgumentException("Invalid installer file name: " + fileName);
                    }
                    // A leftover file of the same name is removed first; if deletion fails, the
                    // file is taken to be held by a running installer and the download is not
                    // started.
                    if (System.IO.File.Exists(mDownloadPath))
                    {
                        try
                        {
                            System.IO.File.Delete(mDownloadPath);
                        }
                        catch (Exception error)
                        {
                            VirtualInfrastructure.Utils.Log.Trace("Error deleting installer file: " + mDownloadPath, error);
                            string errorText = Resource.GetString("PluginManager.PluginControl.InstallRunning");
                            Dialogs.ShowError(errorText, DownloadErrorCaption);
                            return;
                        }
                    }
                    mWeb = new WebClient();
                    // Replaces the default proxy with an empty WebProxy that has no address.
                    mWeb.Proxy = new WebProxy();
                    Uri imageUri = new Uri(location);
                    VirtualInfrastructure.Utils.Log.Trace("Started download of plugin at: " + location);
                    // The download starts on the UI thread, so WebClient raises its completion and
                    // progress events back on that thread, and the handlers can touch controls
                    // directly.
                    mWeb.DownloadFileAsync(imageUri, mDownloadPath);
                    mWeb.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(mWeb_DownloadFileCompleted);
                    ((FormPluginManager)ParentForm).OKEnabled = false;
                    mWeb.DownloadProgressChanged += new DownloadProgressChangedEventHandler(web_DownloadProgressChanged);
                }
            }
            catch (Exception exc)
            {
                Dialogs.ShowException(exc);
            }
        }

        /// <summary>
        /// A cancelled or failed download resets the row and stops. On success the downloaded file
        /// is started and its exit is watched. The completion labels change only when the progress
        /// bar is still visible.
        /// </summary>
        private void mWeb_DownloadFileCompleted(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                ResetPluginControlState();
                return;
            }
            else if (e.Error != null && !e.Cancelled)
            {
                ResetPluginControlState();
                Dialogs.ShowException(e.Error, DownloadErrorCaption);
                return;
            }
            if (mProgress.Visible)
            {
                mCompleteLbl.Visible = true;
                mPercentLbl.Visible = false;
                mCancelLink.Visible = false;
            }
            Process proc = System.Diagnostics.Process.Start(mDownloadPath);
            // Exited is raised only when EnableRaisingEvents is true.
            proc.EnableRaisingEvents = true;
            proc.Exited += new EventHandler(proc_Exited);
            mProgress.Visible = false;
            ((FormPluginManager)ParentForm).OKEnabled = true;
        }

        private void mCAncelLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ResetPluginControlState();
            }
            catch (Exception exc)
            {
                Dialogs.ShowException(exc);
            }
        }

        /// <summary>
        /// Signature used with Invoke to run the cursor and label helpers on the UI thread from
        /// proc_Exited.
        /// </summary>
        delegate void DoPost();
        private void ShowBusyCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }
        private void ShowArrowCursor()
        {
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Runs on a non-UI thread, so UI changes go through Invoke, and only while the control is
        /// Visible. The installer file is deleted before the exit code is checked. Only a positive
        /// code stops the rest: 0 and negative codes continue to rediscovery, while 1 returns. Any
        /// exception is logged and not shown to the user.
        /// </summary>
        private void proc_Exited(object sender, EventArgs e)
        {
            try
            {
                Process proc = sender as Process;
                if (System.IO.File.Exists(mDownloadPath))
                {
                    System.IO.File.Delete(mDownloadPath);
                }
                if (proc != null && proc.ExitCode > 0)
                {
                    return;
                }
                if (Visible)
                {
                    Invoke(new DoPost(this.ShowBusyCursor));
                }
                // Rediscovery runs on this thread, with the busy cursor shown only when the
                // control is visible.
                VpxClient.Common.Globals.ThePluginManager.DiscoverClientPlugins();
                if (Visible)
                {
                    Invoke(new DoPost(this.ShowInstalledLabel));
                    Invoke(new DoPost(this.ShowArrowCursor));
                }
                if (PluginInstalled != null)
                {
                    PluginInstalled(sender, e);
                }
            }
            catch(Exception err)
            {
                ((VmomiSupport.BaseService)VpxClient.Common.Globals.Vmomi.Service).Log.Trace("Error occurred in Plugin Installer Process Exit Event Handler", err);
            }
        }

        private void ShowInstalledLabel()
        {
            mCompleteLbl.Visible = false;
            mInstalledLbl.Visible = true;
        }

        /// <summary>
        /// The step is the distance from the current value to the reported percentage. From 40 with
        /// 55 reported, Step becomes 15 and PerformStep moves the bar to 55.
        /// </summary>
        private void web_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            mProgress.Step = e.ProgressPercentage - mProgress.Value;
            mPercentLbl.Text = (string.Format(Resource.GetString("PluginManager.PluginControl.Perc"), e.ProgressPercentage.ToString()));
            mProgress.PerformStep();
        }

        /// <summary>
        /// Names found in ScriptPlugins go through the script load and unload calls. Other plugins
        /// use LoadPlugin, or UnloadPlugin with the Assembly stored in ValidPlugins. The chosen
        /// state is saved under mFullName.
        /// </summary>
        private void mEnableChkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (mEnableChkBox.Checked)
                {
                    if (((PluginManagerImpl)VpxClient.Common.Globals.ThePluginManager).ScriptPlugins.ContainsKey(mFullName))
                    {
                        ((PluginManagerImpl)VpxClient.Common.Globals.ThePluginManager).LoadScriptPlugin(mFullName);
                    }
                    else
                    {
                        VpxClient.Common.Globals.ThePluginManager.LoadPlugin(mFullName);
                    }
                    VpxClientCommon.Util.RegKey.SaveUIProp(mFullName, "Enabled");
                }
                else
                {
                    if (((PluginManagerImpl)VpxClient.Common.Globals.ThePluginManager).ScriptPlugins.ContainsKey(mFullName))
                    {
                        ((PluginManagerImpl)VpxClient.Common.Globals.ThePluginManager).UnloadScriptPlugin(mFullName);
                    }
                    else
                    {
                        VpxClient.Common.Globals.ThePluginManager.UnloadPlugin((System.Reflection.Assembly)VpxClient.Common.Globals.ThePluginManager.ValidPlugins[mFullName]);
                    }
                    VpxClientCommon.Util.RegKey.SaveUIProp(mFullName, "Disabled");
                }
            }
            catch (Exception exc)
            {
                // Unchecking here re-enters this handler when the box was checked, so the unload
                // and the "Disabled" save can run twice before the error is shown.
                mEnableChkBox.Checked = false;
                VpxClientCommon.Util.RegKey.SaveUIProp(mFullName, "Disabled");                
                VpxClient.Common.Globals.ThePluginManager.UnloadPlugin((System.Reflection.Assembly)VpxClient.Common.Globals.ThePluginManager.ValidPlugins[mFullName]);
                VpxClientCommon.Util.Dialogs.ShowException(exc);
            }
            finally
            {
                // The wait cursor is restored on every path, including after a failure.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Draws a 2-pixel gray separator along the bottom edge, inset 2 pixels from each side. It
        /// is drawn at y = Height, so only part of the pen's width falls inside the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Pen p = new Pen(System.Drawing.Color.Gray, 2.0F))
            {
                g.DrawLine(p, new Point(2, Height), new Point(Width - 2, Height));
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // subscription made in the constructor. Without it, the global plugin manager would
            // keep referring to this control.
            VpxClient.Common.Globals.ThePluginManager.PluginUnloaded -= new PluginUnloadEvent(ThePluginManager_PluginUnloaded);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginControl));
            mPluginPic = new System.Windows.Forms.PictureBox();
            mNameLbl = new System.Windows.Forms.Label();
            mVersionLbl = new System.Windows.Forms.Label();
            mByLbl = new System.Windows.Forms.Label();
            mDescriptionLbl = new System.Windows.Forms.Label();
            mProgress = new System.Windows.Forms.ProgressBar();
            mEnableChkBox = new System.Windows.Forms.CheckBox();
            mDownloadBtn = new System.Windows.Forms.Button();
            mCancelLink = new System.Windows.Forms.LinkLabel();
            mVersionLabel = new System.Windows.Forms.Label();
            mPercentLbl = new System.Windows.Forms.Label();
            mCompleteLbl = new System.Windows.Forms.Label();
            mInstalledLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mPluginPic)).BeginInit();
            this.SuspendLayout();
            // mPluginPic
            resources.ApplyResources(this.mPluginPic, "mPluginPic");
            this.mPluginPic.Name = "mPluginPic";
            this.mPluginPic.TabStop = false;
            // mNameLbl
            resources.ApplyResources(this.mNameLbl, "mNameLbl");
            this.mNameLbl.Name = "mNameLbl";
            // mVersionLbl
            resources.ApplyResources(this.mVersionLbl, "mVersionLbl");
            this.mVersionLbl.BackColor = System.Drawing.SystemColors.Window;
            this.mVersionLbl.Name = "mVersionLbl";
            // mByLbl
            resources.ApplyResources(this.mByLbl, "mByLbl");
            this.mByLbl.Name = "mByLbl";
            // mDescriptionLbl
            resources.ApplyResources(this.mDescriptionLbl, "mDescriptionLbl");
            this.mDescriptionLbl.Name = "mDescriptionLbl";
            // mProgress
            resources.ApplyResources(this.mProgress, "mProgress");
            this.mProgress.ForeColor = System.Drawing.Color.SteelBlue;
            this.mProgress.Name = "mProgress";
            this.mProgress.Step = 0;
            this.mProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // mEnableChkBox
            resources.ApplyResources(this.mEnableChkBox, "mEnableChkBox");
            this.mEnableChkBox.Name = "mEnableChkBox";
            this.mEnableChkBox.UseVisualStyleBackColor = true;
            this.mEnableChkBox.CheckedChanged += new System.EventHandler(this.mEnableChkBox_CheckedChanged);
            // mDownloadBtn
            resources.ApplyResources(this.mDownloadBtn, "mDownloadBtn");
            this.mDownloadBtn.BackColor = System.Drawing.SystemColors.Control;
            this.mDownloadBtn.Name = "mDownloadBtn";
            this.mDownloadBtn.UseVisualStyleBackColor = false;
            this.mDownloadBtn.Click += new System.EventHandler(this.mDownloadBtn_Click);
            // mCancelLink
            this.mCancelLink.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mCancelLink, "mCancelLink");
            this.mCancelLink.Name = "mCancelLink";
            this.mCancelLink.TabStop = true;
            this.mCancelLink.VisitedLinkColor = System.Drawing.Color.Blue;
            this.mCancelLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mCAncelLink_LinkClicked);
            // mVersionLabel
            resources.ApplyResources(this.mVersionLabel, "mVersionLabel");
            this.mVersionLabel.Name = "mVersionLabel";
            // mPercentLbl
            resources.ApplyResources(this.mPercentLbl, "mPercentLbl");
            this.mPercentLbl.BackColor = System.Drawing.Color.Transparent;
            this.mPercentLbl.Name = "mPercentLbl";
            // mCompleteLbl
            resources.ApplyResources(this.mCompleteLbl, "mCompleteLbl");
            this.mCompleteLbl.Name = "mCompleteLbl";
            // mInstalledLbl
            resources.ApplyResources(this.mInstalledLbl, "mInstalledLbl");
            this.mInstalledLbl.Name = "mInstalledLbl";
            // PluginControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mInstalledLbl);
            this.Controls.Add(this.mCompleteLbl);
            this.Controls.Add(this.mPercentLbl);
            this.Controls.Add(this.mVersionLabel);
            this.Controls.Add(this.mCancelLink);
            this.Controls.Add(this.mDownloadBtn);
            this.Controls.Add(this.mEnableChkBox);
            this.Controls.Add(this.mProgress);
            this.Controls.Add(this.mDescriptionLbl);
            this.Controls.Add(this.mByLbl);
            this.Controls.Add(this.mVersionLbl);
            this.Controls.Add(this.mNameLbl);
            this.Controls.Add(this.mPluginPic);
            this.Name = "PluginControl";
            ((System.ComponentModel.ISupportInitialize)(this.mPluginPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox mPluginPic;
        private System.Windows.Forms.Label mNameLbl;
        private System.Windows.Forms.Label mVersionLbl;
        private System.Windows.Forms.Label mByLbl;
        private System.Windows.Forms.Label mDescriptionLbl;
        private System.Windows.Forms.ProgressBar mProgress;
        private System.Windows.Forms.CheckBox mEnableChkBox;
        private System.Windows.Forms.Button mDownloadBtn;
        private System.Windows.Forms.LinkLabel mCancelLink;
        private System.Windows.Forms.Label mVersionLabel;
        private System.Windows.Forms.Label mPercentLbl;
        private System.Windows.Forms.Label mCompleteLbl;
        private System.Windows.Forms.Label mInstalledLbl;
        #endregion
    }

    /// <summary>
    /// Pairs a plugin View with the PropViewBase container that hosts it; both are plain settable
    /// properties.
    /// </summary>
    internal class ViewContainerMap
    {
        private EvteTo.VIClient.Plugins.View mView;
        private VpxClientCommon.PropViewBase mViewContainer;

        public EvteTo.VIClient.Plugins.View View
        {
            get { return mView; }
            set { mView = value; }
        }

        public VpxClientCommon.PropViewBase ViewContainer
        {
            get { return mViewContainer; }
            set { mViewContainer = value; }
        }

        public ViewContainerMap(EvteTo.VIClient.Plugins.View view, VpxClientCommon.PropViewBase viewContainer)
        {
            mView = view;
            mViewContainer = viewContainer;
        }

    }
}
