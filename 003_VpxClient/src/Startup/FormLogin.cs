/*
 * Collects server, user name and password, prefilled from the command line, and runs one login at
 * a time. StartLogin builds the service, LoginMain and LoginWorker. The worker's progress goes to
 * the status label, and its end goes to Worker_RunWorkerCompleted, which either makes the main
 * window the context's MainForm or resets and reopens the fields. mWorker is set only while a
 * login runs: it blocks a second start and decides whether Cancel stops the login or closes the
 * dialog.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;

namespace VpxClient.Startup
{
   /// <summary>
   /// The login dialog: server, user name and password, Login and Cancel. Login runs through
   /// LoginWorker and LoginMain; the progress text shows below the fields. A refused login shows
   /// its message and leaves the dialog open for another try; a successful one hands the
   /// application over to the main window.
   /// </summary>
   public class FormLogin : Form
   {
      private TextBox mServer;
      private TextBox mUserName;
      private TextBox mPassword;
      private Button mLogin;
      private Button mCancel;
      private Label mStatus;

      private ApplicationContext mContext;
      private Startup.CommandLine mCommandLine;
      /// <summary>
      /// Not null only from StartLogin until the completion handler.
      /// </summary>
      private LoginWorker mWorker;
      /// <summary>
      /// Tells a cancel the user asked for from a login that ended unfinished for another reason.
      /// </summary>
      private bool mCancelRequested;

      public FormLogin(Startup.CommandLine commandLine, ApplicationContext context)
      {
         mCommandLine = commandLine;
         mContext = context;
         InitializeComponent();
         mServer.Text = commandLine.ServerName ?? "";
         mUserName.Text = commandLine.UserName ?? "";
         mPassword.Text = commandLine.Password ?? "";
         // The callback is process-wide and replaces any earlier one, so every certificate check
         // of the process's web requests comes to this form.
         ServicePointManager.ServerCertificateValidationCallback = CertificateProblem;
         if (commandLine.ConnectAndLogin)
         {
            // Started on Shown, not here, because CertificateProblem calls Invoke, which needs the
            // form's window handle.
            Shown += delegate { StartLogin(); };
         }
      }

      private void InitializeComponent()
      {
         mServer = new TextBox();
         mUserName = new TextBox();
         mPassword = new TextBox();
         mLogin = new Button();
         mCancel = new Button();
         mStatus = new Label();

         Text = Resource.GetString("FormLogin.Title");
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         StartPosition = FormStartPosition.CenterScreen;
         ClientSize = new Size(380, 190);

         AddRow(Resource.GetString("FormLogin.Server"), mServer, 16);
         AddRow(Resource.GetString("FormLogin.UserName"), mUserName, 48);
         AddRow(Resource.GetString("FormLogin.Password"), mPassword, 80);
         mPassword.UseSystemPasswordChar = true;

         mStatus.Location = new Point(16, 116);
         mStatus.Size = new Size(348, 20);
         Controls.Add(mStatus);

         mLogin.Text = Resource.GetString("FormLogin.Login");
         mLogin.Location = new Point(196, 148);
         mLogin.Size = new Size(80, 26);
         mLogin.Click += delegate { StartLogin(); };
         Controls.Add(mLogin);

         mCancel.Text = Resource.GetString("FormLogin.Cancel");
         mCancel.Location = new Point(284, 148);
         mCancel.Size = new Size(80, 26);
         mCancel.Click += delegate { CancelLogin(); };
         Controls.Add(mCancel);

         AcceptButton = mLogin;
         CancelButton = mCancel;
      }

      /// <summary>
      /// The label sits 3 pixels lower than its box so their text lines up: a row at 48 puts the
      /// label at 51.
      /// </summary>
      private void AddRow(string caption, TextBox box, int top)
      {
         Label label = new Label();
         label.Text = caption;
         label.Location = new Point(16, top + 3);
         label.Size = new Size(100, 20);
         Controls.Add(label);
         box.Location = new Point(120, top);
         box.Size = new Size(244, 20);
         Controls.Add(box);
      }

      /// <summary>Connects to the server named in the dialog and logs in in the background.</summary>
      private void StartLogin()
      {
         // Guards against a second start while one runs, as from Enter pressed twice.
         if (mWorker != null)
         {
            return;
         }
         SetEditing(false);
         mCancelRequested = false;

         ServerInfo server = new ServerInfo(mServer.Text.Trim());
         // The port is appended only when ServerInfo gives one.
         string serverName = server.Port == null ? server.Host : server.Host + ":" + server.Port;
         VcService service = new VcService(serverName);
         LoginMain main = new LoginMain(service);
         main.ProfilerOn = mCommandLine.Profiling;
         // The main window is built with the same service the login connected.
         main.CreateMainForm = delegate { return new Form1(service); };

         mWorker = new LoginWorker(main);
         mWorker.ProgressChanged += Worker_ProgressChanged;
         mWorker.RunWorkerCompleted += Worker_RunWorkerCompleted;
         mWorker.LoginAsync(new LoginSpec(mUserName.Text, mPassword.Text));
      }

      /// <summary>
      /// A server certificate that failed validation is shown to the user on this form's thread
      /// (the login runs on the worker's); only Ignore accepts it.
      /// </summary>
      private bool CertificateProblem(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
      {
         // Runs on the worker's thread; Invoke blocks it until the dialog closes, and any result
         // but Ignore refuses the certificate.
         return (bool)Invoke((Func<bool>)delegate
         {
            using (Admin.FormLoginCertificateProblem problem = new Admin.FormLoginCertificateProblem(certificate, chain, errors))
            {
               return problem.ShowDialog(this) == DialogResult.Ignore;
            }
         });
      }

      private void CancelLogin()
      {
         if (mWorker == null)
         {
            // With no login running, this closes the dialog, which Program made the context's
            // MainForm, and so ends Application.Run.
            Close();
            return;
         }
         // Set before CancelAsync so the completion handler knows to close.
         mCancelRequested = true;
         mWorker.CancelAsync();
      }

      private void Worker_ProgressChanged(object sender, LoginProgressChangedEventArgs e)
      {
         mStatus.Text = e.ProgressText;
      }

      private void Worker_RunWorkerCompleted(object sender, LoginCompletedEventArgs e)
      {
         // Cleared first in every case, so StartLogin may run again.
         mWorker.Dispose();
         mWorker = null;
         switch (e.CompletionStatus)
         {
            case LoginCompletionStatus.Successful:
               // The main window is open: it now keeps the application running.
               mContext.MainForm = Globals.TheApp;
               Hide();
               break;

            case LoginCompletionStatus.Failed:
               ResetConnection();
               mStatus.Text = "";
               Dialogs.ShowError(e.Error.Message, Resource.GetString("FormLogin.Title"));
               SetEditing(true);
               mPassword.Focus();
               break;

            // Any other status ends here; only a requested cancel closes the dialog, otherwise the
            // fields come back.
            default:
               ResetConnection();
               if (mCancelRequested)
               {
                  Close();
               }
               else
               {
                  mStatus.Text = "";
                  SetEditing(true);
               }
               break;
         }
      }

      /// <summary>Drops what a failed or cancelled login left, so the next try starts anew.</summary>
      private void ResetConnection()
      {
         if (Globals.TheApp != null)
         {
            Globals.TheApp.Close();
         }
         Globals.Vmomi.Reset();
      }

      /// <summary>
      /// Cancel is left enabled, so a running login can always be stopped.
      /// </summary>
      private void SetEditing(bool enabled)
      {
         mServer.Enabled = enabled;
         mUserName.Enabled = enabled;
         mPassword.Enabled = enabled;
         mLogin.Enabled = enabled;
      }
   }
}
