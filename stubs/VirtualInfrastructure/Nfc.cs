// Stand-in for the outside client framework's file transfer client (namespace
// VirtualInfrastructure.Nfc): a connection opened with a ticket of the server's NfcService, over
// which a virtual disk is downloaded to a local file or uploaded from a stream, in the streamed
// disk format, reporting its progress and stopping when the progress handler says so. The
// transfer service is the server stand-in's (StandInServer.Nfc.cs): a session id it did not hand
// out is refused. Written from the callers (the OVF export and import); called members only.
using System;
using System.IO;

namespace VirtualInfrastructure.Nfc
{
   /// <summary>Told how far a transfer is; returns false to stop it.</summary>
   public delegate bool ProgressDelegate(long bytesWritten, long total);

   public partial class NfcClient : IDisposable
   {
      private const int ChunkSize = 4096;
      private VmomiSupport.NfcSession mSession;

      /// <summary>Connects to the transfer service with the session of a ticket.</summary>
      public NfcClient(string host, int port, string service, string sessionId)
      {
         mSession = VmomiSupport.NfcSession.Open(sessionId);
         if (mSession == null)
         {
            throw new IOException(string.Format("The transfer service on {0}:{1} refused the connection: the session is not valid.", host, port));
         }
      }

      /// <summary>
      /// Downloads the disk at the path to the local file, in chunks; the progress is told the
      /// part of the disk's capacity done. The bytes written are added to bytesDownloaded. False
      /// when the progress handler stopped the transfer.
      /// </summary>
      public bool DownloadStreamedVmdkFile(string url, string localFile, ProgressDelegate progress, ref long bytesDownloaded)
      {
         CheckOpen();
         long capacity;
         byte[] content = mSession.Read(url, out capacity);
         bytesDownloaded = 0;
         using (FileStream file = File.Create(localFile))
         {
            for (int done = 0; done < content.Length; done += ChunkSize)
            {
               int count = Math.Min(ChunkSize, content.Length - done);
               file.Write(content, done, count);
               bytesDownloaded += count;
               System.Threading.Thread.Sleep(20);
               if (progress != null && !progress(capacity * (done + count) / content.Length, capacity))
               {
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Uploads a disk in the streamed format from the reader to the path, in chunks; the
      /// progress is told the bytes sent. A stream that is not a streamed disk is refused. False
      /// when the progress handler stopped the transfer.
      /// </summary>
      public bool UploadStreamedVmdkFile(BinaryReader reader, string nfcPath, ProgressDelegate progress)
      {
         CheckOpen();
         using (MemoryStream received = new MemoryStream())
         {
            byte[] chunk;
            while ((chunk = reader.ReadBytes(ChunkSize)).Length > 0)
            {
               received.Write(chunk, 0, chunk.Length);
               System.Threading.Thread.Sleep(20);
               if (progress != null && !progress(received.Length, -1))
               {
                  return false;
               }
            }
            mSession.Write(nfcPath, received.ToArray());
         }
         return true;
      }

      private void CheckOpen()
      {
         if (mSession == null)
         {
            throw new ObjectDisposedException("NfcClient");
         }
      }

      public void Dispose()
      {
         if (mSession != null)
         {
            mSession.Close();
            mSession = null;
         }
      }
   }
}
