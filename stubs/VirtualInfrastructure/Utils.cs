// Stand-in for the outside client framework's utilities (VirtualInfrastructure.Utils): the trace
// log, the command-line reader, assert switches and the resource repositories. Written from
// their callers; called members only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;

namespace VirtualInfrastructure.Utils
{
   /// <summary>The client's trace log: lines whose type is enabled are written to the log file.</summary>
   public partial class Log
   {
      [Flags]
      public enum TraceType
      {
         None = 0,
         ErrorEnabled = 1,
         WarningEnabled = 2,
         CriticalEnabled = 4,
         QuickInfoEnabled = 8,
         ServerMessageEnabled = 16,
         DebugEnabled = 32,
         ProfilingEnabled = 64,
         NotSurfacedEnabled = 128,
         Error = ErrorEnabled,
         Exception = ErrorEnabled,
         Warning = WarningEnabled,
         Message = QuickInfoEnabled,
         Configuration = QuickInfoEnabled,
         DEBUG = DebugEnabled,
         EXECUTION = DebugEnabled,
         POLLING = DebugEnabled,
         PROFILE = ProfilingEnabled,
         Benchmarking = ProfilingEnabled,
      }

      /// <summary>The types written; "ewcq" (errors, warnings, critical and quick info) by default.</summary>
      public static TraceType Enabled = TraceType.ErrorEnabled | TraceType.WarningEnabled
         | TraceType.CriticalEnabled | TraceType.QuickInfoEnabled;

      private static readonly object sLock = new object();

      public static string FileName = Path.Combine(Path.GetTempPath(), "viclient.log");

      public static void Trace(string message)
      {
         Trace(message, TraceType.DebugEnabled);
      }

      public static void Trace(Exception error)
      {
         Trace(error == null ? "" : error.ToString(), TraceType.ErrorEnabled);
      }

      public static void Trace(string message, Exception error)
      {
         Trace(message + ": " + error, TraceType.ErrorEnabled);
      }

      public static void Trace(Exception error, string message)
      {
         Trace(message + ": " + error, TraceType.ErrorEnabled);
      }

      public static void Trace(string message, string category)
      {
         Trace(message, category, TraceType.DebugEnabled);
      }

      public static void Trace(string message, TraceType type)
      {
         Trace(message, null, type);
      }

      public static void Trace(string message, string category, TraceType type)
      {
         if ((Enabled & type) == 0)
         {
            return;
         }
         string line = string.Format(CultureInfo.InvariantCulture, "[{0:HH:mm:ss.fff} {1}{2}] {3}",
            DateTime.Now, type, category == null ? "" : " " + category, message);
         lock (sLock)
         {
            try
            {
               File.AppendAllText(FileName, line + Environment.NewLine);
            }
            catch (IOException)
            {
            }
         }
      }

      public delegate void LogFileOperation(string fileName);

      /// <summary>Runs the operation on the log file while no trace line is written.</summary>
      public static void OperateOnLogFile(LogFileOperation operation)
      {
         lock (sLock)
         {
            operation(FileName);
         }
      }
   }

   /// <summary>
   /// Reads options of the form -name, --name or /name, each optionally followed by one value.
   /// </summary>
   public partial class CommandLine
   {
      private readonly Dictionary<string, string> mOptions =
         new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

      public CommandLine(string[] arguments)
      {
         string current = null;
         foreach (string arg in arguments ?? new string[0])
         {
            string name = OptionName(arg);
            if (name != null)
            {
               current = name;
               if (!mOptions.ContainsKey(name))
               {
                  mOptions[name] = null;
               }
            }
            else if (current != null && mOptions[current] == null)
            {
               mOptions[current] = arg;
               current = null;
            }
         }
      }

      private static string OptionName(string arg)
      {
         if (arg.StartsWith("--")) return arg.Substring(2);
         if (arg.Length > 1 && (arg[0] == '-' || arg[0] == '/')) return arg.Substring(1);
         return null;
      }

      public bool IsSpecified(params string[] names)
      {
         foreach (string name in names)
         {
            if (mOptions.ContainsKey(name)) return true;
         }
         return false;
      }

      /// <summary>The value given after the first of the names that is present, or null.</summary>
      public string GetFirstValue(params string[] names)
      {
         foreach (string name in names)
         {
            string value;
            if (mOptions.TryGetValue(name, out value) && value != null) return value;
         }
         return null;
      }
   }

   /// <summary>Assertions of the client: a failed one is traced, and reported unless suppressed.</summary>
   public partial class Diagnostics
   {
      public static bool SuppressAssert = false;

      /// <summary>The assertions of code that has no connection at hand.</summary>
      public static readonly Diagnostics Unknown = new Diagnostics();

      public void Assert(bool condition)
      {
         Assert(condition, "Assertion failed", null);
      }

      public void Assert(bool condition, string message)
      {
         Assert(condition, message, null);
      }

      public void Assert(bool condition, string message, string detailMessage)
      {
         if (condition)
         {
            return;
         }
         Log.Trace(message + (detailMessage == null ? "" : ": " + detailMessage), "Assert", Log.TraceType.ErrorEnabled);
         if (!SuppressAssert)
         {
            System.Diagnostics.Debug.Fail(message, detailMessage);
         }
      }
   }

   /// <summary>Reads localized strings from an embedded string table.</summary>
   public partial class StringResourceRepository
   {
      private readonly ResourceManager mManager;

      public StringResourceRepository(string baseName, Assembly assembly)
      {
         mManager = new ResourceManager(baseName, assembly);
         // A table can't hold two keys that differ only in case ("Common.Util.disabled" of one enum,
         // "Common.Util.Disabled" of another): both find the one it holds.
         mManager.IgnoreCase = true;
      }

      /// <summary>The text of the key; a key the table lacks gives the key itself.</summary>
      public string GetString(string name)
      {
         string value = null;
         try
         {
            value = mManager.GetString(name);
         }
         catch (MissingManifestResourceException)
         {
         }
         return value ?? name;
      }
   }

   /// <summary>Reads images and icons from an embedded table; a missing one is a blank placeholder.</summary>
   public partial class ImageResourceRepository
   {
      private readonly ResourceManager mManager;

      public ImageResourceRepository(string baseName, Assembly assembly)
      {
         mManager = new ResourceManager(baseName, assembly);
      }

      private object Find(string name)
      {
         try
         {
            return mManager.GetObject(name);
         }
         catch (MissingManifestResourceException)
         {
            return null;
         }
      }

      public Image GetImage(string name)
      {
         return (Find(name) as Image) ?? new Bitmap(16, 16);
      }

      public Icon GetIcon(string name)
      {
         Icon icon = Find(name) as Icon;
         if (icon == null)
         {
            using (Bitmap blank = new Bitmap(16, 16))
            {
               icon = Icon.FromHandle(blank.GetHicon());
            }
         }
         return icon;
      }
   }
}

namespace VirtualInfrastructure.Utils
{
   /// <summary>A hash table keyed by any object; typed wrappers derive from it.</summary>
   public partial class Map : System.Collections.Hashtable
   {
      public Map() { }
      public Map(int capacity) : base(capacity) { }
   }
}
