/*
 * Writes a summary of one host to an Excel file when the extension is "xls" and to an HTML file
 * otherwise. The constructor fetches the host summary once, picks the writer and header colour,
 * and builds a banner from the host info. Generate then adds the general hardware and state
 * fields, the CPU and memory meters, and the datastores and networks whose parent entity the user
 * may read, in that order, before saving. Nothing is written to disk until the last step of
 * Generate.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Vmomi;
using VpxClientCommon;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient
{
   //Helper class for generating Host summary file
   public class HostSummaryFile
   {
      private string         mFileName = String.Empty;
      private HtmlFile       mSummary = null;
      private HostSystem     mHost = null;
      /// <summary>
      /// This snapshot is taken in the constructor. Generate uses it for hardware and runtime
      /// fields, but queries the VM, datastore and network lists live.
      /// </summary>
      private Vmomi.Host.Summary mHostSumm = null;

      public HostSummaryFile(string fileName, string extension, HostSystem host)
      {
         string cssHeaderColor = String.Empty;

         mFileName = fileName;
         mHost = host;

         mHostSumm = mHost.GetSummary();

         string hostInfo = Helper.GetHostInfo(mHostSumm);
         HtmlFile.HtmlBanner banner = new HtmlFile.HtmlBanner(hostInfo, "black", "+1", "left");

         // Only the exact lowercase "xls" selects Excel; every other extension, including "XLS",
         // produces HTML.
         switch(extension)
         {
            case "xls":
               cssHeaderColor = "#003063";
               mSummary = new ExcelFile(fileName, 2, false, banner);
               break;
            default:
               cssHeaderColor = "#39516B";
               mSummary = new HtmlFile(fileName, 2, false, banner);
               break;
         }
         // The same header style call applies to either writer, with only the colour differing.
         this.mSummary.SetHeaderStyle(new CSS("headerCell", cssHeaderColor, "white", "x-small", "small-caps", "arial", "left"));
      }

      public void Generate()
      {
         mSummary.AddHeader(Resource.GetString("vpxClient.HostSummaryFile.General"));

         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.Manufacturer"), mHostSumm.Hardware.Vendor);
         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.Model"), mHostSumm.Hardware.Model);

         // MHz is converted to GHz, so 2400 becomes 2.4.
         float cpuGhz = mHostSumm.Hardware.CpuMhz / 1000f;
         String ghzString = String.Format(Resource.GetString("vpxClient.HostSummary.CPUGHz"),
            mHostSumm.Hardware.NumCpuCores.ToString(), cpuGhz.ToString());

         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.Processor"),    ghzString);
         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.ProcessorType"), mHostSumm.Hardware.CpuModel);

         String hyperThreadingState = String.Empty;
         Vmomi.Host.ConfigManager configMngr = mHost.GetConfigManager();
         Vmomi.Host.CpuSchedulerSystem.HyperThreadScheduleInfo hyO = null;
         if (configMngr != null && configMngr.CpuScheduler != null)
         {
            hyO = configMngr.CpuScheduler.GetHyperthreadInfo();
         }
         // A missing config manager, CPU scheduler or hyperthread info is reported as inactive.
         if(hyO != null && hyO.Active)
         {
            hyperThreadingState = Resource.GetString("HostSummary.HyperThreading.Active");            
         }
         else
         {
            hyperThreadingState = Resource.GetString("HostSummary.HyperThreading.Inactive");
         }
 
         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.Hyperthreading"), hyperThreadingState);
         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.TotalMemory"), Format.Storage((float)mHostSumm.Hardware.MemorySize));            
         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.NumofNics"), ""+mHostSumm.Hardware.NumNics);

         String state = VpxClient.Common.Util.Helper.FormatHostConnectionState(mHostSumm.Runtime);
         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.State"), state);            

         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.VM"), "" + mHost.GetVm().Count);
         mSummary.AddField(Resource.GetString("vpxClient.HostSummaryFile.VMotionEnabled"),
            mHostSumm.Config.VmotionEnabled ? Resource.GetString("vpxClient.HostSummaryFile.Yes") : Resource.GetString("vpxClient.HostSummaryFile.No"));

         mSummary.AddHeader(Resource.GetString("vpxClient.HostSummaryFile.Resources"));
         mSummary.Add(Resource.GetString("vpxClient.HostSummaryFile.CPUUtil"));

         int cpuMeter = 0;
         int memoryMeter = 0;

         // A null usage value leaves its meter at 0%.
         if (mHostSumm.QuickStats_.OverallCpuUsage != null)
         {
            cpuMeter = (int)mHostSumm.QuickStats_.OverallCpuUsage;
         }

         if (mHostSumm.QuickStats_.OverallMemoryUsage != null)
         {
            memoryMeter = (int)mHostSumm.QuickStats_.OverallMemoryUsage;
         }

         // The meter value is the usage divided by ten, rounded up and capped at 100. For example,
         // 456 gives 46%, and 1234 gives 123.4, rounded up to 124 and then capped at 100%.
         mSummary.Add(new HtmlFile.HtmlMeter(Math.Min(Math.Ceiling(cpuMeter / 10.0), 100) + "%"));
         mSummary.Add(Resource.GetString("vpxClient.HostSummaryFile.MemoryUtil"));
         mSummary.Add(new HtmlFile.HtmlMeter(Math.Min(Math.Ceiling(memoryMeter / 10.0), 100) + "%"));

         mSummary.AddHeader(Resource.GetString("vpxClient.HostSummaryFile.Datastores"));

         foreach (Datastore datastore in mHost.GetDatastore())
         {
            InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(datastore);

            ManagedEntity parentEntity = null;
            if (node != null)
            {
               parentEntity = (ManagedEntity)node.ParentNode.ManagedObject;
            }

            // A datastore that is missing from the inventory tree, or whose parent entity lacks
            // System.Read, is left out of the file.
            if (parentEntity == null || !Helper.CheckPrivilegeOnEntity(parentEntity, PrivilegeIds.System.Read))
            {
               continue;
            }

            Datastore.Summary ds = datastore.GetSummary();
            if (!ds.Accessible)
            {
               // An inaccessible datastore shows an italic inactive marker instead of capacity.
               mSummary.AddField(ds.Name, "<i>"+Resource.GetString("vpxClient.HostSummaryFile.inactive")+"</i>");
            }
            else
            {
               mSummary.AddField(ds.Name, String.Format(Resource.GetString("vpxClient.HostSummaryFile.CapacityFree"),
                  Format.Storage(ds.Capacity), Format.Storage(ds.FreeSpace)));
            }
         }

         mSummary.AddHeader(Resource.GetString("vpxClient.HostSummaryFile.Networks"));
         foreach (Network network in mHost.GetNetwork())
         {

            InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(network);
            ManagedEntity parentEntity = null;
            if (node != null)
            {
               parentEntity = (ManagedEntity)node.ParentNode.ManagedObject;
            }

            if (parentEntity == null ||
                 !Helper.CheckPrivilegeOnEntity(parentEntity, PrivilegeIds.System.Read))
            {
               continue;
            }

            // Networks are listed by name only, with an empty value column.
            mSummary.AddField(network.GetName(), "");
         }

         // The file is written only after every section has been added, so an exception in an
         // earlier step leaves no file saved.
         mSummary.SaveFile();
      }
   }
}
