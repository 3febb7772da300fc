// The server stand-in's datastore browsers (see stubs/Vmomi/DatastoreBrowser.cs). A datastore
// holds a folder for each virtual machine placed on it, that of its configuration file (named
// after the machine when its files were made), with the machine's configuration file (.vmx, or
// .vmtx for a template), the disks whose files are in it, NVRAM and log files. The folders follow
// the inventory: a machine created or removed shows at once; a renamed or registered one keeps its
// files where they are. A machine removed from the inventory only (unregistered) leaves its folder
// and files behind.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Vmomi;
using Vmomi.Host;
using Vmomi.Vm.Device;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      private static readonly Regex sDatastorePath = new Regex(@"^\[([^\]]*)\]\s*(.*)$");

      /// <summary>Makes the browser of a datastore and keeps it as the datastore's browser.</summary>
      internal DatastoreBrowser NewDatastoreBrowser(Datastore ds)
      {
         DatastoreBrowser browser = Add(new DatastoreBrowser(mService, NewId("datastoreBrowser")));
         DatastoreArray datastores = new DatastoreArray();
         datastores.Append(ds);
         browser.SetProperty("datastore", datastores);
         ds.SetProperty("browser", browser);
         return browser;
      }

      /// <summary>
      /// What the folder at the path holds that matches the spec, and with subFolders what each
      /// folder below it holds. An unknown datastore or folder is a FileNotFound fault.
      /// </summary>
      internal DatastoreBrowser.SearchResultsArray SearchDatastore(DatastoreBrowser browser, string path,
                                                                   DatastoreBrowser.SearchSpec spec, bool subFolders)
      {
         Match m = sDatastorePath.Match(path ?? string.Empty);
         if (!m.Success)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not a datastore path.", path));
         }
         string dsName = m.Groups[1].Value;
         string folder = m.Groups[2].Value.Trim().Trim('/');
         Datastore ds = browser.GetDatastore().FirstOrDefault(d => d.GetName() == dsName);
         if (ds == null)
         {
            throw new Vmomi.Fault.FileNotFound(string.Format("The datastore '{0}' can't be reached from here.", dsName));
         }

         List<VirtualMachine> machines = MachinesOn(ds);
         DatastoreBrowser.SearchResultsArray results = new DatastoreBrowser.SearchResultsArray();
         if (folder.Length == 0)
         {
            Dictionary<string, XElement> left = LeftOn(ds);
            IEnumerable<DatastoreBrowser.FileInfo> dataFiles = DataFiles(ds, "");
            results.Append(Results(ds, "[" + dsName + "]",
               machines.Select(VmFolder).Concat(left.Keys).OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                       .Select(n => (DatastoreBrowser.FileInfo)new DatastoreBrowser.FolderInfo { Path = n })
                       .Concat(dataFiles), spec));
            if (subFolders)
            {
               foreach (VirtualMachine vm in machines)
               {
                  results.Append(Results(ds, "[" + dsName + "] " + VmFolder(vm), FilesOf(ds, vm), spec));
               }
               foreach (KeyValuePair<string, XElement> e in left)
               {
                  results.Append(Results(ds, "[" + dsName + "] " + e.Key, FilesOf(e.Key, e.Value), spec));
               }
               foreach (DatastoreBrowser.FolderInfo dataFolder in dataFiles.OfType<DatastoreBrowser.FolderInfo>())
               {
                  results.Append(Results(ds, "[" + dsName + "] " + dataFolder.Path, DataFiles(ds, dataFolder.Path), spec));
               }
            }
         }
         else
         {
            VirtualMachine vm = machines.FirstOrDefault(v => VmFolder(v) == folder);
            XElement data;
            IEnumerable<DatastoreBrowser.FileInfo> files =
               vm != null ? FilesOf(ds, vm)
               : LeftOn(ds).TryGetValue(folder, out data) ? FilesOf(folder, data)
               : HasDataFolder(ds, folder) ? DataFiles(ds, folder)
               : null;
            if (files == null)
            {
               throw new Vmomi.Fault.FileNotFound(string.Format("The folder '{0}' was not found.", path));
            }
            results.Append(Results(ds, "[" + dsName + "] " + folder, files, spec));
         }
         return results;
      }

      private List<VirtualMachine> MachinesOn(Datastore ds)
      {
         lock (mObjects)
         {
            return mObjects.Values.OfType<VirtualMachine>()
                           .Where(vm => vm.GetDatastore().Contains(ds))
                           .OrderBy(vm => vm.GetName(), StringComparer.OrdinalIgnoreCase)
                           .ToList();
         }
      }

      /// <summary>The folders of the machines left on the datastore, by folder name, with what their configuration file says.</summary>
      private Dictionary<string, XElement> LeftOn(Datastore ds)
      {
         Dictionary<string, XElement> left = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
         foreach (string file in UnregisteredVmFiles(ds))
         {
            Match m = sDatastorePath.Match(file);
            left[m.Groups[2].Value.Split('/')[0]] = mUnregisteredVms[file];
         }
         return left;
      }

      /// <summary>
      /// Removes the machine from the inventory but leaves its files on its datastore, where it
      /// can be registered again from its configuration file.
      /// </summary>
      internal void UnregisterVm(VirtualMachine vm)
      {
         string path = ConfigFilePath(vm);
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         Datastore ds = vm.GetDatastore().FirstOrDefault();
         Vmomi.Vm.Summary summary = vm.GetSummary();
         XElement e = new XElement("vm",
            new XAttribute("name", vm.GetName()),
            new XAttribute("datastore", ds == null ? "" : ds.Suid),
            new XAttribute("guest", config == null ? "" : config.GuestFullName ?? ""),
            new XAttribute("guestId", config == null ? "" : config.GuestId ?? ""),
            new XAttribute("hw", config == null ? "" : config.Version ?? ""),
            new XAttribute("cpu", config == null || config.Hardware == null ? 1 : config.Hardware.NumCPU),
            new XAttribute("memory", config == null || config.Hardware == null ? 256 : config.Hardware.MemoryMB),
            new XAttribute("annotation", config == null ? "" : config.Annotation ?? ""),
            new XAttribute("template", config != null && config.Template),
            new XAttribute("disk", summary != null && summary.Storage != null ? summary.Storage.Committed / (1024 * 1024) : 0));
         Remove(vm);
         if (ds != null)
         {
            mUnregisteredVms[path] = e;
         }
      }

      /// <summary>The folder of a machine's files.</summary>
      private static string VmFolder(VirtualMachine vm)
      {
         string fileBase = VmFileBase(vm);
         return fileBase.Substring(0, fileBase.LastIndexOf('/'));
      }

      /// <summary>Whether the datastore holds the folder: that of another machine's files, of a machine left on it, or of the data file's files.</summary>
      private bool FolderTaken(Datastore ds, string folder, VirtualMachine vm)
      {
         return MachinesOn(ds).Any(v => v != vm && string.Equals(VmFolder(v), folder, StringComparison.OrdinalIgnoreCase))
                || LeftOn(ds).ContainsKey(folder) || HasDataFolder(ds, folder);
      }

      private static IEnumerable<DatastoreBrowser.FileInfo> FilesOf(Datastore ds, VirtualMachine vm)
      {
         // The machine's disks whose files are in its folder on the datastore, each as large as its capacity.
         string folder = "[" + ds.GetName() + "] " + VmFolder(vm) + "/";
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         List<DatastoreBrowser.VmDiskInfo> disks = new List<DatastoreBrowser.VmDiskInfo>();
         foreach (VirtualDisk disk in config == null || config.Hardware == null || config.Hardware.Device == null
                  ? Enumerable.Empty<VirtualDisk>() : config.Hardware.Device.OfType<VirtualDisk>())
         {
            VirtualDevice.FileBackingInfo backing = disk.Backing as VirtualDevice.FileBackingInfo;
            if (backing != null && backing.FileName != null && backing.FileName.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
               disks.Add(new DatastoreBrowser.VmDiskInfo { Path = backing.FileName.Substring(folder.Length), FileSize = disk.CapacityInKB * 1024, CapacityKb = disk.CapacityInKB });
            }
         }
         return FilesOf(System.IO.Path.GetFileName(VmFileBase(vm)), config != null && config.Template, disks);
      }

      private static IEnumerable<DatastoreBrowser.FileInfo> FilesOf(string name, XElement data)
      {
         long diskBytes = ((long?)data.Attribute("disk") ?? 0) * 1024 * 1024;
         return FilesOf(name, (bool?)data.Attribute("template") ?? false,
                        new[] { new DatastoreBrowser.VmDiskInfo { Path = name + ".vmdk", FileSize = diskBytes, CapacityKb = diskBytes / 1024 } });
      }

      private static IEnumerable<DatastoreBrowser.FileInfo> FilesOf(string name, bool template, IEnumerable<DatastoreBrowser.VmDiskInfo> disks)
      {
         yield return new DatastoreBrowser.VmConfigInfo { Path = name + (template ? ".vmtx" : ".vmx") };
         foreach (DatastoreBrowser.VmDiskInfo disk in disks)
         {
            yield return disk;
         }
         yield return new DatastoreBrowser.VmNvramInfo { Path = name + ".nvram" };
         yield return new DatastoreBrowser.VmLogInfo { Path = "vmware.log" };
      }

      private static DatastoreBrowser.SearchResults Results(Datastore ds, string folderPath,
                                                            IEnumerable<DatastoreBrowser.FileInfo> files,
                                                            DatastoreBrowser.SearchSpec spec)
      {
         DatastoreBrowser.SearchResults results = new DatastoreBrowser.SearchResults();
         results.Datastore = ds;
         results.FolderPath = folderPath;
         results.File = new DatastoreBrowser.FileInfoArray();
         foreach (DatastoreBrowser.FileInfo file in files)
         {
            if (Matches(file, spec))
            {
               results.File.Append(file);
            }
         }
         return results;
      }

      /// <summary>
      /// A file matches when a query asks for its kind (or no query is given) and, for a file
      /// that is no folder, its name matches one of the patterns (or no pattern is given).
      /// </summary>
      private static bool Matches(DatastoreBrowser.FileInfo file, DatastoreBrowser.SearchSpec spec)
      {
         if (spec == null)
         {
            return true;
         }
         if (spec.Query != null && spec.Query.Count > 0 && !spec.Query.Any(q => Asks(q, file)))
         {
            return false;
         }
         if (!(file is DatastoreBrowser.FolderInfo) && spec.MatchPattern != null && spec.MatchPattern.Length > 0)
         {
            return spec.MatchPattern.Any(p => Regex.IsMatch(file.Path,
               "^" + Regex.Escape(p).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase));
         }
         return true;
      }

      private static bool Asks(DatastoreBrowser.Query query, DatastoreBrowser.FileInfo file)
      {
         if (query is DatastoreBrowser.FolderQuery) return file is DatastoreBrowser.FolderInfo;
         if (query is DatastoreBrowser.VmConfigQuery) return file is DatastoreBrowser.VmConfigInfo;
         if (query is DatastoreBrowser.VmDiskQuery) return file is DatastoreBrowser.VmDiskInfo;
         if (query is DatastoreBrowser.IsoImageQuery) return file is DatastoreBrowser.IsoImageInfo;
         if (query is DatastoreBrowser.FloppyImageQuery) return file is DatastoreBrowser.FloppyImageInfo;
         return true;
      }
   }
}
