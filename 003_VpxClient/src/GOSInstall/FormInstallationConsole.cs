/*
 * Modal console window for the guest install wizard: when it becomes visible it builds an MKSview
 * in the middle panel for the target VM, and when it is hidden it removes and disposes that view,
 * so each ShowDialog gets a fresh console. The wizard must set VIService and Target before showing
 * it, and must set InstallingTools while it is hidden to pick the instruction text. Grab and
 * connection events from the view update CurrentlyGrabbed, Connected and the grab label. The
 * Complete button closes it with DialogResult.OK, and any other close asks for confirmation first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.GOSInstall
{
	/// <summary>
	/// Summary description for FormInstallationConsole.
	/// </summary>
	public class FormInstallationConsole : System.Windows.Forms.Form
	{
        /// <summary>
        /// Owning wizard, used only by the reboot button to reset the VM; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private GOSInstallWizard   mWiz                                = null;
        /// <summary>
        /// Live console view; it is non-null only between becoming visible and becoming hidden.
        /// </summary>
        private MKSview            mMksView                            = null;

        /// <summary>
        /// Caption for the cancel-confirmation prompt, chosen once in the wizard constructor.
        /// </summary>
        private string             mTitle                              = null;
        private string             mGrabbedString                      = null;
        private string             mUngrabbedString                    = null;

        [Browsable(false)]
        public VmomiSupport.Service VIService {
            get {
                return mVIService;
            }
            set {
                mVIService = value;
            }
        }

        public Vmomi.VirtualMachine Target {
            get {
                return mVM;
            }
            set {
                // This guy can only be set once for an instance of this form.
                if (mVM == null) {
                    mVM = value;
                }
            }
        }

        public bool Connected {
            get {
                return mConnected;
            }
        }

        public bool CurrentlyGrabbed {
            get {
                return mCurrentlyGrabbed;
            }
        }

        public bool InstallingTools {
            get {
                return mInstallingTools;
            }
            set {
                // The instruction label is updated here, so the mode must be set before
                // ShowDialog; the wizard passes false for the OS install and true for tools.
                VpxDebug.Assert(!Visible, "Hey, changing InstallingTools while visible!");
                mInstallingTools = value;
                mLblInstructions1.Text = Resource.GetString(mInstallingTools ? "GosInstall.FormInstallationConsole.ToolsInstructions"
                                                                             : "GosInstall.FormInstallationConsole.GOSInstructions");
            }
        }


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel mPnlMain;
        private System.Windows.Forms.Panel mPnlButtons;
        private System.Windows.Forms.Panel mPnlMks;
        private System.Windows.Forms.Label mLblInstructions1;

        private VmomiSupport.Service mVIService = null;
        private Vmomi.VirtualMachine mVM = null;
        /// <summary>
        /// Mirrors MksConnected of the view and is refreshed on each connection state event; it
        /// keeps its last value after the view is disposed.
        /// </summary>
        private bool mConnected = false;
        private bool mCurrentlyGrabbed = false;
        private bool mInstallingTools = false;
        private System.Windows.Forms.Button mBtnHelp;
        private System.Windows.Forms.Label mLblGrab;
        private System.Windows.Forms.Button mButtonComplete;
        private System.Windows.Forms.Button mBtnReboot;
        private System.Windows.Forms.Button mBtnCAD;


        public FormInstallationConsole()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resolves the grab label strings once; mInstallingTools is still false at this point, so
        /// the title is taken from the Title resource.
        /// </summary>
        public FormInstallationConsole(GOSInstallWizard wiz)
        {
                        InitializeComponent();

            mWiz = wiz;
            mGrabbedString = Resource.GetString("GosInstall.FormInstallationConsole.Grabbed");
            mUngrabbedString = Resource.GetString("GosInstall.FormInstallationConsole.Ungrabbed");
            if (mInstallingTools) {
                mTitle = Resource.GetString("GosInstall.FormInstallationConsole.ToolsTitle");
            } else {
                mTitle = Resource.GetString("GosInstall.FormInstallationConsole.Title");
            }
        }

        protected override void OnLoad(EventArgs e)
		{
			// If either value is missing, OnVisibleChanged will not create the console view.
			VpxDebug.Assert(mVIService != null, "FormInstallationConsole loaded without setting VIService");
			VpxDebug.Assert(mVM != null, "FormInstallationConsole loaded without setting Target");
            
            base.OnLoad(e);
		}

		/// <summary> 
		/// Lazy initialization - do when window appears.
		/// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible) {
                VpxDebug.Assert(mMksView == null, "Hey, already have an mksview on becoming visible");
                // The view is built only when both VIService and Target are set; otherwise the
                // form shows an empty console panel.
                if (mMksView == null  &&  mVIService != null  &&  mVM != null) {
                    mMksView = new MKSview();
                    mMksView.InitEx(this, mPnlMks, 0);
                    mMksView.VIService = mVIService;
                    mPnlMks.Controls.Add(mMksView);
                    mMksView.Dock = System.Windows.Forms.DockStyle.Fill;
                    // The handlers are attached before SetObject hands the VM to the view.
                    mMksView.GrabEvent += new MKSview.EventHandlerGrab(this.mMksView_GrabEvent);
                    mMksView.MKSConnectionStateChangeEvent += new MKSview.EventHandlerMKSConnectionStateChange(this.mMksView_MKSConnectionStateChangeEvent);
                    mMksView.SetObject(mVM);
                }
            } else { // (!Visible)
                VpxDebug.Assert(mMksView != null, "Hey, no mksview when becoming invisible");
                if (mMksView != null) {
                    // Removing and disposing on hide means the next ShowDialog on this reused form
                    // builds a new view.
                    mPnlMks.Controls.Remove(mMksView);
                    mMksView.Dispose();
                    mMksView = null;
                }
            }

            base.OnVisibleChanged(e);
        }

        private void mMksView_GrabEvent(bool isGrabbed)
        {
            mCurrentlyGrabbed = isGrabbed;
            mLblGrab.Text = isGrabbed ? mGrabbedString : mUngrabbedString;
        }

        private void mMksView_MKSConnectionStateChangeEvent(MKSview sender)
        {
            mConnected = mMksView.MksConnected;
        }


        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Runs for every close other than the Complete button, such as the title-bar close; a
            // close that another handler has already cancelled is left alone.
            if (DialogResult != DialogResult.OK  &&  !e.Cancel) {
                // They're trying to cancel out.
                DialogResult res = VpxClientCommon.Util.Dialogs.ShowYesNoQs(
                    Resource.GetString("GosInstall.FormInstallationConsole.ReallyCancel"), mTitle);
                // Any answer other than Yes keeps the dialog open.
                if (res != DialogResult.Yes) {
                    e.Cancel = true;
                } else {
                    mMksView.Dispose();
                }
            }
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInstallationConsole));
            this.mPnlMain = new System.Windows.Forms.Panel();
            this.mLblInstructions1 = new System.Windows.Forms.Label();
            this.mPnlMks = new System.Windows.Forms.Panel();
            this.mPnlButtons = new System.Windows.Forms.Panel();
            this.mButtonComplete = new System.Windows.Forms.Button();
            this.mBtnReboot = new System.Windows.Forms.Button();
            this.mBtnHelp = new System.Windows.Forms.Button();
            this.mLblGrab = new System.Windows.Forms.Label();
            this.mBtnCAD = new System.Windows.Forms.Button();
            this.mPnlMain.SuspendLayout();
            this.mPnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPnlMain
            // 
            resources.ApplyResources(this.mPnlMain, "mPnlMain");
            this.mPnlMain.Controls.Add(this.mLblInstructions1);
            this.mPnlMain.Controls.Add(this.mPnlMks);
            this.mPnlMain.Name = "mPnlMain";
            // 
            // mLblInstructions1
            // 
            resources.ApplyResources(this.mLblInstructions1, "mLblInstructions1");
            this.mLblInstructions1.Name = "mLblInstructions1";
            // 
            // mPnlMks
            // 
            resources.ApplyResources(this.mPnlMks, "mPnlMks");
            this.mPnlMks.Name = "mPnlMks";
            // 
            // mPnlButtons
            // 
            resources.ApplyResources(this.mPnlButtons, "mPnlButtons");
            this.mPnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mPnlButtons.Controls.Add(this.mBtnCAD);
            this.mPnlButtons.Controls.Add(this.mButtonComplete);
            this.mPnlButtons.Controls.Add(this.mBtnReboot);
            this.mPnlButtons.Controls.Add(this.mBtnHelp);
            this.mPnlButtons.Controls.Add(this.mLblGrab);
            this.mPnlButtons.Name = "mPnlButtons";
            // 
            // mButtonComplete
            // 
            resources.ApplyResources(this.mButtonComplete, "mButtonComplete");
            this.mButtonComplete.Name = "mButtonComplete";
            this.mButtonComplete.UseVisualStyleBackColor = true;
            this.mButtonComplete.Click += new System.EventHandler(this.OnComplete);
            // 
            // mBtnReboot
            // 
            resources.ApplyResources(this.mBtnReboot, "mBtnReboot");
            this.mBtnReboot.Name = "mBtnReboot";
            this.mBtnReboot.UseVisualStyleBackColor = true;
            this.mBtnReboot.Click += new System.EventHandler(this.OnReboot);
            // 
            // mBtnHelp
            // 
            resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
            this.mBtnHelp.Name = "mBtnHelp";
            this.mBtnHelp.UseVisualStyleBackColor = true;
            this.mBtnHelp.Click += new System.EventHandler(this.OnHelp);
            // 
            // mLblGrab
            // 
            resources.ApplyResources(this.mLblGrab, "mLblGrab");
            this.mLblGrab.Name = "mLblGrab";
            // 
            // mBtnCAD
            // 
            resources.ApplyResources(this.mBtnCAD, "mBtnCAD");
            this.mBtnCAD.Name = "mBtnCAD";
            this.mBtnCAD.UseVisualStyleBackColor = true;
            this.mBtnCAD.Click += new System.EventHandler(this.OnSendCAD);
            // 
            // FormInstallationConsole
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPnlButtons);
            this.Controls.Add(this.mPnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormInstallationConsole";
            this.mPnlMain.ResumeLayout(false);
            this.mPnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private void OnHelp(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Helpless!");
        }

        private void OnSendCAD(object sender, System.EventArgs e)
        {
            mMksView.SendCADtoMKS();
        }

        private void OnReboot(object sender, System.EventArgs e)
        {
            // The reboot could take a little while, so display an hourglass cursor.
            mWiz.Cursor = Cursors.WaitCursor;
            // Reboot shows its own error dialog on failure; its return value is not used here.
            mWiz.Reboot();
            mWiz.Cursor = Cursors.Default;
        }

        private void OnComplete(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and OnClosing then skips the prompt
            // because the result is OK.
            DialogResult = DialogResult.OK;
        }
    }
}
