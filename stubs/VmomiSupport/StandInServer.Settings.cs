// The server stand-in's own settings and extensions: the option manager with the server's
// settings (their definitions and current values), the statistics intervals of the performance
// manager, and the extension manager with the extensions registered with the server. The state is
// read from stubs/Server/inventory.xml (the settings, historicalIntervals and extensions
// sections); an update that a definition does not allow is refused, the others are stored and
// raise the property change, so they read back. The virtualization service is loaded from here too
// (StandInServer.Virtualization.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Option;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region Loading

      /// <summary>Reads the settings, intervals and extensions sections and makes their managers.</summary>
      private void LoadSettings(XElement data)
      {
         OptionManager setting = Add(new OptionManager(mService, "VpxSettings"));
         Content.Setting = setting;
         OptionDefArray defs = new OptionDefArray();
         OptionValueArray values = new OptionValueArray();
         XElement settings = data.Element("settings");
         if (settings != null)
         {
            foreach (XElement e in settings.Elements("option"))
            {
               LoadOption(e, null, defs, values);
            }
         }
         setting.SetProperty("supportedOption", defs);
         setting.SetProperty("setting", values);

         HistoricalIntervalArray intervals = new HistoricalIntervalArray();
         XElement intervalSection = data.Element("historicalIntervals");
         if (intervalSection != null)
         {
            foreach (XElement e in intervalSection.Elements("interval"))
            {
               HistoricalInterval interval = new HistoricalInterval();
               interval.Key = (int)e.Attribute("key");
               interval.Name = (string)e.Attribute("name");
               interval.SamplingPeriod = (int)e.Attribute("samplingPeriod");
               interval.Length = (int)e.Attribute("length");
               interval.Level = (int)e.Attribute("level");
               interval.Enabled = (bool?)e.Attribute("enabled") ?? true;
               intervals.Append(interval);
            }
         }
         Content.PerfManager.SetProperty("historicalInterval", intervals);

         ExtensionManager extensionManager = Add(new ExtensionManager(mService, "ExtensionManager"));
         Content.ExtensionManager = extensionManager;
         ExtensionArray extensions = new ExtensionArray();
         XElement extensionSection = data.Element("extensions");
         if (extensionSection != null)
         {
            foreach (XElement e in extensionSection.Elements("extension"))
            {
               extensions.Append(LoadExtension(e));
            }
         }
         extensionManager.SetProperty("extensionList", extensions);

         LoadVirtualization(data);
      }

      /// <summary>
      /// Appends the definition of option e to defs, and to values its value: the one own gives,
      /// else e's own value or its default.
      /// </summary>
      private static void LoadOption(XElement e, XElement own, OptionDefArray defs, OptionValueArray values)
      {
         OptionDef def = new OptionDef();
         def.Key = (string)e.Attribute("key");
         def.Label = (string)e.Attribute("label") ?? def.Key;
         def.Summary = (string)e.Attribute("summary") ?? def.Label;
         def.OptionType = LoadOptionType(e);
         defs.Append(def);

         OptionValue value = new OptionValue();
         value.Key = def.Key;
         value.Value = ParseOptionValue(def.OptionType, (string)(own ?? e).Attribute("value") ?? (string)e.Attribute("default"));
         values.Append(value);
      }

      private static OptionType LoadOptionType(XElement e)
      {
         string def = (string)e.Attribute("default");
         switch ((string)e.Attribute("type"))
         {
            case "int":
               IntOption intOption = new IntOption();
               intOption.Min = (int?)e.Attribute("min") ?? int.MinValue;
               intOption.Max = (int?)e.Attribute("max") ?? int.MaxValue;
               intOption.DefaultValue = def == null ? intOption.Min : int.Parse(def);
               return intOption;
            case "long":
               LongOption longOption = new LongOption();
               longOption.Min = (long?)e.Attribute("min") ?? long.MinValue;
               longOption.Max = (long?)e.Attribute("max") ?? long.MaxValue;
               longOption.DefaultValue = def == null ? longOption.Min : long.Parse(def);
               return longOption;
            case "bool":
               BoolOption boolOption = new BoolOption();
               boolOption.Supported = true;
               boolOption.DefaultValue = def != null && bool.Parse(def);
               return boolOption;
            case "choice":
               ChoiceOption choiceOption = new ChoiceOption();
               choiceOption.ChoiceInfo = new ElementDescriptionArray();
               foreach (XElement c in e.Elements("choice"))
               {
                  ElementDescription choice = new ElementDescription();
                  choice.Key = (string)c.Attribute("key");
                  choice.Label = (string)c.Attribute("label") ?? choice.Key;
                  choice.Summary = (string)c.Attribute("summary") ?? choice.Label;
                  choiceOption.ChoiceInfo.Append(choice);
               }
               choiceOption.DefaultIndex = (int?)e.Attribute("defaultIndex");
               return choiceOption;
            default:
               StringOption stringOption = new StringOption();
               stringOption.DefaultValue = def ?? "";
               stringOption.ValidCharacters = (string)e.Attribute("pattern");
               return stringOption;
         }
      }

      private static object ParseOptionValue(OptionType type, string text)
      {
         if (type is IntOption) return text == null ? ((IntOption)type).DefaultValue : int.Parse(text);
         if (type is LongOption) return text == null ? ((LongOption)type).DefaultValue : long.Parse(text);
         if (type is BoolOption) return text == null ? ((BoolOption)type).DefaultValue : bool.Parse(text);
         return text ?? "";
      }

      /// <summary>An extension; a relative client URL is a file beside the data file.</summary>
      private static Extension LoadExtension(XElement e)
      {
         Extension extension = new Extension();
         extension.Key = (string)e.Attribute("key");
         extension.Version = (string)e.Attribute("version");
         extension.Company = (string)e.Attribute("company");
         extension.Description = new Description();
         extension.Description.Label = (string)e.Attribute("label") ?? extension.Key;
         extension.Description.Summary = (string)e.Attribute("summary") ?? "";
         extension.Client = new Extension.ClientInfoArray();
         foreach (XElement c in e.Elements("client"))
         {
            Extension.ClientInfo client = new Extension.ClientInfo();
            client.Version = (string)c.Attribute("version") ?? extension.Version;
            client.Company = (string)c.Attribute("company") ?? extension.Company;
            client.Type = (string)c.Attribute("type");
            client.Description = new Description();
            client.Description.Label = (string)c.Attribute("label") ?? extension.Description.Label;
            client.Description.Summary = (string)c.Attribute("summary") ?? extension.Description.Summary;
            string url = (string)c.Attribute("url");
            Uri absolute;
            client.Url = url == null || Uri.TryCreate(url, UriKind.Absolute, out absolute)
               ? url : new Uri(Path.Combine(DataDirectory, url)).AbsoluteUri;
            extension.Client.Append(client);
         }
         extension.Server = new Extension.ServerInfoArray();
         foreach (XElement c in e.Elements("server"))
         {
            Extension.ServerInfo server = new Extension.ServerInfo();
            server.Url = (string)c.Attribute("url");
            server.Type = (string)c.Attribute("type");
            server.Company = (string)c.Attribute("company") ?? extension.Company;
            server.Description = new Description();
            server.Description.Label = extension.Description.Label;
            server.Description.Summary = extension.Description.Summary;
            extension.Server.Append(server);
         }
         return extension;
      }

      #endregion

      #region Changes

      /// <summary>
      /// Stores changed option values. Each value must suit its definition: an int or long within
      /// the range, a bool, a choice's key, a text matching the definition's pattern. One value
      /// that does not refuses the whole update. A key without a definition is a new setting.
      /// </summary>
      public void UpdateOptionValues(OptionManager optionManager, OptionValueArray changedValue)
      {
         Dictionary<string, OptionDef> defs = optionManager.GetSupportedOption().ToDictionary(d => d.Key);
         foreach (OptionValue value in changedValue)
         {
            OptionDef def;
            if (value == null || string.IsNullOrEmpty(value.Key))
            {
               throw new Vmomi.Fault.InvalidArgument("An option needs a key.");
            }
            if (defs.TryGetValue(value.Key, out def))
            {
               CheckOptionValue(def, value.Value);
            }
         }

         List<OptionValue> values = ((OptionValueArray)optionManager.GetProperty("setting") ?? new OptionValueArray()).ToList();
         foreach (OptionValue value in changedValue)
         {
            OptionValue stored = new OptionValue();
            stored.Key = value.Key;
            stored.Value = value.Value;
            int index = values.FindIndex(v => v.Key == value.Key);
            if (index >= 0)
            {
               values[index] = stored;
            }
            else
            {
               values.Add(stored);
            }
         }
         optionManager.SetProperty("setting", Fill(new OptionValueArray(), values));
      }

      private static void CheckOptionValue(OptionDef def, object value)
      {
         OptionType type = def.OptionType;
         if (type.ValueIsReadonly)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("The setting '{0}' can't be changed.", def.Key));
         }
         bool ok;
         if (type is IntOption)
         {
            IntOption t = (IntOption)type;
            ok = value is int && (int)value >= t.Min && (int)value <= t.Max;
         }
         else if (type is LongOption)
         {
            LongOption t = (LongOption)type;
            long? l = value is int ? (int)value : value as long?;
            ok = l.HasValue && l.Value >= t.Min && l.Value <= t.Max;
         }
         else if (type is BoolOption)
         {
            ok = value is bool;
         }
         else if (type is ChoiceOption)
         {
            ok = value is string && ((ChoiceOption)type).ChoiceInfo.Any(c => c.Key == (string)value);
         }
         else
         {
            string pattern = ((StringOption)type).ValidCharacters;
            ok = value is string && (string.IsNullOrEmpty(pattern) || Regex.IsMatch((string)value, pattern));
         }
         if (!ok)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format(
               "The value '{0}' is not valid for the setting '{1}' ({2}).", value, def.Key, def.Label));
         }
      }

      /// <summary>
      /// Changes the interval of the same key. The intervals, in key order, must sample ever less
      /// often and keep their samples ever longer, and an interval's level may not be above the
      /// level of the interval before it; a change that breaks this order is refused.
      /// </summary>
      public void UpdateHistoricalInterval(PerformanceManager perfManager, HistoricalInterval interval)
      {
         List<HistoricalInterval> intervals = perfManager.GetHistoricalInterval().OrderBy(i => i.Key).ToList();
         int index = intervals.FindIndex(i => i.Key == interval.Key);
         if (index < 0)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("There is no statistics interval {0}.", interval.Key));
         }
         HistoricalInterval changed = (HistoricalInterval)interval.Clone();
         intervals[index] = changed;
         for (int i = 1; i < intervals.Count; i++)
         {
            HistoricalInterval before = intervals[i - 1];
            HistoricalInterval after = intervals[i];
            if (after.SamplingPeriod <= before.SamplingPeriod || after.Length <= before.Length
                || (int)after.Level > (int)before.Level)
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format(
                  "The statistics interval '{0}' must sample less often, keep its samples longer and "
                  + "collect no higher a level than '{1}'.", after.Name, before.Name));
            }
         }
         perfManager.SetProperty("historicalInterval", Fill(new HistoricalIntervalArray(), intervals));
      }

      #endregion
   }
}
