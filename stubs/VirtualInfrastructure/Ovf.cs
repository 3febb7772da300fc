// Stand-in for the outside client framework's OVF library (namespace VirtualInfrastructure.Ovf):
// an OVF envelope read from its XML descriptor, with its file references, disks, networks and
// the virtual machine it describes (annotation, licence agreements, operating system and
// virtual hardware items). FromStream reads the descriptor by the elements' local names, so the
// usual OVF namespaces and prefixes are all read; a descriptor that is not an OVF envelope is
// refused with an OvfException. Written from the callers (the new virtual machine wizard's
// import pages); called members only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VirtualInfrastructure.Ovf
{
   /// <summary>An OVF descriptor that can't be read.</summary>
   public partial class OvfException : Exception
   {
      public OvfException(string message) : base(message) { }
      public OvfException(string message, Exception inner) : base(message, inner) { }
   }

   /// <summary>An optional text value of the descriptor.</summary>
   public partial struct CimString
   {
      public CimString(string value) : this() { Value = value; HasValue = value != null; }
      public string Value { get; private set; }
      public bool HasValue { get; private set; }
      public override string ToString() { return Value; }
   }

   /// <summary>An optional number of the descriptor.</summary>
   public partial struct CimUnsignedLong
   {
      public CimUnsignedLong(ulong? value) : this() { HasValue = value != null; Value = value ?? 0; }
      public ulong Value { get; set; }
      public bool HasValue { get; private set; }
   }

   /// <summary>
   /// The kind of a virtual hardware item, as the CIM resource allocation numbers it; the
   /// controllers of a PC's motherboard have numbers of their own.
   /// </summary>
   public enum CimResourceType
   {
      Other = 1,
      ComputerSystem = 2,
      Processor = 3,
      Memory = 4,
      IdeController = 5,
      ScsiController = 6,
      FcHba = 7,
      IscsiHba = 8,
      IbHca = 9,
      EthernetAdapter = 10,
      OtherNetworkAdapter = 11,
      IoSlot = 12,
      IoDevice = 13,
      FloppyDrive = 14,
      CdDrive = 15,
      CdrDvdDrive = 16,
      DiskDrive = 17,
      TapeDrive = 18,
      StorageExtent = 19,
      OtherStorageDevice = 20,
      SerialPort = 21,
      ParallelPort = 22,
      UsbController = 23,
      GraphicsController = 24,
      PciController = 32768,
      SioController = 32769,
      PS2Controller = 32770,
      KeyboardController = 32771,
      PointingDevice = 32772,
   }

   /// <summary>One item of a virtual hardware section: a device and how it is attached.</summary>
   public partial class CimResourceAllocationSettingData
   {
      public CimResourceAllocationSettingData() { }

      public CimResourceType ResourceType { get; set; }
      public CimString ResourceSubType { get; set; }
      public CimString InstanceId { get; set; }
      public CimString ElementName { get; set; }
      public CimString Caption { get; set; }
      public CimString Description { get; set; }
      public CimString Connection { get; set; }
      public CimString AddressOnParent { get; set; }
      public CimString Address { get; set; }
      public CimString Parent { get; set; }
      public CimString HostResource { get; set; }
      public CimString AllocationUnits { get; set; }
      public bool? AutomaticAllocation { get; set; }
      public CimUnsignedLong VirtualQuantity { get; set; }
   }

   /// <summary>A section of the descriptor, with its info text.</summary>
   public partial class OvfSection
   {
      public string Info { get; set; }
   }

   /// <summary>A licence agreement the user must accept before the import.</summary>
   public partial class OvfEulaSection : OvfSection
   {
      public string Eula { get; set; }
   }

   public partial class OvfAnnotationSection : OvfSection
   {
      public string Annotation { get; set; }
   }

   /// <summary>The guest operating system, by its CIM number.</summary>
   public partial class OvfOperatingSystemSection : OvfSection
   {
      public int Id { get; set; }
      public string Description { get; set; }
   }

   /// <summary>The virtual hardware of a virtual system: its type and items.</summary>
   public partial class OvfVirtualHardwareSection : OvfSection
   {
      public OvfVirtualHardwareSection() { Items = new List<CimResourceAllocationSettingData>(); }
      public CimString VirtualSystemType { get; set; }
      public List<CimResourceAllocationSettingData> Items { get; set; }
   }

   /// <summary>A file the envelope refers to: its size when given, in bytes.</summary>
   public partial class OvfFile
   {
      public string Id { get; set; }
      public string Href { get; set; }
      public long? Size { get; set; }
      public long? EstSize { get; set; }
      public string Compression { get; set; }
      public long? ChunkSize { get; set; }
   }

   public partial class OvfReferences
   {
      public OvfReferences() { Files = new List<OvfFile>(); }
      public List<OvfFile> Files { get; set; }
   }

   /// <summary>A virtual disk: its capacity in bytes and the file that holds it.</summary>
   public partial class OvfVirtualDisk
   {
      public string DiskId { get; set; }
      public string FileRef { get; set; }
      public long Capacity { get; set; }
      public long? PopulatedSize { get; set; }
      public string Format { get; set; }
   }

   public partial class OvfDiskSection : OvfSection
   {
      public OvfDiskSection() { Disks = new List<OvfVirtualDisk>(); }
      public List<OvfVirtualDisk> Disks { get; set; }
   }

   public partial class OvfNetwork
   {
      public string Name { get; set; }
      public string Description { get; set; }
   }

   public partial class OvfNetworkSection : OvfSection
   {
      public OvfNetworkSection() { Networks = new List<OvfNetwork>(); }
      public List<OvfNetwork> Networks { get; set; }
   }

   /// <summary>What the envelope describes: a virtual system, or a collection of them.</summary>
   public partial class OvfEntity
   {
      public OvfEntity() { Sections = new List<OvfSection>(); }
      public string ID { get; set; }
      public string Name { get; set; }
      public List<OvfSection> Sections { get; set; }

      public OvfAnnotationSection AnnotationSection
      {
         get { return Sections.OfType<OvfAnnotationSection>().FirstOrDefault(); }
      }
   }

   /// <summary>One virtual machine.</summary>
   public partial class OvfVm : OvfEntity
   {
      public OvfOperatingSystemSection OperatingSystemSection
      {
         get { return Sections.OfType<OvfOperatingSystemSection>().FirstOrDefault(); }
      }

      public List<OvfVirtualHardwareSection> VirtualHardwareSections
      {
         get { return Sections.OfType<OvfVirtualHardwareSection>().ToList(); }
      }
   }

   /// <summary>A collection of virtual systems.</summary>
   public partial class OvfVirtualSystemCollection : OvfEntity
   {
      public OvfVirtualSystemCollection() { Entities = new List<OvfEntity>(); }
      public List<OvfEntity> Entities { get; set; }
   }

   /// <summary>An OVF envelope: the files, disks and networks, and the entity it describes.</summary>
   public partial class OvfEnvelope
   {
      public OvfEnvelope()
      {
         References = new OvfReferences();
         DiskSection = new OvfDiskSection();
         NetworkSection = new OvfNetworkSection();
      }

      public OvfReferences References { get; set; }
      public OvfDiskSection DiskSection { get; set; }
      public OvfNetworkSection NetworkSection { get; set; }
      public OvfEntity Entity { get; set; }

      /// <summary>The licence agreements of the entity and of the envelope, in order.</summary>
      public List<OvfEulaSection> GetEulaSections()
      {
         List<OvfEulaSection> result = new List<OvfEulaSection>();
         if (Entity != null)
         {
            result.AddRange(Entity.Sections.OfType<OvfEulaSection>());
            OvfVirtualSystemCollection collection = Entity as OvfVirtualSystemCollection;
            if (collection != null)
            {
               foreach (OvfEntity e in collection.Entities)
               {
                  result.AddRange(e.Sections.OfType<OvfEulaSection>());
               }
            }
         }
         return result;
      }

      #region Reading a descriptor

      /// <summary>Reads an OVF descriptor; anything but an OVF envelope is refused.</summary>
      public static OvfEnvelope FromStream(Stream stream)
      {
         XElement root;
         try
         {
            root = XElement.Load(stream);
         }
         catch (XmlException ex)
         {
            throw new OvfException("The OVF descriptor is not well-formed XML: " + ex.Message, ex);
         }
         if (root.Name.LocalName != "Envelope")
         {
            throw new OvfException("The file is not an OVF descriptor: its root element is '" + root.Name.LocalName + "', not 'Envelope'.");
         }

         OvfEnvelope envelope = new OvfEnvelope();
         XElement references = Child(root, "References");
         if (references != null)
         {
            foreach (XElement f in Children(references, "File"))
            {
               OvfFile file = new OvfFile();
               file.Id = Attr(f, "id");
               file.Href = Attr(f, "href");
               file.Size = Long(Attr(f, "size"));
               file.EstSize = Long(Attr(f, "estSize"));
               file.Compression = Attr(f, "compression");
               file.ChunkSize = Long(Attr(f, "chunkSize"));
               envelope.References.Files.Add(file);
            }
         }
         XElement disks = Child(root, "DiskSection");
         if (disks != null)
         {
            envelope.DiskSection.Info = Text(Child(disks, "Info"));
            foreach (XElement d in Children(disks, "Disk"))
            {
               OvfVirtualDisk disk = new OvfVirtualDisk();
               disk.DiskId = Attr(d, "diskId");
               disk.FileRef = Attr(d, "fileRef");
               disk.Format = Attr(d, "format");
               disk.PopulatedSize = Long(Attr(d, "populatedSize"));
               disk.Capacity = (Long(Attr(d, "capacity")) ?? 0) * Units(Attr(d, "capacityAllocationUnits"));
               envelope.DiskSection.Disks.Add(disk);
            }
         }
         XElement networks = Child(root, "NetworkSection");
         if (networks != null)
         {
            envelope.NetworkSection.Info = Text(Child(networks, "Info"));
            foreach (XElement n in Children(networks, "Network"))
            {
               OvfNetwork network = new OvfNetwork();
               network.Name = Attr(n, "name");
               network.Description = Text(Child(n, "Description"));
               envelope.NetworkSection.Networks.Add(network);
            }
         }
         XElement entity = root.Elements().FirstOrDefault(
            e => e.Name.LocalName == "VirtualSystem" || e.Name.LocalName == "VirtualSystemCollection");
         if (entity == null)
         {
            throw new OvfException("The OVF descriptor describes no virtual system.");
         }
         envelope.Entity = ReadEntity(entity);
         return envelope;
      }

      private static OvfEntity ReadEntity(XElement e)
      {
         OvfEntity entity;
         if (e.Name.LocalName == "VirtualSystemCollection")
         {
            OvfVirtualSystemCollection collection = new OvfVirtualSystemCollection();
            foreach (XElement child in e.Elements().Where(c => c.Name.LocalName == "VirtualSystem" || c.Name.LocalName == "VirtualSystemCollection"))
            {
               collection.Entities.Add(ReadEntity(child));
            }
            entity = collection;
         }
         else
         {
            entity = new OvfVm();
         }
         entity.ID = Attr(e, "id");
         entity.Name = Text(Child(e, "Name")) ?? entity.ID;
         foreach (XElement s in e.Elements())
         {
            switch (s.Name.LocalName)
            {
               case "AnnotationSection":
                  entity.Sections.Add(new OvfAnnotationSection { Info = Text(Child(s, "Info")), Annotation = Text(Child(s, "Annotation")) });
                  break;
               case "EulaSection":
                  entity.Sections.Add(new OvfEulaSection { Info = Text(Child(s, "Info")), Eula = Text(Child(s, "License")) ?? string.Empty });
                  break;
               case "OperatingSystemSection":
                  entity.Sections.Add(new OvfOperatingSystemSection
                  {
                     Info = Text(Child(s, "Info")),
                     Id = (int)(Long(Attr(s, "id")) ?? 0),
                     Description = Text(Child(s, "Description")),
                  });
                  break;
               case "VirtualHardwareSection":
                  entity.Sections.Add(ReadHardware(s));
                  break;
            }
         }
         return entity;
      }

      private static OvfVirtualHardwareSection ReadHardware(XElement s)
      {
         OvfVirtualHardwareSection hardware = new OvfVirtualHardwareSection();
         hardware.Info = Text(Child(s, "Info"));
         XElement system = Child(s, "System");
         if (system != null)
         {
            hardware.VirtualSystemType = new CimString(Text(Child(system, "VirtualSystemType")));
         }
         foreach (XElement i in Children(s, "Item"))
         {
            CimResourceAllocationSettingData item = new CimResourceAllocationSettingData();
            item.ResourceType = (CimResourceType)(int)(Long(Text(Child(i, "ResourceType"))) ?? 1);
            item.ResourceSubType = new CimString(Text(Child(i, "ResourceSubType")));
            item.InstanceId = new CimString(Text(Child(i, "InstanceID")));
            item.ElementName = new CimString(Text(Child(i, "ElementName")));
            item.Caption = new CimString(Text(Child(i, "Caption")));
            item.Description = new CimString(Text(Child(i, "Description")));
            item.Connection = new CimString(Text(Child(i, "Connection")));
            item.AddressOnParent = new CimString(Text(Child(i, "AddressOnParent")));
            item.Address = new CimString(Text(Child(i, "Address")));
            item.Parent = new CimString(Text(Child(i, "Parent")));
            item.HostResource = new CimString(Text(Child(i, "HostResource")));
            item.AllocationUnits = new CimString(Text(Child(i, "AllocationUnits")));
            string automatic = Text(Child(i, "AutomaticAllocation"));
            item.AutomaticAllocation = automatic == null ? (bool?)null : XmlConvert.ToBoolean(automatic);
            long? quantity = Long(Text(Child(i, "VirtualQuantity")));
            item.VirtualQuantity = new CimUnsignedLong(quantity == null ? (ulong?)null : (ulong)quantity.Value);
            hardware.Items.Add(item);
         }
         return hardware;
      }

      private static XElement Child(XElement e, string name)
      {
         return e == null ? null : e.Elements().FirstOrDefault(c => c.Name.LocalName == name);
      }

      private static IEnumerable<XElement> Children(XElement e, string name)
      {
         return e.Elements().Where(c => c.Name.LocalName == name);
      }

      private static string Attr(XElement e, string name)
      {
         XAttribute a = e.Attributes().FirstOrDefault(x => x.Name.LocalName == name);
         return a == null ? null : a.Value;
      }

      private static string Text(XElement e)
      {
         return e == null ? null : e.Value.Trim();
      }

      private static long? Long(string s)
      {
         long value;
         return s != null && long.TryParse(s.Trim(), out value) ? value : (long?)null;
      }

      /// <summary>The bytes of a capacity unit such as "byte * 2^30"; bytes when none is given.</summary>
      private static long Units(string units)
      {
         if (string.IsNullOrEmpty(units))
         {
            return 1;
         }
         int caret = units.IndexOf('^');
         if (caret > 0)
         {
            int power;
            if (int.TryParse(units.Substring(caret + 1).Trim(), out power))
            {
               return 1L << power;
            }
         }
         switch (units.Trim().ToUpperInvariant())
         {
            case "KILOBYTES": case "KB": return 1024L;
            case "MEGABYTES": case "MB": return 1024L * 1024;
            case "GIGABYTES": case "GB": return 1024L * 1024 * 1024;
            default: return 1;
         }
      }

      #endregion
   }
}
