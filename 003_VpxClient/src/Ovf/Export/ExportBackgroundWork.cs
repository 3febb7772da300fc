using System;
using System.Collections.Generic;
using Vmomi;
using VirtualInfrastructure.Ovf;
using VpxClient.Common.Localization;
using VpxClient.Common;
using VirtualInfrastructure.Nfc;
using System.IO;

namespace VpxClient.Ovf.Export
{
    /// <summary>
    /// Helper class to implement the sequence required to export
    /// the virtual machine as an OVF. 
    /// </summary>
    class ExportBackgroundWork
    {
        /// <summary>
        /// The virtual machine to export.
        /// </summary>
        private VirtualMachine mVm;
        /// <summary>
        /// The OVF envelope to export.
        /// </summary>
        private OvfEnvelope mOvf;
        /// <summary>
        /// Mapping of file reference name to virtual disk information.
        /// </summary>
        private Dictionary<string, VirtualDiskInfo> mDiskInfo;
        /// <summary>
        /// The OVF file to export.
        /// </summary>
        private string mOvfFile;

        /// <summary>
        /// Progress uses the disks' Capacity values: capacity of finished disks plus bytes written
        /// in the current disk, over this total.
        /// </summary>
        private long mTotalCapacity;
        private long mCapacitySoFar;

        /// <summary>
        /// The progress data.
        /// </summary>
        private ProgressData mProgressData;
        /// <summary>
        /// Access to the progress data.
        /// </summary>
        public ProgressData ProgressData
        {
            get { return mProgressData; }
        }

        /// <summary>
        /// Construct the background worker.
        /// </summary>
        public ExportBackgroundWork(VirtualMachine vm, OvfEnvelope ovf,
                                    Dictionary<string, VirtualDiskInfo> ddi, string ovfFile, long totalCapacity)
        {
            mVm = vm;
            mOvf = ovf;
            mDiskInfo = ddi;
            mOvfFile = ovfFile;
            mTotalCapacity = totalCapacity;
            mCapacitySoFar = 0;
            mProgressData = new ProgressData();
            string msg = Resource.GetString("vpxClient.ExportBackgroundWork.Connecting");
            mProgressData.Description = msg;
        }

        /// <summary>
        /// Do all the work associated with exporting as an OVF. This 
        /// method ensures that if an errors occur with exporting
        /// the virtual machine, that the partial OVF is removed
        /// and the error information is set to the progressbar 
        /// object.
        /// </summary>
        public void DoWork()
        {
            // Collects files that must be deleted if the export does not finish. DoWorkHelper
            // clears the list only after the descriptor is written.
            List<String> cleanupFiles = new List<String>();
            try
            {
                DoWorkHelper(cleanupFiles);
                string success = Resource.GetString("vpxClient.ExportBackgroundWork.ExportComplete");
                // Description and Finished are set under one lock, so a reader never sees Finished
                // without the final message.
                lock (mProgressData)
                {
                    mProgressData.Description = success;
                    mProgressData.Finished = true;
                }
            }
            catch (Exception ex)
            {
                string msg = Resource.GetString("vpxClient.ExportBackgroundWork.ExportFailed");
                string finalmsg = string.Format(msg, ex.Message);
                lock (mProgressData)
                {
                    mProgressData.Finished = true;
                    mProgressData.Description = finalmsg;
                }
            }
            finally
            {
                // Runs after success, failure and early return. On success the list is empty, so
                // nothing is deleted.
                foreach (string deleteMe in cleanupFiles)
                {
                    if (File.Exists(deleteMe))
                        File.Delete(deleteMe);
                }
            }
        }

        /// <summary>
        /// Helper method to do the work of exporting the files.
        /// </summary>
        private void DoWorkHelper(List<String> cleanupFiles)
        {
            string msg = Resource.GetString("vpxClient.ExportBackgroundWork.Connecting");
            mProgressData.Description = msg;
            Vmomi.NfcService nfcService = Globals.Vmomi.InternalServiceContent.NfcService;
            HostServiceTicket nfc = nfcService.GetVmFiles(mVm, null);

            // Get host name for connecting 
            string host = nfc.Host;
            // An empty or missing host in the ticket falls back to the server this client is
            // connected to.
            if (host == "" || host == null)
            {
                host = Globals.Vmomi.Service.ServiceName;
            }

            // Determine the port number
            int port = Globals.Vmomi.Service.AuthDPort;
            // The ticket's port overrides the default AuthD port only when it is present.
            if (nfc.Port != null)
            {
                port = (int) nfc.Port;
            }

            long bytesDownloaded = 0;
            using (NfcClient nfcClient = new NfcClient(host, port, nfc.Service,
                                                        nfc.SessionId))
            {
                // Reset so progress starts from zero on every run.
                mCapacitySoFar = 0;
                
                // Process the files.
                int fileIndex = 1;
                List<OvfFile> ovfFiles = new List<OvfFile>();
                foreach (var diskinfo in mDiskInfo.Values)
                {
                    msg = Resource.GetString("vpxClient.ExportBackgroundWork.Progress");
                    mProgressData.Description = String.Format(msg, fileIndex, mDiskInfo.Count, diskinfo.VmdkFile);
                    ++fileIndex;
                    // The disk is listed for deletion before the download starts, so a partly
                    // written file is removed as well.
                    cleanupFiles.Add(diskinfo.VmdkFile);
                    if (false == nfcClient.DownloadStreamedVmdkFile(
                        diskinfo.Url,
                        diskinfo.VmdkFile,
                        new ProgressDelegate(ProgressDelegate),
                        ref bytesDownloaded))
                    {
                        // Throwing here keeps the disks in cleanupFiles, so DoWork reports the
                        // failure and its finally block deletes them.
                        throw new IOException();
                    }

                    diskinfo.Disk.PopulatedSize = bytesDownloaded;
                    // Advance the progress base only after the disk completes. For example,
                    // capacities 4000 and 6000 with total 10000: halfway through the second disk
                    // shows (4000+3000)*100/10000 = 70%.
                    mCapacitySoFar += diskinfo.Disk.Capacity;

                    FileInfo fi = new FileInfo(diskinfo.VmdkFile);
                    string fileName = Path.GetFileName(diskinfo.VmdkFile);
                    // The reference records the on-disk size of the downloaded file, not the disk
                    // capacity.
                    ovfFiles.Add(new OvfFile(diskinfo.Disk.FileRef, fileName, fi.Length, null, null, null));
                }

                mOvf.References.Files = ovfFiles;
            }
            
            // Added before writing, so a failed write of the descriptor is removed too.
            cleanupFiles.Add(mOvfFile);
            // Write the .ovf file
            mOvf.ToFile(mOvfFile);
            // Clearing here is what keeps the finished export on disk.
            cleanupFiles.Clear();
        }

        /// <summary>
        /// Handles updating progress data.
        /// </summary>
        private bool ProgressDelegate(long bytesWritten, long total)
        {
            lock (mProgressData)
            {
                // Read under the same lock as Cancelled. The reverse order would let the worker
                // read a stale cancel flag.
                mProgressData.Percent = ((float)((mCapacitySoFar + bytesWritten) * 100)) / ((float)mTotalCapacity);
                // Returns false once the progress data is marked cancelled.
                return !mProgressData.Cancelled;
            }
        }
    }
}
