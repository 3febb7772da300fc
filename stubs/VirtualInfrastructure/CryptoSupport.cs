// Stand-in for the outside client framework's encryption of secrets sent to the server
// (VirtualInfrastructure.CryptoSupport.Encrypter): a password is encrypted with the server's
// public key, so that only the server can read it back. The key is the server's RSA public key
// blob as the customization spec manager hands it out; the result is the encrypted bytes in
// base-64. Written from the callers (the administrator and domain password pages of the
// customization wizard); called members only.
using System;
using System.Security.Cryptography;
using System.Text;

namespace VirtualInfrastructure
{
   public static partial class CryptoSupport
   {
      public static partial class Encrypter
      {
         /// <summary>The text encrypted with the public key, in base-64.</summary>
         public static string Encrypt(byte[] publicKey, string plainText)
         {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
               rsa.ImportCspBlob(publicKey);
               return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(plainText ?? string.Empty), false));
            }
         }
      }
   }
}
