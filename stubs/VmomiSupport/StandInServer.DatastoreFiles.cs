// The server stand-in's files on a datastore besides the virtual machines' folders (see
// StandInServer.DatastoreBrowser.cs): the data file lists them in its vmConfig section as
// <file datastore="name" path="folder/name.iso" size="bytes" />, for example the CD/DVD images
// a drive can use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Vmomi;
using Vmomi.Host;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>The folders and files of the data file directly in a folder of the datastore ("" for its top).</summary>
      private IEnumerable<DatastoreBrowser.FileInfo> DataFiles(Datastore ds, string folder)
      {
         List<DatastoreBrowser.FileInfo> found = new List<DatastoreBrowser.FileInfo>();
         foreach (XElement e in DataFileElements(ds))
         {
            string path = ((string)e.Attribute("path") ?? string.Empty).Trim('/');
            int slash = path.LastIndexOf('/');
            string parent = slash < 0 ? string.Empty : path.Substring(0, slash);
            if (folder.Length == 0 && slash >= 0)
            {
               string top = path.Substring(0, path.IndexOf('/'));
               if (!found.OfType<DatastoreBrowser.FolderInfo>().Any(f => f.Path == top))
               {
                  found.Add(new DatastoreBrowser.FolderInfo { Path = top });
               }
               continue;
            }
            if (!string.Equals(parent, folder, StringComparison.OrdinalIgnoreCase))
            {
               continue;
            }
            string name = path.Substring(slash + 1);
            DatastoreBrowser.FileInfo file =
               name.EndsWith(".iso", StringComparison.OrdinalIgnoreCase) ? new DatastoreBrowser.IsoImageInfo() :
               name.EndsWith(".flp", StringComparison.OrdinalIgnoreCase) ? (DatastoreBrowser.FileInfo)new DatastoreBrowser.FloppyImageInfo() :
               new DatastoreBrowser.FileInfo();
            file.Path = name;
            file.FileSize = (long?)e.Attribute("size") ?? 0;
            found.Add(file);
         }
         return found;
      }

      private IEnumerable<XElement> DataFileElements(Datastore ds)
      {
         return mVmConfigData.Elements("file").Where(e => (string)e.Attribute("datastore") == ds.GetName());
      }

      /// <summary>Whether the data file lists files in the folder of the datastore.</summary>
      private bool HasDataFolder(Datastore ds, string folder)
      {
         return DataFileElements(ds).Any(e => ((string)e.Attribute("path") ?? string.Empty).Trim('/')
                                                    .StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase));
      }
   }
}
