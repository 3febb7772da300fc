// The server stand-in's guest customization (see stubs/Vmomi/Customization.cs and
// stubs/Vmomi/VirtualMachine.Customization.cs): the saved customization specs, read from the data
// file's customizationSpecs section and kept while the stand-in runs; the server's key pair, whose
// public half encrypts the passwords a spec holds; the XML form of a saved spec, which the data
// file, the export and the import of a spec share; and the customization of a machine, which
// changes what its guest reports (host name and address) as a recorded task.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Vm.Customization;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      private RSACryptoServiceProvider mCustomizationKey;

      #region Loading

      /// <summary>
      /// Makes the spec manager and the server's key pair, and keeps the specs of the data file;
      /// each is in the XML form a spec is exported in.
      /// </summary>
      private void LoadCustomization(XElement data)
      {
         mCustomizationKey = new RSACryptoServiceProvider(1024);
         CustomizationSpecManager manager = Add(new CustomizationSpecManager(mService, "CustomizationSpecManager"));
         Content.CustomizationSpecManager = manager;
         XElement section = data.Element("customizationSpecs");
         if (section == null)
         {
            return;
         }
         foreach (XElement e in section.Elements())
         {
            manager.Load(CustomizationSpecFromXml(e.ToString()));
         }
      }

      #endregion

      #region Encryption

      /// <summary>The public half of the server's key pair, as a key blob.</summary>
      public SbyteArray CustomizationEncryptionKey()
      {
         return new SbyteArray(mCustomizationKey.ExportCspBlob(false).Select(b => (sbyte)b));
      }

      /// <summary>
      /// The text of a password: as it is when plain, else decrypted with the server's private
      /// key. A password encrypted with another key can't be read: the spec is refused.
      /// </summary>
      private string PasswordText(Password password, string property)
      {
         if (password == null || password.Value == null)
         {
            return null;
         }
         if (password.PlainText)
         {
            return password.Value;
         }
         try
         {
            return Encoding.UTF8.GetString(mCustomizationKey.Decrypt(Convert.FromBase64String(password.Value), false));
         }
         catch (Exception ex)
         {
            if (ex is FormatException || ex is CryptographicException)
            {
               throw new Vmomi.Fault.InvalidArgument(
                  "The password can't be decrypted: it was encrypted with another key.", property);
            }
            throw;
         }
      }

      #endregion

      #region The XML form of a spec

      private const string SpecItemElement = "CustomizationSpecItem";

      /// <summary>
      /// A saved spec as XML: an element for each property that is set, named after it; a data
      /// object of another type than the property's carries its type in a type attribute; the
      /// items of an array are e elements; binary data is base-64 text.
      /// </summary>
      public static string CustomizationSpecToXml(CustomizationSpecItem item)
      {
         XElement root = new XElement(SpecItemElement);
         WriteMembers(root, item);
         return root.ToString();
      }

      public static CustomizationSpecItem CustomizationSpecFromXml(string xml)
      {
         XElement root;
         try
         {
            root = XElement.Parse(xml);
         }
         catch (XmlException ex)
         {
            throw new Vmomi.Fault.InvalidFormat("The text is not well-formed XML: " + ex.Message);
         }
         if (root.Name.LocalName != SpecItemElement)
         {
            throw new Vmomi.Fault.InvalidArgument(
               string.Format("'{0}' is not a customization specification.", root.Name.LocalName), root.Name.LocalName);
         }
         CustomizationSpecItem item = (CustomizationSpecItem)ReadObject(root, typeof(CustomizationSpecItem), "");
         if (item.Info == null || string.IsNullOrEmpty(item.Info.Name) || item.Spec == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The customization specification has no name or no spec.",
                                                  item.Info == null ? "info" : item.Spec == null ? "spec" : "info.name");
         }
         if (item.Info.Description == null)
         {
            item.Info.Description = string.Empty;
         }
         if (item.Info.Type == null)
         {
            item.Info.Type = item.Spec.Identity is LinuxPrep ? "Linux" : "Windows";
         }
         return item;
      }

      private static string XmlName(PropertyInfo pi)
      {
         string name = pi.Name.TrimEnd('_');
         return char.ToLowerInvariant(name[0]) + name.Substring(1);
      }

      private static PropertyInfo[] Members(Type type)
      {
         return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(pi => pi.CanRead && pi.CanWrite && pi.GetIndexParameters().Length == 0)
                    .ToArray();
      }

      private static void WriteMembers(XElement e, object value)
      {
         foreach (PropertyInfo pi in Members(value.GetType()))
         {
            object v = pi.GetValue(value, null);
            if (v != null)
            {
               e.Add(WriteValue(XmlName(pi), pi.PropertyType, v));
            }
         }
      }

      private static XElement WriteValue(string name, Type declared, object value)
      {
         XElement e = new XElement(name);
         if (value is SbyteArray)
         {
            e.Value = Convert.ToBase64String(((SbyteArray)value).Select(b => (byte)b).ToArray());
         }
         else if (value is ArrayObject)
         {
            Type itemType = ItemType(value.GetType());
            foreach (object item in (IEnumerable)value)
            {
               e.Add(item == null ? new XElement("e") : WriteValue("e", itemType, item));
            }
         }
         else if (value is DataObject)
         {
            if (value.GetType() != declared)
            {
               e.SetAttributeValue("type", value.GetType().Name);
            }
            WriteMembers(e, value);
         }
         else if (value is DateTime)
         {
            e.Value = XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
         }
         else if (value is bool)
         {
            e.Value = XmlConvert.ToString((bool)value);
         }
         else
         {
            e.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
         }
         return e;
      }

      private static Type ItemType(Type arrayType)
      {
         for (Type t = arrayType; t != null; t = t.BaseType)
         {
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(DataArray<>))
            {
               return t.GetGenericArguments()[0];
            }
         }
         return typeof(object);
      }

      private static object ReadObject(XElement e, Type declared, string path)
      {
         Type type = declared;
         string typeName = (string)e.Attribute("type");
         if (typeName != null)
         {
            type = declared.Assembly.GetTypes().FirstOrDefault(
               t => t.Name == typeName && declared.IsAssignableFrom(t) && !t.IsAbstract);
            if (type == null)
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("Unknown type '{0}' at '{1}'.", typeName, path), path);
            }
         }
         object value = Activator.CreateInstance(type);
         PropertyInfo[] members = Members(type);
         foreach (XElement child in e.Elements())
         {
            string childPath = path.Length == 0 ? child.Name.LocalName : path + "." + child.Name.LocalName;
            PropertyInfo pi = members.FirstOrDefault(m => XmlName(m) == child.Name.LocalName);
            if (pi == null)
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("Unknown element '{0}'.", childPath), childPath);
            }
            pi.SetValue(value, ReadValue(child, pi.PropertyType, childPath), null);
         }
         return value;
      }

      private static object ReadValue(XElement e, Type type, string path)
      {
         try
         {
            if (type == typeof(SbyteArray))
            {
               return new SbyteArray(Convert.FromBase64String(e.Value.Trim()).Select(b => (sbyte)b));
            }
            if (typeof(ArrayObject).IsAssignableFrom(type))
            {
               Type itemType = ItemType(type);
               object array = Activator.CreateInstance(type);
               MethodInfo append = type.GetMethod("Append");
               foreach (XElement item in e.Elements("e"))
               {
                  append.Invoke(array, new[] { ReadValue(item, itemType, path) });
               }
               return array;
            }
            if (typeof(DataObject).IsAssignableFrom(type))
            {
               return ReadObject(e, type, path);
            }
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (plain == typeof(string))
            {
               return e.Value;
            }
            if (plain.IsEnum)
            {
               return Enum.Parse(plain, e.Value.Trim());
            }
            if (plain == typeof(bool))
            {
               return XmlConvert.ToBoolean(e.Value.Trim());
            }
            if (plain == typeof(DateTime))
            {
               return XmlConvert.ToDateTime(e.Value.Trim(), XmlDateTimeSerializationMode.RoundtripKind);
            }
            return Convert.ChangeType(e.Value.Trim(), plain, CultureInfo.InvariantCulture);
         }
         catch (Exception ex)
         {
            if (ex is FormatException || ex is ArgumentException || ex is OverflowException || ex is InvalidCastException)
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format("The value of '{0}' is not valid.", path), path);
            }
            throw;
         }
      }

      #endregion

      #region Customizing a machine

      /// <summary>
      /// Customizes a powered-off machine's guest: a Windows guest takes a Windows identity, any
      /// other guest a Linux one. The guest then reports the name and, for a fixed address, the
      /// address of the first card that the spec gives it.
      /// </summary>
      public void Customize(VirtualMachine vm, Specification spec)
      {
         if (spec == null || spec.Identity == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The customization spec has no identity.", "spec.identity");
         }
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (config != null && config.Template)
         {
            throw new Vmomi.Fault.NotSupported("A template can't be customized.");
         }
         if (vm.GetRuntime().PowerState != VirtualMachine.PowerState.poweredOff)
         {
            throw new Vmomi.Fault.InvalidPowerState("The virtual machine must be powered off to be customized.");
         }
         bool windows = config != null && config.GuestId != null
            && config.GuestId.StartsWith("win", StringComparison.OrdinalIgnoreCase);
         if (windows != (spec.Identity is Sysprep || spec.Identity is SysprepText))
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format(
               "The customization spec is for a {0} guest, but '{1}' runs {2}.", windows ? "Linux" : "Windows",
               vm.GetName(), config == null ? "an unknown guest" : config.GuestFullName), "spec.identity");
         }

         string hostName = null;
         string domain = null;
         Sysprep sysprep = spec.Identity as Sysprep;
         LinuxPrep linux = spec.Identity as LinuxPrep;
         if (sysprep != null)
         {
            if (sysprep.UserData != null)
            {
               hostName = GeneratedName(vm, sysprep.UserData.ComputerName);
            }
            if (sysprep.GuiUnattended != null)
            {
               PasswordText(sysprep.GuiUnattended.Password, "spec.identity.guiUnattended.password");
            }
            if (sysprep.Identification != null)
            {
               PasswordText(sysprep.Identification.DomainAdminPassword, "spec.identity.identification.domainAdminPassword");
               domain = sysprep.Identification.JoinDomain;
            }
         }
         else if (linux != null)
         {
            hostName = GeneratedName(vm, linux.HostName);
            domain = linux.Domain;
         }

         string address = null;
         if (spec.NicSettingMap != null && spec.NicSettingMap.Count > 0 && spec.NicSettingMap[0].Adapter != null)
         {
            IpGenerator ip = spec.NicSettingMap[0].Adapter.Ip;
            if (ip is FixedIp)
            {
               address = ((FixedIp)ip).IpAddress;
            }
            else if (ip is CustomIpGenerator)
            {
               // The argument itself becomes the reported address. On a real server, a custom IP
               // generator passes this argument to an application configured on the server, and
               // that application produces the address; here no application is run.
               address = ((CustomIpGenerator)ip).Argument;
            }
            else if (ip is UnknownIpGenerator)
            {
               throw new Vmomi.Fault.InvalidArgument("The address of the card must be given.", "spec.nicSettingMap.adapter.ip");
            }
         }

         Vmomi.Vm.GuestInfo guest = (Vmomi.Vm.GuestInfo)(vm.GetGuest() ?? new Vmomi.Vm.GuestInfo()).Clone();
         if (hostName != null)
         {
            guest.HostName = string.IsNullOrEmpty(domain) ? hostName : hostName + "." + domain;
         }
         if (address != null)
         {
            guest.IpAddress = address;
         }
         XElement e = Data(vm);
         if (e.Name != "none")
         {
            if (guest.HostName != null) e.SetAttributeValue("dnsName", guest.HostName);
            if (guest.IpAddress != null) e.SetAttributeValue("ip", guest.IpAddress);
         }
         // The guest's host name and address change at once, while the machine is still powered
         // off. On a real server, customization takes effect in the guest only when the machine is
         // next powered on.
         vm.SetProperty("guest", guest);
      }

      /// <summary>
      /// The name a generator gives the machine: the name given, the machine's own name, the
      /// prefix with the first free number, or the argument of the server's script. A name to be
      /// asked for at deployment must be given by then.
      /// </summary>
      private string GeneratedName(VirtualMachine vm, NameGenerator generator)
      {
         if (generator is FixedName)
         {
            return ((FixedName)generator).Name;
         }
         if (generator is VirtualMachineNameGenerator)
         {
            return vm.GetName();
         }
         if (generator is PrefixNameGenerator)
         {
            string prefix = ((PrefixNameGenerator)generator).Base;
            System.Collections.Generic.HashSet<string> taken;
            lock (mObjects)
            {
               taken = new System.Collections.Generic.HashSet<string>(
                  mObjects.Values.OfType<VirtualMachine>().Where(v => v != vm && v.GetGuest() != null && v.GetGuest().HostName != null)
                          .Select(v => v.GetGuest().HostName.Split('.')[0]), StringComparer.OrdinalIgnoreCase);
            }
            int n = 1;
            while (taken.Contains(prefix + n))
            {
               n++;
            }
            return prefix + n;
         }
         if (generator is CustomNameGenerator)
         {
            // The argument itself becomes the name. On a real server, a custom name generator
            // passes this argument to an application configured on the server, and that
            // application produces the name; here no application is run.
            return ((CustomNameGenerator)generator).Argument;
         }
         if (generator is UnknownNameGenerator)
         {
            throw new Vmomi.Fault.InvalidArgument("The computer name must be given.", "spec.identity.name");
         }
         return null;
      }

      #endregion
   }
}
