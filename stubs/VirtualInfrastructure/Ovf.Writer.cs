// Stand-in for the outside client framework's OVF library, continued (see Ovf.cs): writing an
// envelope to its XML descriptor, in the OVF 0.9 form (sections and the virtual system as
// Section and Content elements with an xsi:type; virtual hardware items as CIM resource
// allocation settings, their elements in the CIM schema's order). Written from the callers (the
// OVF export writes the descriptor of the machine it exports); called members only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace VirtualInfrastructure.Ovf
{
   public partial class OvfEnvelope
   {
      private static readonly XNamespace Ovf = "http://schemas.dmtf.org/ovf/1/envelope";
      private static readonly XNamespace Rasd = "http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_ResourceAllocationSettingData";
      private static readonly XNamespace Vssd = "http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_VirtualSystemSettingData";
      private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

      #region Writing a descriptor

      /// <summary>Writes the descriptor to the file, replacing one that is there.</summary>
      public void ToFile(string path)
      {
         XmlWriterSettings settings = new XmlWriterSettings();
         settings.Indent = true;
         settings.Encoding = new UTF8Encoding(false);
         using (XmlWriter writer = XmlWriter.Create(path, settings))
         {
            ToXml().Save(writer);
         }
      }

      /// <summary>The descriptor as an XML document.</summary>
      public XDocument ToXml()
      {
         XElement root = new XElement(Ovf + "Envelope",
            new XAttribute(Ovf + "version", Version ?? CurrentVersion),
            new XAttribute("xmlns", Ovf.NamespaceName),
            new XAttribute(XNamespace.Xmlns + "ovf", Ovf.NamespaceName),
            new XAttribute(XNamespace.Xmlns + "rasd", Rasd.NamespaceName),
            new XAttribute(XNamespace.Xmlns + "vssd", Vssd.NamespaceName),
            new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName));

         XElement references = new XElement(Ovf + "References");
         foreach (OvfFile file in References.Files)
         {
            XElement f = new XElement(Ovf + "File",
               new XAttribute(Ovf + "href", file.Href ?? ""),
               new XAttribute(Ovf + "id", file.Id ?? ""));
            if (file.Size != null && file.Size >= 0) f.Add(new XAttribute(Ovf + "size", file.Size.Value));
            if (file.EstSize != null) f.Add(new XAttribute(Ovf + "estSize", file.EstSize.Value));
            if (file.Compression != null) f.Add(new XAttribute(Ovf + "compression", file.Compression));
            if (file.ChunkSize != null) f.Add(new XAttribute(Ovf + "chunkSize", file.ChunkSize.Value));
            references.Add(f);
         }
         root.Add(references);
         foreach (OvfSection section in Sections)
         {
            root.Add(WriteSection(section));
         }
         if (Entity != null)
         {
            root.Add(WriteEntity(Entity));
         }
         return new XDocument(new XDeclaration("1.0", "UTF-8", null), root);
      }

      private static XElement WriteEntity(OvfEntity entity)
      {
         OvfVirtualSystemCollection collection = entity as OvfVirtualSystemCollection;
         XElement e = new XElement(Ovf + "Content",
            new XAttribute(Xsi + "type", collection != null ? "ovf:VirtualSystemCollection_Type" : "ovf:VirtualSystem_Type"),
            new XAttribute(Ovf + "id", entity.ID ?? ""));
         e.Add(new XElement(Ovf + "Info", entity.Info ?? ""));
         if (entity.Name != null && entity.Name != entity.ID)
         {
            e.Add(new XElement(Ovf + "Name", entity.Name));
         }
         foreach (OvfSection section in entity.Sections)
         {
            e.Add(WriteSection(section));
         }
         if (collection != null)
         {
            foreach (OvfEntity child in collection.Entities)
            {
               e.Add(WriteEntity(child));
            }
         }
         return e;
      }

      private static XElement WriteSection(OvfSection section)
      {
         XElement e = new XElement(Ovf + "Section", new XAttribute(Xsi + "type", "ovf:" + section.SectionName + "_Type"));
         if (section.Required != null)
         {
            e.Add(new XAttribute(Ovf + "required", XmlConvert.ToString(section.Required.Value)));
         }
         OvfOperatingSystemSection os = section as OvfOperatingSystemSection;
         if (os != null)
         {
            e.Add(new XAttribute(Ovf + "id", os.ID));
            if (os.Version != null) e.Add(new XAttribute(Ovf + "version", os.Version));
         }
         e.Add(new XElement(Ovf + "Info", section.Info ?? ""));

         if (section is OvfDiskSection)
         {
            foreach (OvfVirtualDisk disk in ((OvfDiskSection)section).Disks)
            {
               XElement d = new XElement(Ovf + "Disk",
                  new XAttribute(Ovf + "capacity", disk.Capacity),
                  new XAttribute(Ovf + "diskId", disk.DiskID ?? ""));
               if (disk.FileRef != null) d.Add(new XAttribute(Ovf + "fileRef", disk.FileRef));
               if (disk.Format != null) d.Add(new XAttribute(Ovf + "format", disk.Format));
               if (disk.PopulatedSize != null) d.Add(new XAttribute(Ovf + "populatedSize", disk.PopulatedSize.Value));
               if (disk.ParentRef != null) d.Add(new XAttribute(Ovf + "parentRef", disk.ParentRef));
               e.Add(d);
            }
         }
         else if (section is OvfNetworkSection)
         {
            foreach (OvfNetwork network in ((OvfNetworkSection)section).Networks)
            {
               e.Add(new XElement(Ovf + "Network", new XAttribute(Ovf + "name", network.Name ?? ""),
                                  new XElement(Ovf + "Description", network.Description ?? "")));
            }
         }
         else if (section is OvfAnnotationSection)
         {
            e.Add(new XElement(Ovf + "Annotation", ((OvfAnnotationSection)section).Annotation ?? ""));
         }
         else if (section is OvfEulaSection)
         {
            e.Add(new XElement(Ovf + "License", ((OvfEulaSection)section).Eula ?? ""));
         }
         else if (os != null)
         {
            if (os.Description != null) e.Add(new XElement(Ovf + "Description", os.Description));
         }
         else if (section is OvfVirtualHardwareSection)
         {
            OvfVirtualHardwareSection hardware = (OvfVirtualHardwareSection)section;
            CimVirtualSystemSettingData vssd = hardware.VirtualSystemSettingData;
            if (vssd != null)
            {
               XElement system = new XElement(Ovf + "System");
               Add(system, Vssd, "Caption", vssd.Caption);
               Add(system, Vssd, "Description", vssd.Description);
               Add(system, Vssd, "ElementName", vssd.ElementName);
               Add(system, Vssd, "InstanceId", vssd.InstanceId);
               Add(system, Vssd, "VirtualSystemIdentifier", vssd.VirtualSystemIdentifier);
               Add(system, Vssd, "VirtualSystemType", vssd.VirtualSystemType);
               e.Add(system);
            }
            foreach (CimResourceAllocationSettingData item in hardware.Items)
            {
               e.Add(WriteItem(item));
            }
         }
         return e;
      }

      private static XElement WriteItem(CimResourceAllocationSettingData item)
      {
         XElement e = new XElement(Ovf + "Item");
         if (item.Required != null)
         {
            e.Add(new XAttribute(Ovf + "required", XmlConvert.ToString(item.Required.Value)));
         }
         Add(e, Rasd, "Address", item.Address);
         Add(e, Rasd, "AddressOnParent", item.AddressOnParent);
         Add(e, Rasd, "AllocationUnits", item.AllocationUnits);
         Add(e, Rasd, "AutomaticAllocation", item.AutomaticAllocation);
         Add(e, Rasd, "BusNumber", item.BusNumber);
         Add(e, Rasd, "Caption", item.Caption);
         Add(e, Rasd, "Connection", item.Connection);
         Add(e, Rasd, "Description", item.Description);
         Add(e, Rasd, "ElementName", item.ElementName);
         Add(e, Rasd, "HostResource", item.HostResource);
         Add(e, Rasd, "InstanceId", item.InstanceId);
         Add(e, Rasd, "Parent", item.Parent);
         Add(e, Rasd, "ResourceSubType", item.ResourceSubType);
         e.Add(new XElement(Rasd + "ResourceType", ((int)item.ResourceType).ToString(CultureInfo.InvariantCulture)));
         Add(e, Rasd, "VirtualQuantity", item.VirtualQuantity);
         return e;
      }

      /// <summary>Adds an element for a CIM value that is set (its ToString is its text).</summary>
      private static void Add(XElement parent, XNamespace ns, string name, object value)
      {
         string text = value == null ? null : value.ToString();
         if (text != null)
         {
            parent.Add(new XElement(ns + name, text));
         }
      }

      #endregion
   }
}
