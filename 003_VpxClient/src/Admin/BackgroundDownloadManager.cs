using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using VmomiSupport;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.Common;
using VpxClient.Common.Util;

namespace VpxClient.Admin {
   /// <summary>
   /// Class is responsible for managing background downloads and notifying the foreground thread.
   /// </summary>
   internal class BackgroundDownloadManager {

      private const int DOWNLOAD_CONNECT_TIMEOUT = 60;  //seconds
      private const int DOWNLOAD_READ_TIMEOUT = 5 * 60; //seconds

      #region Member Variables
      private IForegroundDownloadManager  mForegroundDownloadManager;    //A reference to the foreground manager (the guy updating the UI state based on downloaded status)
      private IDownloadItem               mDownloadItem;                 //The current object that we're downloading
      private ArrayList                   mDownloadItems = new ArrayList(); //A straight list of the download items
      #endregion

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="downloadItems">List of objects implementing the IDownloadItem interface</param>
      /// <param name="foregroundDownloadManager">The object that is updating us</param>
      public BackgroundDownloadManager(ICollection downloadItems, IForegroundDownloadManager foregroundDownloadManager) {
         // A copy, so later changes to the caller's collection do not affect the loop.
         this.mDownloadItems           = new ArrayList(downloadItems);
         this.mForegroundDownloadManager = foregroundDownloadManager;
      }

      /// <summary>
      /// Ensures that no one's calling us... so the download thread doesn't disappear
      /// </summary>
      public void DetachDownloadManager() {
         // The thread keeps running after detach. It only stops sending callbacks, and download
         // errors are consumed from then on.
         this.mForegroundDownloadManager = null;
      }

      private void DownloadThreadStart() {
         try {
            foreach (IDownloadItem downloadItem in this.mDownloadItems) {
               // Items still at the default status are skipped.
               if (downloadItem.DownloadStatus == default(EnumDownloadStatus))
                  continue;

               // Clears an error left from an earlier attempt on the same item.
               downloadItem.Exception = null;
               this.mDownloadItem = downloadItem;

               //NOTE:  DO NOT CHANGE THIS ORDER!!!
               downloadItem.DownloadStatus = EnumDownloadStatus.Started;
               // The status is set first so that this callback sees Started. The null check is
               // repeated at each call because detach can happen mid-run.
               if (mForegroundDownloadManager != null)
                  mForegroundDownloadManager.OnDownloadBegin (downloadItem);

               string sSourceUrl = downloadItem.SourceUrl;
               string sTargetPath = downloadItem.TargetPath;

               try {
                  ServicePointManager.FindServicePoint (sSourceUrl, null);
                  WebQuery.DownloadFile(sSourceUrl, sTargetPath, DOWNLOAD_CONNECT_TIMEOUT, DOWNLOAD_READ_TIMEOUT);
                  downloadItem.DownloadStatus = EnumDownloadStatus.Complete;
               } catch (System.Exception e) {
                  Log.Trace("Error downloading log bundles", e);
                  // A failure is kept on the item, and the loop goes on to the next item.
                  downloadItem.DownloadStatus = EnumDownloadStatus.Failed;
                  downloadItem.Exception = e;
                  if (mForegroundDownloadManager != null)
                     mForegroundDownloadManager.OnDownloadException (downloadItem, e);
                  else
                     Helper.ConsumeException(e);
               } finally {
                  // Sent for every started item, whether it completed or failed.
                  if (mForegroundDownloadManager != null)
                     mForegroundDownloadManager.OnDownloadEnd (downloadItem);
               }
            }
            if (mForegroundDownloadManager != null)
               mForegroundDownloadManager.OnDownloadEnd(null); // null indicates thread termination
         } catch (System.Exception e) {
            // An exception from a callback ends the loop here. The remaining items are not
            // downloaded and no end-of-thread signal is sent.
            Log.Trace(e);
         }
      }

      /// <summary>
      /// Kicks off the download process
      /// </summary>
      public Thread StartDownloadThread() {
         Thread thread = new Thread(new ThreadStart(this.DownloadThreadStart));
         // Background, so an unfinished download does not keep the process alive on exit.
         thread.IsBackground = true;
         thread.Start();
         return thread;
      }
   }
}
