// Stand-in for the outside client framework's guest customization types of the server API: the
// Windows identity (Vmomi.Vm.Customization.Sysprep with its unattended settings, run-once
// commands, workgroup or domain, licence print data and passwords, or a whole sysprep text), the
// name and address generators a customization script calls, the network settings of the guest
// and of each card, and the rest of the customization spec manager (rename, copy, remove, the
// XML form of a saved spec and the server's encryption key). Written from the callers (the
// customization specification manager and the customization wizard); called members only. The
// specs themselves are kept by the server stand-in (StandInServer.Customization.cs).
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class CustomizationSpecManager
   {
      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      /// <summary>Whether a spec of that name is saved.</summary>
      public bool Exists(string name)
      {
         return DoesCustomizationSpecExist(name);
      }

      /// <summary>Renames a saved spec; the new name must be free.</summary>
      public void Rename(string name, string newName)
      {
         lock (mItems)
         {
            CustomizationSpecItem item;
            if (!mItems.TryGetValue(name, out item))
            {
               throw new Fault.NotFound(string.Format("The customization specification '{0}' does not exist.", name));
            }
            if (string.IsNullOrEmpty(newName) || newName.Trim().Length == 0)
            {
               throw new Fault.InvalidName("The name of a customization specification must not be empty.");
            }
            if (name == newName)
            {
               return;
            }
            if (mItems.ContainsKey(newName))
            {
               throw new Fault.AlreadyExists(string.Format("The customization specification '{0}' already exists.", newName));
            }
            mItems.Remove(name);
            item.Info.Name = newName;
            Store(item);
         }
      }

      /// <summary>Saves a copy of a spec under a new name.</summary>
      public void Duplicate(string name, string newName)
      {
         CustomizationSpecItem copy = Get(name);
         copy.Info.Name = newName;
         Create(copy);
      }

      /// <summary>Removes a saved spec.</summary>
      public void Delete(string name)
      {
         lock (mItems)
         {
            if (!mItems.Remove(name))
            {
               throw new Fault.NotFound(string.Format("The customization specification '{0}' does not exist.", name));
            }
         }
      }

      /// <summary>The XML form of a spec, as it is written to a file and read back.</summary>
      public string SpecItemToXml(CustomizationSpecItem item)
      {
         return VmomiSupport.StandInServer.CustomizationSpecToXml(item);
      }

      /// <summary>
      /// Reads a spec from its XML form. Text that is no XML is an InvalidFormat fault; XML that
      /// is no spec, or holds an element the spec does not have, is an InvalidArgument fault that
      /// names the element.
      /// </summary>
      public CustomizationSpecItem XmlToSpecItem(string xml)
      {
         return VmomiSupport.StandInServer.CustomizationSpecFromXml(xml);
      }

      /// <summary>The server's public key, which encrypts the passwords a spec holds.</summary>
      public SbyteArray GetEncryptionKey()
      {
         return Server.CustomizationEncryptionKey();
      }

      /// <summary>Keeps a spec as it is given, for the server's data file.</summary>
      internal void Load(CustomizationSpecItem item)
      {
         lock (mItems)
         {
            Store(item);
         }
      }
   }
}

namespace Vmomi.Fault
{
   public partial class InvalidArgument
   {
      public InvalidArgument(string message, string invalidProperty) : base(message)
      {
         InvalidProperty = invalidProperty;
      }

      /// <summary>The argument, or the part of it, that is wrong.</summary>
      public string InvalidProperty { get; set; }
   }

   /// <summary>Data that is not in the form it must have.</summary>
   public partial class InvalidFormat : MethodFault
   {
      public InvalidFormat(string message) : base(message) { }
   }
}

namespace Vmomi.Vm.Customization
{
   public partial class Specification
   {
      /// <summary>The public key the spec's passwords were encrypted with; null for none.</summary>
      public SbyteArray EncryptionKey { get; set; }
   }

   /// <summary>A Windows guest's answers to the setup questions.</summary>
   public partial class Sysprep
   {
      public GuiUnattended GuiUnattended { get; set; }
      public GuiRunOnce GuiRunOnce { get; set; }
      public Identification Identification { get; set; }
      public LicenseFilePrintData LicenseFilePrintData { get; set; }
   }

   /// <summary>A Windows guest's whole answer file, as the user wrote it.</summary>
   public partial class SysprepText : IdentitySettings
   {
      public string Value { get; set; }
   }

   /// <summary>The administrator's password, the time zone and the automatic logons.</summary>
   public partial class GuiUnattended : DataObject
   {
      public Password Password { get; set; }
      /// <summary>The time zone, by its Windows index.</summary>
      public int TimeZone { get; set; }
      public bool AutoLogon { get; set; }
      public int AutoLogonCount { get; set; }
   }

   /// <summary>A password: in plain text, or encrypted with the server's public key.</summary>
   public partial class Password : DataObject
   {
      public string Value { get; set; }
      public bool PlainText { get; set; }
   }

   /// <summary>The commands run when a user first logs on.</summary>
   public partial class GuiRunOnce : DataObject
   {
      public StringArray CommandList { get; set; }
   }

   /// <summary>The workgroup the guest joins, or the domain and the account that joins it.</summary>
   public partial class Identification : DataObject
   {
      public string JoinWorkgroup { get; set; }
      public string JoinDomain { get; set; }
      public string DomainAdmin { get; set; }
      public Password DomainAdminPassword { get; set; }
   }

   /// <summary>How a Windows server is licensed: per seat, or per server for a number of users.</summary>
   public partial class LicenseFilePrintData : DataObject
   {
      public enum AutoMode { perSeat, perServer }

      public AutoMode AutoMode_ { get; set; }
      public int? AutoUsers { get; set; }
   }

   /// <summary>A name the server's own generator script makes from the argument.</summary>
   public partial class CustomNameGenerator : NameGenerator
   {
      public string Argument { get; set; }
   }

   /// <summary>An address the server's own generator script makes from the argument.</summary>
   public partial class CustomIpGenerator : IpGenerator
   {
      public string Argument { get; set; }
   }

   /// <summary>The DNS servers and suffixes of the whole guest.</summary>
   public partial class GlobalIPSettings
   {
      public StringArray DnsServerList { get; set; }
      public StringArray DnsSuffixList { get; set; }
   }

   /// <summary>One card's gateways, DNS and WINS servers.</summary>
   public partial class IPSettings
   {
      public StringArray Gateway { get; set; }
      public StringArray DnsServerList { get; set; }
      public string DnsDomain { get; set; }
      public string PrimaryWINS { get; set; }
      public string SecondaryWINS { get; set; }
   }
}
