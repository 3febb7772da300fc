/*
 * Holds input-validation patterns as string constants, plus three typed wrappers over the untyped
 * Map collection, each fixing one key type and casting stored values back to one value type.
 */
using System;
using System.Windows.Forms;
using VirtualInfrastructure.Utils;
using Vmomi;

namespace VpxClient.Common
{
   public class RegularExpression
   {
      /// <summary>
      /// Host names are dot-separated labels that start with a letter or digit and continue with
      /// letters, digits, - or _. "esx-01.lab" matches; "-esx" and "a..b" do not. The port variant
      /// also allows a trailing :digits, such as "esx-01:443". DOMAIN_NAME_REGEX needs at least one
      /// label followed by a dot, so "corp" fails and "corp.local" matches. The multiple form
      /// accepts zero or more such names separated by optional whitespace, so an empty string
      /// matches. For e-mail, the domain is either a bracketed four-part number of one to three
      /// digits per part, or labels ending in at least two letters.
      /// </summary>
      public const String
          HOST_NAME_REGEX = @"^([a-zA-Z0-9]([a-zA-Z0-9]|-|_)*)(\.[a-zA-Z0-9]([a-zA-Z0-9]|-|_)*)*$",
          HOST_NAME_PORT_REGEX = @"^([a-zA-Z0-9]([a-zA-Z0-9]|-|_)*)(\.[a-zA-Z0-9]([a-zA-Z0-9]|-|_)*)*(:\d+)?$",
          DOMAIN_NAME_REGEX = @"^([a-zA-Z0-9]([-a-zA-Z0-9]*)\.)+(((\w)*)\w$)",
          DOMAIN_NAME_MULTIPLE_REGEX = @"^(([a-zA-Z0-9]([-a-zA-Z0-9]*)\.)+((\w)+)(\s)*)*$",
		  EMAIL_VALID_REGEX = @"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$";
   }

   /// <summary>
   /// Maps HostSystem keys to ListViewItem values; the getter casts whatever the Map returns for
   /// the key.
   /// </summary>
   public class HostSystem2ListViewItem : Map
   {
      public HostSystem2ListViewItem() {}
      public HostSystem2ListViewItem(int capacity) : base(capacity) {}
      public ListViewItem this[HostSystem key]
      {
         get
         {
            return (ListViewItem) base[key];
         }
         set
         {
            base[key] = value;
         }
      }
      public bool Contains(HostSystem key)
      {
         return base.Contains(key);
      }
      public void Remove(HostSystem key)
      {
         base.Remove(key);
      }
   }

   public class PropertyPath2Type : Map
   {
      public PropertyPath2Type() {}
      public PropertyPath2Type(int capacity) : base(capacity) {}
      public Type this[VirtualInfrastructure.PropertyPath key]
      {
         get
         {
            return (Type) base[key];
         }
         set
         {
            base[key] = value;
         }
      }
      public bool Contains(VirtualInfrastructure.PropertyPath key)
      {
         return base.Contains(key);
      }
      public void Remove(VirtualInfrastructure.PropertyPath key)
      {
         base.Remove(key);
      }
   }

   /// <summary>
   /// The indexer is read-only; entries are written through the internal SetKeyedValue instead.
   /// </summary>
   internal class Alarm2AlarmInfo : Map, Alarm2AlarmInfoIMap
   {
      public Alarm2AlarmInfo() {}
      public Alarm2AlarmInfo(int capacity) : base(capacity) {}
      public Vmomi.Alarm.AlarmInfo this[Vmomi.Alarm.Alarm key]
      {
         get
         {
            return (Vmomi.Alarm.AlarmInfo) base[key];
         }
      }
      internal void SetKeyedValue(Vmomi.Alarm.Alarm key, Vmomi.Alarm.AlarmInfo val)
      {
         base[key] = val;
      }
      public bool Contains(Vmomi.Alarm.Alarm key)
      {
         return base.Contains(key);
      }
      public void Remove(Vmomi.Alarm.Alarm key)
      {
         base.Remove(key);
      }
   }
}
