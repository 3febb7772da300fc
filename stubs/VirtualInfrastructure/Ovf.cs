// Stand-in for the outside client framework's OVF library (namespace VirtualInfrastructure.Ovf):
// an OVF envelope with its file references, its envelope sections (disks, networks, licence
// agreements) and the virtual machine it describes (annotation, operating system and virtual
// hardware sections, whose items are CIM resource allocation settings). The envelope is read
// from its XML descriptor (FromStream, here) and written to one (ToFile, Ovf.Writer.cs). The
// reader takes sections both as OVF 0.9 writes them (a Section or Content element with an
// xsi:type) and as later versions do (an element named after the section), by the elements'
// local names, so the usual namespaces and prefixes are all read; a descriptor that is not an
// OVF envelope is refused with an OvfException. Written from the callers (the OVF export and
// import, the new virtual machine wizard's import pages); called members only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace VirtualInfrastructure.Ovf
{
   /// <summary>An OVF descriptor that can't be read, or a part of it that can't be used.</summary>
   public partial class OvfException : Exception
   {
      public OvfException(string message) : base(message) { }
      public OvfException(string message, Exception inner) : base(message, inner) { }
   }

   #region Values

   /// <summary>A text in a language; the descriptor's texts are lists of them.</summary>
   public partial class OvfLocalizedText
   {
      public OvfLocalizedText(string text) : this(text, null) { }

      public OvfLocalizedText(string text, string msgId)
      {
         Text = text;
         MsgId = msgId;
      }

      public string Text { get; set; }
      public string MsgId { get; set; }

      /// <summary>The list holding just the text.</summary>
      public static List<OvfLocalizedText> ListFromString(string text)
      {
         return new List<OvfLocalizedText> { new OvfLocalizedText(text) };
      }

      /// <summary>The first text of a list; null for none.</summary>
      public static string ToText(List<OvfLocalizedText> list)
      {
         return list == null || list.Count == 0 ? null : list[0].Text;
      }

      public override string ToString()
      {
         return Text;
      }
   }

   /// <summary>An optional text of a CIM setting; it has a value once one is set.</summary>
   public partial class CimString
   {
      public CimString() { }
      public CimString(string value) { Value = value; }

      public string Value { get; set; }
      public bool HasValue { get { return Value != null; } }

      /// <summary>The value as a number; the default when it is unset or no number.</summary>
      public int ToInt(int defaultValue)
      {
         int result;
         return Value != null && int.TryParse(Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result)
            ? result : defaultValue;
      }

      public override string ToString()
      {
         return Value;
      }
   }

   /// <summary>An optional number of a CIM setting; reading an unset one fails.</summary>
   public partial class CimUnsignedLong
   {
      private ulong? mValue;

      public CimUnsignedLong() { }
      public CimUnsignedLong(ulong? value) { mValue = value; }

      public ulong Value { get { return mValue.Value; } set { mValue = value; } }
      public bool HasValue { get { return mValue.HasValue; } }

      public override string ToString()
      {
         return mValue.HasValue ? mValue.Value.ToString(CultureInfo.InvariantCulture) : null;
      }
   }

   /// <summary>An optional small number of a CIM setting, such as a bus number.</summary>
   public partial class CimUnsignedShort
   {
      private ushort? mValue;

      public CimUnsignedShort() { }
      public CimUnsignedShort(ushort? value) { mValue = value; }

      public ushort Value { get { return mValue.Value; } set { mValue = value; } }
      public bool HasValue { get { return mValue.HasValue; } }

      public override string ToString()
      {
         return mValue.HasValue ? mValue.Value.ToString(CultureInfo.InvariantCulture) : null;
      }
   }

   /// <summary>An optional flag of a CIM setting.</summary>
   public partial class CimBoolean
   {
      private bool? mValue;

      public CimBoolean() { }
      public CimBoolean(bool? value) { mValue = value; }

      public bool Value { get { return mValue.Value; } set { mValue = value; } }
      public bool HasValue { get { return mValue.HasValue; } }

      public override string ToString()
      {
         return mValue.HasValue ? XmlConvert.ToString(mValue.Value) : null;
      }
   }

   #endregion

   #region Virtual hardware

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
      ParallelScsiHba = 6,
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
      Disk = 17,
      HardDisk = 17,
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
      public CimResourceAllocationSettingData()
      {
         ResourceSubType = new CimString();
         InstanceId = new CimString();
         ElementName = new CimString();
         Caption = new CimString();
         Description = new CimString();
         Connection = new CimString();
         AddressOnParent = new CimString();
         Address = new CimString();
         Parent = new CimString();
         HostResource = new CimString();
         AllocationUnits = new CimString();
         AutomaticAllocation = new CimBoolean();
         VirtualQuantity = new CimUnsignedLong();
         BusNumber = new CimUnsignedShort();
      }

      public CimResourceAllocationSettingData(string description, string elementName, int instanceId,
                                              CimResourceType resourceType) : this()
      {
         Description.Value = description;
         ElementName.Value = elementName;
         InstanceId.Value = instanceId.ToString(CultureInfo.InvariantCulture);
         ResourceType = resourceType;
      }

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
      public CimBoolean AutomaticAllocation { get; set; }
      public CimUnsignedLong VirtualQuantity { get; set; }
      public CimUnsignedShort BusNumber { get; set; }

      /// <summary>Whether the item must be there for the machine to run; unset means it must.</summary>
      public bool? Required { get; set; }

      /// <summary>What the item is called in messages: its name, caption, or instance id.</summary>
      public string GetName()
      {
         if (ElementName.HasValue && ElementName.Value.Length > 0) return ElementName.Value;
         if (Caption.HasValue && Caption.Value.Length > 0) return Caption.Value;
         if (InstanceId.HasValue) return InstanceId.Value;
         return ResourceType.ToString();
      }

      public override string ToString()
      {
         return GetName();
      }
   }

   /// <summary>The virtual system a hardware section describes: its id, name and type (the hardware family).</summary>
   public partial class CimVirtualSystemSettingData
   {
      public CimVirtualSystemSettingData()
      {
         Caption = new CimString();
         Description = new CimString();
         InstanceId = new CimString();
         ElementName = new CimString();
         VirtualSystemType = new CimString();
         VirtualSystemIdentifier = new CimString();
      }

      public CimVirtualSystemSettingData(string caption, string description, string instanceId,
                                         string elementName, string virtualSystemType) : this()
      {
         Caption.Value = caption;
         Description.Value = description;
         InstanceId.Value = instanceId;
         ElementName.Value = elementName;
         VirtualSystemType.Value = virtualSystemType;
      }

      public CimString Caption { get; set; }
      public CimString Description { get; set; }
      public CimString InstanceId { get; set; }
      public CimString ElementName { get; set; }
      public CimString VirtualSystemType { get; set; }
      public CimString VirtualSystemIdentifier { get; set; }
   }

   #endregion

   #region Sections

   /// <summary>A section of the descriptor, with its info text.</summary>
   public partial class OvfSection
   {
      public OvfSection() { }

      public OvfSection(List<OvfLocalizedText> info)
      {
         Info = OvfLocalizedText.ToText(info);
      }

      public string Info { get; set; }

      /// <summary>Whether a reader must understand the section; unset means it must.</summary>
      public bool? Required { get; set; }

      /// <summary>The section's name in the descriptor, such as "DiskSection".</summary>
      public virtual string SectionName
      {
         get { return GetType().Name.StartsWith("Ovf") ? GetType().Name.Substring(3) : GetType().Name; }
      }

      public override string ToString()
      {
         return SectionName;
      }
   }

   /// <summary>A section the library does not know: kept by its name.</summary>
   public partial class OvfUnknownSection : OvfSection
   {
      public OvfUnknownSection(string name) { Name = name; }

      public string Name { get; private set; }

      public override string SectionName { get { return Name; } }
   }

   /// <summary>A licence agreement the user must accept before the import.</summary>
   public partial class OvfEulaSection : OvfSection
   {
      public OvfEulaSection() { }
      public OvfEulaSection(List<OvfLocalizedText> license, List<OvfLocalizedText> info) : base(info)
      {
         Eula = OvfLocalizedText.ToText(license);
      }

      public string Eula { get; set; }
   }

   public partial class OvfAnnotationSection : OvfSection
   {
      public OvfAnnotationSection() { }
      public OvfAnnotationSection(List<OvfLocalizedText> annotation, List<OvfLocalizedText> info) : base(info)
      {
         Annotation = OvfLocalizedText.ToText(annotation);
      }

      public string Annotation { get; set; }
   }

   /// <summary>The product and vendor of the appliance.</summary>
   public partial class OvfProductSection : OvfSection
   {
   }

   /// <summary>The properties the appliance asks for when it is deployed.</summary>
   public partial class OvfPropertySection : OvfSection
   {
   }

   /// <summary>The CPU features the appliance needs.</summary>
   public partial class OvfCpuCompatabilitySection : OvfSection
   {
      public override string SectionName { get { return "CpuCompatibilitySection"; } }
   }

   /// <summary>That the appliance installs itself at its first boot.</summary>
   public partial class OvfInstallSection : OvfSection
   {
   }

   /// <summary>The guest operating system, by its CIM number and version.</summary>
   public partial class OvfOperatingSystemSection : OvfSection
   {
      public OvfOperatingSystemSection() { }

      public OvfOperatingSystemSection(int id, string version, List<OvfLocalizedText> description,
                                       List<OvfLocalizedText> info) : base(info)
      {
         ID = id;
         Version = version;
         Description = OvfLocalizedText.ToText(description);
      }

      public int ID { get; set; }
      public string Version { get; set; }
      public string Description { get; set; }
   }

   /// <summary>The virtual hardware of a virtual system: its type and items.</summary>
   public partial class OvfVirtualHardwareSection : OvfSection
   {
      public OvfVirtualHardwareSection()
      {
         Items = new List<CimResourceAllocationSettingData>();
      }

      public OvfVirtualHardwareSection(CimVirtualSystemSettingData system, List<CimResourceAllocationSettingData> items,
                                       List<OvfLocalizedText> info) : base(info)
      {
         VirtualSystemSettingData = system;
         Items = items ?? new List<CimResourceAllocationSettingData>();
      }

      public CimVirtualSystemSettingData VirtualSystemSettingData { get; set; }
      public List<CimResourceAllocationSettingData> Items { get; set; }
   }

   /// <summary>
   /// A virtual hardware section, as the import hands it on: the same section, under the name
   /// the callers hold it by.
   /// </summary>
   public partial class OvfVirtualHardware
   {
      private readonly OvfVirtualHardwareSection mSection;

      public OvfVirtualHardware(OvfVirtualHardwareSection section)
      {
         mSection = section;
      }

      public List<CimResourceAllocationSettingData> Items { get { return mSection.Items; } }

      public static implicit operator OvfVirtualHardware(OvfVirtualHardwareSection section)
      {
         return section == null ? null : new OvfVirtualHardware(section);
      }

      public static implicit operator OvfVirtualHardwareSection(OvfVirtualHardware hardware)
      {
         return hardware == null ? null : hardware.mSection;
      }
   }

   /// <summary>A file the envelope refers to: its size when given, in bytes.</summary>
   public partial class OvfFile
   {
      public OvfFile() { }

      public OvfFile(string id, string href, long? size, string compression, long? chunkSize, long? estSize)
      {
         Id = id;
         Href = href;
         Size = size;
         Compression = compression;
         ChunkSize = chunkSize;
         EstSize = estSize;
      }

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
      public OvfReferences(List<OvfFile> files) { Files = files ?? new List<OvfFile>(); }

      public List<OvfFile> Files { get; set; }

      /// <summary>The file of that id; null for none.</summary>
      public OvfFile FindFile(string id)
      {
         return Files.FirstOrDefault(f => f.Id == id);
      }
   }

   /// <summary>A virtual disk: its capacity in bytes and the file that holds it (none for a blank disk).</summary>
   public partial class OvfVirtualDisk
   {
      public OvfVirtualDisk() { }

      public OvfVirtualDisk(string diskId, string fileRef, long capacity, string format, long? populatedSize, string parentRef)
      {
         DiskID = diskId;
         FileRef = fileRef;
         Capacity = capacity;
         Format = format;
         PopulatedSize = populatedSize;
         ParentRef = parentRef;
      }

      public string DiskID { get; set; }
      public string FileRef { get; set; }
      public long Capacity { get; set; }
      public long? PopulatedSize { get; set; }
      public string Format { get; set; }
      public string ParentRef { get; set; }
   }

   public partial class OvfDiskSection : OvfSection
   {
      public OvfDiskSection() { Disks = new List<OvfVirtualDisk>(); }
      public OvfDiskSection(List<OvfLocalizedText> info) : base(info) { Disks = new List<OvfVirtualDisk>(); }

      public List<OvfVirtualDisk> Disks { get; set; }

      /// <summary>The disk of that id; null for none.</summary>
      public OvfVirtualDisk FindDisk(string diskId)
      {
         return Disks.FirstOrDefault(d => d.DiskID == diskId);
      }
   }

   public partial class OvfNetwork
   {
      public OvfNetwork() { }

      public OvfNetwork(string name, List<OvfLocalizedText> description)
      {
         Name = name;
         Description = OvfLocalizedText.ToText(description);
      }

      public string Name { get; set; }
      public string Description { get; set; }
   }

   public partial class OvfNetworkSection : OvfSection
   {
      public OvfNetworkSection() { Networks = new List<OvfNetwork>(); }
      public OvfNetworkSection(List<OvfLocalizedText> info) : base(info) { Networks = new List<OvfNetwork>(); }

      public List<OvfNetwork> Networks { get; set; }
   }

   #endregion

   #region Entities

   /// <summary>What the envelope describes: a virtual system, or a collection of them.</summary>
   public partial class OvfEntity
   {
      public OvfEntity() { Sections = new List<OvfSection>(); }

      public OvfEntity(string id, List<OvfLocalizedText> info, List<OvfSection> sections)
      {
         ID = id;
         Info = OvfLocalizedText.ToText(info);
         Sections = sections ?? new List<OvfSection>();
      }

      public string ID { get; set; }
      public string Name { get; set; }
      public string Info { get; set; }
      public List<OvfSection> Sections { get; set; }

      public OvfAnnotationSection AnnotationSection
      {
         get { return Sections.OfType<OvfAnnotationSection>().FirstOrDefault(); }
      }
   }

   /// <summary>One virtual machine.</summary>
   public partial class OvfVm : OvfEntity
   {
      public OvfVm() { }
      public OvfVm(string id, List<OvfLocalizedText> info, List<OvfSection> sections) : base(id, info, sections) { }

      public OvfOperatingSystemSection OperatingSystemSection
      {
         get { return Sections.OfType<OvfOperatingSystemSection>().FirstOrDefault(); }
      }

      /// <summary>The machine's hardware sections, in order: each a configuration it may have.</summary>
      public List<OvfVirtualHardwareSection> GetVirtualHardwareSections()
      {
         return Sections.OfType<OvfVirtualHardwareSection>().ToList();
      }
   }

   /// <summary>A collection of virtual systems.</summary>
   public partial class OvfVirtualSystemCollection : OvfEntity
   {
      public OvfVirtualSystemCollection() { Entities = new List<OvfEntity>(); }
      public List<OvfEntity> Entities { get; set; }
   }

   #endregion

   /// <summary>An OVF envelope: the files, the envelope sections, and the entity it describes.</summary>
   public partial class OvfEnvelope
   {
      /// <summary>The version of the OVF specification the library writes.</summary>
      public const string CurrentVersion = "0.9";

      public OvfEnvelope()
      {
         References = new OvfReferences();
         Sections = new List<OvfSection>();
      }

      public OvfEnvelope(OvfReferences references, List<OvfSection> sections, OvfEntity entity)
      {
         Version = CurrentVersion;
         References = references ?? new OvfReferences();
         Sections = sections ?? new List<OvfSection>();
         Entity = entity;
      }

      /// <summary>The OVF version of the descriptor; null when it names none.</summary>
      public string Version { get; set; }
      public OvfReferences References { get; set; }
      public List<OvfSection> Sections { get; set; }
      public OvfEntity Entity { get; set; }

      /// <summary>The envelope's disk section; null for none.</summary>
      public OvfDiskSection DiskSection
      {
         get { return Sections.OfType<OvfDiskSection>().FirstOrDefault(); }
      }

      /// <summary>The envelope's network section; null for none.</summary>
      public OvfNetworkSection NetworkSection
      {
         get { return Sections.OfType<OvfNetworkSection>().FirstOrDefault(); }
      }

      /// <summary>The licence agreements of the envelope and of the entities it describes, in order.</summary>
      public List<OvfEulaSection> GetEulaSections()
      {
         List<OvfEulaSection> result = new List<OvfEulaSection>(Sections.OfType<OvfEulaSection>());
         AddEulaSections(Entity, result);
         return result;
      }

      private static void AddEulaSections(OvfEntity entity, List<OvfEulaSection> result)
      {
         if (entity == null)
         {
            return;
         }
         result.AddRange(entity.Sections.OfType<OvfEulaSection>());
         OvfVirtualSystemCollection collection = entity as OvfVirtualSystemCollection;
         if (collection != null)
         {
            foreach (OvfEntity e in collection.Entities)
            {
               AddEulaSections(e, result);
            }
         }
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
         envelope.Version = Attr(root, "version");
         XElement references = Child(root, "References");
         if (references != null)
         {
            foreach (XElement f in Children(references, "File"))
            {
               envelope.References.Files.Add(new OvfFile(Attr(f, "id"), Attr(f, "href"), Long(Attr(f, "size")),
                                                         Attr(f, "compression"), Long(Attr(f, "chunkSize")),
                                                         Long(Attr(f, "estSize"))));
            }
         }
         OvfEntity entity = null;
         foreach (XElement e in root.Elements())
         {
            string kind = Kind(e);
            if (kind == "References")
            {
               continue;
            }
            if (kind == "VirtualSystem" || kind == "VirtualSystemCollection")
            {
               if (entity == null)
               {
                  entity = ReadEntity(e);
               }
               continue;
            }
            OvfSection section = ReadSection(e);
            if (section != null)
            {
               envelope.Sections.Add(section);
            }
         }
         if (entity == null)
         {
            throw new OvfException("The OVF descriptor describes no virtual system.");
         }
         envelope.Entity = entity;
         return envelope;
      }

      /// <summary>
      /// What an element is: its local name, or for a 0.9 Section or Content element the type its
      /// xsi:type names ("ovf:DiskSection_Type" is a DiskSection).
      /// </summary>
      private static string Kind(XElement e)
      {
         string name = e.Name.LocalName;
         if (name == "Section" || name == "Content")
         {
            XAttribute type = e.Attributes().FirstOrDefault(a => a.Name.LocalName == "type");
            if (type != null)
            {
               string t = type.Value;
               int colon = t.IndexOf(':');
               if (colon >= 0) t = t.Substring(colon + 1);
               if (t.EndsWith("_Type")) t = t.Substring(0, t.Length - 5);
               return t;
            }
         }
         return name;
      }

      private static OvfEntity ReadEntity(XElement e)
      {
         OvfEntity entity;
         if (Kind(e) == "VirtualSystemCollection")
         {
            OvfVirtualSystemCollection collection = new OvfVirtualSystemCollection();
            foreach (XElement child in e.Elements().Where(c => Kind(c) == "VirtualSystem" || Kind(c) == "VirtualSystemCollection"))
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
         entity.Info = Text(Child(e, "Info"));
         entity.Name = Text(Child(e, "Name")) ?? entity.ID;
         foreach (XElement s in e.Elements())
         {
            string kind = Kind(s);
            if (kind == "Info" || kind == "Name" || kind == "VirtualSystem" || kind == "VirtualSystemCollection")
            {
               continue;
            }
            OvfSection section = ReadSection(s);
            if (section != null)
            {
               entity.Sections.Add(section);
            }
         }
         return entity;
      }

      private static OvfSection ReadSection(XElement s)
      {
         string kind = Kind(s);
         OvfSection section;
         switch (kind)
         {
            case "DiskSection":
               OvfDiskSection disks = new OvfDiskSection();
               foreach (XElement d in Children(s, "Disk"))
               {
                  long capacity = (Long(Attr(d, "capacity")) ?? 0) * Units(Attr(d, "capacityAllocationUnits"));
                  disks.Disks.Add(new OvfVirtualDisk(Attr(d, "diskId"), Attr(d, "fileRef"), capacity, Attr(d, "format"),
                                                     Long(Attr(d, "populatedSize")), Attr(d, "parentRef")));
               }
               section = disks;
               break;
            case "NetworkSection":
               OvfNetworkSection networks = new OvfNetworkSection();
               foreach (XElement n in Children(s, "Network"))
               {
                  networks.Networks.Add(new OvfNetwork { Name = Attr(n, "name"), Description = Text(Child(n, "Description")) });
               }
               section = networks;
               break;
            case "AnnotationSection":
               section = new OvfAnnotationSection { Annotation = Text(Child(s, "Annotation")) };
               break;
            case "EulaSection":
               section = new OvfEulaSection { Eula = Text(Child(s, "License")) ?? string.Empty };
               break;
            case "OperatingSystemSection":
               section = new OvfOperatingSystemSection
               {
                  ID = (int)(Long(Attr(s, "id")) ?? 0),
                  Version = Attr(s, "version"),
                  Description = Text(Child(s, "Description")),
               };
               break;
            case "VirtualHardwareSection":
               section = ReadHardware(s);
               break;
            case "ProductSection":
               section = new OvfProductSection();
               break;
            case "PropertySection":
               section = new OvfPropertySection();
               break;
            case "CpuCompatibilitySection":
               section = new OvfCpuCompatabilitySection();
               break;
            case "InstallSection":
               section = new OvfInstallSection();
               break;
            default:
               if (!kind.EndsWith("Section"))
               {
                  return null;
               }
               section = new OvfUnknownSection(kind);
               break;
         }
         section.Info = Text(Child(s, "Info"));
         string required = Attr(s, "required");
         section.Required = required == null ? (bool?)null : XmlConvert.ToBoolean(required.Trim());
         return section;
      }

      private static OvfVirtualHardwareSection ReadHardware(XElement s)
      {
         OvfVirtualHardwareSection hardware = new OvfVirtualHardwareSection();
         XElement system = Child(s, "System");
         if (system != null)
         {
            CimVirtualSystemSettingData vssd = new CimVirtualSystemSettingData();
            vssd.Caption.Value = Text(Child(system, "Caption"));
            vssd.Description.Value = Text(Child(system, "Description"));
            vssd.InstanceId.Value = Text(Child(system, "InstanceId") ?? Child(system, "InstanceID"));
            vssd.ElementName.Value = Text(Child(system, "ElementName"));
            vssd.VirtualSystemType.Value = Text(Child(system, "VirtualSystemType"));
            vssd.VirtualSystemIdentifier.Value = Text(Child(system, "VirtualSystemIdentifier"));
            hardware.VirtualSystemSettingData = vssd;
         }
         foreach (XElement i in Children(s, "Item"))
         {
            CimResourceAllocationSettingData item = new CimResourceAllocationSettingData();
            long? type = Long(Text(Child(i, "ResourceType")));
            if (type == null)
            {
               throw new OvfException("A virtual hardware item has no resource type.");
            }
            item.ResourceType = (CimResourceType)(int)type.Value;
            item.ResourceSubType.Value = Text(Child(i, "ResourceSubType"));
            item.InstanceId.Value = Text(Child(i, "InstanceId") ?? Child(i, "InstanceID"));
            item.ElementName.Value = Text(Child(i, "ElementName"));
            item.Caption.Value = Text(Child(i, "Caption"));
            item.Description.Value = Text(Child(i, "Description"));
            item.Connection.Value = Text(Child(i, "Connection"));
            item.AddressOnParent.Value = Text(Child(i, "AddressOnParent"));
            item.Address.Value = Text(Child(i, "Address"));
            item.Parent.Value = Text(Child(i, "Parent"));
            item.HostResource.Value = Text(Child(i, "HostResource"));
            item.AllocationUnits.Value = Text(Child(i, "AllocationUnits"));
            string automatic = Text(Child(i, "AutomaticAllocation"));
            if (automatic != null)
            {
               item.AutomaticAllocation.Value = XmlConvert.ToBoolean(automatic);
            }
            long? quantity = Long(Text(Child(i, "VirtualQuantity")));
            if (quantity != null)
            {
               item.VirtualQuantity.Value = (ulong)quantity.Value;
            }
            long? bus = Long(Text(Child(i, "BusNumber")));
            if (bus != null)
            {
               item.BusNumber.Value = (ushort)bus.Value;
            }
            string required = Attr(i, "required");
            item.Required = required == null ? (bool?)null : XmlConvert.ToBoolean(required.Trim());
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
         XAttribute a = e.Attributes().FirstOrDefault(x => x.Name.LocalName == name && !x.IsNamespaceDeclaration);
         return a == null ? null : a.Value;
      }

      private static string Text(XElement e)
      {
         return e == null ? null : e.Value.Trim();
      }

      private static long? Long(string s)
      {
         long value;
         return s != null && long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
            ? value : (long?)null;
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
