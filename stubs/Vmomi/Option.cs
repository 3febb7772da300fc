// Stand-in for the outside client framework's option types of the server API (namespace
// Vmomi.Option): the server's settings, each with its definition (type, range, default, choices)
// and its current value, and the option manager that holds them. The values and definitions come
// from the settings section of stubs/Server/inventory.xml; UpdateValues refuses a value outside
// its definition and stores the others, so they read back (StandInServer.Settings.cs). Written
// from the callers (the server settings pages, the host licence page); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class ServiceInstanceContent
   {
      /// <summary>The server's own settings.</summary>
      public Option.OptionManager Setting { get; set; }
   }

   public partial class ServiceInstance
   {
      public ServiceInstanceContent GetContent()
      {
         return ((VmomiSupport.BaseService)Host).Server.Content;
      }
   }
}

namespace Vmomi.Option
{
   /// <summary>The type of an option's value, with what the value may be.</summary>
   public partial class OptionType : DataObject
   {
      public bool ValueIsReadonly { get; set; }
   }

   public partial class IntOption : OptionType
   {
      public int Min { get; set; }
      public int Max { get; set; }
      public int DefaultValue { get; set; }

      public static IntOption NewInstance() { return new IntOption(); }
   }

   public partial class LongOption : OptionType
   {
      public long Min { get; set; }
      public long Max { get; set; }
      public long DefaultValue { get; set; }
   }

   public partial class FloatOption : OptionType
   {
      public float Min { get; set; }
      public float Max { get; set; }
      public float DefaultValue { get; set; }
   }

   public partial class StringOption : OptionType
   {
      public string DefaultValue { get; set; }
      /// <summary>A pattern a value must match, or null for any text.</summary>
      public string ValidCharacters { get; set; }
   }

   public partial class BoolOption : OptionType
   {
      public bool Supported { get; set; }
      public bool DefaultValue { get; set; }
   }

   /// <summary>One of a list of values, each described by an element description.</summary>
   public partial class ChoiceOption : OptionType
   {
      public ElementDescriptionArray ChoiceInfo { get; set; }
      public int? DefaultIndex { get; set; }
   }

   /// <summary>An option's definition: its key, label and summary, and its type.</summary>
   public partial class OptionDef : ElementDescription
   {
      public OptionType OptionType { get; set; }
   }

   public partial class OptionDefArray : DataArray<OptionDef>
   {
   }

   public partial class OptionValue : DataObject
   {
      public string Key { get; set; }
      public object Value { get; set; }
   }

   public partial class OptionValueArray : DataArray<OptionValue>
   {
   }

   /// <summary>Holds a set of options: their definitions and their current values.</summary>
   public partial class OptionManager : ManagedObject
   {
      public OptionManager(IManagedObjectHost host, string id) : base(host, "OptionManager", id) { }

      private VmomiSupport.StandInServer Server { get { return ((VmomiSupport.BaseService)Host).Server; } }

      public OptionDefArray GetSupportedOption()
      {
         return (OptionDefArray)GetProperty("supportedOption") ?? new OptionDefArray();
      }

      /// <summary>The current values, each a copy the caller may change.</summary>
      public OptionValueArray GetSetting()
      {
         OptionValueArray values = new OptionValueArray();
         foreach (OptionValue value in (OptionValueArray)GetProperty("setting") ?? new OptionValueArray())
         {
            values.Append((OptionValue)value.Clone());
         }
         return values;
      }

      /// <summary>The values whose key is the name, or starts with the name when it ends in '.'.</summary>
      public OptionValueArray QueryView(string name)
      {
         OptionValueArray values = new OptionValueArray();
         foreach (OptionValue value in GetSetting())
         {
            if (name == null || value.Key == name || (name.EndsWith(".") && value.Key.StartsWith(name)))
            {
               values.Append(value);
            }
         }
         if (name != null && !name.EndsWith(".") && values.Count == 0)
         {
            throw new Vmomi.Fault.InvalidName(string.Format("No option named '{0}'.", name));
         }
         return values;
      }

      /// <summary>
      /// Stores the values. A value its definition does not allow refuses the whole update with
      /// an InvalidArgument fault; a key without a definition is stored as a new setting.
      /// </summary>
      public void UpdateValues(OptionValueArray changedValue)
      {
         Server.UpdateOptionValues(this, changedValue);
      }
   }
}
