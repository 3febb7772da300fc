using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Admin
{
   /// <summary>
   /// Asked during a download when the server's certificate has a problem: the login's certificate
   /// prompt, which lists the problem and shows the certificate; Ignore (OK) goes on with the
   /// download while Cancel refuses the certificate.
   /// </summary>
   internal class FormCertificateProblem : FormLoginCertificateProblem
   {
      /// <summary>A problem reported for a download item; problem is the certificate problem code.</summary>
      public FormCertificateProblem(IDownloadItem downloadItem, ServicePoint servicePoint,
                                    X509Certificate x509Certificate, WebRequest webRequest, int problem)
         : base(x509Certificate, null, SslPolicyErrors.None)
      {
         string source = downloadItem != null ? downloadItem.SourceName
            : (webRequest != null ? webRequest.RequestUri.Host : String.Empty);
         Controls.Find("mTxtErrors", true)[0].Text = String.Format(
            Resource.GetString("Admin.FormCertificateProblem.Problem"), source, String.Format("0x{0:X8}", problem));
      }

      /// <summary>A problem reported by the certificate check of a secure connection.</summary>
      public FormCertificateProblem(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
         : base(certificate, chain, sslPolicyErrors)
      {
      }
   }
}
