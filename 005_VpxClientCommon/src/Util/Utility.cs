/*
 * Shared client helpers for charts, inventory classification, error reporting, UI scheduling and
 * per-user settings. PerfGroup gathers several performance series that are drawn against one time
 * axis. Inventory turns a managed object into a Types value, using cached inventory nodes to tell
 * folder kinds and templates apart, and formats guest times and OS names. AsyncError routes failed
 * asynchronous calls into Dialogs, whose static PopupMessagesEnabled switch lets most message
 * boxes be replaced by log entries. RegKey keeps string and integer settings under one per-user
 * registry path, and its ClientKeys class resolves and caches version data read from the local
 * machine.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using Vmomi;
using VirtualInfrastructure;
using VmomiSupport;
using VirtualInfrastructure.Exceptions;
using VirtualInfrastructure.Utils;
using System.Drawing;

namespace VpxClientCommon.Util
{
   #region class PerfGroup

   /// <summary>
   /// Class for encapsulating a collection of series that need to be graphed into a common chart.
   /// </summary>

   public class PerfGroup
   {
      /// <summary>
      /// One charted series with its display name, unit and unit label; every line in a group is
      /// plotted against the group's single Times array.
      /// </summary>
      public struct Line
      {
         public string Name;
         public Vmomi.PerformanceManager.IntSeries Series;
         public string Unit;
         public string UnitLabel;
      }

      private string mGroup;
      /// <summary>
      /// Holds boxed Line values in insertion order; when the six-argument constructor is used,
      /// index 0 is the line it was given.
      /// </summary>
      private ArrayList mLines;
      /// <summary>
      /// Sample timestamps shared by all lines of the group; only the six-argument constructor
      /// assigns them.
      /// </summary>
      private Vmomi.PerformanceManager.SampleInfoArray mTimes;

      /// <summary>
      /// Starts a group with no lines; Add appends them.
      /// </summary>
      public PerfGroup(string group, string unit, string unitLabel)
      {
        mLines = new ArrayList();
      }


      /// <summary>
      /// Creates the group together with its first line and the time samples that later lines
      /// reuse.
      /// </summary>
      public PerfGroup(string group, string unit, string unitLabel,
         string name, Vmomi.PerformanceManager.IntSeries series, Vmomi.PerformanceManager.SampleInfoArray time)
      {
         Line l;
         l.Name = name;
         l.Series = series;
         l.Unit = unit;
         l.UnitLabel = unitLabel;
         mTimes = time;
         mGroup = group;
         mLines = new ArrayList();
         mLines.Add(l);
      }

      /// <summary>
      /// Appends a series after the existing lines; it leaves Times untouched, so the new series is
      /// drawn against the same samples as the others.
      /// </summary>
      public void Add(Vmomi.PerformanceManager.IntSeries e, string name, string unit, string unitLabel)
      {
         Line l;
         l.Name = name;
         l.Series = e;
         l.Unit = unit;
         l.UnitLabel = unitLabel;
         mLines.Add(l);
      }

      public Line this[int index]
      {
         get
         {
            // Unboxing from the ArrayList yields a copy of the struct, so changing the fields of
            // the returned Line does not alter the stored entry; an index outside 0..Count-1 makes
            // the ArrayList throw.
            return (Line)mLines[index];
         }
      }

      public Vmomi.PerformanceManager.SampleInfoArray Times
      {
         get
         {
            return mTimes;
         }
      }

      // fetch all line data -- the Line structure + the charting configuration
      public ArrayList GetAllLines()
      {
         // Returns the group's own list rather than a copy, so items a caller adds or removes
         // change the group; each entry is a boxed Line.
         return mLines;
      }

      public string GroupName
      {
         get
         {
            return mGroup;
         }

         set
         {
            mGroup = value;
         }
      }
   } // class PerfGroup

   #endregion

   #region class Inventory

   /// <summary>Vcenter inventory utilities.</summary>

   public class Inventory
   {
      public static VirtualInfrastructure.ManagedObject PendingEditObject;

      #region Types enum
      /// <summary>
      /// Several names below share one value, so for example vm, VM and VirtualMachine compare
      /// equal and any of them can be parsed to the same kind. A member written without an
      /// initializer takes the previous member's value plus one, so a new distinct kind added after
      /// the aliases would collide with an existing value; new kinds belong before the alias block.
      /// </summary>
      public enum Types
      {
         None,
         Unknown,
         UnknownFolder,   // not yet resolved folder with unknown content
         DatacenterFolder,
         ComputeResourceFolder,
         VirtualMachineFolder,
         Datacenter,
         StandAloneComputeResource,
         Cluster,
         HostSystem,
         VirtualMachine,
         Template,
         ResourcePool,
         Datastore,
         Network,
         NonInventoryManagedObject,
         // A powered-on virtual machine; GetType does not tell it apart.
         VirtualMachineRunning,
         // Other names the client's toolbars and menus use for the same kinds.
         EntityFolder = DatacenterFolder,
         HostFolder = ComputeResourceFolder,
         ComputeResources = ComputeResourceFolder,
         VmFolder = VirtualMachineFolder,
         VmAndTemplates = VirtualMachineFolder,
         ClusterComputeResource = Cluster,
         StandaloneHostSystem = StandAloneComputeResource,
         ComputeResource = StandAloneComputeResource,
         /// <summary>
         /// Enum names are case-sensitive, so Folder (virtual machine folder) and folder
         /// (datacenter folder) below are different members with different values.
         /// </summary>
         Folder = VirtualMachineFolder,
         // The names the inventory tree's menus and the property pages use.
         folder = DatacenterFolder,
         FolderGroup = DatacenterFolder,
         dataCenter = Datacenter,
         vmFolder = VirtualMachineFolder,
         VmFarm = VirtualMachineFolder,
         hostFolder = ComputeResourceFolder,
         DCFarm = ComputeResourceFolder,
         host = HostSystem,
         ESX = HostSystem,
         vc = StandAloneComputeResource,
         HostFarm = StandAloneComputeResource,
         template = Template,
         vm = VirtualMachine,
         VM = VirtualMachine,
         Vm = VirtualMachine,
         cluster = Cluster,
         resourcePool = ResourcePool,
         Vapp = ResourcePool,
         datastore = Datastore,
         network = Network,
      }
      #endregion

      /// <summary>
      /// A static two-argument method, separate from object.GetType. A null object gives None;
      /// otherwise the runtime type is tested in order, and the inventory data refines folders and
      /// virtual machines. No branch here returns VirtualMachineRunning.
      /// </summary>
      public static Types GetType(VirtualInfrastructure.ManagedObject obj,
                                  VmomiSupport.InventoryData inventoryData)
      {
         if (obj == null)
         {
            return Types.None;
         }
         // Most branches compare the exact runtime type, so a class derived from one of these
         // types does not match it and falls to the later checks.
         Type type = obj.GetType();
         if (type == typeof(Vmomi.Folder))
         {
            // resolve static content types
            VmomiSupport.FolderNode folderNode = null;
            // The folder kind can be resolved only from a node cached in the inventory data; with
            // no data, or an object it does not contain, the result is UnknownFolder.
            if (inventoryData != null && inventoryData.Contains(obj))
            {
               folderNode = (VmomiSupport.FolderNode)inventoryData.GetNode(obj);
            }
            if (folderNode != null)
            {
               if (folderNode.FolderType == typeof(Vmomi.Datacenter))
               {
                  return Types.DatacenterFolder;
               }
               else if (folderNode.FolderType == typeof(Vmomi.ComputeResource))
               {
                  return Types.ComputeResourceFolder;
               }
               else if (folderNode.FolderType == typeof(Vmomi.VirtualMachine))
               {
                  return Types.VirtualMachineFolder;
               }
               else if (folderNode.FolderType == null)
               {
                  // A folder node whose content type is null is classified as a datacenter folder.
                  return Types.DatacenterFolder;
               }
               // For any other content type the assertion fires, and if it returns, control leaves
               // this block and the result is UnknownFolder.
               VpxDebug.Assert(false,
                  "Unknown folder type: " + folderNode.FolderType.FullName);
            }
            return Types.UnknownFolder; // Generic, unresolved
         }
         else if (type == typeof(Vmomi.Datacenter))
         {
            return Types.Datacenter;
         }
         else if (obj is Vmomi.ClusterComputeResource)
         {
            // Matched with is rather than by exact type, so subclasses count too, and tested
            // before the standalone branch.
            return Types.Cluster;
         }
         else if (obj is Vmomi.ComputeResource && !(obj is Vmomi.ClusterComputeResource))
         {
            // Any other ComputeResource, including derived types, is reported as standalone.
            return Types.StandAloneComputeResource;
         }
         else if (type == typeof(Vmomi.HostSystem))
         {
            return Types.HostSystem;
         }
         else if (type == typeof(Vmomi.VirtualMachine))
         {
            // A template is recognised only through its cached node's IsTemplate flag; without
            // inventory data, or when the object is not cached, it is reported as VirtualMachine.
            if (inventoryData != null && inventoryData.Contains(obj))
            {
                VmomiSupport.VirtualMachineNode vmNode =
                    (VmomiSupport.VirtualMachineNode)inventoryData.GetNode(obj);
                if (vmNode != null && vmNode.IsTemplate)
                {
                    return Types.Template;
                }
            }
            return Types.VirtualMachine;
         }
         else if (type == typeof(Vmomi.ResourcePool))
         {
            return Types.ResourcePool;
         }
         else if (type == typeof(Vmomi.Datastore))
         {
            return Types.Datastore;
         }
         else if (type == typeof(Vmomi.Network))
         {
            return Types.Network;
         }
         else if (!(obj is Vmomi.ManagedEntity))
         {
            // Objects outside the ManagedEntity hierarchy end here; a ManagedEntity subtype that
            // matched none of the branches above instead reaches the assertion and Unknown.
            return Types.NonInventoryManagedObject;
         }
         VpxDebug.Assert(false, "Unknown type: " + obj.GetType().Name);
         return Types.Unknown;
      }

      // Format time returned by HostTagent from seconds to local time

      /// <include file='VIClientDoc.xml' path='doc/class[@name="Inventory"]/method[@name="FormatTime"]/*' />
      public static string FormatTime(string s)
      {
	     // The literal "-1" yields an empty string at once; other forms of -1, such as "-01", reach
	     // the later -1 branch that also yields an empty string. Non-numeric input throws from
	     // Convert.ToInt32.
	     if (s == "-1") return "";

         // The text is read as a count of seconds; for example "3600" becomes one hour after the
         // base moment built below, shown in local time.
         int time_val = Convert.ToInt32(s);
         if (time_val != -1)
         {
            // The base moment is created with unspecified kind, and ToLocalTime treats such a
            // value as UTC, so the count is read as UTC seconds and then shifted to the machine's
            // time zone.
            DateTime time = new DateTime(1970, 1, 1);
            time = time.AddSeconds(time_val);
            time = time.ToLocalTime();
            // Both parts use the current culture's short date and short time patterns.
            s = time.ToShortDateString() + " " + time.ToShortTimeString();
         }
         else
         {
           // PR 67978: GuestOS tools are not installed on the VM.
           s = "";
         }
         return s;
      }

      /// <include file='VIClientDoc.xml' path='doc/class[@name="Inventory"]/method[@name="PrettyPrintGuestOS"]/*' />
      public static string PrettyPrintGuestOS(string os)
      {
         if (os == null) return string.Empty;
         // Lowercasing makes the match case-insensitive; an unrecognised name is returned exactly
         // as passed in, original casing included.
         switch (os.ToLower())
         {
            case "dos": return VpxClientCommonStrings.Common_Inventory_DOS;
            case "win31": return VpxClientCommonStrings.Common_Inventory_WIN31;
            case "win95": return VpxClientCommonStrings.Common_Inventory_WIN95;
            case "win98": return VpxClientCommonStrings.Common_Inventory_WIN98;
            case "winme": return VpxClientCommonStrings.Common_Inventory_WINME;
            case "winnt": return VpxClientCommonStrings.Common_Inventory_WINNT;
            case "nt4": return VpxClientCommonStrings.Common_Inventory_WINNT40;
            case "win2000pro": return VpxClientCommonStrings.Common_Inventory_WIN2000Pro;
            case "win2000": return VpxClientCommonStrings.Common_Inventory_WIN2000;
            case "win2000serv": return VpxClientCommonStrings.Common_Inventory_WIN2000Ser;
            case "win2000advserv": return VpxClientCommonStrings.Common_Inventory_WIN2000AdvSer;
            case "winxphome": return VpxClientCommonStrings.Common_Inventory_WINXPHome;
            case "winxppro": return VpxClientCommonStrings.Common_Inventory_WINXPPro;
            case "winnetweb": return VpxClientCommonStrings.Common_Inventory_Win2003Web;
            case "winnetstandard": return VpxClientCommonStrings.Common_Inventory_Win2003Std;
            case "winnetenterprise": return VpxClientCommonStrings.Common_Inventory_Win2003Enter;
            case "longhorn": return VpxClientCommonStrings.Common_Inventory_LongHorn;
            case "freebsd": return VpxClientCommonStrings.Common_Inventory_FreeBSD;
            case "redhat": return VpxClientCommonStrings.Common_Inventory_RedHat;
            case "rhel2": return VpxClientCommonStrings.Common_Inventory_RedHatEnterLin2;
            case "rhel3": return VpxClientCommonStrings.Common_Inventory_RedHatEnterLin3;
            case "suse": return VpxClientCommonStrings.Common_Inventory_SuseLinux;
            case "sles": return VpxClientCommonStrings.Common_Inventory_SuseLinuxEnt;
            case "mandrake": return VpxClientCommonStrings.Common_Inventory_MandrakeLinux;
            case "turbolinux": return VpxClientCommonStrings.Common_Inventory_TurboLinux;
            case "other": return VpxClientCommonStrings.Common_Inventory_Other;
            case "other24xlinux": return VpxClientCommonStrings.Common_Inventory_Linux24x;
            case "other26xlinux": return VpxClientCommonStrings.Common_Inventory_Linux26;
            case "otherlinux": return VpxClientCommonStrings.Common_Inventory_OtherLinux;
            case "linux": return VpxClientCommonStrings.Common_Inventory_GNULinux;
            case "netware4": return VpxClientCommonStrings.Common_Inventory_NovellNet4;
            case "netware5": return VpxClientCommonStrings.Common_Inventory_NovellNet5;
            case "netware6": return VpxClientCommonStrings.Common_Inventory_NovellNet6;
            // Every solaris variant maps to the same localized string.
            case "solaris": return VpxClientCommonStrings.Common_Inventory_SunSolarx86;
            case "solaris6": return VpxClientCommonStrings.Common_Inventory_SunSolarx86;
            case "solaris7": return VpxClientCommonStrings.Common_Inventory_SunSolarx86;
            case "solaris8": return VpxClientCommonStrings.Common_Inventory_SunSolarx86;
            case "solaris9": return VpxClientCommonStrings.Common_Inventory_SunSolarx86;
            case "solaris10": return VpxClientCommonStrings.Common_Inventory_SunSolarx86;
            // This entry returns fixed text instead of a resource string.
            case "os2": return "OS/2";
            case "os2experimental": return VpxClientCommonStrings.Common_Inventory_OSExpermintal;
            default: return os;
         }
      }

      public static bool IsInventoryModifyingTask(Vmomi.TaskInfo ti)
      {
         // The task info must not be null; its name is compared exactly against four Folder method
         // names, and any other name gives false.
         return ti.Name == VmomiSupport.MetaTypes.Vmomi.Folder.AddStandaloneHost
            || ti.Name == VmomiSupport.MetaTypes.Vmomi.Folder.CreateVm
            || ti.Name == VmomiSupport.MetaTypes.Vmomi.Folder.RegisterVm
            || ti.Name == VmomiSupport.MetaTypes.Vmomi.Folder.MoveInto
            ;
      }

    } // class Inventory

   #endregion

   #region class AsyncError

   /// <summary>Handles asynchronous vcenter exceptions.</summary>

   public class AsyncError
   {
      
      /// <summary>
      /// A single static delegate that callers can pass when they create property filters; it wraps
      /// OnFilterCreated.
      /// </summary>
      public static VirtualInfrastructure.FilterCreationHandler FilterCreationHandler = 
                                             new FilterCreationHandler(OnFilterCreated);
      
      private static void OnFilterCreated(VirtualInfrastructure.CreateFilterArgs e)
      {
         // A ManagedObjectNotFound error is dropped without a dialog; any other error is logged
         // and, if popups are enabled, shown.
         if (e.Error != null && !(e.Error is Vmomi.Fault.ManagedObjectNotFound))
         {
            Dialogs.ShowException(e.Error);
         }
      }

      private static string ErrorCaption(string entityName, MethodInvocation method)
      {
         // The key joins the target's runtime type name and the action name; for example a
         // VirtualMachine target with action PowerOn gives "Error.VirtualMachine.PowerOn".
         string invocationKey = string.Format("Error.{0}.{1}", 
                                               ((Invocation)method).Target.GetType().Name, 
                                               ((Invocation)method).ActionName);

         string invocationName = Localization.Resource.GetStringDepricated(invocationKey);
         // A lookup result that both starts and ends with XXX is treated as having no text of its
         // own, and the generic caption is used instead.
         if (invocationName.StartsWith("XXX") && invocationName.EndsWith("XXX"))
         {
            invocationName = VpxClientCommonStrings.AsyncError;
         }
         // The chosen text is a format string whose {0} placeholder receives the entity name.
         return string.Format(invocationName, entityName);
      }

      public static void Handler(MethodInvocation method, VmomiSupport.Service service)
      {
         // Calls that completed without an error produce nothing.
         if (((Invocation)method).Error == null)
         {
            return;
         }
         // The caption needs the entity's name, so it is built only when the target is in the
         // inventory; otherwise the error is shown without a caption.
         VmomiSupport.InventoryTreeNode node = 
                       service.Inventory.GetNode(((Invocation)method).Target);
         if (node != null)
         {
           string name = node.Name;
           string cap = ErrorCaption(name, method);
           // A license fault raised by a virtual machine power-on gets a dedicated message instead
           // of the fault's own text.
           if (((Invocation)method).Error is Vmomi.Fault.NotEnoughLicenses &&
                method.MethodName == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PowerOn)
           {
              string msg = VpxClientCommonStrings.Error_VirtualMachine_PowerOnNotEnoughLicenses;
              Dialogs.ShowError(msg, cap);
           }
           else
           {
              Dialogs.ShowException(((Invocation)method).Error, cap);
           }
         }
         else
         {
            Dialogs.ShowException(((Invocation)method).Error);
         }
      }
   }
   #endregion

   #region class ControlHelper

   public static class ControlHelper
   {
      /// <summary>
      /// Invokes the given delegate once, when the UI runs idle.
      /// </summary>
      public static void RunOnceOnIdle(System.Threading.ThreadStart ts)
      {
         // A null delegate is ignored.
         RunOnceOnIdleImpl.Schedule(ts);
      }

      /// <summary>
      /// Each scheduled delegate gets its own instance, so several pending delegates do not
      /// interfere and each runs once.
      /// </summary>
      private class RunOnceOnIdleImpl
      {
         private System.Threading.ThreadStart _ts;

         private RunOnceOnIdleImpl(System.Threading.ThreadStart ts)
         {
            _ts = ts;
         }

         public static void Schedule(System.Threading.ThreadStart ts)
         {
            if (ts != null)
            {
               RunOnceOnIdleImpl impl = new RunOnceOnIdleImpl(ts);
               // The Idle subscription holds the instance alive until the event fires.
               Application.Idle += new EventHandler(impl.Application_Idle);
            }
         }

         private void Application_Idle(object sender, EventArgs e)
         {
            // A new delegate with the same target and method equals the subscribed one, so this
            // removes exactly this instance's handler. Removing it before the call keeps the
            // delegate from running twice, even if it throws or raises Idle again.
            Application.Idle -= new EventHandler(Application_Idle);
            _ts.Invoke();
         }
      }
   }
   #endregion

    #region class Dialogs
   public class Dialogs
   {
      /// <summary>
      /// Global switch: when false, most methods below still log their text but return without
      /// opening a message box.
      /// </summary>
      public static bool PopupMessagesEnabled = true;

      /// <summary>
      /// Logs the text, then shows it under the generic error caption with a single OK button.
      /// </summary>
      public static DialogResult ShowError(string text)
      {
         Log.Trace(text, "ShowErr", Log.TraceType.Error);
         return MessageBox.Show(text, VpxClientCommonStrings.VpxClientCommon_Util_Error,
                                  MessageBoxButtons.OK, MessageBoxIcon.Error,
                                  MessageBoxDefaultButton.Button1);
      }

      /// <summary>
      /// Prefixes the caption when there is one; caption "Power" and text "failed" log as "Power:
      /// failed".
      /// </summary>
      private static void Trace(string text, string caption, string logCaption, Log.TraceType tt)
      {
         string logText = text;
         if (!string.IsNullOrEmpty(caption))
         {
            logText = caption + ": " + text;
         }
         Log.Trace(logText, logCaption, tt);
      }

      public static DialogResult ShowWarning(string text, string caption,
                                             MessageBoxButtons btns,
                                             MessageBoxDefaultButton defaultBtn)
      {
         Trace(text, caption, "ShowWarn", Log.TraceType.Warning);
         // With popups off, the first positive button of the set is returned as if clicked; for
         // example YesNoCancel gives Yes and RetryCancel gives Retry.
         if(!PopupMessagesEnabled)
         {
            if (btns == MessageBoxButtons.OK || btns == MessageBoxButtons.OKCancel)
            {
               return DialogResult.OK;
            }
            else if (btns == MessageBoxButtons.YesNo || btns == MessageBoxButtons.YesNoCancel)
            {
               return DialogResult.Yes;
            }
            else if (btns == MessageBoxButtons.AbortRetryIgnore)
            {
               return DialogResult.Ignore;
            }
            else if (btns == MessageBoxButtons.RetryCancel)
            {
               return DialogResult.Retry;
            }
            // Any other button set gives None.
            return DialogResult.None;
         }
         return MessageBox.Show(text, caption, btns, MessageBoxIcon.Warning, defaultBtn);
      }

      public static void ShowException(Exception e)
      {
         // Logging comes before the checks, so suppressed and silent exceptions are still
         // recorded.
         Log.Trace(e, "ShowExcp");
         if (!PopupMessagesEnabled)
         {
            return;
         }

         // A SilentException is logged but never shown.
         if(e is SilentException)
         {
            return;
         }

         ShowError(e.Message);
      }

      public static DialogResult ShowError(string text, string caption)
      {
         Trace(text, caption, "ShowErr", Log.TraceType.Error);
         if (!PopupMessagesEnabled)
         {
            return DialogResult.None;
         }
         return MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1);
      }

      public static DialogResult ShowException(Exception e, string caption)
      {
         // The log entry joins the caption with the exception's full text.
         Log.Trace(caption + ": " + e, "ShowExcp");
         if (!PopupMessagesEnabled)
         {
            return DialogResult.None;
         }
         if (e is SilentException)
         {
            return DialogResult.None;
         }

         // Only the message appears in the dialog; the full exception text is in the log.
         return (ShowError(e.Message, caption));
      }

      public static DialogResult ShowInfo(string text)
      {
         Trace(text, null, "ShowInfo", Log.TraceType.Warning);
         return ShowInfo(text, "EvteTo Infrastructure Client");
      }

      public static DialogResult ShowInfo(string text, string caption)
      {
         Trace(text, caption, "ShowInfo", Log.TraceType.Warning);
         if (!PopupMessagesEnabled)
         {
            return DialogResult.None;
         }
         return MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      public static DialogResult ShowMessage(string text, string caption)
      {
         Trace(text, caption, "ShowMsg", Log.TraceType.Message);
         if (!PopupMessagesEnabled)
         {
            return DialogResult.None;
         }
         return MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
      }

      public static DialogResult ShowYesNoQs(string text, string caption)
      {
         Trace(text, caption, "ShowYNQ", Log.TraceType.Warning);
         // The second button, No, is the default, so pressing Enter answers No.
         DialogResult ret = MessageBox.Show(text, caption,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button2);
         // Records the answer too, e.g. "Delete? - selected: No".
         Trace(text + " - selected: " + ret,  caption, "ShowYNQ", Log.TraceType.Warning);
         return ret;
      }

      /// <summary>
      /// Shows a Web page of the given URL.
      /// </summary>
      /// <param name="url">URL to be shown.</param>
      public static void ShowWebPage(string url)
      {
         // Null or empty input is ignored.
         if (string.IsNullOrEmpty(url))
         {
            return;
         }

         // use RunDll32, to avoid hassles of shell32 and path issues
         // all of the following are valid URLs.
         // file://directory
         // file://drive-letter
         // file://
         // cmd
         // cmd /k notepad.exe
         // notepad
         // iexplore
         // url escape the data
         // http://msdn2.microsoft.com/en-us/library/802y09hk(en-US,VS.80).aspx#Y789
         // Normally Attribute Values of html tags need to be quoted and start quote
         // needs to be the same as end quote. So use of double quote or single quote is
         // what is acceptable. But we are not quoting the url ourselves here.
         if (url.Contains("\""))
         {
            // The url is passed to rundll32 without quotes around it, so a quote character would
            // change how the argument string is split.
            throw new ArgumentException("The url should not contain quotes", "url");
         }

         // This is necessary if the URL contains spaces.
         url = url.Replace(" ", "%20");

         // Runs rundll32 directly (UseShellExecute is false) and hands the url to the
         // FileProtocolHandler entry of url.dll as part of its argument string.
         Process process = new Process();
         process.StartInfo.FileName = "rundll32.exe";
         process.StartInfo.Arguments =  "url.dll, FileProtocolHandler " + url;
         process.StartInfo.UseShellExecute = false;
         try
         {
            // A launch failure is logged with the url and then passed to ShowException, which
            // shows it only if popups are enabled.
            process.Start();
         }
         catch (Exception e)
         {
           Log.Trace("Error openning Url: " + url, Log.TraceType.Error | Log.TraceType.Exception);
           ShowException (e);
         }
      }
   }
   #endregion

   #region class FormDefaults
   /// <summary>
   /// Show dialog box with standard vcenter icon
   /// </summary>
   class FormDefaults
   {
      /// <summary>
      /// Gives a form the client icon from an embedded resource and centres it on its parent;
      /// StartPosition takes effect only when the form is shown, so call this before showing it.
      /// </summary>
      public static void SetFormDefaults(Form form)
      {
         Assembly asm = Assembly.GetExecutingAssembly();
         // The manifest resource name is the assembly's default namespace followed by the file
         // name.
         Stream ms = asm.GetManifestResourceStream("VpxClientCommon.vpxClient.ico");
         form.Icon = new Icon(ms);
         form.StartPosition = FormStartPosition.CenterParent;
      }
   }
   #endregion

   /// <summary>
   /// Handles access to Windows Registry Keys.
   /// </summary>
   public class RegKey
   {
      /// <summary>
      /// Creates the Preferences key and its UI subkey if they are missing, stores a null value as
      /// an empty string, and closes both keys afterwards.
      /// </summary>
      public static void SaveUIProp(string name, string val)
      {
         Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ClientKeys.Preferences);
         if (key != null)
         {
            Microsoft.Win32.RegistryKey uiKey = key.CreateSubKey("UI");
            if (uiKey != null)
            {
               if (val == null)
               {
                  val = string.Empty;
               }
               uiKey.SetValue(name, val);
               uiKey.Close();
            }
            key.Close();
         }
      }

      /// <summary>
      /// When the key or the subkey is missing, val keeps the caller's value; when only the named
      /// value is missing, GetValue yields null, so val becomes null.
      /// </summary>
      public static void GetUIProp(string name, ref string val)
      {
         Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ClientKeys.Preferences);
         if (key != null)
         {
            Microsoft.Win32.RegistryKey uiKey = key.OpenSubKey("UI");
            if (uiKey != null)
            {
               val = (string)uiKey.GetValue(name);
               uiKey.Close();
            }
            key.Close();
         }
      }

      /// <summary>
      /// Same as SaveUIProp, but the value is stored directly under the Preferences key.
      /// </summary>
      public static void SavePreferencesProp(string name, string val)
      {
         Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ClientKeys.Preferences);
         if (key != null)
         {
            if (val == null)
            {
               val = string.Empty;
            }
            key.SetValue(name, val);
            key.Close();
         }
      }

      /// <summary>
      /// Leaves val unchanged if the Preferences key does not exist; a missing value name sets it
      /// to null.
      /// </summary>
      public static void GetPreferencesProp(string name, ref string val)
      {
         Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ClientKeys.Preferences);
         if (key != null)
         {
            val = (string)key.GetValue(name);
            key.Close();
         }
      }

      /// <summary>
      /// Uses CreateSubKey, so missing keys are created rather than reported, and DeleteValue with
      /// false does not throw when the value is absent.
      /// </summary>
      public static void RemoveUIProp(string name)
      {
         Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ClientKeys.Preferences);
         if (key != null)
         {
            Microsoft.Win32.RegistryKey uiKey = key.CreateSubKey("UI");
            if (uiKey != null)
            {
               uiKey.DeleteValue(name, false);
               uiKey.Close();
            }
            key.Close();
         }
      }

      /// <summary>
      /// Returns null when the value is missing or is not an integer; an empty string, which
      /// SavePreferencesIntProp writes for null, parses to null as well.
      /// </summary>
      public static int? GetPreferencesIntProp(string name)
      {
         string val = null;
         GetPreferencesProp(name, ref val);
         int result;
         if (val != null && int.TryParse(val, out result))
         {
            return result;
         }
         return null;
      }

      /// <summary>
      /// A null value is written as an empty string, so a later GetPreferencesIntProp returns null
      /// again.
      /// </summary>
      public static void SavePreferencesIntProp(string name, int? value)
      {
         if (!value.HasValue)
         {
            SavePreferencesProp(name, string.Empty);
            return;
         }
         SavePreferencesProp(name, value.ToString());
      }

      /// <summary>
      /// SaveUIIntProp(name, 5) stores "5" and this returns 5; after SaveUIIntProp(name, null) the
      /// stored "" makes this return null.
      /// </summary>
      public static int? GetUIIntProp(string name)
      {
         string val = null;
         GetUIProp(name, ref val);
         int result;
         if (!string.IsNullOrEmpty(val) && int.TryParse(val, out result))
         {
            return result;
         }
         return null;
      }

      /// <summary>
      /// Null goes through SaveUIProp, which turns it into an empty string.
      /// </summary>
      public static void SaveUIIntProp(string name, int? value)
      {
         if (!value.HasValue)
         {
            SaveUIProp(name, null);
            return;
         }
         SaveUIProp(name, value.ToString());
      }

      public class ClientKeys
      {
         //Machine Keys
         static string HKLM_CLIENT_INFO = @"Software\EvteTo, Inc.\VMware Virtual Infrastructure Client\2.5";

         //User Keys
         public static string Preferences = @"Software\EvteTo\EvteTo Infrastructure Client\Preferences";

         // Version and Build Number readable language properties
         private static string _versionNumber = null;
         /// <summary>
         /// Filled together with _versionNumber by ResolveVersion and cached for the rest of the
         /// process.
         /// </summary>
         private static string _buildNumber = null;

         private const string CMD_TIMEOUT = "CLIENT_CMD_TIMEOUT";
         /// <summary>
         /// The timeout is stored as a string preference; an unset or non-numeric value reads as
         /// null, and assigning null writes an empty string.
         /// </summary>
         public static int? CmdTimeout
         {
            get
            {
               return GetPreferencesIntProp(CMD_TIMEOUT);
            }
            set
            {
               SavePreferencesIntProp(CMD_TIMEOUT, value);
            }
         }

         private const string BUILD_NUMBER = @"BuildNumber";

         /// <summary>
         /// Opens the key read-only on every access and yields null when it does not exist.
         /// </summary>
         private static Microsoft.Win32.RegistryKey LocalMachineInfo
         {
            get
            {
               return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(HKLM_CLIENT_INFO, false);
            }
         }

         /// <summary>
         /// Resolves the two version fields once and caches them; for example a stored value
         /// "x.y.z.n" is split at its last dot into version "x.y.z" and build "n".
         /// </summary>
         private static void ResolveVersion()
         {
           // A non-null version means an earlier call has already resolved both fields.
           if (_versionNumber != null)
             return;

            // See if key exists
            Microsoft.Win32.RegistryKey key = LocalMachineInfo;
            if (key != null)
            {
               // Check the Build Number
               string bn = key.GetValue(BUILD_NUMBER) as string;
               if (!string.IsNullOrEmpty(bn))
               {
                  // A value ending in a dot, such as "x.y.", yields the text before the dot as the
                  // version and an empty build.
                  int last_dot = bn.LastIndexOf('.');
                  if (last_dot >= 0)
                  {
                    _versionNumber = bn.Substring(0, last_dot);
                    _buildNumber = bn.Substring(last_dot + 1);
                  }
                  else // You don't really expect this to happen
                  {
                    _versionNumber = "2.5.0";
                    _buildNumber = bn; // buildnumber contains the whole thing
                  }
               }
            }

           // not redundant -- happens when bn == null.
           if (_versionNumber == null)
           {
              // Used when the registry key or the BuildNumber value is absent or empty, so both
              // properties always return non-null text.
              _versionNumber = "2.5.0";
              _buildNumber = "204907";
           }
         }

         public static string VersionNumber
         {
            get
            {
               // The first read of either property triggers the registry lookup; later reads
               // return the cached values.
               ResolveVersion();
               return _versionNumber;
            }
         }

         public static string BuildNumber
         {
            get
            {
               ResolveVersion();
               return _buildNumber;
            }
         }
      }
   }
}
