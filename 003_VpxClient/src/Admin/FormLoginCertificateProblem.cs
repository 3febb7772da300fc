/*
 * Shows a fixed-size dialog that turns the TLS validation errors for a server certificate into
 * readable text and lets the user open the certificate itself. The constructor decodes the
 * SslPolicyErrors flags into localized lines in a read-only text box, and keeps the certificate
 * for the Certificate button's click handler. The Ignore and Cancel buttons carry DialogResult
 * values, so in a modal ShowDialog call they close the form and return that result. The
 * Certificate button has none and leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using VpxClient.Common.Localization;
using VpxClient.Common;

namespace VpxClient.Admin
{
   public class FormLoginCertificateProblem : Form
   {
      public FormLoginCertificateProblem(X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
      {
         InitializeComponent();

         mCertificate = certificate;

         String problem = String.Empty;
         // Each flag is tested on its own because several can be set at once. For example,
         // NameMismatch plus ChainErrors yields the mismatch line first, then the chain heading,
         // always in this fixed order.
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
            // Chain details follow the chain-errors heading, each preceded by a newline. Statuses
            // with null text are skipped, so an empty ChainStatus leaves only the heading with no
            // trailing newline.
            if (chain.ChainStatus.Length > 0)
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

      private void mBtnCertificate_Click(object sender, EventArgs e)
      {
         // The system certificate dialog needs an X509Certificate2. A plain X509Certificate fails
         // the cast, and the click then does nothing.
         X509Certificate2 certificate2 = mCertificate as X509Certificate2;

         if (certificate2 != null)
         {
            X509Certificate2UI.DisplayCertificate(certificate2);
         }

      }


      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private Button mBtnIgnore;
      private Button mBtnCancel;
      private Button mBtnCertificate;
      private GroupBox mGrpProblemFrame;
      private TextBox mTxtErrors;
      private X509Certificate mCertificate;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoginCertificateProblem));
         this.mBtnIgnore = new System.Windows.Forms.Button();
         this.mBtnCancel = new System.Windows.Forms.Button();
         this.mBtnCertificate = new System.Windows.Forms.Button();
         this.mGrpProblemFrame = new System.Windows.Forms.GroupBox();
         this.mTxtErrors = new System.Windows.Forms.TextBox();
         this.mGrpProblemFrame.SuspendLayout();
         this.SuspendLayout();
         // 
         // mBtnIgnore
         // 
         resources.ApplyResources(this.mBtnIgnore, "mBtnIgnore");
         this.mBtnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
         this.mBtnIgnore.Name = "mBtnIgnore";
         this.mBtnIgnore.UseVisualStyleBackColor = true;
         // 
         // mBtnCancel
         // 
         resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
         this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mBtnCancel.Name = "mBtnCancel";
         this.mBtnCancel.UseVisualStyleBackColor = true;
         // 
         // mBtnCertificate
         // 
         resources.ApplyResources(this.mBtnCertificate, "mBtnCertificate");
         this.mBtnCertificate.Name = "mBtnCertificate";
         this.mBtnCertificate.UseVisualStyleBackColor = true;
         this.mBtnCertificate.Click += new System.EventHandler(this.mBtnCertificate_Click);
         // 
         // mGrpProblemFrame
         // 
         resources.ApplyResources(this.mGrpProblemFrame, "mGrpProblemFrame");
         this.mGrpProblemFrame.Controls.Add(this.mTxtErrors);
         this.mGrpProblemFrame.Name = "mGrpProblemFrame";
         this.mGrpProblemFrame.TabStop = false;
         // 
         // mTxtErrors
         // 
         resources.ApplyResources(this.mTxtErrors, "mTxtErrors");
         this.mTxtErrors.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mTxtErrors.Name = "mTxtErrors";
         this.mTxtErrors.ReadOnly = true;
         // 
         // FormLoginCertificateProblem
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ControlBox = false;
         this.Controls.Add(this.mGrpProblemFrame);
         this.Controls.Add(this.mBtnCertificate);
         this.Controls.Add(this.mBtnCancel);
         this.Controls.Add(this.mBtnIgnore);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormLoginCertificateProblem";
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.mGrpProblemFrame.ResumeLayout(false);
         this.mGrpProblemFrame.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

   }
}
