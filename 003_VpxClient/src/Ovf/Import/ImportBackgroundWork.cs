/*
 * Uploads the disk files of an OVF package into a newly created VM and reports progress and
 * outcome through a shared ProgressData object. The constructor registers OnCreateVmCompletion on
 * the VM-creation task. When that task fails, the callback marks the progress finished with an
 * error. When it succeeds, the callback starts a background thread running DoWork. DoWorkHelper
 * walks the VM's file layout and maps each layout disk to its OVF disk through the DiskMap. It
 * then opens the source from a local path or a URL and streams it over NFC. ProgressDelegate turns
 * bytes written into a percentage of the total work. Whenever DoWorkHelper returns false or
 * throws, the created VM is destroyed.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;

using VirtualInfrastructure.Ovf;
using Vmomi;
using Vmomi.Fault;
using Vmomi.Vm;
using Vmomi.Vm.Device;
using VpxClient.Common;
using VpxClientCommon;
using VirtualInfrastructure.Nfc;
using System.Collections.Generic;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.Common.Localization;


namespace VpxClient.Ovf.Import
{
    internal class ImportBackgroundWork
    {
        private string mOvfFilePath;
        private string mOvfUrl;
        private VirtualMachine mCreatedVm;
        private DatastoreInfo mDatastoreInfo;
        private DiskMap mDiskMap;

        /// <summary>
        /// Work units from the disks already uploaded; ProgressDelegate adds the current disk's
        /// bytes to it.
        /// </summary>
        private long mProcessedSoFar;
        /// <summary>
        /// Sum of GetDiskWorkSize over all layout disks, set once before any upload; it is the
        /// denominator for the percentage.
        /// </summary>
        private long mTotalWorkSize;

        /// <summary>
        /// Shared between the UI and the worker thread; most writes to it are made while holding a
        /// lock on it.
        /// </summary>
        private ProgressData mProgressData;
        public ProgressData ProgressData
        {
            get { return mProgressData; }
        }

        /// <summary>
        /// Constructs a new instance for monitoring the import process and provides the
        /// means for updating the UI via a ProgressData instance.
        /// </summary>
        /// <param name="createVmTask"></param>
        /// <param name="ovfFilePath"></param>
        /// <param name="ovfUrl"></param>
        /// <param name="datastoreInfo"></param>
        /// <param name="diskMap"></param>
        public ImportBackgroundWork(Task createVmTask, string ovfFilePath, string ovfUrl, DatastoreInfo datastoreInfo, DiskMap diskMap)
        {
            mProgressData = new ProgressData();

            string blurb = Resource.GetString("vpxClient.ImportBackgroundWork.Waiting");
            mProgressData.Description = blurb;
            mOvfFilePath = ovfFilePath;
            mOvfUrl = ovfUrl;
            mDatastoreInfo = datastoreInfo;
            mDiskMap = diskMap;
            mProcessedSoFar = 0;
            mTotalWorkSize = 0;

            // The callback runs when the creation task completes. Only then is mCreatedVm known
            // and the upload can start.
            TaskMonitor.TaskCompletionHandler callback = this.OnCreateVmCompletion;
            TaskMonitor.Watch(createVmTask, callback, TaskMonitor.Options.ProcessAlways, Globals.Vmomi.Service.UpdatesManager);
        }

        /// <summary>
        /// Resolves an OVF href to a readable stream. A local .ovf path is preferred over the URL,
        /// and fullFilePath receives the resolved location for the progress text.
        /// </summary>
        private BinaryReader OpenDiskFile(string fileName, out string fullFilePath)
        {
            VpxDebug.Assert(mOvfFilePath != null || mOvfUrl != null);

            fullFilePath = "";
            
            if (mOvfFilePath != null) {
                // fileName is specified with forward slashes, need to convert to backslashes.
                fileName = fileName.Replace('/', '\\');

                string localDir = Path.GetDirectoryName(mOvfFilePath);
                string filePath = Path.Combine(localDir, fileName);
                string parentPath = Directory.GetParent(mOvfFilePath).FullName;
                string parentPath2 = Directory.GetParent(filePath).FullName;
                string parentPrefix = parentPath.EndsWith("\\") ? parentPath : parentPath + "\\";
                // The directory containing the disk file must be the .ovf file's own directory or
                // lie below it; any other location throws. For example, with the .ovf in C:\ovf,
                // "disks/a.vmdk" resolves to C:\ovf\disks\a.vmdk and is accepted.
                if (parentPath2 != parentPath && parentPath2.StartsWith(parentPrefix) == false) {
                    // filePath is suspicious, as it references a directory above mOvfFilePath.
                    // The readme.txt accompanying ovf says: "it is important to not fully qualify 
                    // the file path since a user may want to relocate the files".
                    throw new Exception("Ovf disk file is not in a subdirectory of the ovf file");
                }
                fullFilePath = filePath;
                FileStream fileStream = File.OpenRead(filePath);
                return new BinaryReader(fileStream);
            }
            // For a URL, the disk is looked up next to the .ovf and the .ovf's query string is
            // appended. For example, .../dir/vm.ovf?x=1 and a.vmdk give .../dir/a.vmdk?x=1.
            Uri ovfUri = new Uri(mOvfUrl);
            string res = ovfUri.GetLeftPart(UriPartial.Path);
            int idx = res.LastIndexOf('/');
            res = res.Substring(0, idx + 1);
            Uri diskUri = new Uri(res + fileName + ovfUri.Query);
            fullFilePath = diskUri.ToString();
            using (WebClient diskWebClient = new WebClient()) {
                Stream diskFileAsStream = diskWebClient.OpenRead(diskUri.ToString());
                return new BinaryReader(diskFileAsStream);
            }
        }

        private void OnCreateVmCompletion(TaskInfo info)
        {
            if (info.Error != null)
            {
                // This detailed text, including the invalid property for InvalidVmConfig, only
                // goes to the trace log; the user sees the localized message.
                string blurb = "Fault, " + info.Error.GetType().Name;
                if (info.Error is InvalidVmConfig)
                {
                    InvalidVmConfig fault = info.Error as InvalidVmConfig;
                    blurb = blurb + ", " + fault.Property.ToString();
                }
                blurb += info.Error.Message;
                Log.Trace(blurb);

                string resString = Resource.GetString("vpxClient.ImportBackgroundWork.ImportFailed");
                resString = string.Format(resString, info.Error.Message);
                lock (mProgressData) {
                    mProgressData.Finished = true;
                    mProgressData.Description = resString;
                }
            }
            else
            {
                // The upload runs on a background thread, so it does not hold up the task-monitor
                // callback and does not keep the process alive.
                mCreatedVm = info.Result as VirtualMachine;
                Thread thrd = new Thread(new ThreadStart(this.DoWork));
                thrd.IsBackground = true;
                thrd.Start();
            }
        }

        /// <summary>
        /// First perform the NFC file transfers, then mark our ProgressData as finished.
        /// Asynchronous completition of this function is reported via the ProgressData instance.
        /// </summary>
        private void DoWork()
        {
            try
            {
                if (DoWorkHelper() == false)
                {
                    // A false result means an upload step failed or was cancelled, and the partly
                    // filled VM is removed.
                    mCreatedVm.Destroy();
                }

                lock (mProgressData) {
                    mProgressData.Finished = true;
                }
            }
            catch (Exception e)
            {
                mProgressData.Finished = true;
                string resString = Resource.GetString("vpxClient.ImportBackgroundWork.ImportFailed");
                resString = string.Format(resString, e.Message);
                mCreatedVm.Destroy();
                lock (mProgressData) {
                    mProgressData.Finished = true;
                    mProgressData.Description = resString;
                }
            }
            finally
            {
                mProgressData.Finished = true;
            }
        }

        /// <summary>
        /// Maps a VM disk device key to its OVF disk. It reads the device's unit number and its
        /// controller's bus number, which together form the same position DiskMap used as its key.
        /// Returns null if no disk has that key.
        /// </summary>
        private static OvfVirtualDisk LookupDisk(int diskKey, VirtualHardware vmHardware, DiskMap diskMap)
        {
            foreach (VirtualDevice dev in vmHardware.Device)
            {
                if (dev is VirtualDisk) {
                    VirtualDisk diskDevice = dev as VirtualDisk;
                    if (diskDevice.Key == diskKey) {
                        int diskUnitNumber = (int)diskDevice.UnitNumber;
                        VirtualController controllerDevice = FindController((int)diskDevice.ControllerKey, vmHardware);
                        int controllerBusNumber = controllerDevice.BusNumber;

                        OvfVirtualDisk vd = diskMap.LookupVirtualDisk(controllerBusNumber, diskUnitNumber);
                        return vd;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Linear search of the VM's devices for the controller with the given key; returns null if
        /// none matches.
        /// </summary>
        private static VirtualController FindController(int controllerKey, VirtualHardware vmHardware)
        {
            foreach (VirtualDevice dev in vmHardware.Device)
            {
                if (dev is VirtualController) {
                    VirtualController controllerDevice = dev as VirtualController;
                    if (controllerDevice.Key == controllerKey) {
                        return controllerDevice;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A disk's share of the progress: 0 for a blank disk, otherwise PopulatedSize when given,
        /// else Capacity.
        /// </summary>
        private long GetDiskWorkSize(OvfVirtualDisk disk)
        {
            if (disk.FileRef == null) {
                // This is a blank disk, without any filename.
                return 0;
            }

            if (disk.PopulatedSize != null) {
                return (long)disk.PopulatedSize;
            }
            return disk.Capacity;
        }
        private long CalculateTotalWorkSize(FileLayout fileLayout, VirtualHardware vmHardware)
        {
            long size = 0;
            for (int i = 0; i < fileLayout.Disk.Count; i++)
            {
                int diskKey = fileLayout.Disk[i].Key;
                OvfVirtualDisk fileRef = LookupDisk(diskKey, vmHardware, mDiskMap);
                size += GetDiskWorkSize(fileRef);
            }
            return size;
        }

        /// <summary>
        /// Returns true once every non-blank disk has been uploaded. It returns false on the first
        /// failure or cancellation, after putting the reason into the progress description.
        /// </summary>
        private bool DoWorkHelper()
        {
            FileLayout fileLayout = mCreatedVm.GetLayout();
            string blurb;
            ConfigInfo vmConfig = mCreatedVm.GetConfig();
            VirtualHardware vmHardware = vmConfig.Hardware;

            // Maps the target datastore's name to its URL so DsPathToNfcPath can turn each layout
            // datastore path into an NFC path.
            Dictionary<string, string> diskMapping = new Dictionary<string, string>();
            diskMapping.Add(mDatastoreInfo.Name, mDatastoreInfo.Datastore.Url);
            NfcService nfcService = Globals.Vmomi.InternalServiceContent.NfcService;

            // The total is computed before the loop because ProgressDelegate divides by it during
            // every upload.
            mTotalWorkSize = CalculateTotalWorkSize(fileLayout, vmHardware);

            lock (mProgressData) {
                mProgressData.Percent = 0;
                mProgressData.StartTime = DateTime.Now;
            }

            // Perform the import of disks using NFC.
            int progressIndex = 1;
            for (int i = 0; i < fileLayout.Disk.Count; i++)
            {
                int diskKey = fileLayout.Disk[i].Key;
                OvfVirtualDisk diskFile = LookupDisk(diskKey, vmHardware, mDiskMap);

                if (diskFile.FileRef == null) {
                    // This is a blank disk, no file lookup necessary.
                    continue;
                }

                // A disk whose FileRef matches no file in the package stops the import.
                OvfFile ovfFile = mDiskMap.LookupOvfFile(diskFile);
                if (ovfFile == null) {
                    string blurb1 = Resource.GetString("vpxClient.ImportBackgroundWork.UploadFailed");
                    String res = Resource.GetString("vpxClient.ImportBackgroundWork.MissingFileReference");
                    res = string.Format(blurb1, res);
                    mProgressData.Description = res;
                    return false;
                }

                // Each disk gets its own NFC ticket and client, which is disposed in the outer
                // finally.
                HostServiceTicket nfcTicket = nfcService.RandomAccessOpen(mCreatedVm, diskKey, null);

                // If nfcTicket.Host is null or empty, it means employ ESX agent, otherwise it is VC agent.
                string host = nfcTicket.Host;
                if (host == "" || host == null) {
                    host = Globals.Vmomi.Service.ServiceName;
                }

                // The service's AuthDPort is used unless the ticket names a port.
                int NfcPort = Globals.Vmomi.Service.AuthDPort;
                if (nfcTicket.Port != null)
                {
                    NfcPort = (int)nfcTicket.Port;
                }

                blurb = Resource.GetString("vpxClient.ImportBackgroundWork.Connecting");
                mProgressData.Description = blurb;
                NfcClient nfcClient = new NfcClient(host, NfcPort, nfcTicket.Service, nfcTicket.SessionId);

                try {
                    // The first file listed for the layout disk is the datastore path the data is
                    // written to.
                    string diskPath = fileLayout.Disk[i].DiskFile[0];

                    String ovfFileRef = ovfFile.Href;

                    string fullFilePath;
                    BinaryReader vmdkAsBinaryReader;
                    try {
                        vmdkAsBinaryReader = OpenDiskFile(ovfFileRef, out fullFilePath);
                    }
                    catch (Exception e) {
                        string reason = Resource.GetString("vpxClient.ImportBackgroundWork.UploadFailed");
                        string message = string.Format(reason, e.Message);
                        mProgressData.Description = message;
                        return false;
                    }

                    lock (mProgressData) {
                        string blurb2 = Resource.GetString("vpxClient.ImportBackgroundWork.Progress");
                        mProgressData.Description = string.Format(blurb2, progressIndex, fileLayout.Disk.Count, fullFilePath);
                    }
                    // Blank disks skip the loop before this increment, so the index shown can stay
                    // below the disk count.
                    progressIndex++;
                    string nfcPath = OvfUtils.DsPathToNfcPath(diskMapping, diskPath);

                    try {
                        // The upload calls ProgressDelegate as it goes. A false result means the
                        // delegate reported a cancellation.
                        if (nfcClient.UploadStreamedVmdkFile(vmdkAsBinaryReader, nfcPath, ProgressDelegate) == false) {
                            blurb = Resource.GetString("vpxClient.ImportBackgroundWork.UploadCancelled");
                            mProgressData.Description = blurb;
                            return false;
                        }
                        // Adds this disk's full share, so the next disk's percentage starts from
                        // the completed total.
                        mProcessedSoFar += GetDiskWorkSize(diskFile);
                    }
                    catch (Exception err) {
                        string blurb7 = Resource.GetString("vpxClient.ImportBackgroundWork.UploadFailed");
                        string blurb8 = string.Format(blurb7, err.Message);
                        mProgressData.Description = blurb8;
                        return false;
                    }
                    finally {
                        vmdkAsBinaryReader.Close();
                    }
                }
                finally {
                    if (nfcClient != null) {
                        nfcClient.Dispose();
                    }
                }
            }

            blurb = Resource.GetString("vpxClient.ImportBackgroundWork.UploadComplete");
            mProgressData.Description = blurb;
            return true;
        }

        /// <summary>
        /// Percent = (done + bytesWritten) * 100 / total. For example, 100 done, 50 written and a
        /// total of 400 give 37.5. It returns false once the UI has set Cancelled, which ends the
        /// upload.
        /// </summary>
        private bool ProgressDelegate(long bytesWritten, long size)
        {
            lock (mProgressData) {
                float processed = mProcessedSoFar + bytesWritten;
                mProgressData.Percent = (processed * 100) / mTotalWorkSize;

                return (!mProgressData.Cancelled);
            }
        }
    }
}
