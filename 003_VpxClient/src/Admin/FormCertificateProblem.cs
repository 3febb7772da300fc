using System;
using System.Drawing;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Admin
{
   /// <summary>
   /// Asked during a download when the server's certificate has a problem: the problem is listed,
   /// the certificate can be viewed, and Ignore (OK) goes on with the download while Cancel
   /// refuses the certificate.
   /// </summary>
   internal class FormCertificateProblem : Form
   {
      #region Declarations
      private Label mExplanationLabel;
      private GroupBox mGrpProblemFrame;
      private TextBox mTxtErrors;
      private Button mBtnIgnore;
      private Button mBtnCancel;
      private Button mBtnCertificate;
      private X509Certificate mCertificate;
      #endregion

      #region Constructors
      /// <summary>A problem reported for a download item; problem is the certificate problem code.</summary>
      public FormCertificateProblem(IDownloadItem downloadItem, ServicePoint servicePoint,
                                    X509Certificate x509Certificate, WebRequest webRequest, int problem)
      {
         InitializeComponent();
         mCertificate = x509Certificate;
         string source = downloadItem != null ? downloadItem.SourceName
            : (webRequest != null ? webRequest.RequestUri.Host : String.Empty);
         mTxtErrors.Text = String.Format(Resource.GetString("Admin.FormCertificateProblem.Problem"),
                                         source, String.Format("0x{0:X8}", problem));
      }

      /// <summary>A problem reported by the certificate check of a secure connection.</summary>
      public FormCertificateProblem(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
      {
         InitializeComponent();
         mCertificate = certificate;

         String problem = String.Empty;
         // Each flag is listed on its own line, in the order of the login certificate prompt.
         if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable)
         {
            problem += Resource.GetString("Admin.NoRemoteCertificate");
            problem += Environment.NewLine;
         }
         if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
         {
            problem += Resource.GetString("Admin.CertificateMismatch");
            problem += Environment.NewLine;
         }
         if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.RemoteCertificateChainErrors)
         {
            problem += Resource.GetString("Admin.CertificateChainErrors");
            if (chain != null)
            {
               foreach (X509ChainStatus chainError in chain.ChainStatus)
               {
                  if (chainError.StatusInformation != null)
                  {
                     problem += Environment.NewLine;
                     problem += chainError.StatusInformation;
                  }
               }
            }
         }
         mTxtErrors.Text = problem;
      }
      #endregion

      #region Implementation
      private void mBtnCertificate_Click(object sender, EventArgs e)
      {
         // Only an X509Certificate2 can be shown.
         X509Certificate2 certificate2 = mCertificate as X509Certificate2;
         if (certificate2 != null)
         {
            X509Certificate2UI.DisplayCertificate(certificate2);
         }
      }

      private void InitializeComponent()
      {
         this.mExplanationLabel = new Label();
         this.mGrpProblemFrame = new GroupBox();
         this.mTxtErrors = new TextBox();
         this.mBtnIgnore = new Button();
         this.mBtnCancel = new Button();
         this.mBtnCertificate = new Button();
         this.mGrpProblemFrame.SuspendLayout();
         this.SuspendLayout();
         // 
         // mExplanationLabel
         // 
         this.mExplanationLabel.Location = new Point(12, 10);
         this.mExplanationLabel.Size = new Size(400, 32);
         this.mExplanationLabel.Name = "mExplanationLabel";
         this.mExplanationLabel.Text = Resource.GetString("Admin.FormCertificateProblem.Explanation");
         // 
         // mGrpProblemFrame
         // 
         this.mGrpProblemFrame.Controls.Add(this.mTxtErrors);
         this.mGrpProblemFrame.Location = new Point(12, 46);
         this.mGrpProblemFrame.Size = new Size(400, 110);
         this.mGrpProblemFrame.Name = "mGrpProblemFrame";
         this.mGrpProblemFrame.Text = Resource.GetString("Admin.FormCertificateProblem.Problems");
         // 
         // mTxtErrors
         // 
         this.mTxtErrors.BorderStyle = BorderStyle.None;
         this.mTxtErrors.Multiline = true;
         this.mTxtErrors.ReadOnly = true;
         this.mTxtErrors.Location = new Point(8, 18);
         this.mTxtErrors.Size = new Size(384, 84);
         this.mTxtErrors.Name = "mTxtErrors";
         this.mTxtErrors.TabStop = false;
         // 
         // mBtnCertificate
         // 
         this.mBtnCertificate.Location = new Point(12, 164);
         this.mBtnCertificate.Size = new Size(120, 23);
         this.mBtnCertificate.Name = "mBtnCertificate";
         this.mBtnCertificate.Text = Resource.GetString("Admin.FormCertificateProblem.ViewCertificate");
         this.mBtnCertificate.Click += new EventHandler(this.mBtnCertificate_Click);
         // 
         // mBtnIgnore
         // 
         this.mBtnIgnore.DialogResult = DialogResult.OK;
         this.mBtnIgnore.Location = new Point(256, 164);
         this.mBtnIgnore.Size = new Size(75, 23);
         this.mBtnIgnore.Name = "mBtnIgnore";
         this.mBtnIgnore.Text = Resource.GetString("Admin.FormCertificateProblem.Ignore");
         // 
         // mBtnCancel
         // 
         this.mBtnCancel.DialogResult = DialogResult.Cancel;
         this.mBtnCancel.Location = new Point(337, 164);
         this.mBtnCancel.Size = new Size(75, 23);
         this.mBtnCancel.Name = "mBtnCancel";
         this.mBtnCancel.Text = Resource.GetString("Common.Util.Cancel");
         // 
         // FormCertificateProblem
         // 
         this.CancelButton = this.mBtnCancel;
         this.ClientSize = new Size(424, 196);
         this.ControlBox = false;
         this.Controls.Add(this.mExplanationLabel);
         this.Controls.Add(this.mGrpProblemFrame);
         this.Controls.Add(this.mBtnCertificate);
         this.Controls.Add(this.mBtnIgnore);
         this.Controls.Add(this.mBtnCancel);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormCertificateProblem";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Resource.GetString("Admin.FormCertificateProblem.Title");
         this.mGrpProblemFrame.ResumeLayout(false);
         this.mGrpProblemFrame.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
