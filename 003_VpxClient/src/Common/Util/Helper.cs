/*
 * Collects static helpers that the client's views, dialogs and commands call directly. They cover
 * tab and view lookups, save-dialog file-name handling, host and event text, alarm expressions and
 * their combo lists, resource pool ranges and shares, privilege checks that decide which commands
 * appear, and confirmed deletion of inventory objects. Most methods read Globals.Vmomi, its
 * inventory and permissions manager, and localized strings from Resource rather than keeping state
 * of their own. The only shared mutable state is a lazily created table of open performance chart
 * windows per object, filled by AddPerfChart and emptied by RemovePerfCharts during deletion.
 * Alarm helpers work in pairs: CreateDefault* builds objects from AlarmMonitorFlags, and Get*Flags
 * maps them back for the Create*List methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EvteTo.CustomControls;
using EvteTo.CustomControls.Win32;
using EvteTo.CustomControls.Util;
using VpxClient.Alarm;
using VpxClient.Common.Localization;
using VpxClientCommon;
using VpxClientCommon.Util;
using Dialogs = VpxClientCommon.Util.Dialogs;

namespace VpxClient.Common.Util
{
    /// <summary>
    /// Every member shown is static, so callers use the class name directly; the nested VMName and
    /// VpxClientKey types are reached through Helper as well.
    /// </summary>
    public class Helper
    {
        #region Static Fields

        /// <summary>
        /// Maps a managed object to an ArrayList of its open FormPerfCharts windows. It stays null
        /// until AddPerfChart first runs, which is why RemovePerfCharts tests for null before
        /// reading it.
        /// </summary>
        private static Hashtable mPerfChartsHash = null;
        /// <summary>
        /// Localized resource pool type labels, resolved once when the class is first used.
        /// CreateResourcePoolTypeList shows them, and both GetResourcePoolType overloads compare
        /// against them, so any string passed back must be exactly the same localized text.
        /// </summary>
        private static string mExpandable = VpxClient.Common.Localization.Resource.GetString("Common.Util.Expandable");
        private static string mFixed = VpxClient.Common.Localization.Resource.GetString("Common.Util.Fixed");
        /// <summary>
        /// Character limit that SetMaxLength applies to name text boxes. The VMName pattern caps
        /// names at 80 characters on its own, so changing one of the two without the other lets the
        /// text box and the validator disagree.
        /// </summary>
        public static int MaxLength = 80;
        /// <summary>
        /// Limit that SetMaxLengthDescription applies to description text boxes.
        /// </summary>
        public static int MaxLengthDescription = 255;
        /// <summary>
        /// Page sizes for task and event lists. They are public static fields rather than
        /// constants, so any code can change them at run time.
        /// </summary>
        public static int TasksEventsGlobalPageSize = 1000;
        public static int TasksEventsDefaultPageSize = 100;
        public static int TasksEventsMinPageSize = 10;

        #endregion

        #region Constants

        private const int REMOVED_SYMBOLS = 3;

        // Upper bound for a custom shares value, so that applying a share multiplier
        // does not overflow an integer.
        public const int MaxCustomSharesLimit = 1000000;

        /// <summary>
        /// Default multiplier that InitResPoolEditInfo copies into ResPoolEditInfo and callers pass
        /// to GetShareValue; with it, a normal CPU share works out to 1000 × 4 = 4000.
        /// </summary>
        public const int CPU_SHARE_MULTIPLIER = 4;

        /// <summary>
        /// Memory counterpart of the CPU multiplier: GetShareValue computes a normal memory share
        /// as 10 × 16384 = 163840, and high doubles it to 327680, which is still under
        /// MaxCustomSharesLimit.
        /// </summary>
        public const int MEMORY_SHARE_MULTIPLIER = 16384;

        public const string NUMERICAL_SENSOR_OVERALL_STATUS = "system";

        #endregion

        #region Methods

        /// <summary>
        /// Returns the position of childView in parent.Views by reference comparison, or -1 when it
        /// is not a direct child of parent.
        /// </summary>
        public static int ChildViewIndex(ViewEx parent, ViewEx childView)
        {
            for (int i = 0; i < parent.Views.Count; i++)
            {
                if (parent.Views[i] == childView)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Returns the index of the first button whose first ViewIDs entry carries viewId, or -1.
        /// Entry 0 is read without a check, so every button in the collection needs at least one
        /// ViewIDs entry.
        /// </summary>
        public static int TabButtonIndex(ViewEx view, ViewID viewId)
        {
            for (int i = 0; i < view.Buttons.Count; i++)
            {
                ViewID vid = view.Buttons[i].ViewIDs[0].ViewID;

                if (vid == viewId)
                    return i;
            }

            return -1;
        }

        // Finds the tab button with a view-id matching that of this view.
        public static ButtonEx LookupAssociatedTabButton(ViewEx view, ButtonExCollection buttons)
        {
            // A null view or a null button collection simply yields no match rather than an
            // exception.
            if (buttons == null || view == null)
                return null;

            ViewID viewId = view.ViewID;
            foreach (ButtonEx tabBtn in buttons)
            {
                // Only the first ViewIDs entry of each button is compared, as in TabButtonIndex
                // and LookupAssociatedTabView, so these three lookups agree on which view a button
                // belongs to.
                ViewID tabViewId = tabBtn.ViewIDs[0].ViewID;
                if (tabViewId == viewId)
                {
                    return tabBtn;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first button whose ID equals btnName under C# string equality, which is
        /// ordinal and case-sensitive. Returns null when either argument is null or when nothing
        /// matches.
        /// </summary>
        public static ButtonEx ButtonWithName(
                  string btnName,
                  ButtonExCollection buttons)
        {
            if (buttons == null || btnName == null)
                return null;

            foreach (ButtonEx tabBtn in buttons)
            {
                if (tabBtn.ID == btnName)
                {
                    return tabBtn;
                }
            }

            return null;
        }

        // Finds the view with a view-id matching that of this tab button.
        public static ViewEx LookupAssociatedTabView(ButtonEx tabBtn, ViewExCollection views)
        {
            if (views == null || tabBtn == null)
                return null;

            // The button's first ViewIDs entry decides the match, and the first view in the
            // collection with that ViewID is returned.
            ViewID tabViewId = tabBtn.ViewIDs[0].ViewID;
            foreach (ViewEx view in views)
            {
                if (view.ViewID == tabViewId)
                {
                    return view;
                }
            }

            return null;
        }

        // For caller easy-of-understanding, to wrap overly-generic test for Performance reporting.
        public static bool CanEnablePerformanceReporting(VirtualInfrastructure.ManagedObject obj)
        {
            // For managed entities, System.Read must be granted, or reporting is refused even when
            // the object's type is supported.
            if (obj is Vmomi.ManagedEntity)
            {
                Vmomi.ManagedEntity entity = obj as Vmomi.ManagedEntity;
                if (!Helper.CheckPrivilegeOnEntity(entity, VmomiSupport.PrivilegeIds.System.Read))
                    return false;
            }

            // Only virtual machines, hosts, resource pools and clusters support performance
            // reporting.
            return
                obj is Vmomi.VirtualMachine ||
                obj is Vmomi.HostSystem ||
                obj is Vmomi.ResourcePool ||
                obj is Vmomi.ClusterComputeResource;
        }

        /// <summary>
        /// True only for a host on which System.Read is granted; every other object type returns
        /// false without a privilege check.
        /// </summary>
        public static bool CanEnableHostSummaryReporting(VirtualInfrastructure.ManagedObject obj)
        {
            if (obj is Vmomi.HostSystem)
            {
                Vmomi.ManagedEntity entity = obj as Vmomi.ManagedEntity;
                return Helper.CheckPrivilegeOnEntity(entity, VmomiSupport.PrivilegeIds.System.Read);
            }

            return false;
        }

        /// <summary>
        /// Reports whether any pattern in split, such as "*.htm", ends in the given extension after
        /// its last dot. Each pattern is expected to contain a dot, which is asserted, and the
        /// comparison is case-sensitive. Example: ["*.htm", "*.html"] with "html" returns true, and
        /// with "HTML" returns false.
        /// </summary>
        public static bool HasExtension(string[] split, string extension)
        {
            for (int i = 0; i < split.Length; i++)
            {
                string s = (string)split.GetValue(i);
                int index = s.LastIndexOf(".");
                VpxDebug.Assert(index != -1);
                // Keeps only the text after the last dot, so "*.html" becomes "html".
                s = s.Substring(index + 1, s.Length - index - 1);
                if (s == extension)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the directory part of a path including its trailing backslash: "C:\docs\a.htm"
        /// gives "C:\docs\". A name with no backslash gives "", because LastIndexOf returns -1 and
        /// the substring length becomes 0.
        /// </summary>
        public static string Location(string name)
        {
            return name.Substring(0, name.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// Build host label for vMODL host summary. Example:
        /// "hostname PowerEdge 2850, ESX Server 2.5.0, build 27701";
        /// </summary>
        private static string GeneralHostLabelText(Vmomi.Host.Summary summary)
        {
            // Returns "" when there is no summary or config, so GetHostInfo can append an
            // evaluation suffix to the result without checking for null.
            string info = "";

            if (summary == null || summary.Config == null)
            {
                return info;
            }

            // hostname
            string hostname = summary.Config.Name;

            // A missing product block is treated as a disconnected host, and the label becomes the
            // DisconnectedFormat resource filled with the host name alone.
            if (summary.Config.Product == null) {
                info = String.Format(VpxClient.Common.Localization.Resource.GetString("Common.Util.DisconnectedFormat"), (Object)hostname);
                return info;
            }

            // Each of these may be null. The concatenation below turns a null part into nothing,
            // so an absent version or build simply drops out of the label.
            string product = summary.Config.Product.Name;
            string version = summary.Config.Product.Version;
            string build   = summary.Config.Product.Build;
            
            // Separators are added only where a later part exists. Example: name "h1", product
            // "P", version "V" and build "B" give "h1 P, V, B"; with build null the result is "h1
            // P, V".
            if (product != null)
            {
                if (version != null || build != null)
                    product = " " + product + ", ";   // there's also a space between the host name and product
            }

            // The comma after the version is needed only when a build follows it.
            if (version != null && build != null)
                version = version + ", ";

            // combine them
            info = hostname + product + version + build;

            return info;
        }

        /// <summary>
        /// Build license eval string for vMODL LicenseUsageInfo (source = EvaluationLicense).
        /// Ex: " (Eval 80 days)";
        /// If license is not Evaluation License, return an empty string.
        /// </summary>
        private static string ToEvalText(Vmomi.LicenseManager.LicenseUsageInfo usage)
        {
            // Only a usage whose Source is an EvaluationLicense gets a suffix. A null usage or any
            // other license source yields String.Empty, so the result can always be appended to a
            // label.
            if (usage == null || !(usage.Source is Vmomi.LicenseManager.EvaluationLicense)) {
                return String.Empty;
            }

            // The remaining-time text comes from Licensing.Util.GetEvalString and is placed into
            // the EvaluationListing format together with the localized evaluation-mode label.
            string days = Licensing.Util.GetEvalString((Vmomi.LicenseManager.EvaluationLicense) usage.Source);
            string info = string.Format(Resource.GetString("VC.EvaluationLicense.EvaluationListing"),
                                        Resource.GetString("VC.EvaluationLicense.EvaluationMode"),
                                        days);
            return info;
        }

        /// <summary>
        /// Build host label for vMODL host summary. Example:
        /// "hostname PowerEdge 2850, ESX Server 2.5.0, build 27701 (Eval 80 days)";
        /// </summary>
        public static void GetHostInfo(Vmomi.Host.Summary summary, VirtualInfrastructure.Utils.SyncNotifier<string> callback)
        {
            // The base label is built synchronously; only the license suffix needs a round trip to
            // the server.
            string info = Helper.GeneralHostLabelText(summary);
            Vmomi.LicenseManager licenseManager = Globals.Vmomi.Service.ServiceInstanceContent.LicenseManager;

            // Without a license manager, the callback fires at once with the plain label.
            if (licenseManager == null) {
                callback.Notify(info);
                return;
            }

            // Asynchronous query: the delegate runs when the invocation completes and notifies the
            // callback whether or not the query failed. On failure, the error goes to
            // ConsumeException and the label is sent without the evaluation suffix.
            licenseManager.QueryUsage(summary.Host, 
                delegate(VirtualInfrastructure.MethodInvocation mi) {
                    if (mi.Error != null) {
                        Helper.ConsumeException(mi.Error);
                    } else {
                        Vmomi.LicenseManager.LicenseUsageInfo x = (Vmomi.LicenseManager.LicenseUsageInfo) mi.ReturnValue;
                        // info is the captured local variable, so appending here changes the
                        // string that the callback receives below.
                        info += Helper.ToEvalText(x);
                    }

                    callback.Notify(info);
            });
        }

        /// <summary>
        /// Build host label for vMODL host summary. Example:
        /// "hostname PowerEdge 2850, ESX Server 2.5.0, build 27701 (Eval 80 days)";
        /// </summary>
        public static string GetHostInfo(Vmomi.Host.Summary summary)
        {
            // Blocking counterpart of the callback overload. It builds the same label, but
            // QueryUsage is called inline and the caller waits until the server answers.
            string info = Helper.GeneralHostLabelText(summary);
            Vmomi.LicenseManager licenseManager = Globals.Vmomi.Service.ServiceInstanceContent.LicenseManager;

            if (licenseManager == null) {
                return info;
            }

            // Any failure of the query is logged and swallowed. The caller then gets the label
            // without the evaluation suffix rather than an exception.
            try {
                Vmomi.LicenseManager.LicenseUsageInfo usage = licenseManager.QueryUsage(summary.Host);
                info += Helper.ToEvalText(usage);
            } catch (Exception e) {
                Helper.ConsumeException(e);
            }
            
            return info;
        }

        /// <summary>
        /// Formats the host connection state strings, e.g. {Connected, NotResponding, Disconnected}
        /// </summary>
        public static string FormatHostConnectionState(Vmomi.Host.RuntimeInfo runtimeInfo)
        {
            // Starts empty, so a connection state outside the three handled cases produces ""
            // before the modifiers below are applied.
            string str = string.Empty;
            switch (runtimeInfo.ConnectionState) {
                case Vmomi.HostSystem.ConnectionState.connected:
                    str = Resource.GetString("vpxClient.HostSummary.Connected");
                    break;
                case Vmomi.HostSystem.ConnectionState.disconnected:
                    str = Resource.GetString("vpxClient.HostSummary.Disconnected");
                    break;
                case Vmomi.HostSystem.ConnectionState.notResponding:
                    str = Resource.GetString("vpxClient.HostSummary.NotResponding");
                    break;  
            }

            // Maintenance mode wraps the connection text in the MaintenanceMode format; a
            // connected host shows the connected string inside that format.
            if (runtimeInfo.InMaintenanceMode) {
                str = String.Format(Resource.GetString("vpxClient.HostSummary.MaintenanceMode"), str);
            }

            // Standby replaces everything computed so far, including the maintenance wrapping, so
            // it takes priority over both.
            if (runtimeInfo.PowerState == Vmomi.HostSystem.PowerState.standBy) {
                str = Resource.GetString("vpxClient.HostSummary.Standby");
            }

            return str;
        }

        /// <summary>
        /// Classifies fileExtension against a dialog filter made of "label|patterns" pairs. It
        /// returns 0 when no pattern group contains the extension, 2 when the group that contains
        /// it also lists typeExtension, and 1 when it belongs to another group. With
        /// "HTML|*.htm;*.html|Excel|*.xls" and typeExtension "htm": "html" gives 2, "xls" gives 1
        /// and "txt" gives 0. A null or empty fileExtension returns 0 without reading the filter.
        /// </summary>
        public static int ValidFilterExtension(string filter, string fileExtension, string typeExtension)
        {
            if (fileExtension != null && fileExtension.Length > 0)
            {
                string extension = string.Empty;
                string[] filters = filter.Split('|');
                VpxDebug.Assert(filters.Length > 1);
                // Pattern lists sit at the odd positions 1, 3, 5 of the split; the even positions
                // hold the display labels.
                for (int i = 1; i < filters.Length; i += 2)
                {
                    extension = (string)filters.GetValue(i);
                    string[] split = extension.Split(';');
                    for (int j = 0; j < split.Length; j++)
                    {
                        extension = (string)split.GetValue(j);
                        int index = extension.LastIndexOf(".");
                        VpxDebug.Assert(index != -1);
                        extension = extension.Substring(index + 1, extension.Length - index - 1);
                        // The first group that contains the extension decides the result; later
                        // groups are not examined.
                        if (extension == fileExtension)
                        {
                            if (HasExtension(split, typeExtension))
                                return 2;
                            else
                                return 1;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the first extension of the pattern group chosen by a 1-based filter index, as
        /// SaveFileDialog.FilterIndex reports it.
        /// </summary>
        public static string GetFileDlgFilter(string filter, int index)
        {
            string extension = string.Empty;
            string[] filters = filter.Split('|');
            // Maps the 1-based index to its pattern position in the split. With
            // "HTML|*.htm;*.html|Excel|*.xls", index 2 becomes (2-1)*2+1 = 3, which is "*.xls" and
            // gives "xls". Index 1 becomes 1, whose first pattern "*.htm" gives "htm".
            index = (index - 1) * 2 + 1;
            VpxDebug.Assert(index < filters.Length);
            extension = (string)filters.GetValue(index);
            filters = extension.Split(';');
            VpxDebug.Assert(filters.Length > 0);
            extension = (string)filters.GetValue(0);
            index = extension.LastIndexOf(".");
            VpxDebug.Assert(index != -1);
            extension = extension.Substring(index + 1, extension.Length - index - 1);
            return extension;
        }

        /// <summary>
        /// FileOk handler for save dialogs. It normalizes the chosen name, forces an extension that
        /// fits the selected filter, asks before overwriting an existing file, and checks that the
        /// file can be written. Setting e.Cancel keeps the dialog open so the user can choose
        /// again.
        /// </summary>
        public static void OnDlgFileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveFileDialog sd = (SaveFileDialog)sender;
            string fileName = sd.FileName;

            // When the name part after the last backslash starts with a space, that part is
            // trimmed at both ends; "C:\dir\  report " becomes "C:\dir\report".
            int startIndex = fileName.LastIndexOf('\\');
            if (startIndex != -1 &&
                startIndex != fileName.Length - 1 &&
                fileName.Substring(startIndex + 1)[0] == ' ')
            {
                StringBuilder sb =
                    new StringBuilder(fileName.Substring(0, startIndex + 1));
                sb.Append(fileName.Substring(startIndex + 1).Trim());
                fileName = sb.ToString();
            }

            // The extension to enforce comes from the filter currently selected in the dialog, so
            // switching to the second filter changes what ValidateFileExtension appends.
            string ext = GetFileDlgFilter(sd.Filter, sd.FilterIndex);
            if (!ValidateFileExtension(ref fileName, ext, sd.Filter))
            {
                e.Cancel = true;
                return;
            }

            // The name is written back only when one of the steps above changed it.
            if (fileName != sd.FileName)
                sd.FileName = fileName;

            // The overwrite question is asked here because DoReportHostSummary turns off the
            // dialog's own OverwritePrompt. No is the default button, and any answer other than
            // Yes cancels.
            if (File.Exists(sd.FileName) &&
                Dialogs.ShowWarning(string.Format(VpxClient.Common.Localization.Resource.GetString("Common.Util.AlreadyExists"), sd.FileName),
                       VpxClient.Common.Localization.Resource.GetString("Common.Util.SaveAs"),
                                    MessageBoxButtons.YesNo, 
                              MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // Final write probe. CanAccessFile shows its own error message, so only the cancel
            // needs to be set here.
            if (!CanAccessFile(sd.FileName))
                e.Cancel = true;
        }

        /// <summary>
        /// Runs the host summary export, and only for HostSystem entities. The dialog loop ends
        /// when the user cancels, when the export succeeds, or when it throws.
        /// </summary>
        public static void DoReportHostSummary(Vmomi.ManagedEntity host )
        {
            if (!(host is Vmomi.HostSystem)) return;

            using (SaveFileDialog sd = new SaveFileDialog())
            {
                string defaultFileName = "";
                try
                {
                    // The default name is the localized HostNameSummary format filled with the
                    // host name, with every ':' replaced by '_'. Any failure leaves the default
                    // name empty.
                    defaultFileName = string.Format(Resource.GetString("Common.Util.HostNameSummary"), host.GetName());
                    int index = defaultFileName.IndexOf(':');
                    if (index != -1)
                        defaultFileName = defaultFileName.Replace(':', '_');
                }
                catch { } // do not show default Name, if host name is invalid account for filters

                sd.FileName = defaultFileName;
                sd.InitialDirectory = Helper.GetFileStartupPath();
                sd.Filter = Resource.GetString("Common.Util.WebPageFilter");
                sd.RestoreDirectory = true; // IO: restore current directory to original value
                // Overwrite confirmation happens in OnDlgFileOk, so the dialog's built-in prompt
                // is disabled to avoid asking twice.
                sd.OverwritePrompt = false;
                // OnDlgFileOk runs before ShowDialog returns OK and may already have rewritten
                // FileName by then.
                sd.FileOk += new System.ComponentModel.CancelEventHandler(Helper.OnDlgFileOk);
                while (DialogResult.OK == sd.ShowDialog())
                {
                    // A name that still fails ValidFileName shows an error and reopens the dialog
                    // with the default name.
                    if (!Helper.ValidFileName(sd.FileName.Trim()))
                    {
                        Dialogs.ShowError(Resource.GetString("vpxClient.ReportHostSummary.EnterValidFile"),
                                    Resource.GetString("vpxClient.ReportHostSummary.InvalidFilePath"));
                        sd.FileName = defaultFileName;
                        continue;
                    }

                    // export the host usage 
                    string format = "html";
                    // The second filter entry selects the xls export; every other choice exports
                    // html.
                    if (sd.FilterIndex == 2)
                        format = "xls";
                    // Both success and failure leave the loop. A failure is only traced to the
                    // log, and the user sees no message.
                    try
                    {
                        HostSummaryFile fileExport = new HostSummaryFile(sd.FileName, format, (host as Vmomi.HostSystem));
                        fileExport.Generate();
                        break;
                    }
                    catch (Exception e)
                    {
                        VirtualInfrastructure.Utils.Log.Trace(e);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the performance export dialog modally over the main window; -1 is passed through
        /// to ExportPerfDlg unchanged.
        /// </summary>
        public static void DoReportPerformance(Vmomi.ManagedEntity obj)
        {
            using (Performance.ExportPerfDlg dialog = new Performance.ExportPerfDlg(obj, -1))
            {
                dialog.ShowDialog(Globals.TheApp);
            }
        }

        /// <summary>
        /// Returns the text after the last dot, or "" when there is no dot: "a.b.htm" gives "htm",
        /// and "a." gives "".
        /// </summary>
        public static string FileExtension(string fileName)
        {
            int totalLength = fileName.Length;
            
            // Find extension index
            int extIndex = fileName.LastIndexOf(".");
            
            if(extIndex != -1)
            {
                return fileName.Substring(extIndex + 1, totalLength - extIndex - 1);
            }
            else
            {
                // no extension
                return "";
            }
        }

        /// <summary>
        /// Rejects an empty name, a bare name whose only dot is its first character (".htm"), a
        /// path that ends in a backslash, and a path whose final part, once trimmed, has its only
        /// dot at the start. "C:\dir\x.htm" is valid, while "C:\dir\" and "C:\dir\ .htm" are not.
        /// ".a.htm" passes because its last dot is not at position 0.
        /// </summary>
        public static bool ValidFileName(string fileName)
        {
            // String == in C# handles null, so both comparisons are valid for a null argument.
            if (fileName == "" || fileName == null)
                return false;

            // If it is expanded then file name can't start with '.' but
            // it is valid for collapse filenames.
            int index = fileName.LastIndexOf('\\');
            
            if (index == -1 && fileName.LastIndexOf('.') == 0)
                return false;

            if (index != -1)
            {
                if (index != fileName.Length - 1 &&
                    fileName.Substring(index + 1).Trim().LastIndexOf('.') == 0)
                    return false;

                if (index == fileName.Length - 1)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same rules, but first trims a name part that begins with a space and returns
        /// the trimmed path through fileName. For example, "C:\dir\ a.htm" becomes "C:\dir\a.htm".
        /// </summary>
        public static bool ValidFileName(ref string fileName)
        {
            if (fileName == "" || fileName == null)
                return false;

            int index = fileName.LastIndexOf('\\');
            if (index != -1 && 
                index != fileName.Length - 1 &&
                fileName.Substring(index + 1)[0] == ' ')
            {
                StringBuilder sb =
                    new StringBuilder(fileName.Substring(0, index + 1));
                sb.Append(fileName.Substring(index + 1).Trim());
                fileName = sb.ToString();
            }

            return ValidFileName(fileName);
        }

        /// <summary>
        /// Probes write access by opening an existing file with a StreamWriter and closing it at
        /// once; a missing file or an empty name counts as accessible. Opening this way replaces
        /// the file's contents, and in OnDlgFileOk it is reached for an existing file only after
        /// the user has agreed to overwrite it. Any exception is shown with its message and returns
        /// false.
        /// </summary>
        public static bool CanAccessFile(string fileName)
        {
            if (fileName != "" && File.Exists(fileName))
            {
                try
                {
                    StreamWriter sw = new StreamWriter(fileName);
                    sw.Close();
                }
                catch (Exception e)
                {
                    Dialogs.ShowError(e.Message, Resource.GetString("Common.Util.Error"));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the user's personal documents folder, falling back to the application startup
        /// folder if that lookup throws. A trailing backslash is added to a non-empty path, so a
        /// file name can be appended directly.
        /// </summary>
        public static string GetFileStartupPath()
        {
            string path = string.Empty;
            try
            {
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            catch
            {
                path = Application.StartupPath;
            }

            // If there isn't a slash at the end of the path, we add one
            if (path.Length > 0 && path[path.Length - 1] != '\\')
                path += '\\';
            return path;
        }

        /// <summary>
        /// True when the dot at extensionIndex is not the first character after the last backslash,
        /// meaning there is a name before the extension. Example: "C:\a\.htm" has its last
        /// backslash at 4 and its dot at 5, so it returns false.
        /// </summary>
        public static bool FileNameExists(string fileName, int extensionIndex)
        {
             int fileNameIndex = fileName.LastIndexOf("\\") + 1;
             if (fileNameIndex == extensionIndex)
                 return false;
             return true;
        }

        /// <summary>
        /// Makes fileName end in typeExtension where the filter allows it. It returns false only
        /// for an empty name or one with nothing before its dot. Traces with typeExtension "htm"
        /// and filter "HTML|*.htm;*.html|Excel|*.xls": "r." becomes "r.htm", "r.html" stays,
        /// "r.xls" becomes "r.htm", "r.v1" becomes "r.v1.htm", and "r" becomes "r.htm".
        /// </summary>
        public static bool ValidateFileExtension(ref string fileName, string typeExtension, string filter)
        {
            if(fileName.Length < 1)
                return false;
            
            // Fileextension index
            int ext = fileName.LastIndexOf(".");
            
            // FileExtention exist.
            if(ext != -1)
            {
                // End with a '.'
                if(ext == fileName.Length - 1)
                    fileName = fileName + typeExtension;
                else
                {
                    string extension = fileName.Substring(ext + 1, fileName.Length - ext - 1);
                    if (extension != typeExtension)
                    {                                
                        // A result of 1 means the extension belongs to another filter group, so it
                        // is swapped. A result of 0 means the filter does not know the extension,
                        // so it stays part of the name and the type extension is appended. A
                        // result of 2 leaves the name alone.
                        int validExt = Helper.ValidFilterExtension(filter, extension, typeExtension);
                        if (validExt == 1)
                        {
                            string name = fileName.Substring(0, ext + 1);
                            fileName = name + typeExtension;
                        }
                        else if (validExt == 0)
                            fileName = fileName + "." + typeExtension;
                    }
                }

                // ext is still the dot position in the original name, and the edits above keep it
                // valid because they only change text after the dot. A name with no dot never
                // reaches this check.
                if (!Helper.FileNameExists(fileName, ext))
                {
                    Dialogs.ShowError(Resource.GetString("Common.Util.NeedFileName"), Resource.GetString("Common.Util.Error"));
                    return false;
                }
            }
            // Default: file name without extension.
            else
                fileName = fileName + "." + typeExtension;

            return true;
        }

        /// <summary>
        /// Appends extension and adds a dot unless the name already ends with one: "a." gives
        /// "a.htm", while "a" and "a.txt" give "a.htm" and "a.txt.htm".
        /// </summary>
        public static void AddFileExtension(ref string fileName, string extension)
        {
            int ext = fileName.LastIndexOf(".");
            if(ext != -1 && ext == fileName.Length - 1)
                fileName = fileName + extension;
            else    
                fileName = fileName + "." + extension;
        }
        
        /// <summary>
        /// This method validates if the variable of Type string contains an integer data
        /// or any special symbols..
        /// </summary>
        /// <param name="stringToCheck">The value to cehck. The datatype is string.</param>
        /// <returns>returns true if integer else false</returns>
        public static bool CanBeConvertedToInteger(string stringToCheck)
        {
            // Every character must pass Char.IsNumber, which accepts any Unicode numeric
            // character, not only 0 to 9. Signs, spaces and decimal points fail, and an empty
            // string returns true. Range is not checked, so a long digit string passes here but
            // overflows Int32 on conversion.
            char[] contents = stringToCheck.ToCharArray();
            int length      = stringToCheck.Length;
            int count       = 0;

            for (count = 0; count < length; count++)
            {
                if (!Char.IsNumber(contents[count]))
                    return false;
            }
              
            return true;
        }
        
        // Returns a value for some of the appropriate (Symbol, EventKey) event tuples.
        // name :: return val
        // path :: return val
        // returns the event arg, and passes back special values in the 'name' and 'path' ref variables.
        public static object GetEventArgs(Vmomi.Event.Event e, string token, ref string name, ref string path, string lookup)
        {
            // Resolves one description token against event e. ValuesByServerGivenPropertyName
            // returns the values along the token's property path. The last value is the leaf, used
            // as the display name, and the one before it is the enclosing object, returned as the
            // link target. Every failure, such as an unknown token, is swallowed, and whatever has
            // been set so far is kept.
            object linkObj = null;
            try
            {
                object[] vals = VirtualInfrastructure.Utils.PropertyOps.ValuesByServerGivenPropertyName(e, token);

                // A string leaf becomes the name directly. With a lookup containing
                // "ManagedEntity.Status", the raw status key is replaced by the matching entry of
                // ServerEnumsList.mManagedEntityStatus.
                object valItem = vals[ vals.Length - 1 ];
                if(valItem is string)
                {
                    name = (string) valItem;
                    if (lookup.IndexOf("ManagedEntity.Status") >= 0)
                    {
                        name = (string) ServerEnumsList.mManagedEntityStatus.GetByIndex(ServerEnumsList.mManagedEntityStatus.IndexOfKey(name));
                    }
                }
                else if(valItem is bool)
                {
                    // Booleans are shown through the localized "true" and "false" resources.
                    name = ((bool) valItem) ? Resource.GetString("true") : Resource.GetString("false");
                }

                // A single-value path has no enclosing object, so the name itself is returned and
                // path is left untouched.
                if(vals.Length - 2 < 0)
                {
                    return name;
                }

                // An entity argument is swapped for the managed object it names. That object's
                // Suid goes back through path, so AddEventLinks can address the object as the link
                // data.
                linkObj = vals[ vals.Length - 2 ];

                // At this point, return val is just the enclosing EventArgument (e.g. Host)                
                if(linkObj is Vmomi.Event.EntityEventArgument)
                {
                    VirtualInfrastructure.ManagedObject mo = GetAssociatedEntity((Vmomi.Event.EntityEventArgument) linkObj );
                    if(mo != null)
                    {
                        path = mo.Suid;
                        linkObj = mo;
                    }                     
                }
                else if(linkObj is Vmomi.TaskInfo &&
                        VirtualInfrastructure.Utils.PropertyOps.PropertyByServerGivenName( e.GetType(), token ).Name == "DescriptionId")
                {
                    // For a TaskInfo reached through its DescriptionId property, the display name
                    // is the task's metadata label instead of the raw id.
                    name = Globals.Vmomi.GetTaskMetaDataLabel(
                               ((Vmomi.TaskInfo) linkObj).DescriptionId);
                }
            }
            catch {}

            // A TaskInfo, or any other enclosing object that is not an entity argument, is
            // returned as it is.
            return linkObj;

        }

        /// <summary>
        /// Maps each listed entity event argument type to the managed object it carries. An
        /// unlisted type returns null, which leaves the link target in GetEventArgs unchanged.
        /// </summary>
        static private VirtualInfrastructure.ManagedObject GetAssociatedEntity(Vmomi.Event.EntityEventArgument eeArg)
        {
            if (eeArg is Vmomi.Event.AlarmEventArgument)
                return ((Vmomi.Event.AlarmEventArgument)eeArg).Alarm;
            else if (eeArg is Vmomi.Event.ComputeResourceEventArgument)
                return ((Vmomi.Event.ComputeResourceEventArgument)eeArg).ComputeResource;
            else if (eeArg is Vmomi.Event.DatacenterEventArgument)
                return ((Vmomi.Event.DatacenterEventArgument)eeArg).Datacenter;
            else if (eeArg is Vmomi.Event.FolderEventArgument)
                return ((Vmomi.Event.FolderEventArgument)eeArg).Folder;
            else if (eeArg is Vmomi.Event.HostEventArgument)
                return ((Vmomi.Event.HostEventArgument)eeArg).Host;
            else if (eeArg is Vmomi.Event.ManagedEntityEventArgument)
                return ((Vmomi.Event.ManagedEntityEventArgument)eeArg).Entity;
            else if (eeArg is Vmomi.Event.ScheduledTaskEventArgument)
                return ((Vmomi.Event.ScheduledTaskEventArgument)eeArg).ScheduledTask;
            else if (eeArg is Vmomi.Event.VmEventArgument)
                return ((Vmomi.Event.VmEventArgument)eeArg).Vm;

            return null;
        }

        // Adds event links into control text.
        public static void AddEventLinks
        (
            Vmomi.Event.Event e,
            string marker,
            string linkName,
            string moid,
            object linkObj,
            object path,
            LinkLabel linkLabel,
            ref string text
        )
        {
            // Replaces every occurrence of marker in text with linkName. If moid names an
            // inventory object, one link covering the first occurrence is added, with moid as its
            // data. The link is enabled only when a link object exists, differs from path, and the
            // inventory still contains the object; an argument equal to path stays as plain text.
            int setoff = 0;

            if((setoff = text.IndexOf(marker)) != -1)
            {
                // The offset was taken before the replacement. The text before it is unchanged, so
                // the offset still marks the start of linkName.
                text = text.Replace(marker, linkName);

                if(moid.Length > 0)
                {
                    // moid is the Suid that GetEventArgs passed back; an empty one leaves the name
                    // as plain text.
                    VirtualInfrastructure.ManagedObject mo = Globals.Vmomi.Service.ManagedObjectIdentifiedBy[ moid ];
                    if(IsInventoryObject( mo ))
                    {
                        LinkLabel.Link link = linkLabel.Links.Add(setoff, linkName.Length, moid);
                        link.Enabled = linkObj != null &&
                                       linkObj != path &&
                                       Globals.Vmomi.Service.Inventory.Contains( mo );
                    }
                }
            }
        }

        /// <summary>
        /// Only managed entities, datastores and networks count as inventory objects that can be
        /// linked.
        /// </summary>
        public static bool IsInventoryObject(VirtualInfrastructure.ManagedObject mo)
        {
            return mo is Vmomi.ManagedEntity ||
                   mo is Vmomi.Datastore     ||
                   mo is Vmomi.Network     ;
        }

        /// <summary>
        /// Rewrites text for a LinkLabel. Each "{token}" or "{token@lookup}" placeholder is
        /// resolved through GetEventArgs and then replaced by AddEventLinks, which also adds the
        /// clickable ranges. Matches are found once on the original text and visited left to right,
        /// so each new link starts after the earlier ones and their offsets stay valid as the text
        /// changes.
        /// </summary>
        public static void FormatLinkLabelDescription(Vmomi.Event.Event e, string text, object path, LinkLabel linkLabel)
        {            
            // Links from a previous description are dropped first, because AddEventLinks only ever
            // adds links.
            linkLabel.Links.Clear();

            // Tokens may contain letters, digits, dots and '@'; "{vm.name}" yields the token
            // "vm.name".
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(pattern: @"{[0-9a-zA-Z.@]+}");
            System.Text.RegularExpressions.MatchCollection matches = re.Matches(text);
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                string token = match.Value.Substring(1, match.Value.Length - 2);

                if(token.Trim().Length == 0) // cant be empty
                {
                    continue;
                }

                string name  = "";
                string supportingInfo = "";
                string lookup = "";

                if(token.IndexOf("@") > 0) // optional lookup info?
                {
                    lookup = token.Substring(token.IndexOf("@") + 1); // discard '@'
                    token  = token.Substring(0, token.IndexOf("@")); // discard '@' and stuff to the right of it
                }

                object linkObj = GetEventArgs(e, token, ref name, ref supportingInfo, lookup);
                // AddEventLinks searches for the full placeholder text, braces included.
                AddEventLinks(e, match.Value, name, supportingInfo, linkObj, path, linkLabel, ref text);
            }

            // Merge retouched description back into link label.
            linkLabel.Text = text;
        }

        /// <summary>
        /// Returns the display name of an event argument property found by reflection. That is an
        /// entity argument's Name or a task's metadata label, or "" for null values and any other
        /// property type.
        /// </summary>
        public static string GetEventArgDisplayName(Vmomi.Event.Event e, System.Reflection.PropertyInfo pi)
        {
            string name = "";

            if(pi.PropertyType == typeof(Vmomi.Event.VmEventArgument) ||
               pi.PropertyType == typeof(Vmomi.Event.HostEventArgument) ||
               pi.PropertyType == typeof(Vmomi.Event.ComputeResourceEventArgument) ||
               pi.PropertyType == typeof(Vmomi.Event.DatacenterEventArgument) ||
               pi.PropertyType == typeof(Vmomi.Event.FolderEventArgument) ||
               pi.PropertyType == typeof(Vmomi.Event.AlarmEventArgument) ||
               pi.PropertyType == typeof(Vmomi.Event.ScheduledTaskEventArgument) ||
               pi.PropertyType == typeof(Vmomi.Event.ManagedEntityEventArgument))
            {
                Vmomi.Event.EntityEventArgument vmEventArg = (Vmomi.Event.EntityEventArgument) pi.GetValue(e, null);
                if(vmEventArg != null)
                {
                    name = vmEventArg.Name;
                }
            }
            else if( pi.PropertyType == typeof(Vmomi.TaskInfo))
            {
                Vmomi.TaskInfo vm = (Vmomi.TaskInfo) pi.GetValue(e, null);
                if(vm != null)
                {
                    name = Globals.Vmomi.GetTaskMetaDataLabel(vm.DescriptionId);
                }
            }

            return name;
        }

        // Formats a description by replacing placeholders ({token}) with their corresponding event arguments.
        public static string FormatEventDescription(Vmomi.Event.Event e, string text)
        {
            // Only the text after the first '|' is kept, so "prefix|Host {host.name} is down" is
            // formatted from "Host {host.name} is down".
            if(text.IndexOf("|") != -1)
                text = text.Substring(text.IndexOf("|") + 1);

            // Walks the text brace by brace and replaces each "{token}" with the name GetEventArgs
            // resolves; an unresolved token becomes "". Replace swaps every copy of the same
            // placeholder at once, and an unmatched '{' is left in place.
            int lbrace = text.IndexOf("{");
            while(lbrace != -1)
            {
                int rbrace = text.IndexOf("}", lbrace);
                if(rbrace != -1)
                {
                    string placeHolderText = text.Substring( lbrace, rbrace - lbrace + 1); // [{,    }]
                    string token = text.Substring( lbrace + 1, rbrace - lbrace - 1 ); // [{,    }]

                    string lookup = "";
                    // Whitespace-only tokens are skipped, leaving their braces in the text.
                    if(token.Trim().Length > 0)
                    {
                        if(token.IndexOf("@") > 0) // optional lookup info?
                        {
                            lookup = token.Substring(token.IndexOf("@") + 1); // discard '@'
                            token  = token.Substring(0, token.IndexOf("@")); // discard '@' and stuff to the right of it
                        }

                        string name  = "";
                        string supportingInfo = "";
                        GetEventArgs(e, token, ref name, ref supportingInfo, lookup);

                        // Do a little text surgery to show description as it would appear in the client.
                        text = text.Replace(placeHolderText, name);
                    }
                }

                // Be sure we're still in the bounds of the string.
                if(lbrace >= text.Length-1)
                    break;

                // The search resumes one character after the brace just handled. When a
                // replacement has shortened the text, lbrace may lie at or beyond the new end; the
                // check above breaks out before IndexOf would be given a start index past the
                // string.
                lbrace = text.IndexOf("{", lbrace + 1);
            }

            return text;
        }

        /// <summary>
        /// Returns the characters after the last '#', up to the next '/' or the end. "a#1/b#22/c"
        /// gives "22", and "a/b" gives "".
        /// </summary>
        public static string GetPostfixID(string path)
        {
            string postfix = string.Empty;
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (path[i] == '#')
                {
                    i++;
                    while (i < path.Length && path[i] != '/')
                    {
                        postfix += path[i];
                        i++;
                    }
                    break;
                }
            }
            return string.Copy(postfix);
        }

        /// <summary>
        /// Returns the text before the first occurrence of c, or "" when c is absent; "800x600"
        /// with 'x' gives "800".
        /// </summary>
        public static string GetPrefixText(string text, char c)
        {
            string source = string.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == c)
                {
                    for (int j = 0; j < i; j++)
                        source += text[j];
                    break;
                }
            }
            return string.Copy(source);
        }

        /// <summary>
        /// Returns the text after the last occurrence of c, or "" when c is absent; "800x600" with
        /// 'x' gives "600".
        /// </summary>
        public static string GetPostfixText(string text, char c)
        {
            string source = string.Empty;
            for (int i = text.Length - 1; i >= 0; i--)
            {
                if (text[i] == c)
                {
                    i++;
                    for (; i < text.Length; i++)
                        source += text[i];
                    break;
                }
            }
            return string.Copy(source);
        }

        /// <summary>
        /// Strips the characters after every '#' up to the next '/'. "a#1/b#22/c" becomes
        /// "a#/b#/c", because each removal keeps i on the '#' until a '/' or the end follows it.
        /// </summary>
        public static string ConvertToSchema(string path)
        {
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i] == '#')
                {
                    while (i + 1 < path.Length && path[i + 1] != '/')
                        path = path.Remove(i + 1 ,1);
                }
            }
            return path;
        }

        /// <summary>
        /// Alarms come from server with vm.powerState.* . We just want * (use this as icon indexer)
        ///  virtual machine-- poweredOn suspended poweredOff migrating              
        ///
        /// Unknown states map to the powered off index.
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static int GetVmStateIndex(string state)
        {
            // supports strings 
            switch (state)
            {
                // Both migration states share index 3. A null state reaches the default, because a
                // switch on a null string matches no case label.
                case "poweredOn":
                    return 0;
                case "suspended":
                    return 1;
                case "poweredOff":
                    return 2;
                case "_hotmigrating":
                case "_coldmigrating":
                    return 3;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// Create string collection ranging from 10-100 percentage in 10 incremental steps
        /// </summary>
        public static StringCollection CreatePercentageList()
        {
            // Produces "10", "20" and so on up to "100". CreateTriggersWarningAlert uses this as
            // the percentage choices and inserts any stored value that is missing from it.
            StringCollection stringCollection = new StringCollection();

            for (int i = 10; i <= 100; i += 10)
            {
                stringCollection.Add(i.ToString());
            }

            return stringCollection;
        }

        /// <summary>
        /// for resource pool type construct and initialize string collection for resource pool types
        /// </summary>
        public static StringCollection CreateResourcePoolTypeList()
        {
            // Index 0 holds the expandable label and index 1 the fixed label.
            return new StringCollection {mExpandable,mFixed,};
        }

        /// <summary>
        /// find index of text in string collection
        /// </summary>
        public static int IndexOf(StringCollection list, string text)
        {
            // Case-insensitive match using ToLower in the current culture. It returns the first
            // matching index or -1, so an entry "Abc" is found by "ABC".
            string lowerCase = text.ToLower();

            int count = 0;
            for (; count < list.Count; count++)
            {
                string item = list[count].ToLower();

                if (lowerCase == item)
                    break;
            }

            if (count == list.Count) count = -1;

            return count;
        }

        //prepare the MetricAlarmExpression by setting its type and metric fields
        public static void SetMetricType(Vmomi.Alarm.MetricAlarmExpression exp, AlarmMonitorFlags flags)
        {
            // Sets the expression's target type from the Host or VM flag, with Host winning if
            // both are set. When a resource flag is present, it also sets a new MetricId for the
            // first of CPU, Memory, Network and Disk that is set. With none of those flags, Metric
            // is left as it was.
            if (Convert.ToBoolean(flags & AlarmMonitorFlags.Host))
            {
                exp.Type = typeof (Vmomi.HostSystem);
                if (Convert.ToBoolean(flags & AlarmMonitorFlags.CPU))
                {
                    exp.Metric = new Vmomi.PerformanceManager.MetricId();
                    exp.Metric.CounterId = Globals.Vmomi.GetAlarmCounterId(CounterIDs.CPU);
                }
                else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Memory))
                {
                    exp.Metric = new Vmomi.PerformanceManager.MetricId();
                    exp.Metric.CounterId = Globals.Vmomi.GetAlarmCounterId(CounterIDs.Memory);
                }
                else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Network))
                {
                    exp.Metric = new Vmomi.PerformanceManager.MetricId();
                    exp.Metric.CounterId = Globals.Vmomi.GetAlarmCounterId(CounterIDs.Network);
                }
                else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Disk))
                {
                    exp.Metric = new Vmomi.PerformanceManager.MetricId();
                    exp.Metric.CounterId = Globals.Vmomi.GetAlarmCounterId(CounterIDs.Disk);
                }

                // Instance "" is assigned whenever a metric exists, including one that the caller
                // set beforehand.
                if (exp.Metric != null)
                    exp.Metric.Instance = "";
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.VM))
            {
                exp.Type = typeof (Vmomi.VirtualMachine);
                if (Convert.ToBoolean(flags & AlarmMonitorFlags.CPU))
                {
                    exp.Metric = new Vmomi.PerformanceManager.MetricId();
                    exp.Metric.CounterId = Globals.Vmomi.GetAlarmCounterId(CounterIDs.CPU);
                }
                else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Memory))
                {
                    exp.Metric = new Vmomi.PerformanceManager.MetricId();
                    exp.Metric.CounterId = Globals.Vmomi.GetAlarmCounterId(CounterIDs.Memory);
                }
                else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Network))
                {
                    exp.Metric = new Vmomi.PerformanceManager.MetricId();
                    exp.Metric.CounterId = Globals.Vmomi.GetAlarmCounterId(CounterIDs.Network);
                }
                else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Disk))
                {
                    exp.Metric = new Vmomi.PerformanceManager.MetricId();
                    exp.Metric.CounterId = Globals.Vmomi.GetAlarmCounterId(CounterIDs.Disk);
                }

                if (exp.Metric != null) exp.Metric.Instance = "";
            }
        }

        //create default alarm expression to be used in creating new alarm
        public static Vmomi.Alarm.AlarmExpression CreateDefaultAlarmExpression(AlarmMonitorFlags flags)
        {
            // Builds the starting expression for a new alarm. Host or VM picks the target (Host is
            // tested first), then Metric or State picks the kind. Returns null when neither target
            // flag or neither kind flag is set.
            Vmomi.Alarm.MetricAlarmExpression metricAlarmExpression;
            Vmomi.Alarm.StateAlarmExpression stateAlarmExpression;

            if (Convert.ToBoolean(flags & AlarmMonitorFlags.Host))
            {
                if (Convert.ToBoolean(flags & AlarmMonitorFlags.Metric))
                {
                    metricAlarmExpression = new Vmomi.Alarm.MetricAlarmExpression();

                    SetMetricType(metricAlarmExpression, flags);

                    // Metric alarms default to the isAbove operator.
                    metricAlarmExpression.Operator = Vmomi.Alarm.MetricAlarmExpression.MetricOperator.isAbove;

                    if (!Convert.ToBoolean(flags & AlarmMonitorFlags.Disk)  &&
                        !Convert.ToBoolean(flags & AlarmMonitorFlags.Network))
                    {
                        // Disk and network get no default thresholds.
                        metricAlarmExpression.Yellow = 7500;
                        // Thresholds are kept in hundredths of a percent.
                        // CreateTriggersWarningAlert divides by 100, so 7500 shows as 75 and 9000
                        // as 90.
                        metricAlarmExpression.Red = 9000;
                    }
                    return metricAlarmExpression;
                }

                if (Convert.ToBoolean(flags & AlarmMonitorFlags.State))
                {
                    // Hardware health watches the host's numeric sensor info with the literal
                    // strings "yellow" and "red". Otherwise the connection state is watched, with
                    // connected as the yellow value and disconnected as the red value.
                    if (Convert.ToBoolean(flags & AlarmMonitorFlags.HardwareHealth))
                    {
                        stateAlarmExpression = new Vmomi.Alarm.StateAlarmExpression();

                        stateAlarmExpression.Yellow = "yellow";

                        stateAlarmExpression.Red = "red";

                        stateAlarmExpression.Type = typeof (Vmomi.HostSystem);

                        stateAlarmExpression.StatePath =
                            VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Runtime.HealthSystemRuntime.SystemHealthInfo.NumericSensorInfo;
                    }
                    else
                    {
                        stateAlarmExpression = new Vmomi.Alarm.StateAlarmExpression();

                        stateAlarmExpression.Yellow =
                            VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(
                                Vmomi.HostSystem.ConnectionState.connected);

                        stateAlarmExpression.Red = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(
                            Vmomi.HostSystem.ConnectionState.disconnected);

                        stateAlarmExpression.Type = typeof (Vmomi.HostSystem);

                        stateAlarmExpression.StatePath =
                            VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Runtime.ConnectionState;
                    }

                    return stateAlarmExpression;
                }
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.VM))
            {
                if (Convert.ToBoolean(flags & AlarmMonitorFlags.Metric))
                {
                    metricAlarmExpression = new Vmomi.Alarm.MetricAlarmExpression();

                    SetMetricType(metricAlarmExpression, flags);

                    metricAlarmExpression.Operator = Vmomi.Alarm.MetricAlarmExpression.MetricOperator.isAbove;

                    if (!Convert.ToBoolean(flags & AlarmMonitorFlags.Disk)  &&
                        !Convert.ToBoolean(flags & AlarmMonitorFlags.Network))
                    {
                        // Disk and network get no default thresholds.
                        metricAlarmExpression.Yellow = 7500;
                        metricAlarmExpression.Red = 9000;
                    }

                    return metricAlarmExpression;
                }

                if (Convert.ToBoolean(flags & AlarmMonitorFlags.State))
                {
                    stateAlarmExpression = new Vmomi.Alarm.StateAlarmExpression();
                    // VM state alarms default to heartbeat status when Heartbeat is set, using the
                    // server names of the yellow and red status. Otherwise they watch power state,
                    // with poweredOn as yellow and poweredOff as red.
                    stateAlarmExpression.Type = typeof (Vmomi.VirtualMachine);
                    if (Convert.ToBoolean(flags & AlarmMonitorFlags.Heartbeat))
                    {
                        stateAlarmExpression.Yellow =
                            VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(Vmomi.ManagedEntity.Status.yellow);
                        stateAlarmExpression.Red =
                            VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(Vmomi.ManagedEntity.Status.red);

                        stateAlarmExpression.StatePath =
                            VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.GuestHeartbeatStatus;
                    }
                    else
                    {
                        stateAlarmExpression.Yellow =
                            VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(Vmomi.VirtualMachine.PowerState.poweredOn);

                        stateAlarmExpression.Red =
                            VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(Vmomi.VirtualMachine.PowerState.poweredOff);

                        stateAlarmExpression.StatePath =
                            VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Runtime.PowerState;
                    }

                    return stateAlarmExpression;
                }
            }

            return null;
        }

        //create default alarm action to be used in creating new alarm
        public static Vmomi.Alarm.AlarmTriggeringAction CreateDefaultAlarmAction(AlarmMonitorFlags flags)
        {
            // The inner Action is chosen by the first set flag in this order: Email, SNMPTrap,
            // RunScript, PowerOn, PowerOff, Suspend, Reset. When none of these flags is set,
            // Action is never assigned.
            Vmomi.Alarm.AlarmTriggeringAction action = new Vmomi.Alarm.AlarmTriggeringAction();

            if (Convert.ToBoolean(flags & AlarmMonitorFlags.Email))
                action.Action = new Vmomi.Action.SendEmailAction();
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.SNMPTrap))
                action.Action = new Vmomi.Action.SendSNMPAction();
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.RunScript))
                action.Action = new Vmomi.Action.RunScriptAction();
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.PowerOn))
            {
                Vmomi.Action.MethodAction methodAction = new Vmomi.Action.MethodAction();

                // Only power-on carries an argument: a single MethodActionArgument whose Value is
                // null. The other VM methods get an empty argument array.
                methodAction.Argument = new Vmomi.Action.MethodActionArgumentArray();

                Vmomi.Action.MethodActionArgument arg = new Vmomi.Action.MethodActionArgument();

                arg.Value = null;

                methodAction.Argument.Append(arg);
                
                methodAction.Name = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PowerOn;
                
                action.Action = methodAction;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.PowerOff))
            {
                Vmomi.Action.MethodAction methodAction = new Vmomi.Action.MethodAction();

                methodAction.Argument = new Vmomi.Action.MethodActionArgumentArray();

                methodAction.Name = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PowerOff;

                action.Action = methodAction;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Suspend))
            {
                Vmomi.Action.MethodAction methodAction = new Vmomi.Action.MethodAction();

                methodAction.Argument = new Vmomi.Action.MethodActionArgumentArray();

                methodAction.Name = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Suspend;

                action.Action = methodAction;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Reset))
            {
                Vmomi.Action.MethodAction methodAction = new Vmomi.Action.MethodAction();
                methodAction.Argument = new Vmomi.Action.MethodActionArgumentArray();
                methodAction.Name = VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Reset;
                action.Action = methodAction;
            }

            return action;
        }

        //retrieve flag indicating metric type : host or vm
        public static AlarmMonitorFlags GetMetricTypeFlag(Vmomi.Alarm.AlarmExpression ae)
        {
            // Inverse of SetMetricType: the target type sets Host or VM, and the counter id adds
            // the matching resource flag. ae must be a MetricAlarmExpression, since the cast
            // throws otherwise, and it must have a non-null Metric when its type is host or VM. An
            // unrecognized counter leaves only the target flag.
            AlarmMonitorFlags flags = AlarmMonitorFlags.None;
            Vmomi.Alarm.MetricAlarmExpression exp = (Vmomi.Alarm.MetricAlarmExpression) ae;

            if (exp.Type == typeof (Vmomi.HostSystem))
            {
                flags = AlarmMonitorFlags.Host;
                if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.CPU))
                {
                    flags |= AlarmMonitorFlags.CPU;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Memory))
                {
                    flags |= AlarmMonitorFlags.Memory;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Network))
                {
                    flags |= AlarmMonitorFlags.Network;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Disk))
                {
                    flags |= AlarmMonitorFlags.Disk;
                }
            }
            else if (exp.Type == typeof (Vmomi.VirtualMachine))
            {
                flags = AlarmMonitorFlags.VM;
                if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.CPU))
                {
                    flags |= AlarmMonitorFlags.CPU;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Memory))
                {
                    flags |= AlarmMonitorFlags.Memory;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Network))
                {
                    flags |= AlarmMonitorFlags.Network;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Disk))
                {
                    flags |= AlarmMonitorFlags.Disk;
                }
            }

            return flags;
        }

        // retrieves and converts Alarm Expression flags to Alarm Monitor flags
        public static AlarmMonitorFlags GetAlarmMonitorFlags(Vmomi.Alarm.AlarmExpression ae)
        {
            // Recovers flags from an expression by its exact runtime type, so subclasses of the
            // two expression types yield None. State expressions add Heartbeat or HardwareHealth
            // when their state path is the guest heartbeat path or the numeric sensor path. A
            // state expression with another target type still gets State.
            AlarmMonitorFlags flags = AlarmMonitorFlags.None;

            if (ae.GetType() == typeof (Vmomi.Alarm.MetricAlarmExpression))
            {
                flags = AlarmMonitorFlags.Metric | GetMetricTypeFlag(ae);
            }
            else if (ae.GetType() == typeof (Vmomi.Alarm.StateAlarmExpression))
            {
                Vmomi.Alarm.StateAlarmExpression exp = (Vmomi.Alarm.StateAlarmExpression) ae;

                if (exp.Type == typeof (Vmomi.HostSystem))
                    flags = AlarmMonitorFlags.Host;
                else if (exp.Type == typeof (Vmomi.VirtualMachine))
                    flags = AlarmMonitorFlags.VM;

                flags |= AlarmMonitorFlags.State;

                if (exp.StatePath == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.GuestHeartbeatStatus)
                {
                    flags |= AlarmMonitorFlags.Heartbeat;
                }
                else if (exp.StatePath == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Runtime.HealthSystemRuntime.SystemHealthInfo.NumericSensorInfo)
                {
                    flags |= AlarmMonitorFlags.HardwareHealth;
                }
            }

            return flags;
        }

        // retrieves and converts Alarm Action flags to Alarm Monitor flags
        public static AlarmMonitorFlags GetAlarmActionFlags(Vmomi.Alarm.AlarmAction ac)
        {
            // Maps an action back to one flag by its exact runtime type and, for method actions,
            // by method name; unknown types or names give None. ac must be an
            // AlarmTriggeringAction with a non-null Action.
            Vmomi.Alarm.AlarmTriggeringAction action = (Vmomi.Alarm.AlarmTriggeringAction) ac;

            AlarmMonitorFlags flags = AlarmMonitorFlags.None;

            if (action.Action.GetType() == typeof (Vmomi.Action.SendEmailAction))
            {
                flags = AlarmMonitorFlags.Email;
            }
            else if (action.Action.GetType() == typeof (Vmomi.Action.SendSNMPAction))
            {
                flags = AlarmMonitorFlags.SNMPTrap;
            }
            else if (action.Action.GetType() == typeof (Vmomi.Action.RunScriptAction))
            {
                flags = AlarmMonitorFlags.RunScript;
            }
            else if (action.Action.GetType() == typeof (Vmomi.Action.MethodAction))
            {
                Vmomi.Action.MethodAction methodAction = (Vmomi.Action.MethodAction) action.Action;
                if (methodAction.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PowerOn)
                {
                    flags = AlarmMonitorFlags.PowerOn;
                }
                else if (methodAction.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PowerOff)
                {
                    flags = AlarmMonitorFlags.PowerOff;
                }
                else if (methodAction.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Suspend)
                {
                    flags = AlarmMonitorFlags.Suspend;
                }
                else if (methodAction.Name == VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Reset)
                {
                    flags = AlarmMonitorFlags.Reset;
                }
            }

            return flags;
        }

        // determine the index of an alarm expression (metric or state) using the alarm montitor flags
        public static int IndexOf(Vmomi.Alarm.AlarmExpression ae, AlarmMonitorFlags flags)
        {
            // Index into the six-entry list from CreateTriggerTypeList. Metrics map by counter:
            // CPU 0, Memory 1, Network 2, Disk 3. Plain state maps to 4, and heartbeat or hardware
            // health to 5. A metric with an unknown counter, or flags with neither Metric nor
            // State, give 0.
            int index = 0;

            if (Convert.ToBoolean(flags & AlarmMonitorFlags.Metric))
            {
                Vmomi.Alarm.MetricAlarmExpression exp = (Vmomi.Alarm.MetricAlarmExpression)ae;
                if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.CPU))
                {
                    index = 0;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Memory))
                {
                    index = 1;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Network))
                {
                    index = 2;
                }
                else if (exp.Metric.CounterId == Globals.Vmomi.GetAlarmCounterId(CounterIDs.Disk))
                {
                    index = 3;
                }
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.State))
            {
                if (Convert.ToBoolean(flags & AlarmMonitorFlags.Heartbeat) ||
                    Convert.ToBoolean(flags & AlarmMonitorFlags.HardwareHealth))
                {
                    index = 5;
                }
                else
                {
                    index = 4;
                }
            }

            return index;
        }

        // create the list of alarm triggers
        public static StringCollection CreateTriggerTypeList(Vmomi.Alarm.AlarmExpression ae,
                                                               AlarmMonitorFlags flags,
                                                               ref int index)
        {
            // The six host or VM entries follow the order that IndexOf returns. When neither Host
            // nor VM is set, the list is empty and index is left as passed in.
            StringCollection stringCollection = new StringCollection();

            if (Convert.ToBoolean(flags & AlarmMonitorFlags.Host))
            {
                stringCollection.Add(Resource.GetString("Common.Util.HostCPUUsage"));
                stringCollection.Add(Resource.GetString("Common.Util.HostMemoryUsage"));
                stringCollection.Add(Resource.GetString("Common.Util.HostNetworkUsage"));
                stringCollection.Add(Resource.GetString("Common.Util.HostDiskUsage"));
                stringCollection.Add(Resource.GetString("Common.Util.HostState"));
                stringCollection.Add(Resource.GetString("Common.Util.HostHardwareHealth"));
                index = IndexOf(ae, flags);
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.VM))
            {
                stringCollection.Add(Resource.GetString("Common.Util.VMCPUUsage"));
                stringCollection.Add(Resource.GetString("Common.Util.VMMemoryUsage"));
                stringCollection.Add(Resource.GetString("Common.Util.VMNetworkUsage"));
                stringCollection.Add(Resource.GetString("Common.Util.VMDiskUsage"));
                stringCollection.Add(Resource.GetString("Common.Util.VMState"));
                stringCollection.Add(Resource.GetString("Common.Util.VMHeartbeat"));
                index = IndexOf(ae, flags);
            }

            return stringCollection;
        }

        // create the list of alarm condition types
        public static StringCollection CreateTriggersConditionList(Vmomi.Alarm.AlarmExpression ae,
                                                                     AlarmMonitorFlags flags,
                                                                     ref int index)
        {
            // Lists the operator names for a metric or state expression from ServerEnumsList and
            // selects the current operator by its server-given name; a null name selects 0.
            // Without Metric or State, the list is empty and index is left unchanged.
            StringCollection stringCollection = new StringCollection();

            if (Convert.ToBoolean(flags & AlarmMonitorFlags.Metric))
            {
                Vmomi.Alarm.MetricAlarmExpression exp = (Vmomi.Alarm.MetricAlarmExpression) ae;
                foreach (string s in ServerEnumsList.mAlarmMetricOperator.Values)
                {
                    stringCollection.Add(s);
                }

                string operatorStr = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(exp.Operator);
                index = operatorStr != null ? ServerEnumsList.mAlarmMetricOperator.IndexOfKey(operatorStr) : 0;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.State))
            {
                Vmomi.Alarm.StateAlarmExpression exp = (Vmomi.Alarm.StateAlarmExpression) ae;
                foreach (string s in ServerEnumsList.mAlarmStateOperator.Values)
                {
                    stringCollection.Add(s);
                }

                string operatorStr = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(exp.Operator);
                index = operatorStr != null ? ServerEnumsList.mAlarmStateOperator.IndexOfKey(operatorStr) : 0;
            }

            return stringCollection;
        }

        // creae the list of alert warnings
        public static StringCollection CreateTriggersWarningAlert(Vmomi.Alarm.AlarmExpression ae,
            AlarmMonitorFlags flags, bool warning, ref int index)
        {
            // Builds the choice list for the yellow threshold (warning true) or the red threshold,
            // and selects the current value. Returns null when neither Host nor VM is set, or when
            // neither Metric nor State is set.
            StringCollection stringCollection = null;
            if (Convert.ToBoolean(flags & AlarmMonitorFlags.Host))
            {
                if (Convert.ToBoolean(flags & AlarmMonitorFlags.Metric))
                {
                    // -1 marks a threshold that is not set.
                    int metricValue = -1;

                    if (warning)
                    {
                        if (((Vmomi.Alarm.MetricAlarmExpression) ae).Yellow != null)
                        {
                            metricValue = (int) ((Vmomi.Alarm.MetricAlarmExpression) ae).Yellow;
                        }
                    }
                    else if (((Vmomi.Alarm.MetricAlarmExpression) ae).Red != null)
                    {
                        metricValue = (int) ((Vmomi.Alarm.MetricAlarmExpression) ae).Red;
                    }

                    // Disk and network thresholds are free numbers, shown as a single entry that
                    // holds the value, or "" when it is unset.
                    if (Convert.ToBoolean(flags & AlarmMonitorFlags.Disk) ||
                        Convert.ToBoolean(flags & AlarmMonitorFlags.Network))
                    {
                        stringCollection = new StringCollection();
                        if (metricValue == -1)
                        {
                            stringCollection.Add("");
                        }
                        else
                        {
                            stringCollection.Add(metricValue.ToString());
                        }
                        index = 0;
                    }
                    else
                    {
                        // Other metrics are shown in percent. 7500 becomes 75, which is missing
                        // from the 10 to 100 list, so it is added with StringA.Insert and its
                        // index is read again. 9000 becomes 90 and is found directly. An unset -1
                        // becomes 0 under integer division, so "0" is inserted.
                        metricValue = metricValue/100;

                        string metricValueStr = metricValue.ToString();
                        stringCollection = CreatePercentageList();
                        index = stringCollection.IndexOf(metricValueStr);
                        if(index == -1)
                        {
                            StringA.Insert(stringCollection, metricValueStr, true);
                            index = stringCollection.IndexOf(metricValueStr);
                        }
                    }
                }
                else if (Convert.ToBoolean(flags & AlarmMonitorFlags.State))
                {
                    if (Convert.ToBoolean(flags & AlarmMonitorFlags.HardwareHealth))
                    {
                        stringCollection = new StringCollection();

                        string stateValue;
                        if (warning)
                        {
                            stateValue = ((Vmomi.Alarm.StateAlarmExpression) ae).Yellow;
                        }
                        else
                        {
                            stateValue = ((Vmomi.Alarm.StateAlarmExpression) ae).Red;
                        }

                        // Five entries, from None up to red. The stored string picks index 4 for
                        // red, 3 for yellow, 2 for green and 1 for unknown; anything else selects
                        // 0 (None).
                        stringCollection.Add(Resource.GetString("Common.Util.NoneAlarmStates"));
                        stringCollection.Add(Resource.GetString("Common.Util.UnknownHardwareHealth"));
                        stringCollection.Add(Resource.GetString("Common.Util.GreenHardwareHealth"));
                        stringCollection.Add(Resource.GetString("Common.Util.YellowHardwareHealth"));
                        stringCollection.Add(Resource.GetString("Common.Util.RedHardwareHealth"));

                        if (stateValue == "red")
                        {
                            index = 4;
                        }
                        else if (stateValue == "yellow")
                        {
                            index = 3;
                        }
                        else if (stateValue == "green")
                        {
                            index = 2;
                        }
                        else if (stateValue == "unknown")
                        {
                            index = 1;
                        }
                        else
                        {
                            index = 0;
                        }
                    }
                    else
                    {
                        stringCollection = new StringCollection();
                        stringCollection.Add(Resource.GetString("Common.Util.NoneAlarmStates"));

                        string stateValueStr;
                        if (warning)
                        {
                            stateValueStr = ((Vmomi.Alarm.StateAlarmExpression) ae).Yellow;
                        }
                        else
                        {
                            stateValueStr = ((Vmomi.Alarm.StateAlarmExpression) ae).Red;
                        }

                        foreach (string s in ServerEnumsList.mAlarmHostConnectionState.Values)
                        {
                            stringCollection.Add(s);
                        }

                        // The +1 accounts for the None entry placed at position 0 ahead of the
                        // server enum values; a null stored state selects None.
                        index = stateValueStr != null ? ServerEnumsList.mAlarmHostConnectionState.IndexOfKey(stateValueStr) + 1 : 0;
                    }
                }
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.VM))
            {
                if (Convert.ToBoolean(flags & AlarmMonitorFlags.Metric))
                {
                    int metricValue = -1;

                    if (warning)
                    {
                        if (((Vmomi.Alarm.MetricAlarmExpression) ae).Yellow != null)
                        {
                            metricValue = (int) ((Vmomi.Alarm.MetricAlarmExpression) ae).Yellow;
                        }
                    }
                    else if (((Vmomi.Alarm.MetricAlarmExpression) ae).Red != null)
                    {
                        metricValue = (int) ((Vmomi.Alarm.MetricAlarmExpression) ae).Red;
                    }

                    if (Convert.ToBoolean(flags & AlarmMonitorFlags.Disk) ||
                        Convert.ToBoolean(flags & AlarmMonitorFlags.Network))
                    {
                        stringCollection = new StringCollection();
                        if (metricValue == -1)
                        {
                            stringCollection.Add("");
                        }
                        else
                        {
                            stringCollection.Add(metricValue.ToString());
                        }
                        index = 0;
                    }
                    else
                    {
                        // Same percent handling as the host branch: 9000 is shown and selected as
                        // "90".
                        metricValue = metricValue/100;

                        string metricValueStr = metricValue.ToString();
                        stringCollection = CreatePercentageList();
                        index = stringCollection.IndexOf(metricValueStr);
                        if(index == -1)
                        {
                            StringA.Insert(stringCollection, metricValueStr, true);
                            index = stringCollection.IndexOf(metricValueStr);
                        }
                    }
                }
                else if (Convert.ToBoolean(flags & AlarmMonitorFlags.State))
                {
                    stringCollection = new StringCollection();
                    stringCollection.Add(Resource.GetString("Common.Util.NoneAlarmStates"));

                    string stateValueStr;
                    if (warning)
                    {
                        stateValueStr = ((Vmomi.Alarm.StateAlarmExpression) ae).Yellow;
                    }
                    else
                    {
                        stateValueStr = ((Vmomi.Alarm.StateAlarmExpression) ae).Red;
                    }

                    // Heartbeat offers None, no heartbeat and intermittent heartbeat. Red selects
                    // 1, yellow selects 2, and anything else selects 0.
                    if (Convert.ToBoolean(flags & AlarmMonitorFlags.Heartbeat))
                    {
                        stringCollection.Add(Resource.GetString("Common.Util.NoHeartbeat"));
                        stringCollection.Add(Resource.GetString("Common.Util.IntermittentHeartbeat"));
                        if (stateValueStr == "red")
                        {
                            index = 1;
                        }
                        else if (stateValueStr == "yellow")
                        {
                            index = 2;
                        }
                        else
                        {
                            index = 0;
                        }
                    }
                    else
                    {
                        foreach (string s in ServerEnumsList.mAlarmVMPowerState.Values)
                        {
                            stringCollection.Add(s);
                        }

                        // As for hosts, the +1 skips the leading None entry.
                        index = stateValueStr != null ? ServerEnumsList.mAlarmVMPowerState.IndexOfKey(stateValueStr) + 1 : 0;
                    }
                }
            }

            return stringCollection;
        }

        // create the list of alarm actions
        public static StringCollection CreateAlarmActionList(AlarmMonitorFlags flags, ref int index)
        {
            // The first three actions apply to every target. The four VM power actions are
            // appended only for VM alarms, so indices 3 to 6 exist only then. index follows the
            // first set action flag; with none set, it keeps the value passed in.
            StringCollection stringCollection = new StringCollection();

            stringCollection.Add(Resource.GetString("Common.Util.SendEmail"));
            stringCollection.Add(Resource.GetString("Common.Util.SendTrap"));
            stringCollection.Add(Resource.GetString("Common.Util.RunAScript"));

            if (Convert.ToBoolean(flags & AlarmMonitorFlags.VM))
            {
                stringCollection.Add(Resource.GetString("Common.Util.PowerOnAVM"));
                stringCollection.Add(Resource.GetString("Common.Util.PowerOffAVM"));
                stringCollection.Add(Resource.GetString("Common.Util.SuspendAVM"));
                stringCollection.Add(Resource.GetString("Common.Util.ResetAVM"));
            }

            if (Convert.ToBoolean(flags & AlarmMonitorFlags.Email))
            {
                index = 0;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.SNMPTrap))
            {
                index = 1;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.RunScript))
            {
                index = 2;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.PowerOn))
            {
                index = 3;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.PowerOff))
            {
                index = 4;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Suspend))
            {
                index = 5;
            }
            else if (Convert.ToBoolean(flags & AlarmMonitorFlags.Reset))
            {
                index = 6;
            }

            return stringCollection;
        }

        /// <summary>
        /// modify alarm monitor flags based on the specified flags to add and remove
        /// </summary>
        /// <param name="flagsRemove">Flags to remove.</param>
        /// <param name="flagsAdd">Flags to append</param>
        /// <param name="flags">Flags to modify.</param>
        /// <returns>Whether the flags has changed.</returns>
        public static bool ModifyAlarmMonitorFlags(AlarmMonitorFlags flagsRemove, AlarmMonitorFlags flagsAdd,
                                               ref AlarmMonitorFlags flags)
        {
            // Computes (flags & ~flagsRemove) | flagsAdd, because & binds tighter than |, so a
            // flag present in both masks ends up set. Example: flags Host|CPU with remove CPU and
            // add Memory gives Host|Memory and returns true. A change that alters nothing returns
            // false and leaves flags as they were.
            bool changed = false;

            AlarmMonitorFlags flagsModified = flags & ~flagsRemove | flagsAdd;
            if (flags != flagsModified)
            {
                flags = flagsModified;
                changed = true;
            }
            
            return changed;
        }

        /// <summary>
        /// Gets value from registry
        /// </summary>
        public static void GetValueFromReg(string name, char c, ref int val1, ref int val2)
        {
            // Both outputs are zeroed first, so a missing or malformed setting yields 0 for each.
            val1 = 0;
            val2 = 0;
            string s = string.Empty;
            // Reads a UI property string such as "800x600". With c set to 'x', val1 gets 800 from
            // the text before the first 'x' and val2 gets 600 from the text after the last 'x'. A
            // part that fails to parse stays 0.
            RegKey.GetUIProp(name, ref s);
            
            if (s != null && s.Length > 0)
            {
                string text = Helper.GetPrefixText(s, c);
                if (text.Length > 0)
                    val1 = Helper.ConvertToInt32(text, 0);

                text = Helper.GetPostfixText(s, c);
                if (text.Length > 0)
                    val2 = Helper.ConvertToInt32(text, 0);
            }
        }

        /// <summary>
        /// Find out text dimension in given control
        /// </summary>
        /// <param name="c"></param>
        /// <param name="text"></param>
        /// <param name="antiAliasedText"></param>
        /// <returns>returns size of computed text</returns>
        public static SizeF GetTextExtent(Control c, String text, bool antiAliasedText)
        {
            // Measures text in the control's font on a temporary Graphics that is disposed before
            // returning. Both sizes are rounded up to whole units, so 10.2 × 13.6 becomes 11 × 14.
            Graphics graphics = c.CreateGraphics();
            graphics.Flush(System.Drawing.Drawing2D.FlushIntention.Sync);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;

            if (antiAliasedText)
            {
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }

            PointF point = new PointF(0, 0);
            SizeF size = graphics.MeasureString(text, c.Font, point, format);

            size.Width = (float)(int)Math.Ceiling((double)size.Width);
            size.Height = (float)(int)Math.Ceiling((double)size.Height);

            graphics.Dispose();

            return size;
        }

        /// <summary>
        /// Find out text dimension for given graphics
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="text"></param>
        /// <param name="antiAliasedText"></param>
        /// <returns>returns size of computed text</returns>
        public static SizeF GetTextExtent(Graphics g, Font font, String text, bool antiAliasedText)
        {
            // Same measurement on a Graphics the caller owns. Asking for antialiasing sets
            // TextRenderingHint on that Graphics and leaves it set afterwards.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;

            if (antiAliasedText)
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }

            PointF point = new PointF(0, 0);
            SizeF size = g.MeasureString(text, font, point, format);

            size.Width = (float)(int)Math.Ceiling((double)size.Width);
            size.Height = (float)(int)Math.Ceiling((double)size.Height);

            return size;
        }

        /// <summary>
        /// Creates default font
        /// </summary>
        /// <param name="fs"></param>
        /// <returns>returns font name Tahoma size 8.25</returns>
        public static Font CreateDefaultFont(FontStyle fs)
        {
            // AddLabel and CreateLinkLabel take their default face and size from here.
            return new Font("Tahoma", 8.25f, fs);
        }

        /// <summary>
        /// Add label to control with center alignment, usually or headings.
        ///   a. LabelEx is not a label functionality
        ///         - it does not have AutoSize
        ///         - text does not show up if Dock == Fill
        ///   b. Label is not a label functionality
        ///         - on few windows flavors, it shows wrong font size for hyphen
        /// So we use LabelEx to get right size and then display label with LabelEx Size
        /// </summary>
        /// <param name="c"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="text"></param>
        /// <param name="fs"></param>
        /// <param name="useDefaultFont"></param>
        /// <returns>returns label</returns>
        public static LabelEx AddLabel(Control c, int x, int y, string text, FontStyle fs, bool useDefaultFont)
        {
            // The label is sized to its text by CalcSize, with no antialiasing and no extra
            // character, and then added to c.
            LabelEx label = new LabelEx();
            label.Text = text;

            if (useDefaultFont)
                label.Font = Helper.CreateDefaultFont(fs);
            else
                label.Font = new Font(label.Font, fs);

            label.AntiAliasedText = false;
            label.Location = new Point(x, y);

            Helper.CalcSize(label, false, false);

            c.Controls.Add(label);

            return label;
        }

        public static LabelEx AddLabel(Control c, int x, int y, string text, FontStyle fs, int width, bool useDefaultFont)
        {
            LabelEx label = new LabelEx();
            label.Text = text;

            if (useDefaultFont)
                label.Font = Helper.CreateDefaultFont(fs);
            else
                label.Font = new Font(label.Font, fs);

            label.AntiAliasedText = false;
            label.Location = new Point(x, y);

            // The height comes from measuring a single "A" in the label's font. The width is taken
            // from the caller, so the text itself is not measured.
            SizeF size = Helper.GetTextExtent(label, "A", false);
            label.Size = new Size(width, (int) size.Height);

            c.Controls.Add(label);

            return label;
        }

        public static PictureBox CreatePictureBox(Control c, int x, int y, string imageName)
        {
            PictureBox pictureBox = new PictureBox();

            pictureBox.Image = Resource.GetImage(imageName);
            pictureBox.Location = new Point(x, y);
            // AutoSize makes the box take the size of its image.
            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;

            c.Controls.Add(pictureBox);

            return pictureBox;
        }

        public static LinkLabel CreateLinkLabel(Control c, int x, int y, LinkLabelLinkClickedEventHandler eventHandler)
        {
            LinkLabel linkLabel = new LinkLabel();

            linkLabel.Location = new Point(x, y);
            // Keeps the link label's current style but switches to the default face and size; the
            // click handler is attached before the label is added to c.
            linkLabel.Font = Helper.CreateDefaultFont(linkLabel.Font.Style);
            linkLabel.LinkClicked += eventHandler;

            c.Controls.Add(linkLabel);

            return linkLabel;
        }

        /// <summary>
        /// Sets c.Size to its measured text. With extendText, one extra "A" is measured, which
        /// leaves about one character of spare width.
        /// </summary>
        public static void CalcSize(System.Windows.Forms.Control c, bool antiAliasedText, bool extendText)
        {
            SizeF size = Helper.GetTextExtent(c, c.Text + (extendText ? "A" : ""), antiAliasedText);
            c.Size = new Size((int)size.Width, (int)size.Height);
        }

        /// <summary>
        /// Sends WM_SETREDRAW to the window: a redraw value of 0 stops repainting until a later
        /// call passes a non-zero value.
        /// </summary>
        public static void SetRedraw(IntPtr hWnd, uint redraw)
        {
            WinUserCall.SendMessage(hWnd, WinUserCall.WM_SETREDRAW, redraw, 0);
        }

        /// <summary>
        /// Only '\n' is replaced, so "a\r\nb" with ' ' becomes "a\r b". A null string is left
        /// alone.
        /// </summary>
        public static void ReplaceNewLine(ref string s, char c)
        {
            if (s != null)
            {
                int index = s.IndexOf('\n');
                if (index != -1)
                {
                    s = s.Replace('\n', c);
                }
            }    
        }

        /// <summary>
        /// Treats s as a count of seconds after the fixed start time in local time and rewrites it
        /// as seconds after that same start in UTC. Unparsable text is treated like "0". Example on
        /// a machine at UTC+2: "3600" is one hour after the start locally, which is one hour before
        /// it in UTC, so s becomes "-3600". An empty string is left unchanged.
        /// </summary>
        public static void ConvertToUniversalTime(ref string s)
        {
            if(s.Length > 0)
            {
                DateTime startTime =  Convert.ToDateTime("1/1/1970");
                DateTime localTime = Convert.ToDateTime("1/1/1970");
                try
                {
                    localTime = startTime.AddSeconds(Convert.ToDouble(s));
                }
                catch
                {
                    localTime = startTime;
                }

                DateTime convertToUniversalTime = localTime.ToUniversalTime();
                long time = (long)convertToUniversalTime.Subtract(startTime).TotalSeconds;
                s = Convert.ToString(time);
            }
        }

        /// <summary>
        /// Returns defaultValue for null, empty, malformed or out-of-range text instead of
        /// throwing: "12" gives 12, and "12a" gives the default.
        /// </summary>
        public static int ConvertToInt32(string s, int defaultValue)
        {
            if (s != null && s.Length > 0)
            {
                try
                {
                    return Convert.ToInt32(s);
                }
                catch { }
            }

            return defaultValue;
        }

        /// <summary>
        /// Int64 counterpart of ConvertToInt32, with the same fallback rules.
        /// </summary>
        public static long ConvertToInt64(string s, long defaultValue)
        {
            if (s != null && s.Length > 0)
            {
                try
                {
                    return Convert.ToInt64(s);
                }
                catch { }
            }

            return defaultValue;
        }

        /// <summary>
        /// Converts bytes to megabytes by dividing by 1024 twice, and shows two decimals only when
        /// there is a fraction: 1048576 gives "1", and 1572864 gives "1.50". With showLabel, the
        /// number is placed into the MBFormat resource.
        /// </summary>
        public static string ByteToMByte(long val, bool showLabel)
        {
            float f = (float)val / 1024 /1024;

            int nDecDig;

            // Get integer part
            int nIntPart = (int)f;
            // Decimal places not show.
            if ((f - nIntPart) == 0)
            {
                nDecDig = 0;
            }
            else
            {
                nDecDig = 2;
            }

            if (showLabel)
                return String.Format(Resource.GetString("Common.Util.MBFormat"), f.ToString("F" + nDecDig));
            else
                return f.ToString("F" + nDecDig);
        }

        /// <summary>
        /// Truncates toward zero: 1572864 bytes gives 1, and anything under 1048576 gives 0.
        /// </summary>
        public static long BToMB(long val)
        {
            float f = (float)val / 1024 /1024;
            return (long)f;
        }

        /// <summary>
        /// Multiplies by 1024 twice. Inputs above roughly 8.8 × 10^12 MB exceed the range of long.
        /// </summary>
        public static long MBToB(long val)
        {
            return val * 1024 * 1024;
        }

        /// <summary>
        ///  get the resource pool type from ResourceAllocationInfo
        /// </summary>
        /// <param name="ra">ResourceAllocationInfo contaiing Resource pool type</param>
        /// <returns>Resource pool type</returns>
        public static string GetResourcePoolType(Vmomi.ResourceAllocationInfo ra)
        {
            // A null ExpandableReservation counts as fixed.
            if (ra.ExpandableReservation != null && (bool) ra.ExpandableReservation)
                return mExpandable;

            return mFixed;
        }

        /// <summary>
        ///  get resource pool type from string
        /// </summary>
        /// <param name="type">String</param>
        /// <returns></returns>
        public static bool GetResourcePoolType(string type)
        {
            // Compares against the localized label, so only text taken from
            // CreateResourcePoolTypeList maps back to true.
            if (type == mExpandable)
                return true;

            return false;
        }

        /// <summary>
        ///  validates if "True" return true
        /// </summary>
        /// <param name="text">String to validate</param>
        ///<returns>true if validated else false</returns>
        public static bool GetTrueFalse(string text)
        {
            // Exact, case-sensitive match with "True", the text that bool.ToString() produces;
            // "true" returns false.
            if (text == "True")
                return true;

            return false;
        }

        /// <summary>
        /// Initializing the info provided to the resource pool edit dialog and create dialog.
        /// </summary>
        public static void InitResPoolEditInfo(out ResPoolEditInfo rpei)
        {
            // ResPoolEditInfo is filled field by field through an out parameter, which C# allows
            // only for a struct whose fields are all assigned, so any field added to it must also
            // be set here. Both expandable flags start true, every range starts at 0, and the
            // share multipliers take the class defaults.
            rpei.mName = "";
            rpei.mCPUMinExpandable = true;
            rpei.mMemoryMinExpandable = true;
            rpei.mCpuResAlloc = null;
            rpei.mMemoryResAlloc = null;
            rpei.mRuntimeInfo = null;
            rpei.mMinCPURangeMin = 0;
            rpei.mMinCPURangeMax = 0;
            rpei.mMaxCPURangeMin = 0;
            rpei.mMaxCPURangeMax = 0;
            rpei.mMinMemoryRangeMin = 0;
            rpei.mMinMemoryRangeMax = 0;
            rpei.mMaxMemoryRangeMin = 0;
            rpei.mMaxMemoryRangeMax = 0;
            rpei.mCanEditName = true;
            rpei.mShareCpuMultiplier = Helper.CPU_SHARE_MULTIPLIER;
            rpei.mShareMemoryMultiplier = Helper.MEMORY_SHARE_MULTIPLIER;
        }


        /// <summary>
        /// Sets the info for editing/ creating respool. 
        /// </summary>
        /// <param name="rp"></param>
        /// <param name="rpParent"></param>
        /// <param name="summaryParent"></param>
        /// <param name="rpei"></param>
        /// <param name="forPool"></param>
        /// <param name="addMin"></param>
        public static void SetResPoolEditInfo(Vmomi.ResourcePool rp, Vmomi.ResourcePool rpParent,
            Vmomi.ResourcePool.Summary summaryParent, ref ResPoolEditInfo rpei, bool forPool, bool addMin)
        {
            // Fills the upper bounds of the reservation ranges from the parent's unreserved
            // capacity, and the maximum ranges from the root pool's limits; the lower bounds are
            // not touched. rp may be null when a pool is being created, in which case the root
            // pool is found through rpParent.
            VpxDebug.Assert(rpParent != null);

            Vmomi.ResourcePool rootResPool;
            if (rp != null)
                rootResPool =
                    (Vmomi.ResourcePool) Globals.Vmomi.Service.Inventory.GetRootResourcePool(rp);
            else
                rootResPool =
                    (Vmomi.ResourcePool) Globals.Vmomi.Service.Inventory.GetRootResourcePool(rpParent);

            VpxDebug.Assert(rootResPool != null);

            if (rootResPool != null)
            {
                // The summary calls go to the server, so they run under the wait cursor.
                Cursor.Current = Cursors.WaitCursor;
                Vmomi.ResourcePool.Summary rootPoolSummary = rootResPool.GetSummary();
                if (summaryParent == null)
                    summaryParent = rpParent.GetSummary();

                Cursor.Current = Cursors.Arrow;

                // With addMin, the current CPU reservation is added on top of the parent's
                // unreserved amount; unreserved 2000 plus a reservation of 500 gives an upper
                // bound of 2500.
                long adjCpuRes = 0;
                if ((rpei.mCpuResAlloc != null) && (rpei.mCpuResAlloc.Reservation != null))
                {
                    if (addMin)
                        adjCpuRes = (long) rpei.mCpuResAlloc.Reservation;
                }

                // forPool chooses the unreserved figure for child pools; otherwise the figure for
                // virtual machines is used.
                if (forPool)
                {
                    rpei.mMinCPURangeMax = summaryParent.Runtime.Cpu.UnreservedForPool + adjCpuRes;
                }
                else
                {
                    rpei.mMinCPURangeMax = summaryParent.Runtime.Cpu.UnreservedForVm + adjCpuRes;
                }

                // The maximum CPU range takes the root pool's limit only when one is set;
                // otherwise it keeps its earlier value.
                if (rootPoolSummary.Config.CpuAllocation.Limit != null)
                {
                    rpei.mMaxCPURangeMax = (long) rootPoolSummary.Config.CpuAllocation.Limit;
                }

                long adjMemoryRes = 0;
                if ((rpei.mMemoryResAlloc != null) && (rpei.mMemoryResAlloc.Reservation != null))
                {
                    if (addMin)
                        adjMemoryRes = (long) rpei.mMemoryResAlloc.Reservation;
                }

                if (forPool)
                {
                    // Memory unreserved figures arrive in bytes and are converted to MB before the
                    // reservation is added.
                    rpei.mMinMemoryRangeMax = BToMB(summaryParent.Runtime.Memory.UnreservedForPool) + adjMemoryRes;
                }
                else
                {
                    rpei.mMinMemoryRangeMax = BToMB(summaryParent.Runtime.Memory.UnreservedForVm) + adjMemoryRes;
                }

                if (rootPoolSummary.Config.MemoryAllocation.Limit != null)
                {
                    rpei.mMaxMemoryRangeMax = (long) rootPoolSummary.Config.MemoryAllocation.Limit;
                }
            }
        }


        /// <summary>
        /// Sets the info for editing/ creating respool. 
        /// </summary>
        /// <param name="rp"></param>
        /// <param name="rpParent"></param>
        /// <param name="summaryParent"></param>
        /// <param name="rpei"></param>
        /// <param name="forPool"></param>
        /// <param name="addMin"></param>
        public static void SetResPoolEditInfoLimits(Vmomi.ResourcePool rp, Vmomi.ResourcePool rpParent,
            Vmomi.ResourcePool.Summary summaryParent, ref ResPoolEditInfo rpei, bool forPool, bool addMin)
        {
            // Depending on whether the min is expandable or not the ranges are
            // are handled differently.
            //
            if (summaryParent == null)
            {
                // The parent summary is fetched only when the caller did not supply one.
                Cursor.Current = Cursors.WaitCursor;
                summaryParent = rpParent.GetSummary();
                Cursor.Current = Cursors.Arrow;
            }

            Vmomi.ResourcePool.Summary rpSummary;
            // The runtime info of an existing pool is fetched once and cached in rpei, so later
            // calls reuse it.
            if ((rp != null) && (rpei.mRuntimeInfo == null))
            {
                rpSummary = rp.GetSummary();
                rpei.mRuntimeInfo = rpSummary.Runtime;
            }

            long adjCpuRes = 0;
            long t;
            // Only an existing pool whose reservation is explicitly not expandable gets raised
            // lower bounds. New pools and expandable ones keep the lower bounds already stored in
            // rpei.
            if (rpei.mCpuResAlloc != null)
            {
                if (rpei.mCpuResAlloc.Reservation != null)
                {
                    if (addMin)
                        adjCpuRes = (long) rpei.mCpuResAlloc.Reservation;
                }

                if ((rp != null) &&
                    (rpei.mCpuResAlloc.ExpandableReservation != null) &&
                    !((bool) rpei.mCpuResAlloc.ExpandableReservation))
                {
                    // The CPU reservation can't lower than the one currently being used.
                    //
                    rpei.mMinCPURangeMin = rpei.mRuntimeInfo.Cpu.ReservationUsed;
                    rpei.mMaxCPURangeMin = rpei.mRuntimeInfo.Cpu.ReservationUsed;
                }
            }

            if (forPool)
            {
                // The minimum can't be more than what the parent can handle
                // without expanding.
                //
                if (summaryParent.Runtime.Cpu.UnreservedForPool != -1)
                {
                    // An UnreservedForPool of -1 leaves the earlier upper bound in place, and the
                    // reservation is still added to it below.
                    rpei.mMinCPURangeMax = summaryParent.Runtime.Cpu.UnreservedForPool;
                }

                // Example: unreserved 3000 plus an own reservation of 1000 under addMin gives an
                // upper bound of 4000.
                rpei.mMinCPURangeMax = rpei.mMinCPURangeMax + adjCpuRes;
            }
            else if (!addMin)
            {
                if ((rpei.mCpuResAlloc != null) && (rpei.mCpuResAlloc.Reservation != null))
                {
                    // Without addMin in the VM case, the bound is the larger of the parent's
                    // maximum usage and the current reservation, so an existing value always falls
                    // within range.
                    rpei.mMinCPURangeMax = Math.Max(summaryParent.Runtime.Cpu.MaxUsage,
                                                    (long) rpei.mCpuResAlloc.Reservation);
                }
                else
                {
                    rpei.mMinCPURangeMax = summaryParent.Runtime.Cpu.MaxUsage;
                }
            }
            else
            {
                // The minimum can't be more than what the parent can handle
                // without expanding.
                //
                if (summaryParent.Runtime.Cpu.UnreservedForVm != -1)
                {
                    rpei.mMinCPURangeMax = summaryParent.Runtime.Cpu.UnreservedForVm;
                }

                rpei.mMinCPURangeMax = rpei.mMinCPURangeMax + adjCpuRes;
            }

            // A limit that is set and is not -1 widens the maximum range to at least that limit.
            if ((rpei.mCpuResAlloc != null) && (rpei.mCpuResAlloc.Limit != null) && (rpei.mCpuResAlloc.Limit != -1))
            {
                rpei.mMaxCPURangeMax = Math.Max(summaryParent.Runtime.Cpu.MaxUsage, (long) rpei.mCpuResAlloc.Limit);
            }
            else
            {
                // As high as the min
                rpei.mMaxCPURangeMax = Math.Max(summaryParent.Runtime.Cpu.MaxUsage, rpei.mMinCPURangeMax);
            }
            // Memory
            //
            // Determine the max range based on reservation specified.
            // It can be at most what is specfied or what the parent can handle.
            //
            adjCpuRes = 0;
            // From here on, adjCpuRes holds the memory reservation, added under addMin just as for
            // CPU.
            if (rpei.mMemoryResAlloc != null)
            {
                if (rpei.mMemoryResAlloc.Reservation != null)
                {
                    if (addMin)
                        adjCpuRes = (long) rpei.mMemoryResAlloc.Reservation;
                }

                if ((rp != null) &&
                    (rpei.mMemoryResAlloc.ExpandableReservation != null) &&
                    !((bool) rpei.mMemoryResAlloc.ExpandableReservation))
                {
                    // The memory reservation can't lower than the one currently being used.
                    //
                    t = BToMB(rpei.mRuntimeInfo.Memory.ReservationUsed);
                    // Used reservation is converted from bytes to MB to match the units of the
                    // other memory ranges.
                    rpei.mMinMemoryRangeMin = t;
                    rpei.mMaxMemoryRangeMin = t;
                }
            }

            // t now holds the parent's maximum memory usage in MB for the bounds below.
            t = BToMB(summaryParent.Runtime.Memory.MaxUsage);

            if (forPool)
            {
                // The minimum can't be more than what the parent can handle
                // without expanding.
                //
                if (summaryParent.Runtime.Memory.UnreservedForPool != -1)
                {
                    rpei.mMinMemoryRangeMax = BToMB(summaryParent.Runtime.Memory.UnreservedForPool);
                }

                rpei.mMinMemoryRangeMax = rpei.mMinMemoryRangeMax + adjCpuRes;
            }
            else if (!addMin)
            {
                if ((rpei.mMemoryResAlloc != null) && (rpei.mMemoryResAlloc.Reservation != null))
                {
                    rpei.mMinMemoryRangeMax = Math.Max(t, (long) rpei.mMemoryResAlloc.Reservation);
                }
                else
                {
                    rpei.mMinMemoryRangeMax = t;
                }
            }
            else
            {
                // The minimum can't be more than what the parent can handle
                // without expanding.
                //
                if (summaryParent.Runtime.Memory.UnreservedForVm != -1)
                {
                    rpei.mMinMemoryRangeMax = BToMB(summaryParent.Runtime.Memory.UnreservedForVm);
                }

                rpei.mMinMemoryRangeMax = rpei.mMinMemoryRangeMax + adjCpuRes;
            }

            if ((rpei.mMemoryResAlloc != null) &&
                (rpei.mMemoryResAlloc.Limit != null) &&
                (rpei.mMemoryResAlloc.Limit != -1))
            {
                // A limit of -1 is treated as no limit and falls through to the else branch.
                rpei.mMaxMemoryRangeMax = Math.Max(t, (long) rpei.mMemoryResAlloc.Limit);
            }
            else
            {
                // Whoever is greater for the max since the min is set.
                rpei.mMaxMemoryRangeMax = Math.Max(t, rpei.mMinMemoryRangeMax);
            }
        }

        /// <summary>
        ///  Inits the limits on the reservation edit controls scheme. Different limits
        ///  are applied if the controls are used to edit either the memory or cpu with 
        ///  particular respect to whether they are able to expand or not.
        /// </summary>
        public static void SetCustomSharesLimits(bool isMemory, ResAlloc resAllocControl, Vmomi.ResourceAllocationInfo ra,
            bool isResPool)
        {
            // The lower bound for Custom Shares is zero, except for CPU shares
            // that are already non-zero.
            //
            resAllocControl.SharesValueLowerBound = new decimal(0);
            // ra.Shares is read without a null check, so any ra that is supplied must carry
            // Shares.
            if (!isMemory && (ra != null) && (ra.Shares.Shares != 0))
            {
                // For VM CPU.
                resAllocControl.SharesValueLowerBound = new decimal(1);
            }
            // Due to the fact that all memory values are represented in MB, the multiplier for Resource Pool
            // memory is different from the one used for VMs memory.  For that reason, the limit on
            // Resource Pool memory is greater than the one for VMs memory.
            if (isMemory)
            {
                if (isResPool)
                {
                    // Resource Pool Memory
                    resAllocControl.SharesValueUpperBound = new decimal(4000000);
                }
                else
                {
                    // VM Memory
                    resAllocControl.SharesValueUpperBound = new decimal(Helper.MaxCustomSharesLimit);
                }
            }
            else
            {
                // Non-Memory
                resAllocControl.SharesValueUpperBound = new decimal(Helper.MaxCustomSharesLimit);
            }

        }

        /// <summary>
        /// Share kinds accepted by GetShareValue. There, DISK only raises a debug assertion and
        /// keeps the base value.
        /// </summary>
        public enum ShareType
        {
            CPU,
            MEMORY,
            DISK
        }

        /// <summary>
        ///  get value of the specified share type based on specified shares level
        /// </summary>
        /// <param name="type">ShareType </param>
        /// <param name="level">shareInfo</param>
        /// <returns></returns>
        public static int GetShareValue(ShareType type, Vmomi.SharesInfo.Level level, int multiplier)
        {
            // Starts from 1000. CPU becomes 1000 × multiplier and memory becomes 10 × multiplier;
            // then low halves the value and high doubles it. Examples: CPU with multiplier 4 gives
            // 4000 normal, 2000 low and 8000 high; memory with 16384 gives 163840 normal and
            // 327680 high. Results above MaxCustomSharesLimit are capped.
            int shareValue = 1000;
            switch (type) {
                case ShareType.CPU:
                    shareValue *= multiplier;
                    break;
                case ShareType.MEMORY:
                    shareValue = 10 * multiplier;
                    break;
                case ShareType.DISK:
                    // DISK leaves the base value of 1000 unscaled by type.
                    VpxDebug.Assert(false, "ShareType.DISK is not implemented.");
                    break;
            }

            // normal leaves the value unchanged. custom only asserts, so it is returned at the
            // normal value.
            switch (level) {
                case Vmomi.SharesInfo.Level.low:
                    shareValue /= 2;
                    break;
                case Vmomi.SharesInfo.Level.high:
                    shareValue *= 2;
                    break;
                case Vmomi.SharesInfo.Level.custom:
                    // Added case so the "case is not handled" is not raised
                    VpxDebug.Assert(false, "SharesInfo.Level.Custom is not implemented.");
                    break;
            }

            // Large multipliers reach the cap: CPU high with multiplier 600 would be 1,200,000 and
            // is cut to 1,000,000.
            if (shareValue > MaxCustomSharesLimit)
            {
                shareValue = MaxCustomSharesLimit;
            }
            return shareValue;
        }

        /// <summary>
        /// The exception is recorded in the trace log and otherwise ignored; GetHostInfo sends
        /// failed license queries here.
        /// </summary>
        public static void ConsumeException(Exception e)
        {
            VirtualInfrastructure.Utils.Log.Trace("Consumed exception", e);
        }

        //Check if an alarm is supported by the client
        public static bool IsAlarmSupported(Vmomi.Alarm.AlarmSpec alarmSpec)
        {
            // The client edits an alarm only when its expression is an Or or And group of
            // exactly-typed metric or state expressions, and its action is absent or a group of
            // triggering actions. A lone expression not wrapped in Or or And is reported as
            // unsupported.
            Vmomi.Alarm.AlarmExpressionArray alarmExpressionList = null;
            if (alarmSpec.Expression is Vmomi.Alarm.OrAlarmExpression)
            {
                Vmomi.Alarm.OrAlarmExpression expressions = (Vmomi.Alarm.OrAlarmExpression) alarmSpec.Expression;
                alarmExpressionList = expressions.Expression;
            }
            else if (alarmSpec.Expression is Vmomi.Alarm.AndAlarmExpression)
            {
                Vmomi.Alarm.AndAlarmExpression expressions = (Vmomi.Alarm.AndAlarmExpression) alarmSpec.Expression;
                alarmExpressionList = expressions.Expression;
            }

            if (alarmExpressionList == null)
            {
                return false;
            }

            foreach (Vmomi.Alarm.AlarmExpression alarmExpression in alarmExpressionList)
            {
                // Exact type comparison, so subclasses of the two expression types are rejected.
                if (alarmExpression.GetType() != typeof (Vmomi.Alarm.MetricAlarmExpression) &&
                    alarmExpression.GetType() != typeof (Vmomi.Alarm.StateAlarmExpression))
                {
                    return false;
                }
            }

            // A null action is accepted; any other action must be a GroupAlarmAction whose members
            // are all AlarmTriggeringAction.
            if (alarmSpec.Action != null)
            {
                if (!(alarmSpec.Action is Vmomi.Alarm.GroupAlarmAction))
                {
                    return false;
                }

                Vmomi.Alarm.GroupAlarmAction alarmGroupAction = (Vmomi.Alarm.GroupAlarmAction) alarmSpec.Action;

                foreach (Vmomi.Alarm.AlarmAction alarmAction in alarmGroupAction.Action)
                {
                    if (!(alarmAction is Vmomi.Alarm.AlarmTriggeringAction))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        //Check if an alarm has an event expression
        public static bool HasEventAlarmExpression(Vmomi.Alarm.AlarmSpec alarmSpec)
        {
            // True when the expression is itself an event expression, or an Or or And group with a
            // direct member whose exact type is EventAlarmExpression. Nested groups are not
            // searched.
            Vmomi.Alarm.AlarmExpressionArray alarmExpressionList = null;
            if (alarmSpec.Expression is Vmomi.Alarm.EventAlarmExpression)
            {
                return true;
            }

            if (alarmSpec.Expression is Vmomi.Alarm.OrAlarmExpression)
            {
                Vmomi.Alarm.OrAlarmExpression expressions = (Vmomi.Alarm.OrAlarmExpression) alarmSpec.Expression;
                alarmExpressionList = expressions.Expression;
            }
            else if (alarmSpec.Expression is Vmomi.Alarm.AndAlarmExpression)
            {
                Vmomi.Alarm.AndAlarmExpression expressions = (Vmomi.Alarm.AndAlarmExpression) alarmSpec.Expression;
                alarmExpressionList = expressions.Expression;
            }

            if (alarmExpressionList == null)
            {
                return false;
            }

            foreach (Vmomi.Alarm.AlarmExpression alarmExpression in alarmExpressionList)
            {
                if (alarmExpression.GetType() == typeof (Vmomi.Alarm.EventAlarmExpression))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Shows the alarm edit dialog and creates or reconfigures the alarm when it is confirmed.
        /// </summary>
        /// <param name="mo">The selected managed object.</param>
        /// <param name="alarmSpec">The alarm specification consisting of expression, action and such.</param>
        /// <param name="definedIn">The alarm parent.</param>
        public static void EditAlarm(VirtualInfrastructure.ManagedObject mo, Vmomi.Alarm.AlarmSpec alarmSpec,
            Vmomi.ManagedEntity definedIn)
        {
            // Alarm counter ids are loaded on the first edit. If loading fails, an error is shown
            // and the dialog does not open.
            if (Globals.Vmomi.AlarmCounterInfoDictionary == null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Globals.Vmomi.CreateAlarmCounterIDs();
                }
                catch
                {
                    Dialogs.ShowError(Resource.GetString("Common.Util.AlarmCounterIDs"), Resource.GetString("Common.Util.Error"));
                    return;
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }
            }

            using (Alarm.AlarmEdit dialog = new VpxClient.Alarm.AlarmEdit(mo, alarmSpec, definedIn))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // A null alarmSpec means a new alarm is created on mo. Otherwise alarmSpec is
                    // cast to AlarmInfo, so an edit must pass the existing alarm's AlarmInfo,
                    // whose Alarm is then reconfigured with the dialog's spec.
                    if (alarmSpec == null)
                    {
                        UiCommands.Alarm.Create((Vmomi.ManagedEntity) mo, dialog.AlarmSpec);
                    }
                    else
                    {
                        UiCommands.Alarm.Reconfigure(((Vmomi.Alarm.AlarmInfo) alarmSpec).Alarm, dialog.AlarmSpec);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the alarm dialog when New Alarm (Ctrl+B) is used.
        /// </summary>
        /// <param name="selection">The objects currently selected in the tree.</param>
        public static void DoNewAlarm(ArrayList selection)
        {
            // Only the first selected object is used. An empty selection, or a first item that is
            // not a managed object, does nothing.
            if ((selection != null) && (selection.Count > 0))
            {
                VirtualInfrastructure.ManagedObject mo = selection[0] as VirtualInfrastructure.ManagedObject;
                if (mo != null)
                {
                    // For a standalone compute resource, create the alarm for its host.
                    //
                    if (mo is Vmomi.ComputeResource && mo is Vmomi.ClusterComputeResource == false) {
                        VmomiSupport.HostSystemNode node = Helper.GetHostSystemNode(mo);
                        // The host node under the compute resource supplies the host that becomes
                        // the alarm target.
                        mo = node.ManagedObject;
                    }
                    Helper.EditAlarm(mo, null, null);
                }
            }
        }

        /// <summary>
        /// Resource keys are built from the runtime type name, so a HostSystem uses
        /// "UICommand.HostSystem.RemoveWarning" and "UICommand.HostSystem.RemoveCaption". Only the
        /// datacenter warning is a format string, filled with the datacenter's name. Templates
        /// replace both strings with the template versions.
        /// </summary>
        public static void GetWarningCaption(VirtualInfrastructure.ManagedObject mo, ref string warning, ref string caption)
        {
            // object specific strings
            string captionName = string.Format("UICommand.{0}.RemoveWarning", mo.GetType().Name);
            warning = Resource.GetString(captionName);
            if (mo.GetType().Name == "Datacenter")
            {
                warning = String.Format(warning, Globals.Vmomi.Service.Inventory.GetName(mo));
            }

            captionName = String.Format("UICommand.{0}.RemoveCaption", mo.GetType().Name);
            caption = Resource.GetString(captionName);

            if (mo is Vmomi.VirtualMachine)
            {
                VmomiSupport.VirtualMachineNode vmNode =
                    Globals.Vmomi.Service.Inventory.GetNode(mo) as VmomiSupport.VirtualMachineNode;
                if (vmNode != null && vmNode.IsTemplate)
                {
                    warning = Resource.GetString("UICommand.Template.RemoveWarning");
                    caption = Resource.GetString("UICommand.Template.RemoveCaption");
                }
            }
        }

        /// <summary>
        /// Registers an open chart window for mo, creating the table and the per-object list on
        /// first use, so that RemovePerfCharts can close them all when mo is deleted. Errors are
        /// shown to the user instead of being thrown.
        /// </summary>
        public static void AddPerfChart(VirtualInfrastructure.ManagedObject mo, Performance.FormPerfCharts perfChart)
        {
            try
            {
                if (mPerfChartsHash == null)
                {
                    mPerfChartsHash = new Hashtable();
                }

                if (mPerfChartsHash[mo] != null)
                {
                    ArrayList perfCharts = (ArrayList) mPerfChartsHash[mo];
                    perfCharts.Add(perfChart);
                }
                else
                {
                    ArrayList perfCharts = new ArrayList();
                    perfCharts.Add(perfChart);
                    mPerfChartsHash[mo] = perfCharts;
                }
            }
            catch (Exception e)
            {
                Dialogs.ShowException(e);
            }
        }

        /// <summary>
        /// Disposes every chart registered for mo and then forgets mo. The loop takes element 0 and
        /// removes it before disposing, numCharts times, so the list empties from the front.
        /// </summary>
        public static void RemovePerfCharts(VirtualInfrastructure.ManagedObject mo)
        {
            if ((mPerfChartsHash != null) && (mPerfChartsHash[mo] != null))
            {
                ArrayList perfCharts = (ArrayList) mPerfChartsHash[mo];
                int numCharts = perfCharts.Count;
                for (int i = 0; i < numCharts; i++)
                {
                    Performance.FormPerfCharts chart = (Performance.FormPerfCharts) perfCharts[0];
                    perfCharts.RemoveAt(0);
                    chart.Dispose();
                }
                mPerfChartsHash.Remove(mo);
            }
        }

        /// <summary>
        /// Single-entity form: wraps obj in a one-item list.
        /// </summary>
        public static bool DestroyManagedEntity(Vmomi.ManagedEntity obj)
        {
            return Helper.DestroyManagedEntity(new ArrayList(1) {obj});
        }

        /// <summary>
        /// Deletes a selection of inventory entities after privilege checks, state checks and one
        /// confirmation. It returns true only when the user confirmed and the destroy calls were
        /// issued. Every item in list is cast to ManagedEntity.
        /// </summary>
        public static bool DestroyManagedEntity(ArrayList list)
        {
            if ((list != null) && (list.Count > 0))
            {
                ArrayList succeedList = new ArrayList();
                bool hasAll = true;
                // Entities the user may not remove are skipped. hasAll records that some were
                // dropped, which adds a note to the confirmation text.
                foreach (Vmomi.ManagedEntity entity in list)
                {
                    if (!HasRemoveEnabled(entity))
                    {
                        hasAll = false;
                        continue;
                    }
                    succeedList.Add(entity);
                }

                // If nothing remains, the no-privilege error is shown and nothing is deleted.
                if (succeedList.Count == 0)
                {
                    Dialogs.ShowError(Resource.GetString("Util.DestroyManagedEntity.AllListPrivilegesMissing"),
                        Resource.GetString("NoPrivilege"));
                    return false;
                }

                // The whole selection is checked before anything is destroyed. A single connected
                // cluster host outside maintenance mode, or a single powered-on VM, stops the
                // entire operation.
                foreach (Vmomi.ManagedEntity entity in succeedList)
                {
                    if (entity is Vmomi.HostSystem)
                    {
                        VmomiSupport.HostSystemNode hostNode = (VmomiSupport.HostSystemNode) Globals.Vmomi.Service.Inventory.GetNode((Vmomi.HostSystem) entity);
                        if (hostNode.ParentNode is VmomiSupport.ClusterNode)
                        {
                            if (hostNode.InMaintenanceMode == false) {
                                if (hostNode.ConnectionState == Vmomi.HostSystem.ConnectionState.connected) {
                                    Dialogs.ShowError(Resource.GetString("Common.Util.HostNotMaintainMode"),
                                                      Resource.GetString("Common.Util.Warning"));
                                    return false;
                                }
                            }
                        }
                    }

                    if (entity is Vmomi.VirtualMachine)
                    {
                        VmomiSupport.VirtualMachineNode vmNode =
                            (VmomiSupport.VirtualMachineNode) Globals.Vmomi.Service.Inventory.GetNode((Vmomi.VirtualMachine)entity);
                        if (vmNode.PowerState == Vmomi.VirtualMachine.PowerState.poweredOn)
                        {
                            Dialogs.ShowError(Resource.GetString("Common.Util.VmNotPoweredOff"),
                                              Resource.GetString("Common.Util.Warning"));
                            return false;
                        }
                    }
                }

                try
                {
                    string str_warning = "";
                    string str_caption = "";

                    // The warning text and caption come from the first item of the original list,
                    // even if that item was filtered out above.
                    GetWarningCaption((VirtualInfrastructure.ManagedObject)list[0], ref str_warning, ref str_caption);
                    if (!hasAll)
                    {
                        string hasAllString = Resource.GetString("Util.DestroyManagedEntity.SomeListPrivilegeMissing");
                        str_warning += hasAllString;
                    }

                    // Button2 makes No the default answer.
                    DialogResult dialogResult = Dialogs.ShowWarning(str_warning, str_caption, 
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);

                    if (dialogResult == DialogResult.Yes)
                    {
                        foreach (Vmomi.ManagedEntity entity in succeedList)
                        {
                            if (entity is Vmomi.ResourcePool || entity is Vmomi.ComputeResource)
                            {
                                // Open performance charts of pools and compute resources are
                                // closed before those objects are destroyed.
                                RemovePerfCharts(entity);
                            }
                            // A connected cluster host outside maintenance mode is skipped here as
                            // well, judged by its parent object.
                            if (entity is Vmomi.HostSystem && entity.GetParent() is Vmomi.ClusterComputeResource)
                            {
                                VmomiSupport.HostSystemNode hostNode = (VmomiSupport.HostSystemNode) Globals.Vmomi.Service.Inventory.GetNode((Vmomi.HostSystem) entity);
                                if (hostNode.InMaintenanceMode == false && 
                                    hostNode.ConnectionState == Vmomi.HostSystem.ConnectionState.connected)
                                    continue;
                            }
                           
                            // Destroy hands the resulting server task to UiCommands.OnTaskCreated.
                            entity.Destroy(UiCommands.OnTaskCreated);
                        }

                        return true;
                    }
                }
                catch (Exception e)
                {
                    // Any exception during the prompt or the destroy loop is shown, and the method
                    // returns false.
                    Dialogs.ShowException(e);
                }
            }
            return false;
        }

        public static bool DestroyDatastore(Vmomi.Datastore obj)
        {
            return DestroyDatastore(new ArrayList(1) { obj });
        }

        /// <summary>
        /// Deletes datastores. Privilege is checked on each datastore's parent node in the
        /// inventory, datastores still mounted by hosts or used by VMs are dropped, and the rest
        /// are destroyed after confirmation.
        /// </summary>
        public static bool DestroyDatastore(ArrayList list)
        {
            if ((list != null) && (list.Count > 0))
            {
                ArrayList succeedList = new ArrayList();
                bool hasAll = true;
                foreach (Vmomi.Datastore datastore in list)
                {
                    // The parent node's managed object is cast to ManagedEntity for the privilege
                    // check.
                    Vmomi.ManagedEntity rootFolder = (Vmomi.ManagedEntity)Globals.Vmomi.Service.Inventory.GetNode(datastore).ParentNode.ManagedObject;
                    if (!CheckPrivilegeOnEntity(rootFolder, VmomiSupport.PrivilegeIds.Datastore.Delete))
                    {
                        hasAll = false;
                        continue;
                    }
                    succeedList.Add(datastore);
                }

                if (succeedList.Count == 0)
                {
                    Dialogs.ShowError(Resource.GetString("Util.DestroyManagedEntity.AllListPrivilegesMissing"),
                        Resource.GetString("NoPrivilege"));
                    return false;
                }

                // drop the datastores still in use by hosts or virtual machines
                Boolean reverPrompt = false;

                // Walks backwards, so removing an item from succeedList does not skip the next
                // one.
                for (int i = succeedList.Count - 1; i >= 0; i--)
                {
                    Vmomi.Datastore datastore = (Vmomi.Datastore) succeedList[i];
                    Vmomi.Datastore.HostMountArray hosts = datastore.GetHost();
                    Vmomi.VirtualMachineArray vms = datastore.GetVm();
                    if ((hosts != null && hosts.Count > 0) ||
                        (vms != null && vms.Count > 0))
                    {
                        succeedList.Remove(datastore);
                        reverPrompt = true;
                    }
                }

                if (reverPrompt)
                {
                    // When a single datastore was requested and it is in use, the user only gets a
                    // notice. When several were requested, the user may continue with the rest,
                    // with No as the default answer.
                    if (list.Count == 1)
                    {
                        Dialogs.ShowWarning(Resource.GetString("Common.Util.DatastoresCannotDelSingle"),
                                                 Resource.GetString("Common.Util.Warning"), MessageBoxButtons.OK,
                                                 MessageBoxDefaultButton.Button1);
                        return false;
                    }

                    DialogResult dialogResult = Dialogs.ShowWarning(Resource.GetString("Common.Util.DatastoresCannotDel"),
                                                        Resource.GetString("Common.Util.Warning"), MessageBoxButtons.YesNo,
                                                        MessageBoxDefaultButton.Button2);

                    if (dialogResult == DialogResult.No)
                    {
                        return false;
                    }
                }

                try
                {
                    string str_warning = "";
                    string str_caption = "";

                    GetWarningCaption((VirtualInfrastructure.ManagedObject)list[0], ref str_warning, ref str_caption);
                    if (!hasAll)
                    {
                        string hasAllString = Resource.GetString("Util.DestroyManagedEntity.SomeListPrivilegeMissing");
                        str_warning += hasAllString;
                    }
                    // Button1 makes Yes the default here, unlike the prompt in
                    // DestroyManagedEntity.
                    DialogResult dialogResult = Dialogs.ShowWarning(str_warning, str_caption,
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);

                    if (dialogResult == DialogResult.Yes)
                    {
                        foreach (Vmomi.Datastore remove in succeedList)
                        {
                            remove.Destroy();
                        }

                        return true;
                    }
                }
                catch (Exception e)
                {
                    Dialogs.ShowException(e);
                }
            }
            return false;
        }

        public static bool DestroyNetwork(Vmomi.Network obj)
        {
            return DestroyNetwork(new ArrayList(1) { obj });
        }

        /// <summary>
        /// Deletes networks much as DestroyDatastore deletes datastores, but handles networks in
        /// use differently. If every permitted network is in use, a message ends the call. If the
        /// user agrees to continue without the ones in use, no second confirmation is shown.
        /// </summary>
        public static bool DestroyNetwork(ArrayList list)
        {
            if ((list != null) && (list.Count > 0))
            {
                ArrayList succeedList = new ArrayList();
                bool hasAll = true;
                foreach (Vmomi.Network network in list)
                {
                    Vmomi.ManagedEntity rootFolder = (Vmomi.ManagedEntity)Globals.Vmomi.Service.Inventory.GetNode(network).ParentNode.ManagedObject;
                    if (!CheckPrivilegeOnEntity(rootFolder, VmomiSupport.PrivilegeIds.Network.Delete))
                    {
                        hasAll = false;
                        continue;
                    }

                    succeedList.Add(network);
                }

                if (succeedList.Count == 0)
                {
                    Dialogs.ShowError(Resource.GetString("Util.DestroyManagedEntity.AllListPrivilegesMissing"),
                        Resource.GetString("NoPrivilege"));
                    return false;
                }

                // drop the networks still in use by hosts or virtual machines
                Boolean reverPrompt = false;

                for (int i = succeedList.Count - 1; i >= 0; i--)
                {
                    Vmomi.Network network = (Vmomi.Network) succeedList[i];
                    Vmomi.HostSystemArray hosts = network.GetHost();
                    Vmomi.VirtualMachineArray vms = network.GetVm();
                    if ((hosts != null && hosts.Count > 0) ||
                        (vms != null && vms.Count > 0))
                    {
                        succeedList.Remove(network);
                        reverPrompt = true;
                    }
                }

                if (reverPrompt)
                {
                    // Every network that passed the privilege check is in use, so nothing is left
                    // to delete.
                    if (succeedList.Count == 0)
                    {
                        Dialogs.ShowMessage(Resource.GetString("Common.Util.NetworksCannotDelAll"),
                                                 Resource.GetString("Common.Util.Warning"));
                        return false;
                    }

                    DialogResult dialogResult = Dialogs.ShowWarning(Resource.GetString("Common.Util.NetworksCannotDel"),
                                                        Resource.GetString("Common.Util.Warning"), MessageBoxButtons.YesNo,
                                                        MessageBoxDefaultButton.Button2);

                    if (dialogResult == DialogResult.No)
                    {
                        return false;
                    }
                }
                else
                {
                    string str_warning = "";
                    string str_caption = "";

                    GetWarningCaption((VirtualInfrastructure.ManagedObject)list[0], ref str_warning, ref str_caption);
                    if (!hasAll)
                    {
                        string hasAllString = Resource.GetString("Util.DestroyManagedEntity.SomeListPrivilegeMissing");
                        str_warning += hasAllString;
                    }

                    DialogResult dialogResult = Dialogs.ShowWarning(str_warning, str_caption,
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);

                    if (dialogResult == DialogResult.No)
                    {
                        return false;
                    }
                }

                try
                {
                    // Destroy calls run in order. An exception stops the loop, is shown, and makes
                    // the method return false, and the Destroy calls already made stay made.
                    foreach (Vmomi.Network remove in succeedList)
                    {
                        remove.Destroy();
                    }

                    return true;
                }
                catch (Exception e)
                {
                    Dialogs.ShowException(e);
                }
            }

            return false;
        }

        /// <summary>
        /// Removes alarms from the caller's list in place when they are not defined on definedIn; a
        /// null definedIn removes them all. The permitted rest are then deleted after confirmation.
        /// An empty result returns false with no message.
        /// </summary>
        public static bool DestroyAlarm(ArrayList list, Vmomi.ManagedEntity definedIn)
        {
            if ((list != null) && (list.Count > 0))
            {
                try
                {
                    // Walks backwards, so RemoveAt does not shift items that have not been visited
                    // yet.
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        Vmomi.Alarm.AlarmInfo ai = (Vmomi.Alarm.AlarmInfo)list[i];

                        if (ai.Entity == null || definedIn == null ||
                            ai.Entity.Suid != definedIn.Suid)
                        {
                            list.RemoveAt(i);
                        }
                    }

                    if (list.Count == 0)
                    {
                        return false;
                    }

                    ArrayList succeedList = new ArrayList();
                    bool hasAll = true;
                    foreach (Vmomi.Alarm.AlarmInfo alarm in list)
                    {
                        if (!CheckPrivilegeOnEntity(alarm.Entity, VmomiSupport.PrivilegeIds.Alarm.Delete))
                        {
                            hasAll = false;
                            continue;
                        }
                        succeedList.Add(alarm);
                    }

                    if (succeedList.Count == 0)
                    {
                        Dialogs.ShowError(Resource.GetString("Util.DestroyManagedEntity.AllListPrivilegesMissing"),
                            Resource.GetString("NoPrivilege"));
                        return false;
                    }

                    string warning = Resource.GetString("vpxClient.AlarmListBase.RemoveSelectedAlarm");
                    if (!hasAll)
                    {
                        string hasAllString = Resource.GetString("Util.DestroyManagedEntity.SomeListPrivilegeMissing");
                        warning += hasAllString;
                    }

                    // Button1 makes Yes the default answer for alarm removal.
                    DialogResult dialogResult = Dialogs.ShowWarning(
                            warning, 
                            Resource.GetString("vpxClient.AlarmListBase.RemoveAlarm"), 
                            MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button1);

                    if (dialogResult == DialogResult.Yes)
                    {
                        foreach (Vmomi.Alarm.AlarmInfo alarm in succeedList)
                        {
                            alarm.Alarm.Remove();
                        }
                        return true;
                    }
                }   
                catch (Exception e)
                {
                    Dialogs.ShowException(e);
                }
            }

            return false;
        }

        /// <summary>
        /// Running scheduled tasks are removed from the caller's list in place. The permitted rest
        /// are then deleted after a confirmation whose default answer is No.
        /// </summary>
        public static bool DestroyScheduledTask(ArrayList list)
        {
            if ((list != null) && (list.Count > 0))
            {
                try
                {
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        Vmomi.Scheduler.ScheduledTaskInfo task = (Vmomi.Scheduler.ScheduledTaskInfo)list[i];
                        if (task.State == Vmomi.TaskInfo.State.running)
                        {
                            list.RemoveAt(i);
                        }
                    }

                    if (list.Count == 0)
                    {
                        return false;
                    }

                    ArrayList succeedList = new ArrayList();
                    bool hasAll = true;
                    foreach (Vmomi.Scheduler.ScheduledTaskInfo task in list)
                    {
                        if (!CheckPrivilegeOnEntity(task.Entity, VmomiSupport.PrivilegeIds.ScheduledTask.Delete))
                        {
                            hasAll = false;
                            continue;
                        }
                        succeedList.Add(task);
                    }

                    if (succeedList.Count == 0)
                    {
                        Dialogs.ShowError(Resource.GetString("Util.DestroyManagedEntity.AllListPrivilegesMissing"),
                            Resource.GetString("NoPrivilege"));
                        return false;
                    }
                    string warning = Resource.GetString("UICommand.TaskScheduler.RemoveWarning");
                    if (!hasAll)
                    {
                        string hasAllString = Resource.GetString("Util.DestroyManagedEntity.SomeListPrivilegeMissing");
                        warning += hasAllString;
                    }
                    DialogResult dialogResult = Dialogs.ShowWarning(
                            warning, 
                            Resource.GetString("vpxClient.TaskList.RemoveScheduledTask"),
                            MessageBoxButtons.YesNo, 
                            MessageBoxDefaultButton.Button2);

                    if (dialogResult == DialogResult.Yes)
                    {
                        foreach (Vmomi.Scheduler.ScheduledTaskInfo task in succeedList)
                        {
                            task.ScheduledTask.Remove();
                        }

                        return true;
                    }
                }
                catch (Exception e)
                {
                    Dialogs.ShowException(e);
                }
            }

            return false;
        }


        /// <summary>
        /// Worker to create new vm basedon selecion object - MOB from toolbar.
        /// 
        /// File-> New -> VM will default the folder based on the type of the selected item.
        /// </summary>
        /// <param name="mo"></param>
        public static void DoNewVM(VirtualInfrastructure.ManagedObject mo)
        {
            // A folder is passed on as the default location only when it holds virtual machines.
            // Hosts, compute resources and pools are passed directly, and anything else opens the
            // wizard with null.
            if (mo is Vmomi.HostSystem || mo is Vmomi.ComputeResource || mo is Vmomi.ResourcePool ||
                mo is Vmomi.Folder)
            {
                if (mo is Vmomi.Folder)
                {
                    VmomiSupport.FolderNode node = (VmomiSupport.FolderNode)Globals.Vmomi.Service.Inventory.GetNode(mo);
                    if (node.FolderType != typeof (Vmomi.VirtualMachine))
                    {
                        UiCommands.VirtualMachine.NewVM(null);
                    }
                    else
                    {
                        UiCommands.VirtualMachine.NewVM((Vmomi.ManagedEntity) mo);
                    }
                }
                else
                {
                    UiCommands.VirtualMachine.NewVM((Vmomi.ManagedEntity) mo);
                }
            }
            else
            {
                UiCommands.VirtualMachine.NewVM(null);
            }
        }

        /// <summary>
        /// Test if obj is equal to the root node.
        /// </summary>
        /// <param name="mo">a MO object</param>
        /// <returns>True if obj is the root node, else false.</returns>
        public static bool IsRootNode(VirtualInfrastructure.ManagedObject mo)
        {
            // Reference comparison with the inventory root's managed object.
            return mo == Globals.Vmomi.Service.Inventory.Root.ManagedObject;
        }

        /// <summary>
        /// Test if obj is equal to the root resourcePool.
        /// </summary>
        /// <param name="mo">a MO object</param>
        /// <returns>True if obj is the root resource pool, else false.</returns>
        public static bool IsRootResourcePool(VirtualInfrastructure.ManagedObject mo)
        {
            // Asks the inventory for the root pool above mo and compares it with mo by reference.
            if (mo is Vmomi.ResourcePool)
            {
                Vmomi.ResourcePool rootResPool =
                    (Vmomi.ResourcePool) Globals.Vmomi.Service.Inventory.GetRootResourcePool(
                                             (Vmomi.ResourcePool) mo);

                return rootResPool == mo;
            }

            return false;
        }

        /// <summary>
        /// Format date. Converts uint value to displayable date.
        /// </summary>
        /// <param name="s">Return value. converted date is put into this param</param>
        public static void FormatDate(ref string s)
        {
            // Converts seconds after the fixed start time to short date and time text, with no
            // time-zone adjustment. "-1" and "" become "". Non-numeric text throws from
            // Convert.ToInt32.
            if (s != "")
            {
                int timevalue = Convert.ToInt32(s);

                if (timevalue != -1)
                {
                    DateTime convertDateTimeStart = new DateTime(1970, 1, 1);
                    convertDateTimeStart = convertDateTimeStart.AddSeconds(timevalue);
                    s = convertDateTimeStart.ToShortDateString() + " " + convertDateTimeStart.ToShortTimeString();
                }
                else
                {
                    s = "";
                }
            }
            else
            {
                s = "";
            }
        }

        // If the entity is masked, report the enclosing parent instead.
        //
        public static VirtualInfrastructure.ManagedObject NonMaskedAncestorOf(VirtualInfrastructure.ManagedObject entity)
        {
            // When NavView.IsMasked reports entity as masked under its parent, the parent is
            // returned instead.
            VmomiSupport.InventoryData inv = Globals.Vmomi.Service.Inventory;
            VirtualInfrastructure.ManagedObject cur = inv.GetParent(entity);

            if (NavView.IsMasked(entity, cur))
                return cur;
            else
                return entity;
        }

        public static object ContainedHostIfNonClusterCompRes(object obj)
        {
            // A standalone compute resource is replaced by its host from HostFor; clusters and all
            // other objects pass through unchanged.
            if (obj is Vmomi.ComputeResource && (obj is Vmomi.ClusterComputeResource) == false) {
                obj = (Vmomi.HostSystem) Globals.Vmomi.Service.Inventory.HostFor[(Vmomi.ComputeResource) obj];
            }

            return obj;
        }

        public static VirtualInfrastructure.ManagedObject ContainedHostIfNonClusterCompRes(VirtualInfrastructure.ManagedObject obj)
        {
            // ManagedObject-typed form of the overload above.
            if (obj is Vmomi.ComputeResource && (obj is Vmomi.ClusterComputeResource) == false) {
                obj = Globals.Vmomi.Service.Inventory.HostFor[(Vmomi.ComputeResource) obj];
            }

            return obj;
        }

        /// <summary>
        /// Given a host that is not part of a cluster, return its containing compute resource;
        /// otherwise return the object unchanged.
        /// </summary>
        /// <param name="obj">Usually a managed object, but will process the non-managed object. </param>
        /// <returns></returns>
        public static VirtualInfrastructure.ManagedObject ContainingCompResIfStandaloneHost(VirtualInfrastructure.ManagedObject obj)
        {
            // For a lone host (not in a cluster), return its compute resource.

            if (obj is Vmomi.HostSystem) {
                // A host whose compute resource is not a cluster is replaced by that compute
                // resource.
                Vmomi.ComputeResource cr = Globals.Vmomi.Service.Inventory.ComputeResourceFor[(Vmomi.HostSystem) obj];
                if ((cr is Vmomi.ClusterComputeResource) == false) {
                    obj = cr;
                }
            }

            return obj;
        }

        public static bool IsHostSystem(object obj)
        {
            // Counts hosts and standalone compute resources as hosts; clusters do not count.
            if (obj is Vmomi.HostSystem || (obj is Vmomi.ComputeResource && (obj is Vmomi.ClusterComputeResource) == false))
                return true;
            else
                return false;
        }

        public static Vmomi.ClusterComputeResource GetClusterFor(Vmomi.HostSystem host)
        {
            // Returns the host's cluster, or null for a null host or a standalone one.
            if (host == null) return null;

            Vmomi.ComputeResource cr = Globals.Vmomi.Service.Inventory.ComputeResourceFor[host];
            if (cr is Vmomi.ClusterComputeResource)
                return (Vmomi.ClusterComputeResource)cr;

            return null;
        }

        public static Vmomi.ClusterComputeResource GetClusterFor(Vmomi.VirtualMachine vm)
        {
            // Looks up the VM's host and then its cluster; if HostFor gives null, the overload
            // returns null.
            Vmomi.HostSystem host = Globals.Vmomi.Service.Inventory.HostFor[vm];

            return GetClusterFor(host);
        }

        public static ContextMenuEx GetInventoryMenuEntries()
        {
            // Builds the inventory view menu: four tree styles with Ctrl+Shift shortcuts, with the
            // current style checked, followed by show-VMs and show-templates toggles for the
            // styles that support them. Each item's Tag is an InventoryMenuIndex that
            // InventoryMenuOnClick switches on.
            NavView nav = Globals.TheNavView;

            ContextMenuEx menu = new ContextMenuEx();

            Bitmap imagelist = (Bitmap) Resource.GetImage("misc/menuimagelist");

            menu.SetImageList(imagelist, 10, Color.Red);
            EventHandler customClick = new EventHandler(InventoryMenuOnClick);
            MenuItemEx mItem;
            NavView.TreeStyles treeStyle = nav.TreeStyle;

            mItem = new MenuItemEx(
                Resource.GetString("Common.Util.HostClust"),
                customClick);
            mItem.Shortcut = Shortcut.CtrlShiftH;
            mItem.ShortcutText = Resource.GetString("Common.Util.CtrlShiftH");
            mItem.ShowShortcut = true;
            mItem.Tag = InventoryMenuIndex.IMI_HOSTS;
            if (treeStyle == NavView.TreeStyles.HostClust)
            {
                mItem.Checked = true;
            }
            menu.MenuItems.Add(mItem);
            mItem = new MenuItemEx(
                Resource.GetString("Common.Util.VMTemplates"),
                customClick);
            mItem.Shortcut = Shortcut.CtrlShiftV;
            mItem.ShortcutText = Resource.GetString("Common.Util.CtrlShiftV");
            mItem.ShowShortcut = true;
            mItem.Tag = InventoryMenuIndex.IMI_VMS;
            if (treeStyle == NavView.TreeStyles.VMs)
            {
                mItem.Checked = true;
            }
            menu.MenuItems.Add(mItem);
            mItem = new MenuItemEx(
                Resource.GetString("Common.Util.Networks"),
                customClick);
            mItem.Shortcut = Shortcut.CtrlShiftN;
            mItem.ShortcutText = Resource.GetString("Common.Util.CtrlShiftN");
            mItem.ShowShortcut = true;
            mItem.Tag = InventoryMenuIndex.IMI_NETWORKS;
            if (treeStyle == NavView.TreeStyles.Networks)
            {
                mItem.Checked = true;
            }
            menu.MenuItems.Add(mItem);
            mItem = new MenuItemEx(
                Resource.GetString("Common.Util.Datastores"),
                customClick);
            mItem.Shortcut = Shortcut.CtrlShiftD;
            mItem.ShortcutText = Resource.GetString("Common.Util.CtrlShiftD");
            mItem.ShowShortcut = true;
            mItem.Tag = InventoryMenuIndex.IMI_DATASTORES;
            if (treeStyle == NavView.TreeStyles.Datastores)
            {
                mItem.Checked = true;
            }
            menu.MenuItems.Add(mItem);

            // The VM visibility toggle applies only to the host/cluster tree and the VM tree; the
            // template toggle applies only to the VM tree.
            if (treeStyle == NavView.TreeStyles.HostClust ||
                treeStyle == NavView.TreeStyles.VMs)
            {
                menu.AddSeparator();

                mItem = new MenuItemEx(
                    Resource.GetString("vpxClient.Inventory.ShowVirtualMachines"),
                    customClick);
                mItem.Tag = InventoryMenuIndex.IMI_SHOWVMS;
                mItem.Checked = nav.ShowingType(Inventory.Types.VirtualMachine);
                menu.MenuItems.Add(mItem);
            }

            if (treeStyle == NavView.TreeStyles.VMs)
            {
                mItem = new MenuItemEx(
                    Resource.GetString("vpxClient.Inventory.ShowTemplates"),
                    customClick);

                mItem.Tag = InventoryMenuIndex.IMI_SHOWTEMPLATES;
                mItem.Checked = nav.ShowingType(Inventory.Types.Template);
                menu.MenuItems.Add(mItem);
            }
           
            // PostInit runs after every item has been added and configured.
            foreach (MenuItemEx mi in menu.MenuItems)
            {
                mi.PostInit();
            }

            return menu;
        }

        /// <summary>
        /// Event handler for on menu click (View from the application menu)
        /// </summary>
        public static void InventoryMenuOnClick(object sender, EventArgs e)
        {
            // The server view is made active first. Then the clicked item's Tag either selects a
            // tree style or flips the visibility of VMs or templates.
            NavView nav = Globals.TheNavView;
            ViewEx active = Globals.TheApp.GetActiveView();
            if (active.ViewID != ViewID.ServerView)
            {
                Globals.TheApp.SetActiveView(ViewID.ServerView);
            }

            MenuItemEx mItem = (MenuItemEx)sender;
            switch ((InventoryMenuIndex)mItem.Tag)
            {
                case InventoryMenuIndex.IMI_HOSTS:
                    nav.TreeStyle = NavView.TreeStyles.HostClust;
                    break;
                case InventoryMenuIndex.IMI_VMS:
                    nav.TreeStyle = NavView.TreeStyles.VMs;
                    break;
                case InventoryMenuIndex.IMI_NETWORKS:
                    nav.TreeStyle = NavView.TreeStyles.Networks;
                    break;
                case InventoryMenuIndex.IMI_DATASTORES:
                    nav.TreeStyle = NavView.TreeStyles.Datastores;
                    break;
                case InventoryMenuIndex.IMI_SHOWVMS:
                    nav.ShowType(Inventory.Types.VirtualMachine, !nav.ShowingType(Inventory.Types.VirtualMachine));
                    break;
                case InventoryMenuIndex.IMI_SHOWTEMPLATES:
                    nav.ShowType(Inventory.Types.Template, !nav.ShowingType(Inventory.Types.Template));
                    break;
                case InventoryMenuIndex.IMI_SEPARATOR:
                default:
                    break; // shouldn't happen
            }
        }

        /// <summary>
        /// Collects a PrivilegeId for each RequiresPrivilegeAttribute on the method. Returns null
        /// when the method or its info is null or when no such attribute exists, and never returns
        /// an empty list.
        /// </summary>
        public static ArrayList GetPrivilegeForMethod(VirtualInfrastructure.MethodName method)
        {
            if ((method != null) && (method.MethodInfo != null))
            {
                object[] attributes = method.MethodInfo.GetCustomAttributes(false);
                if ((attributes != null) && (attributes.Length > 0))
                {
                    ArrayList privIds = new ArrayList();

                    foreach (object attr in attributes)
                    {
                        if (attr is VirtualInfrastructure.RequiresPrivilegeAttribute)
                        {
                            privIds.Add(VmomiSupport.PrivilegeId.From(((VirtualInfrastructure.RequiresPrivilegeAttribute) attr).Name));
                        }
                    }

                    if (privIds.Count > 0)
                    {
                        return privIds;
                    }
                    
                    return null;
                }
                
                return null;
            }
            
            return null;
        }

        public static bool HasPrivilege(Vmomi.ManagedEntity entity, 
                                        VmomiSupport.MethodNameISet disabledMethods, 
                                        VirtualInfrastructure.MethodName method,
                                        ArrayList privIds)
        {
            // Requires that the method is not disabled and that at least one entry of privIds is
            // granted. A null or empty privIds counts as granted.
            return (CheckDisabledMethods(disabledMethods, method) && CheckPrivilegesOnEntity(entity, privIds));
        }

        public static bool HasPrivilege(Vmomi.ManagedEntity entity,
                                        VmomiSupport.MethodNameISet disabledMethods,
                                        VirtualInfrastructure.MethodName method,
                                        VmomiSupport.PrivilegeId privId)
        {
            // Single-privilege form: the privilege is checked first, then the disabled-method set.
            return (CheckPrivilegeOnEntity(entity, privId) && CheckDisabledMethods(disabledMethods, method));
        }

        public static bool CheckPrivilegesOnEntity(Vmomi.ManagedEntity entity, ArrayList privIds)
        {
            if ((privIds == null) || (privIds.Count == 0))
            {
                return true;
            }

            for (int i = 0; i < privIds.Count; i++)
            {
                // Entries that are not PrivilegeId are skipped, and the first granted privilege
                // returns true.
                VmomiSupport.PrivilegeId id = privIds[i] as VmomiSupport.PrivilegeId;

                if ((id != null) && CheckPrivilegeOnEntity(entity, id))
                {
                    return true;
                }
            }

            return false;
        }

        public static bool CheckPrivilegeOnEntity(Vmomi.ManagedEntity entity, VmomiSupport.PrivilegeId privId)
        {
            return
                Globals.Vmomi.Service.PermissionsManager.IsPrivilegeGrantedOnEntity(entity, privId);
        }

        public static bool CheckReadPrivilegeOnEntity(Vmomi.ManagedEntity entity, VmomiSupport.PrivilegeId privId)
        {
            // Passes when either the given privilege or System.Read is granted.
            if (Globals.Vmomi.Service.PermissionsManager.IsPrivilegeGrantedOnEntity(entity, privId))
            {
                return true;
            }
            else if (Globals.Vmomi.Service.PermissionsManager.IsPrivilegeGrantedOnEntity(entity,
                VmomiSupport.PrivilegeIds.System.Read))
            {
                return true;
            }

            return false;
        }

        public static bool CheckDisabledMethods(VmomiSupport.MethodNameISet disabledMethods, 
                                                VirtualInfrastructure.MethodName method)
        {
            // A null set or a null method means nothing is disabled.
            if ((disabledMethods != null) && (method != null) && disabledMethods.Contains(method))
            {
                return false;
            }

            return true;
        }

        public static void SetNoPrivilegeTooltip(ViewEx view, ButtonEx button)
        {
            // Appends " - " and the no-privilege text once. A tooltip that already ends with that
            // text is left alone, so repeated calls do not stack suffixes.
            if (button != null && button.Tooltip != null && 
                !button.Tooltip.EndsWith(Resource.GetString("NoPrivilege")))
            {
                button.Tooltip = button.Tooltip + " - " + Resource.GetString("NoPrivilege");
                view.SetButtonsTooltip(button);
            }
        }

        public static void RemoveNoPrivilegeTooltip(ViewEx view, ButtonEx button)
        {
            if (button != null && button.Tooltip != null)
            {
                // Cuts three characters before the suffix, which removes the " - " added above:
                // "Rename - " followed by the no-privilege text becomes "Rename".
                int lastindex = button.Tooltip.LastIndexOf(Resource.GetString("NoPrivilege"));
                if (lastindex != -1)
                {
                    view.SetButtonsTooltip(button, button.Tooltip.Substring(0, lastindex - 3));
                }
            }
        }

        /// <summary>
        /// Each entity type maps to its own rename privilege, and the Rename method must not be
        /// disabled. Hosts, standalone compute resources and the root folder can never be renamed.
        /// Folders ignore the disabled-method set.
        /// </summary>
        public static bool HasRenameEnabled(Vmomi.ManagedEntity entity)
        {
            VmomiSupport.PermissionsManager permissionsMgmt = Globals.Vmomi.Service.PermissionsManager;
            VmomiSupport.MethodNameISet disabledMethods = permissionsMgmt.MethodsDisabledOnEntity(entity);

            if (entity is Vmomi.VirtualMachine)
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Rename,
                                    VmomiSupport.PrivilegeIds.VirtualMachine.Config.Rename);
            }
            else if (IsHostSystem(entity))
            {
                return false;
            }
            else if (entity is Vmomi.ClusterComputeResource)
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Rename,
                                    VmomiSupport.PrivilegeIds.Host.Inventory.RenameCluster);
            }
            else if (entity is Vmomi.Datacenter)
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Rename,
                                    VmomiSupport.PrivilegeIds.Datacenter.Rename);
            }
            else if (entity is Vmomi.ResourcePool) 
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Rename,
                                    VmomiSupport.PrivilegeIds.Resource.RenamePool);
            }
            else if (entity is Vmomi.Folder)
            {
                if(IsRootNode(entity))
                {
                    return false;
                } 
                                
                return HasPrivilege(entity, null, null,
                                    VmomiSupport.PrivilegeIds.Folder.Rename);
            }

            return false;
        }

        /// <summary>
        /// Follows the rename pattern for removal. VMs use Unregister with inventory delete. Hosts
        /// and standalone compute resources are removable only outside single-host mode, and the
        /// root folder never is.
        /// </summary>
        public static bool HasRemoveEnabled(Vmomi.ManagedEntity entity)
        {
            VmomiSupport.PermissionsManager permissionsMgmt = Globals.Vmomi.Service.PermissionsManager;
            VmomiSupport.MethodNameISet disabledMethods = permissionsMgmt.MethodsDisabledOnEntity(entity);
            if (entity is Vmomi.VirtualMachine)
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Unregister,
                                    VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Delete);
            }
            else if (!Globals.Vmomi.Service.Inventory.IsSingleHost && IsHostSystem(entity))
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Destroy,
                                    VmomiSupport.PrivilegeIds.Host.Inventory.RemoveHostFromCluster);
                                   
            }
            else if (entity is Vmomi.ClusterComputeResource)
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Destroy,
                                    VmomiSupport.PrivilegeIds.Host.Inventory.DeleteCluster);
            }
            else if (entity is Vmomi.Datacenter)
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Destroy,
                                    VmomiSupport.PrivilegeIds.Datacenter.Delete);
            }
            else if (entity is Vmomi.ResourcePool)
            {
                return HasPrivilege(entity, disabledMethods, 
                                    VmomiSupport.MetaTypes.Vmomi.ManagedEntity.Destroy,
                                    VmomiSupport.PrivilegeIds.Resource.DeletePool);
            }
            else if (entity is Vmomi.Folder)
            {
                if(IsRootNode(entity)) return false;
                
                return HasPrivilege(entity, null, null,
                                    VmomiSupport.PrivilegeIds.Folder.Delete);
            }

            return false;
        }

        //
        // Gets the host node for a host or a standalone compute resource; null for a cluster
        //
        public static VmomiSupport.HostSystemNode GetHostSystemNode(VirtualInfrastructure.ManagedObject obj)
        {
            // Objects other than hosts and compute resources are cast to HostSystemNode, so
            // callers pass only those kinds. An object missing from the inventory gives null.
            VmomiSupport.InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(obj);

            if (node != null){
                VmomiSupport.HostSystemNode hostNode;
                if (node.ManagedObject is Vmomi.ClusterComputeResource) {
                    hostNode = null;
                } else if (node.ManagedObject is Vmomi.ComputeResource) {
                    hostNode = ((VmomiSupport.ComputeResourceNode) node).HostSystemNode;
                } else {
                    hostNode = (VmomiSupport.HostSystemNode) node;
                }

                return hostNode;
            }

            return null;
        }

        public static bool HostInMaintenanceMode(object obj)
        {
            // Expects a host or a standalone compute resource, because for a cluster
            // GetHostSystemNode returns null.
            return Helper.GetHostSystemNode((VirtualInfrastructure.ManagedObject)obj).InMaintenanceMode;
        }

        public static Vmomi.ManagedEntity GetRootResPool(VirtualInfrastructure.ManagedObject mo)
        {
            // A pool is returned as it is, not replaced by its root. Hosts and compute resources
            // map to their root pool through ResourcePoolFor, and anything else gives null.
            if (mo is Vmomi.ResourcePool)
                return (Vmomi.ResourcePool) mo;
            
            VmomiSupport.InventoryData inv = Globals.Vmomi.Service.Inventory;
            
            if (mo is Vmomi.HostSystem)
                return inv.ResourcePoolFor[(Vmomi.HostSystem) mo];
            else if (mo is Vmomi.ComputeResource)
                return inv.ResourcePoolFor[(Vmomi.ComputeResource) mo];
            
            return null;
        }

        public static bool CanRemoveAlarm(Vmomi.Alarm.AlarmInfo alarmInfo, VirtualInfrastructure.ManagedObject definedIn)
        {
            // Removal needs the alarm to be defined on definedIn, when one is given, and
            // Alarm.Delete on that entity. An alarm without an entity cannot be removed.
            if (alarmInfo.Entity != null)
            {
                if (definedIn != null && alarmInfo.Entity.Suid != definedIn.Suid)
                {
                    return false;
                }
                return CheckPrivilegeOnEntity(alarmInfo.Entity, VmomiSupport.PrivilegeIds.Alarm.Delete);
            }

            return false;
        }

        public static bool CanRenameAlarm(Vmomi.Alarm.AlarmInfo alarmInfo, VirtualInfrastructure.ManagedObject definedIn)
        {
            // Same rule as CanRemoveAlarm, but with Alarm.Edit.
            if (alarmInfo.Entity != null) 
            {
                if (definedIn != null && alarmInfo.Entity.Suid != definedIn.Suid)
                {
                    return false;
                }
                return CheckPrivilegeOnEntity(alarmInfo.Entity, VmomiSupport.PrivilegeIds.Alarm.Edit);
            }

            return false;
        }

        public static bool ShowNewVmCommandInDatacenter(VirtualInfrastructure.ManagedObject mo)
        {
            // Requires VirtualMachine.Inventory.Create on the datacenter itself.
            if (mo == null)
                return false;

            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create);
        }

        public static bool ShowNewVmCommandInFolder(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            // Only virtual machine folders offer the command.
            VmomiSupport.FolderNode node = (VmomiSupport.FolderNode)Globals.Vmomi.Service.Inventory.GetNode(mo);
            if (node == null || node.FolderType != typeof (Vmomi.VirtualMachine))
                return false;

            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create);
        }

        public static bool ShowNewVmCommandInCluster(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            // A cluster needs at least one host, a root pool under which some pool allows
            // AssignVMToPool, and Create on the cluster node's parent.
            VmomiSupport.ClusterNode node = (VmomiSupport.ClusterNode)Globals.Vmomi.Service.Inventory.GetNode(mo);
            if (node == null || node.NumHosts <= 0)
                return false;

            VmomiSupport.ResourcePoolNode rootPoolNode = node.RootResourcePool;
            if (rootPoolNode == null)
                return false;

            bool result = CanAssignVMToPool(rootPoolNode.ManagedObject as Vmomi.ResourcePool);

            return result && CheckPrivilegeOnEntity((Vmomi.ManagedEntity)node.Parent, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create);
        }

        public static bool ContainsClusterChildHost(List<VmomiSupport.InventoryTreeNode> changedNodes, VirtualInfrastructure.ManagedObject cluster) {
            // True when any changed node is a host whose Parent is this cluster object.
            foreach (VmomiSupport.InventoryTreeNode node in changedNodes) {
                if (node.ManagedObject is Vmomi.HostSystem && node.Parent == cluster) {
                    return true;
                }
            }
            return false;
        }

        // recursively check the privilge of the res and its children for assigningVMToPool
        private static bool CanAssignVMToPool(Vmomi.ResourcePool res)
        {
            // Depth-first search: a grant on this pool ends the search, and otherwise each child
            // pool is tried in turn.
            if (CheckPrivilegeOnEntity(res, VmomiSupport.PrivilegeIds.Resource.AssignVMToPool))
                return true;

            VmomiSupport.ResourcePoolNode poolNode = (VmomiSupport.ResourcePoolNode)Globals.Vmomi.Service.Inventory.GetNode(
                                                                                        res);
            foreach (VmomiSupport.InventoryTreeNode childNode in poolNode.childNodes)
            {
                if (childNode.ManagedObject is Vmomi.ResourcePool)
                {
                    if (CanAssignVMToPool(childNode.ManagedObject as Vmomi.ResourcePool))
                        return true;
                }
            }

            return false;
        }

        public static bool ShowNewVmCommandInHost(VmomiSupport.HostSystemNode hostNode)
        {
            if (hostNode == null || hostNode.ManagedObject == null)
                return false;

            Vmomi.ManagedEntity host = (Vmomi.ManagedEntity) hostNode.ManagedObject;
            VmomiSupport.MethodNameISet disabledMethods = Globals.Vmomi.Service.PermissionsManager.
                                                          MethodsDisabledOnEntity(host);

            // With both maintenance methods disabled, the host is treated as unavailable for new
            // VMs.
            if (disabledMethods.Contains(VmomiSupport.MetaTypes.Vmomi.HostSystem.EnterMaintenanceMode) &&
                disabledMethods.Contains(VmomiSupport.MetaTypes.Vmomi.HostSystem.ExitMaintenanceMode))
            {
                return false;
            }

            // In single-host mode, the root VM folder must grant Create. When the root pool has no
            // child pools, the root pool must also grant AssignVMToPool; with child pools that
            // check is skipped.
            if (Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                Vmomi.Folder folder = Globals.Vmomi.Service.Inventory.SingleHostRootVmFolder;

                if (folder == null || CheckPrivilegeOnEntity(folder, 
                        VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create) == false)
                    return false;

                Vmomi.ComputeResource computeResource = (Vmomi.ComputeResource)Globals.Vmomi.Service.Inventory.
                        Root.ManagedObject;
                Vmomi.ResourcePool pools = computeResource.GetResourcePool();

                VmomiSupport.ResourcePoolNode poolNode = (VmomiSupport.ResourcePoolNode)Globals.Vmomi.Service.Inventory.
                        GetNode(pools);

                bool hasPool = false;
                foreach (VmomiSupport.InventoryTreeNode childNode in poolNode.childNodes)
                {
                    if (childNode is VmomiSupport.ResourcePoolNode)
                    {
                        hasPool = true;
                        break;
                    }
                }

                if (hasPool == false && CheckPrivilegeOnEntity(pools, VmomiSupport.PrivilegeIds.Resource.AssignVMToPool) == false)
                    return false;
            }

            // Finally, the host must be connected, outside maintenance mode, and grant Create.
            return (hostNode.InMaintenanceMode == false &&
                    hostNode.ConnectionState == Vmomi.HostSystem.ConnectionState.connected &&
                    CheckPrivilegeOnEntity(host, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create));
        }

        public static bool ShowNewVmCommandInResPool(VirtualInfrastructure.ManagedObject mo)
        {
            if ((mo == null) || mo is Vmomi.ResourcePool == false)
                return false;

            // A pool on a host that is in maintenance mode or not connected hides the command.
            // When no host is found for the pool, only the privilege checks decide.
            Vmomi.HostSystem host = Globals.Vmomi.Service.Inventory.HostFor[mo as Vmomi.ResourcePool];
            if (host != null)
            {
                VmomiSupport.HostSystemNode hostNode = Globals.Vmomi.Service.Inventory.GetNode(host) as VmomiSupport.HostSystemNode;

                if (hostNode != null && (hostNode.InMaintenanceMode ||
                        hostNode.ConnectionState != Vmomi.HostSystem.ConnectionState.connected))
                    return false;
            }

            // The disabled methods are not consulted here; the privileges below decide.
            VmomiSupport.MethodNameISet disabledMethods = Globals.Vmomi.Service.PermissionsManager.
                                                              MethodsDisabledOnEntity(mo as Vmomi.ManagedEntity);

            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Resource.AssignVMToPool) &&
                   CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.VirtualMachine.Inventory.Create);
        }

        public static bool ShowAddHostCommandInCluster(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            // Needs AddHostToCluster on the cluster.
            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Host.Inventory.AddHostToCluster);
        }

        public static bool ShowAddHostCommandInDatacenter(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            // Datacenter commands also ask UiCommands.Datacenter whether a child of that type is
            // permitted there.
            return (UiCommands.Datacenter.IsNewOfChildTypePermitted((Vmomi.Datacenter) mo, typeof (Vmomi.HostSystem))
                    && CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Host.Inventory.AddStandaloneHost));
        }

        public static bool ShowAddHostCommandInFolder(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;


            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Host.Inventory.AddStandaloneHost);
        }

        public static bool ShowAddHostCommandInDatastoreOrNetwork(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            // For a datastore or network, the privilege is checked on its parent node in the
            // inventory.
            VirtualInfrastructure.ManagedObject rootFolder = (VirtualInfrastructure.ManagedObject) Globals.Vmomi.Service.Inventory.GetNode(
                                                                 mo).ParentNode.ManagedObject;
            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) rootFolder, VmomiSupport.PrivilegeIds.Host.Inventory.AddStandaloneHost);
        }

        public static bool ShowNewResPoolCommandInHost(VirtualInfrastructure.ManagedObject mo, VmomiSupport.HostSystemNode host)
        {
            if (mo == null)
                return false;

            // Creating a pool on a host needs a connected standalone host whose capability
            // supports recursive pools, and CreateResourcePool allowed with Resource.CreatePool on
            // its root pool.
            Vmomi.ManagedEntity rootPool = Helper.GetRootResPool(mo);
            if (rootPool == null)
                return false;

            VmomiSupport.MethodNameISet disabledMethods = Globals.Vmomi.Service.PermissionsManager.
                                                              MethodsDisabledOnEntity(rootPool);
            return
                (   host.ConnectionState == Vmomi.HostSystem.ConnectionState.connected &&
                    ((VmomiSupport.InventoryTreeNode) host).ParentNode.ManagedObject is Vmomi.ClusterComputeResource == false &&
                    host.Capability != null &&
                    host.Capability.RecursiveResourcePoolsSupported &&
                    HasPrivilege(rootPool, disabledMethods, 
                                 VmomiSupport.MetaTypes.Vmomi.ResourcePool.CreateResourcePool, 
                                 VmomiSupport.PrivilegeIds.Resource.CreatePool)
                );
        }

        public static bool ShowNewResPoolCommandInCluster(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            Vmomi.ManagedEntity rootPool = Helper.GetRootResPool(mo);
            if (rootPool == null)
                return false;

            VmomiSupport.MethodNameISet disabledMethods = Globals.Vmomi.Service.PermissionsManager.
                                                              MethodsDisabledOnEntity(rootPool);

            // Clusters and pools check only the root pool's method and privilege; for a pool,
            // GetRootResPool returns the pool itself.
            return HasPrivilege(rootPool, disabledMethods, 
                                VmomiSupport.MetaTypes.Vmomi.ResourcePool.CreateResourcePool, 
                                VmomiSupport.PrivilegeIds.Resource.CreatePool);
        }

        public static bool ShowNewResPoolCommandInResPool(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            Vmomi.ManagedEntity rootPool = Helper.GetRootResPool(mo);
            if (rootPool == null)
                return false;

            VmomiSupport.MethodNameISet disabledMethods = Globals.Vmomi.Service.PermissionsManager.
                                                              MethodsDisabledOnEntity(rootPool);

            return HasPrivilege(rootPool, disabledMethods, 
                                VmomiSupport.MetaTypes.Vmomi.ResourcePool.CreateResourcePool, 
                                VmomiSupport.PrivilegeIds.Resource.CreatePool);
        }

        public static bool ShowNewClusterCommandInDatacenter(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;
   
            return (UiCommands.Datacenter.IsNewOfChildTypePermitted((Vmomi.Datacenter) mo, typeof (Vmomi.ClusterComputeResource))
                    && CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Host.Inventory.CreateCluster));
        }

        public static bool ShowNewClusterCommandInFolder(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Host.Inventory.CreateCluster);
        }

        public static bool ShowNewDatacenterCommandInFolder(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Datacenter.Create);
        }

        public static bool ShowNewFolderCommandInDatacenter(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            return (UiCommands.Datacenter.IsNewOfChildTypePermitted((Vmomi.Datacenter) mo, typeof (Vmomi.Folder))
                    && CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Folder.Create));
        }

        public static bool ShowNewFolderCommandInFolder(VirtualInfrastructure.ManagedObject mo)
        {
            if (mo == null)
                return false;

            return CheckPrivilegeOnEntity((Vmomi.ManagedEntity) mo, VmomiSupport.PrivilegeIds.Folder.Create);
        }

        public static string GetUpTime(DateTime serverTime)
        {
            // Both times are compared in UTC, and the elapsed whole seconds are formatted by
            // Format.Time. A server time in the future passes a negative count.
            serverTime = serverTime.ToUniversalTime();
            TimeSpan diff = DateTime.Now.ToUniversalTime() - serverTime;
            return Format.Time((int) diff.TotalSeconds);
        }

        // recursively determine whether an inventory node has a child of a specific system type
        // passed as the form Vmomi.Type.
        public static bool InventoryHasChildOfType(VmomiSupport.InventoryTreeNode node, Type type)
        {
            // Checks the node itself, then its descendants, by exact type, so subclasses do not
            // count.
            if (node.ManagedObject.GetType() == type)
            {
                return true;
            }

            foreach (VmomiSupport.InventoryTreeNode candidateNode in node.childNodes)
            {
                if (InventoryHasChildOfType(candidateNode, type))
                {
                    return true;
                }
            }

            return false;
        }

        // determine whether an inventory node has a direct child of a specific system type
        // passed as the form Vmomi.Type.
        public static bool InventoryNodeHasChildOfType(VmomiSupport.InventoryTreeNode node, Type type)
        {
            // Direct children only, matched by exact type.
            foreach (VmomiSupport.InventoryTreeNode candidateNode in node.childNodes)
            {
                if (candidateNode.ManagedObject.GetType() == type)
                {
                    return true;
                }
            }

            return false;
        }

        public static Point PointToClient(Control c, Point pt)
        {
            // An empty point means the current cursor position is converted instead.
            if (pt.IsEmpty)
            {
                pt = c.PointToClient(Cursor.Position);
            }
            else
            {
                pt = c.PointToClient(pt);
            }

            return pt;
        }

        public static void SetMaxLength(TextBox textBox)
        {
            textBox.MaxLength = Helper.MaxLength;
        }

        public static void SetMaxLengthDescription(TextBox textBox)
        {
            textBox.MaxLength = Helper.MaxLengthDescription;
        }

        public static string TrimSpaces(string text)
        {
            // Removes every space, not only leading and trailing ones, so "a b  c" becomes "abc".
            // After a removal, the search restarts at the same index, where the next character now
            // sits.
            int startIdx = 0;
            int foundIdx = -1;
            string s = text;
            do
            {
                foundIdx = s.IndexOf(' ', startIdx);

                if (foundIdx != -1)
                {
                    s = s.Remove(foundIdx, 1);
                    startIdx = foundIdx;
                }
            }
            while (foundIdx != -1);

            return s;
        }

        // sweep recursively across the inventory node for a managed object with a specific
        // Vmomi type, passed as the form: Vmomi_Type
        public static bool HasEntityOfType(VmomiSupport.InventoryTreeNode iTreeNode, Type type)
        {
            // Checks descendants only, not the node itself, and accepts subclasses through
            // IsAssignableFrom.
            if (iTreeNode.childNodes != null) {
                foreach (VmomiSupport.InventoryTreeNode childNode in iTreeNode.childNodes) {
                    if (childNode.ManagedObject != null && type.IsAssignableFrom(childNode.ManagedObject.GetType())) {
                        return true;
                    }
                    if (HasEntityOfType(childNode, type)) {
                        return true;
                    }
                }
            }

            return false;
        }

        // sweep recursively across the inv node for any managed objects of the given class
        public static bool HasEntityOfTypes(VmomiSupport.InventoryTreeNode iTreeNode, ArrayList types)
        {
            // True when the object of any descendant is assignable to any type in types.
            if (iTreeNode.childNodes != null) {
                foreach (VmomiSupport.InventoryTreeNode childNode in iTreeNode.childNodes) {
                    if (childNode.ManagedObject != null) {
                        foreach (Type type in types) {
                            if (type.IsAssignableFrom(childNode.ManagedObject.GetType())) {
                                return true;
                            }
                        }
                    }
                    if (Helper.HasEntityOfTypes(childNode, types)) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Localize some limited (2.5) vMODL enums and serverEnum GUI combo options.
        /// </summary>
        /// <param name="cmb">the combo box list of items to localize.</param>
        /// <param name="resPrefix">resource prefix used to localize.</param>
        public static void localizeComboValues(System.Windows.Forms.ComboBox cmb, string resPrefix)
        {
            // Each item's text, with spaces, parentheses and hyphens removed, is appended to
            // resPrefix to form a resource key, so "Low (500)" looks up resPrefix + "Low500". The
            // combo items are then replaced by the localized strings in the same order.
            String[] newValues = new String[cmb.Items.Count];
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                String key = cmb.Items[i].ToString();

                // remove space and parantheses for proper bundle lookup
                key = key.Replace(" ", "");
                key = key.Replace("(", "");
                key = key.Replace(")", "");
                key = key.Replace("-", "");

                newValues[i] = Resource.GetString(resPrefix + key);
            }

            cmb.Items.Clear();
            cmb.Items.AddRange(newValues);
        }

        /// <summary>
        /// Returns the displayable name of the top node based on views.
        /// </summary>
        /// <param name="treeStyle">View style.</param>
        /// <returns>Displayable name of the top node based on views.</returns>
        public static string GetRootDisplayableName(VpxClientCommon.NavView.TreeStyles treeStyle)
        {
            // Tree styles other than the four listed return "".
            string rootName = "";
            if (treeStyle == VpxClientCommon.NavView.TreeStyles.HostClust)
            {
                rootName = Resource.GetString("vpxClient.NavView.HostClust");
            }
            else if (treeStyle == VpxClientCommon.NavView.TreeStyles.VMs)
            {
                rootName = Resource.GetString("vpxClient.NavView.VMTemplates");
            }
            else if (treeStyle == VpxClientCommon.NavView.TreeStyles.Datastores)
            {
                rootName = Resource.GetString("vpxClient.NavView.Datastores");
            }
            else if (treeStyle == VpxClientCommon.NavView.TreeStyles.Networks)
            {
                rootName = Resource.GetString("vpxClient.NavView.Networks");
            }
            return rootName;
        }

        /// <summary>
        /// Determine if the host on which this vm resides is of type VMware Server
        /// </summary>
        /// <param name="vm">Vm to check for type if VMware Server</param>
        /// <returns>True if host is VMware Server type</returns>
        public static bool IsVMOnVMwareServerHost(Vmomi.VirtualMachine vm)
        {
            // Looks up the VM's node and tests its host with the check below.
            VmomiSupport.VirtualMachineNode vmNode = (VmomiSupport.VirtualMachineNode)Globals.Vmomi.Service.Inventory.GetNode(vm);

            return IsVMwareServerHost(vmNode.Host);
        }

        /// <summary>
        /// Determine if this host is of type VMware Server
        /// </summary>
        /// <param name="host">Host to check for type</param>
        /// <returns>True if host is VMware Server type</returns>
        public static bool IsVMwareServerHost(Vmomi.HostSystem host)
        {
            VmomiSupport.HostSystemNode hostNode = (VmomiSupport.HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(host);

            // True only when the host node and its AboutInfo exist and the product line id equals
            // the literal compared here; a host missing from the inventory gives false.
            return hostNode != null && hostNode.AboutInfo != null && hostNode.AboutInfo.ProductLineId == "gsx";
        }

        /// <summary>
        /// The same test as IsVMOnVMwareServerHost, under the name the toolbars use.
        /// </summary>
        public static bool IsVMOnEvteToServerHost(Vmomi.VirtualMachine vm)
        {
            return IsVMOnVMwareServerHost(vm);
        }

        /// <summary>
        /// The same test as IsVMwareServerHost, under the name the maps use.
        /// </summary>
        public static bool IsEvteToServerHost(Vmomi.HostSystem host)
        {
            return IsVMwareServerHost(host);
        }

        public static ulong AdjustServerSkew(ulong ulVal)
        {
            // Shifts a server time in seconds by the client-server skew. A positive skew is
            // subtracted, with a floor of 0, and a zero or negative skew is added. With ulVal
            // 1000: a skew of 30 gives 970, a skew of 2000 gives 0, and a skew of -30 gives 1030.
            long lSkewSecs = (long)Globals.Vmomi.ServerTimeSkew.TotalSeconds;
            ulong ulNewVal = 0;

            if(lSkewSecs > 0)
            {
                if(ulVal > (ulong)lSkewSecs)
                {
                    ulNewVal = ulVal - (ulong)lSkewSecs;
                }
            }
            else
            {
                ulNewVal = ulVal + (ulong)(lSkewSecs * -1);
            }

            return ulNewVal;
        }

        /// <summary>
        /// Find out whether given VM is connected to a host that either supports query or can be contacted
        /// by VC.
        /// </summary>
        /// <param name="vmNode">navigational representation of fully attributed vm in inventory</param>
        public static bool? VmHostConnected(VmomiSupport.VirtualMachineNode vmNode)
        {
            // all we know is that we are a standalone VM
            if(vmNode.Host == null)
            {
                // Three possible results: true when there is no host or the host is connected,
                // false for any other connection state, and null when the host has no inventory
                // node.
                return true;
            }

            VmomiSupport.HostSystemNode hostNode = (VmomiSupport.HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(vmNode.Host);

            if(hostNode == null)
            {
                return null;
            }

            //if connected return true
            return hostNode.ConnectionState == Vmomi.HostSystem.ConnectionState.connected;
        }

        #endregion

        public class VMName
        {
            public static bool Validate(string val)
            {
                // Accepts 0 to 80 characters, none of which is '/', '\', a single quote, a
                // backtick, a double quote, '[' or ']'; the empty string matches.
                return System.Text.RegularExpressions.Regex.IsMatch(val, @"^([^/\\'`\x22\[\]]{0,80})$");
            }
        }

        /// <summary>
        /// Registry subkey paths held in static fields, which any code can reassign.
        /// </summary>
        public class VpxClientKey
        {
            public static string REGKEY_PLUGIN_INSTALL_PATH = @"Software\VMware, Inc.\VMware Virtual Infrastructure Client";
            // The same key as VpxClientCommon's ClientKeys.Preferences, which RegKey reads.
            public static string Preferences = @"Software\EvteTo\EvteTo Infrastructure Client\Preferences";
        }
    }
}
