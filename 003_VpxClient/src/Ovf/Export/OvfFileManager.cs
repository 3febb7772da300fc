/*
 * Collects the files and virtual disks produced while a VM is converted and gives them sequential
 * ids: the nth file added is "fileN" and the nth disk "vmdiskN". Each disk refers to its file by
 * id, so the file must be added first.
 */
using System;
using System.Collections.Generic;
using VirtualInfrastructure.Ovf;

namespace VpxClient.Ovf.Export
{
    public class OvfFileManager
    {
        public List<OvfFile> Files;

        public List<OvfVirtualDisk> Disks;

        public bool HasHref(string href)
        {
            OvfFile file = GetFileByHref(href);
            return (file != null);
        }

        /// <summary>
        /// Exact string match on Href; returns the first match, or null when none.
        /// </summary>
        public OvfFile GetFileByHref(string href)
        {
            foreach (OvfFile file in Files)
            {
                if (file.Href == href)
                {
                    return file;
                }
            }
            return null;
        }

        public OvfFileManager()
        {
            Files = new List<OvfFile>();
            Disks = new List<OvfVirtualDisk>();
        }

        public OvfVirtualDisk AddDisk(long capacity, OvfFile file)
        {
            String sn = "http://www.evteto.com/specifications/vmdk.html#sparse";
            String id = "vmdisk" + (1 + Disks.Count);
            OvfVirtualDisk disk = new OvfVirtualDisk(id, file.Id, capacity, sn, null, null);
            Disks.Add(disk);
            return disk;
        }

        public OvfFile AddFile(string href, long size)
        {
            String id = "file" + (1 + Files.Count);
            OvfFile file = new OvfFile(id, href, size, null, null, null);
            Files.Add(file);
            return file;
        }
    }
}
