/*
 * Shows a borderless modal dialog while a lost service connection is being restored, and reports
 * how the wait ended through its DialogResult. DoShowDialog subscribes the form to the service's
 * ConnectionRestored event only for the duration of ShowDialog. OnLoad starts the animation and a
 * 5-second timer. The dialog closes with OK when the event fires, Cancel when the user cancels, or
 * Abort when the tick count passes its limit. mConnectionRestored carries a restore that arrives
 * before loading into OnLoad, and a static lock lets only one such dialog run at a time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using VmomiSupport;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.Common.Localization;

namespace VpxClient.Startup
{
	public class FormVpxReconnect : Form
	{
      
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Limit on timer ticks; at the 5000 ms interval set in InitializeComponent the count first
      /// exceeds 360 on the 361st tick, so the dialog aborts after about 1805 seconds, just over 30
      /// minutes.
      /// </summary>
      private const int MAX_TICKS = 360;

      private Button m_cancel;
      private VpxClientCommon.ImageAnimator mWait;
      private Panel mPanelBanner;

      private FormVpxReconnect()
      {
         InitializeComponent();
         this.Text = VpxClient.Common.Localization.Resource.GetString("vpxClient.Main.ConnectionError");
      }

      /// <summary>
      /// Shows the dialog until the connection is restored, cancelled or timed out
      /// </summary>
      /// <param name="owner">To be used as owner of the dialog</param>
      /// <param name="service">Service whose connection is to be restored</param>
      /// <returns>OK if the connection is restored</returns>
      public static DialogResult DoShowDialog(
                                              Form owner, 
                                              VcService service)                                                                                              
      {
         // A caller on another thread blocks here until the dialog already showing has closed, so
         // concurrent connection errors never stack several of these dialogs.
         lock (mReconnectLock)
         {
            using (FormVpxReconnect form = new FormVpxReconnect())
            {
               // Subscribed before ShowDialog so a restore during loading is not missed; the
               // finally removes the handler so the service keeps no reference to the disposed
               // form.
               service.ConnectionRestored += form.OnConnectionRestored;
               try
               {
                  form.WindowState = FormWindowState.Normal;
                  form.StartPosition = FormStartPosition.CenterParent;
                  return form.ShowDialog(owner);
               }
               finally
               {
                  service.ConnectionRestored -= form.OnConnectionRestored;
               }
            }
         }
      }

      protected override void OnActivated(EventArgs e)
      {
         base.OnActivated(e);

         // Restarts the animation each time the dialog is activated again.
         mWait.Start();
      }

      void OnConnectionRestored(ConnectionErrorArgs args)
      {
         mConnectionRestored = true;
         // Stops the timeout count and the animation before setting DialogResult, which ends
         // ShowDialog with OK.
         mReconnectTimer.Enabled = false;
         mWait.Stop();
         this.DialogResult = DialogResult.OK;
         Log.Trace("Connection restored.");
      }

      public string StatusText
      {
         get { return mStatus.Text; }
         set
         {
            mStatus.Text = value;
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVpxReconnect));
         this.m_cancel = new System.Windows.Forms.Button();
         this.mPanelBanner = new System.Windows.Forms.Panel();
         this.mPictureBanner = new System.Windows.Forms.PictureBox();
         this.mHelpButton = new System.Windows.Forms.Button();
         this.mStatus = new System.Windows.Forms.Label();
         this.mLabel = new System.Windows.Forms.Label();
         this.mPanelBack = new System.Windows.Forms.Panel();
         this.mPanelBottom = new System.Windows.Forms.Panel();
         this.mWait = new VpxClientCommon.ImageAnimator();
         this.mPictureConnLost = new System.Windows.Forms.PictureBox();
         this.mReconnectTimer = new System.Windows.Forms.Timer(this.components);
         this.mPanelBanner.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mPictureBanner)).BeginInit();
         this.mPanelBack.SuspendLayout();
         this.mPanelBottom.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mPictureConnLost)).BeginInit();
         this.SuspendLayout();
         // 
         // m_cancel
         // 
         resources.ApplyResources(this.m_cancel, "m_cancel");
         this.m_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.m_cancel.Name = "m_cancel";
         this.m_cancel.Tag = "Close";
         this.m_cancel.Click += new System.EventHandler(this.m_cancel_Click);
         // 
         // mPanelBanner
         // 
         this.mPanelBanner.Controls.Add(this.mPictureBanner);
         resources.ApplyResources(this.mPanelBanner, "mPanelBanner");
         this.mPanelBanner.Name = "mPanelBanner";
         // 
         // mPictureBanner
         // 
         resources.ApplyResources(this.mPictureBanner, "mPictureBanner");
         this.mPictureBanner.InitialImage = null;
         this.mPictureBanner.Name = "mPictureBanner";
         this.mPictureBanner.TabStop = false;
         // 
         // mHelpButton
         // 
         resources.ApplyResources(this.mHelpButton, "mHelpButton");
         this.mHelpButton.Name = "mHelpButton";
         this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
         // 
         // mStatus
         // 
         resources.ApplyResources(this.mStatus, "mStatus");
         this.mStatus.Name = "mStatus";
         // 
         // mLabel
         // 
         resources.ApplyResources(this.mLabel, "mLabel");
         this.mLabel.MaximumSize = new System.Drawing.Size(260, 0);
         this.mLabel.Name = "mLabel";
         // 
         // mPanelBack
         // 
         this.mPanelBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.mPanelBack.Controls.Add(this.mPanelBottom);
         this.mPanelBack.Controls.Add(this.mPanelBanner);
         this.mPanelBack.Controls.Add(this.mLabel);
         this.mPanelBack.Controls.Add(this.mPictureConnLost);
         resources.ApplyResources(this.mPanelBack, "mPanelBack");
         this.mPanelBack.Name = "mPanelBack";
         // 
         // mPanelBottom
         // 
         this.mPanelBottom.Controls.Add(this.mStatus);
         this.mPanelBottom.Controls.Add(this.mWait);
         this.mPanelBottom.Controls.Add(this.mHelpButton);
         this.mPanelBottom.Controls.Add(this.m_cancel);
         resources.ApplyResources(this.mPanelBottom, "mPanelBottom");
         this.mPanelBottom.Name = "mPanelBottom";
         // 
         // mWait
         // 
         this.mWait.DitherOffset = 1;
         this.mWait.FrameWidth = 16;
         this.mWait.Image = null;
         resources.ApplyResources(this.mWait, "mWait");
         this.mWait.Name = "mWait";
         this.mWait.NumFrames = 7;
         this.mWait.TimerInterval = 100;
         // 
         // mPictureConnLost
         // 
         resources.ApplyResources(this.mPictureConnLost, "mPictureConnLost");
         this.mPictureConnLost.Name = "mPictureConnLost";
         this.mPictureConnLost.TabStop = false;
         // 
         // mReconnectTimer
         // 
         this.mReconnectTimer.Interval = 5000;
         this.mReconnectTimer.Tick += new System.EventHandler(this.ReconnectTimer_Tick);
         // 
         // FormVpxReconnect
         // 
         resources.ApplyResources(this, "$this");
         this.ControlBox = false;
         this.Controls.Add(this.mPanelBack);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormVpxReconnect";
         this.ShowInTaskbar = false;
         this.mPanelBanner.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.mPictureBanner)).EndInit();
         this.mPanelBack.ResumeLayout(false);
         this.mPanelBack.PerformLayout();
         this.mPanelBottom.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.mPictureConnLost)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);

         mPictureBanner.BackgroundImage = Resource.GetImage("misc/login-splash");
         mPictureConnLost.BackgroundImage = Resource.GetImage("misc/conn-lost");

         mWait.Image = Resource.GetImage("misc/login-wait");
         mWait.Visible = true;
         mWait.Start();

         Cursor = Cursors.WaitCursor;
         mReconnectTimer.Enabled = true;

         // The form shows a wait cursor, so the two buttons are set back to the arrow to still
         // look clickable.
         m_cancel.Cursor = Cursors.Arrow;
         mHelpButton.Cursor = Cursors.Arrow;

         // The connection may already have been restored before the dialog was shown.
         if (mConnectionRestored)
         {
            // Stops the timer and animation just started above and sets OK, so the dialog closes
            // as soon as it loads.
            DoCancel(DialogResult.OK);
         }
      }

      protected override void OnClosed(EventArgs e)
      {
         base.OnClosed (e);
      }

      private void m_cancel_Click(object sender, EventArgs e)
      {
         DoCancel(DialogResult.Cancel);
      }

      /// <summary>
      /// Shared exit for cancel, timeout and early restore: it stops the animation and timer, then
      /// setting DialogResult on the modal form closes it with that result.
      /// </summary>
      void DoCancel(DialogResult result)
      {
         mWait.Stop();
         mReconnectTimer.Enabled = false;
         this.DialogResult = result;
      }

      private void mHelpButton_Click(object sender, EventArgs e)
      {
         VpxClient.Common.Util.Help.OpenHelp(
            VpxClient.Common.Util.Help.HelpContext.UsingSession, this);
      }

      private void ReconnectTimer_Tick(object sender, EventArgs e)
      {
         mTickCount++;
         if (mTickCount > MAX_TICKS)
         {
            Log.Trace("Reconnect timeout.", Log.TraceType.Error);
            // Abort lets the caller of DoShowDialog tell a timeout apart from a Cancel by the
            // user.
            DoCancel(DialogResult.Abort);
         }
      }

      /// <summary>
      /// Counts ticks since OnLoad enabled the timer; it is never reset, and each form instance is
      /// shown only once by DoShowDialog.
      /// </summary>
      int mTickCount = 0;

      /// <summary>
      /// Set once the connection is restored, even if that happens before the dialog is shown.
      /// </summary>
      bool mConnectionRestored = false;

      #region Designer's stuff

      private PictureBox mPictureBanner;
      private Label mStatus;
      private Label mLabel;
      private Panel mPanelBack;
      private PictureBox mPictureConnLost;
      private System.Windows.Forms.Timer mReconnectTimer;

      private static object mReconnectLock = new object();
      private Panel mPanelBottom;
      private System.Windows.Forms.Button mHelpButton;
		#endregion

   }
}
