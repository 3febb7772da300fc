// The stand-in server's certificate, checked the way an HTTPS connection of the outside framework
// checks it: a server whose settings name a certificate file (the certificate attribute, a file in
// stubs/Server) presents it. Its chain is built with the system's trust store and its name is
// compared with the name connected to; with a problem and certificates not ignored, the
// ServicePointManager's validation callback decides, as for an HttpWebRequest, and no callback or
// a refusal ends the connection with an SSLSecurityException.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using VirtualInfrastructure.Exceptions;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      public void CheckCertificate()
      {
         string file = (string)mSettings.Attribute("certificate");
         if (file == null)
         {
            return;
         }
         X509Certificate2 certificate = new X509Certificate2(Path.Combine(DataDirectory, file));
         X509Chain chain = new X509Chain();
         chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
         SslPolicyErrors errors = SslPolicyErrors.None;
         if (!chain.Build(certificate))
         {
            errors |= SslPolicyErrors.RemoteCertificateChainErrors;
         }
         if (!string.Equals(certificate.GetNameInfo(X509NameType.DnsName, false), mService.ConnectionInfo.Url.Host, StringComparison.OrdinalIgnoreCase))
         {
            errors |= SslPolicyErrors.RemoteCertificateNameMismatch;
         }
         if (errors == SslPolicyErrors.None || mService.SSLSettings.IgnoreCertificates)
         {
            return;
         }
         RemoteCertificateValidationCallback callback = ServicePointManager.ServerCertificateValidationCallback;
         if (callback == null || !callback(mService, certificate, chain, errors))
         {
            throw new SSLSecurityException(string.Format("The certificate of '{0}' was not accepted.", mService.ServiceName));
         }
      }
   }
}
