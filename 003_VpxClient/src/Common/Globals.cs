/*
 * Holds process-wide static references to application objects and, in the nested Vmomi class, the
 * cached connection state for the management server. Vmomi.Initialize runs once per connection: it
 * stores the service objects, starts asynchronous server-time and performance-counter requests,
 * and reports completion through a one-shot inventory listener. The session and the
 * ClientDeviceMKS instance are created lazily on first access. Reset clears most connection fields
 * so Initialize can run again. The internal content, performance counter table, time skew, entity
 * descriptions, legacy-template flag and version flag keep their values across Reset.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VpxClient.Common.Util;

namespace VpxClient.Common
{
   /// <summary>
   /// Its public static fields are assigned outside this class and start null, or empty for
   /// DllPath, until then.
   /// </summary>
   public class Globals
   {
      public static Form1 TheApp = null;
      public static VpxClientCommon.NavView TheNavView = null;
      internal static PluginManager.PluginManager ThePluginManager = null;
      public static String DllPath = "";
      public static VpxClientCommon.DatastoreBrowserClient.DatastoreBrowserClipboard TheDatastoreBrowserClipboard = null;

      /// <summary>
      /// Vmomi.Reset sets this back to false, so it only describes the current connection.
      /// </summary>
      public static bool IsHostShuttingDown = false;

      //
      // Vmomi methods are used to talk to the VIM management server (vpxd)
      //
      public class Vmomi
      {
         /// <summary>
         /// 60 * 1000 = 60000. It is public and not read inside this class.
         /// </summary>
         public static int INIT_TIMEOUT = 60*1000;	// initialize connection timeout
         /// <summary>
         /// 20 * 60 = 1200, the value SetTimeouts writes for every long-running method it lists.
         /// </summary>
         private static int TIMEOUT_20_MINUTE = 20 * 60;

         /// <summary>
         /// Set by Initialize and cleared by Reset; a non-null value here is what trips the
         /// assertion at the start of Initialize.
         /// </summary>
         private static global::Vmomi.ServiceInstance
         mServiceInstance = null;

         private static global::Vmomi.ServiceInstanceContent
         mServiceContent = null;

         /// <summary>
         /// Copied from the service in Initialize, or fetched on demand by the CurrentSession
         /// getter while it is still null.
         /// </summary>
         private static global::Vmomi.UserSession
         sCurrentSession = null;

         /// <summary>
         /// Overwritten by every GetPrivileges call and cleared by Reset.
         /// </summary>
         private static global::Vmomi.AuthorizationManager.PrivilegeArray mPrivileges;

         private static PrivilegeIds
         mPrivIds = null;

         private static ClientDeviceMKS mGlobalMKS;

         /// <summary>
         /// Stays null until CreateAlarmCounterIDs builds it; GetAlarmCounterId reads it without a
         /// null check.
         /// </summary>
         private static System.Collections.Specialized.HybridDictionary mAlarmCounterInfoDictionary;

         private static VmomiSupport.VcService mService;

         /// <summary>
         /// Captured in Initialize and not cleared by Reset; CheckForLegacyTemplates takes the
         /// legacy template manager from it.
         /// </summary>
         private static global::Vmomi.InternalServiceInstanceContent mInternalContent;
         public static global::Vmomi.InternalServiceInstanceContent InternalServiceContent
         {
            get { return mInternalContent; }
         }
         public static VmomiSupport.VcService Service
         {
            get { return mService; }
         }

         /// <summary>
         /// Decided once in Initialize by a substring test against PLUTO_API_VERSION, and left
         /// unchanged when the server supplies no About information.
         /// </summary>
         public static bool IsPlutoVcServer
         {
            get { return mIsPlutoVcServer; }
         }

         //new LegacyTemplates code
         private static bool mLegacyTemplates = false;

         /// <summary>
         /// Called once per Initialize: with null after the first inventory change arrives, or with
         /// the exception if setup throws.
         /// </summary>
         public delegate void InitializeCompletedHandler(Exception ex);

         /// <summary>
         /// Precondition: first call, or first call after Reset. The service and content fields are
         /// stored before the listener and SetTimeouts run, because CheckForLegacyTemplates and
         /// SetTimeouts read them through Service and InternalServiceContent.
         /// </summary>
         public static void Initialize(VmomiSupport.VcService service, InitializeCompletedHandler callback)
         {
            // Guards against a second call without an intervening Reset.
            VpxDebug.Assert(mServiceInstance == null, "method called twice");
            InitializeHandler initializeHandler = null;

            try
            {
               mService = service;
               mServiceInstance = service.ServiceInstance;
               // A synchronous call; if it fails, control goes to the catch block and the caller
               // learns of it through callback.
               mInternalContent = mServiceInstance.RetrieveInternalContent();
               sCurrentSession = service.CurrentSession;
               // The reply goes to OnServerTimeReturn, so ServerTimeSkew keeps its old value, zero
               // at first, until that reply arrives.
               mServiceInstance.CurrentTime(new MethodInvocationReturnHandler(OnServerTimeReturn));
               mServiceContent = service.ServiceInstanceContent;

               sEntityDescriptions.Initialize(mService);
               // The counters arrive later in OnPerformanceCountersReturn, which fills
               // PerformanceCounters.
               mServiceContent.PerfManager.GetPerfCounter(
                   new PropertyInvocationReturnHandler(OnPerformanceCountersReturn));

               if (null != mServiceContent && null != mServiceContent.About)
               {
                   // For example, an ApiVersion of "2.5u2", or any string containing it, sets the
                   // flag; "2.5" alone does not.
                   mIsPlutoVcServer = mServiceContent.About.ApiVersion.Contains(PLUTO_API_VERSION);
               }

               // The listener is subscribed before Activated is set, so it is in place when
               // activation starts producing inventory changes. Its Handler removes itself and
               // then completes the callback.
               initializeHandler = new InitializeHandler(callback);
               service.Inventory.InventoryChangeListeners += initializeHandler.Handler;
               service.Inventory.Activated = true;

               // Add privilege information to the action role list
               mPrivIds = new PrivilegeIds();

               //Register common handler as callback for updates manager errors.
               service.UpdatesManager.OnUpdateRetrievalError += AsyncError.OnUpdatesMgrError;

               Common.Util.ServerEnumsList.Init();

               // This runs last, so if anything above throws, the long-call timeouts are never
               // applied.
               SetTimeouts();
            }
            catch (Exception ex)
            {
               // The listener is removed only if it was created. Fields assigned before the
               // failure stay set, so Reset must run before Initialize is tried again.
               if (null != initializeHandler)
               {
                  service.Inventory.InventoryChangeListeners -= initializeHandler.Handler;
               }
               callback(ex);
            }
         }

         /// <summary>
         /// Bridges the inventory's change event to InitializeCompletedHandler exactly once. Later
         /// inventory changes never reach the callback.
         /// </summary>
         private class InitializeHandler
         {
             private InitializeCompletedHandler _handler;
             public InitializeHandler(InitializeCompletedHandler handler)
             {
                 _handler = handler;
             }

             public void Handler(VmomiSupport.InventoryData inventory, System.Collections.Generic.List<VmomiSupport.InventoryTreeNode> changedNodes, System.Collections.Generic.List<VmomiSupport.InventoryTreeNode> removedNodes)
             {
                 // Unsubscribes before doing anything else, so a change raised while the callback
                 // runs cannot complete it a second time.
                 inventory.InventoryChangeListeners -= Handler;

                 // Only starts an asynchronous query, so HasLegacyTemplates can still read false
                 // when _handler runs.
                 CheckForLegacyTemplates();
            
                 _handler(null);
           }
      }

         
         /*
          *Sets the method-specific timeouts on the VcService object, so that all the
          *calls using Vcservice use these timeouts instead of the default timeout
          *Used for all consumers of the VI Settings Interface.  Ideally this should be done by the VI Settings and not by 
          *the consumer 
          */
         private static void SetTimeouts()
         {
             // Set higher timeouts for certain calls to prevent timeout
             VirtualInfrastructure.MethodName retrieveUserGroups =
                VmomiSupport.MetaTypes.Vmomi.UserDirectory.RetrieveUserGroups;
             VirtualInfrastructure.MethodName rescanVmfsMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RescanVmfs;
             VirtualInfrastructure.MethodName rescanHbaMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RescanHba;
             VirtualInfrastructure.MethodName rescanAllHbaMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RescanAllHba;
             VirtualInfrastructure.MethodName getStorageDeviceInfoMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.GetStorageDeviceInfo;
             VirtualInfrastructure.MethodName removeInternetScsiSendTargetsMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RemoveInternetScsiSendTargets;
             VirtualInfrastructure.MethodName addInternetScsiSendTargetsMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.AddInternetScsiSendTargets;
             VirtualInfrastructure.MethodName addInternetScsiStaticTargetsMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.AddInternetScsiStaticTargets;
             VirtualInfrastructure.MethodName removeInternetScsiStaticTargetsMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RemoveInternetScsiStaticTargets;
             VirtualInfrastructure.MethodName queryAvailableDisksForVmfsMethodName =
                VmomiSupport.MetaTypes.Vmomi.Host.DatastoreSystem.QueryAvailableDisksForVmfs;
             VirtualInfrastructure.MethodName retrieveDiskPartitionInfo =
                VmomiSupport.MetaTypes.Vmomi.Host.StorageSystem.RetrieveDiskPartitionInfo;
             VirtualInfrastructure.MethodName vmVirtualizeCallMethodName = 
                VmomiSupport.MetaTypes.Vmomi.VirtualizationManager.Virtualize;
             VirtualInfrastructure.MethodName resetSystemHealthInfo = 
                VmomiSupport.MetaTypes.Vmomi.Host.HealthStatusSystem.ResetSystemHealthInfo;

             // Thirteen methods receive TIMEOUT_20_MINUTE. Running SetTimeouts again writes the
             // same values.
             Service.MethodTimeouts[retrieveUserGroups] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[rescanVmfsMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[rescanHbaMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[rescanAllHbaMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[getStorageDeviceInfoMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[removeInternetScsiSendTargetsMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[addInternetScsiSendTargetsMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[removeInternetScsiStaticTargetsMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[addInternetScsiStaticTargetsMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[vmVirtualizeCallMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[queryAvailableDisksForVmfsMethodName] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[resetSystemHealthInfo] = TIMEOUT_20_MINUTE;
             Service.MethodTimeouts[retrieveDiskPartitionInfo] = TIMEOUT_20_MINUTE;
         }          

         public static bool HasLegacyTemplates
         {
            get { return mLegacyTemplates; }
         }
         /// <summary>
         /// Clears the flag and asks the legacy template manager for its list; the answer lands in
         /// OnGetLegacyTemplates. On a single host, or when there is no manager, the flag stays
         /// false.
         /// </summary>
         private static void CheckForLegacyTemplates()
         {
            mLegacyTemplates = false;  // clear it each time, since user could deploy legacy template from this SH
            if (! Service.Inventory.IsSingleHost )  // no need to see if VC is running legacy templates
            {
               global::Vmomi.LegacyTemplateManager legacyTemplateObj = InternalServiceContent.LegacyTemplateManager;
               if (null != legacyTemplateObj)
               {
                  legacyTemplateObj.GetLegacyTemplates(new MethodInvocationReturnHandler(OnGetLegacyTemplates));
               }
            }
         }
         /// <summary>
         /// The flag becomes true only when the call succeeded and returned a LegacyTemplateArray
         /// with at least one entry. An error, a null or other-typed result, or an empty array all
         /// leave it false.
         /// </summary>
         private static void OnGetLegacyTemplates(MethodInvocation mi)
         {
            mLegacyTemplates = false;	// always clear it
            if (null == mi.Error)
            {
               global::Vmomi.LegacyTemplateArray legacyTemplateArr = mi.ReturnValue as global::Vmomi.LegacyTemplateArray;
               if ((null != legacyTemplateArr) && (0 < legacyTemplateArr.Count))
               {
                  mLegacyTemplates = true;
               }
            }
         }

         /// <summary>
         /// Clears the connection objects so Initialize's assertion passes again. The
         /// ClientDeviceMKS is disposed before it is dropped. The performance counter table is not
         /// cleared, so the next OnPerformanceCountersReturn merges into it rather than replacing
         /// it.
         /// </summary>
         public static void Reset()
         {
            mServiceInstance = null;
            mServiceContent = null;
            sCurrentSession = null;
            mPrivIds = null;

            if (null != mGlobalMKS)
            {
               mGlobalMKS.Dispose();
               mGlobalMKS = null;
            }

            mPrivileges = null;
            mAlarmCounterInfoDictionary = null;
            mService = null;
            IsHostShuttingDown = false;
         }

         public static global::Vmomi.ServiceInstance ServiceInstance
         {
            get { return mServiceInstance; }
         }

         public static global::Vmomi.ServiceInstanceContent ServiceContent
         {
            get { return mServiceContent; }
         }

         /// <summary>
         /// Fetched lazily when Initialize left it null. A failed fetch shows the exception dialog
         /// and returns null, and the next access tries again.
         /// </summary>
         public static global::Vmomi.UserSession CurrentSession
         {
            get
            {
               if (null == sCurrentSession)
               {
                  try
                  {
                     sCurrentSession = mServiceContent.SessionManager.GetCurrentSession();
                  }
                  catch (Exception ex)
                  {
                     VpxClientCommon.Util.Dialogs.ShowException(ex);
                  }
               }
               return sCurrentSession;
            }
         }

         public static PrivilegeIds PrivilegeIds
         {
            get { return mPrivIds; }
         }

         /// <summary>
         /// Created on first access and reused until Reset disposes it; the next access after that
         /// creates a new instance.
         /// </summary>
         public static ClientDeviceMKS ClientDeviceMKS
         {
            get
            {
               if (null == mGlobalMKS)
               {
                  mGlobalMKS = new ClientDeviceMKS(); 
               }
               return mGlobalMKS;
            }

         }

         /// <summary>
         /// Local clock minus server clock, set by OnServerTimeReturn. It stays zero until the
         /// reply arrives, and keeps its last value if the call fails.
         /// </summary>
         private static TimeSpan mServerTimeSkew = TimeSpan.Zero;
         public static TimeSpan ServerTimeSkew
         {
            get { return mServerTimeSkew; }
         }

         private static System.Collections.Hashtable sPerfCounters = null;

         /// <summary>
         /// Other code can replace or clear the table through the setter.
         /// OnPerformanceCountersReturn adds into whatever table is present and allocates one only
         /// when it is null.
         /// </summary>
         public static System.Collections.Hashtable PerformanceCounters
         {
            get { return sPerfCounters; }
            set { sPerfCounters = value; }
         }

         private static void OnServerTimeReturn(MethodInvocation method)
         {
            if (null == method.Error)
            {
               // The server time is converted to local time so both sides of the subtraction use
               // the same zone. Example: local 10:00:05 against server 10:00:00 gives +5 s,
               // meaning the local clock is ahead; a negative value means it is behind.
               DateTime serverTime = (DateTime) method.ReturnValue;
               serverTime = serverTime.ToLocalTime();
               mServerTimeSkew = DateTime.Now.Subtract(serverTime);
            }
            else
            {
               Log.Trace(method.Error);
            }
         }

         private static void OnPerformanceCountersReturn(PropertyInvocation property)
         {
            if (null == property.Error)
            {
               global::Vmomi.PerformanceManager.CounterInfoArray counterArr =
                   (global::Vmomi.PerformanceManager.CounterInfoArray) property.ReturnValue;
               VpxDebug.Assert(null != counterArr && counterArr.Count > 0,
                               "No performance counters returned from the server");
               // Sized to the returned count only when no table exists; an existing table keeps
               // its entries.
               if (null == sPerfCounters)
               {
                  sPerfCounters = new System.Collections.Hashtable(counterArr.Count);
               }
               foreach (global::Vmomi.PerformanceManager.CounterInfo ci in counterArr)
               {
                  // Entries are keyed by the counter's Key, so a repeated key replaces the earlier
                  // CounterInfo.
                  sPerfCounters[ci.Key] = ci;
               }
            }
            else
            {
               Log.Trace(property.Error);
            }
         }

         #region Entity Description methods

         /// <summary>
         /// Created with the class and bound to the service in Initialize. The description and
         /// privilege label lookups below all delegate to it.
         /// </summary>
         private static VimDescriptions
         sEntityDescriptions = new VimDescriptions();

         /// <summary>
         /// Gets the i18n localization of a task method name.
         /// </summary>
         /// <param name="taskMethodName">The name of the method invoked to start the task</param>
         public static string GetTaskMetaDataLabel(string taskMethodName)
         {
            return sEntityDescriptions.GetTaskMetaDataLabel(taskMethodName);
         }

         public static global::Vmomi.Event.EventDescription.EventDetail GetEventDescription(global::Vmomi.Event.Event e)
         {
            return sEntityDescriptions.GetEventDescription(e);
         }

         public static string GetEventCategory(string cat)
         {
            return sEntityDescriptions.GetEventCategory(cat);
         }

         #endregion

         #region Privilege Descriptions methods

         /// <summary>
         /// Makes a synchronous server round-trip on every call and stores the result in
         /// mPrivileges. It needs ServiceContent, so it only works after Initialize.
         /// </summary>
         public static global::Vmomi.AuthorizationManager.PrivilegeArray GetPrivileges()
         {
            mPrivileges = ServiceContent.AuthorizationManager.GetPrivilegeList();
            return mPrivileges;
         }

         public static string GetPrivLabel(string privName)
         {
            return sEntityDescriptions.GetPrivLabel(privName);
         }

         public static string GetPrivSummary(string privName)
         {
            return sEntityDescriptions.GetPrivSummary(privName);
         }

         #endregion Privilege Descriptions methods

         public static HybridDictionary AlarmCounterInfoDictionary
         {
            get { return mAlarmCounterInfoDictionary; }
         }

         /// <summary>
         /// Builds the lookup once per connection; later calls do nothing until Reset nulls it. It
         /// fetches counters synchronously, independent of the asynchronously filled
         /// PerformanceCounters table.
         /// </summary>
         public static void CreateAlarmCounterIDs()
         {
            if (mAlarmCounterInfoDictionary == null)
            {
               // Initial capacity 100, with case-sensitive keys because the second argument is
               // false.
               mAlarmCounterInfoDictionary = new HybridDictionary(100, false);
               global::Vmomi.PerformanceManager.CounterInfoArray counterArray = ServiceContent.PerfManager.GetPerfCounter();
               foreach (global::Vmomi.PerformanceManager.CounterInfo counterInfo in counterArray)
               {
                  // The key has the shape group.name.rollup. For example, group cpu, name usage
                  // and rollup average give "cpu.usage.average". Counters sharing all three parts
                  // keep only the last one.
                  string counterSearchKey = counterInfo.GroupInfo.Key.ToString() + "." + counterInfo.NameInfo.Key.ToString() + "." + counterInfo.RollupType_.ToString();
                  mAlarmCounterInfoDictionary[counterSearchKey] = counterInfo;
               }
            }
         }

         /// <summary>
         /// <b>Deprecated</b><br />
         /// For use in V1.5 only.<br />
         /// Looks up Alarm counter Id's by group name. Currently looks for a counter called
         /// "usage" in the counter group, and returns 0 if it doesn't get a match.
         /// </summary>
         /// <param name="groupname"></param>
         /// <returns>Counter Id of the passed in group name.</returns>
         public static int GetAlarmCounterId(String groupname)
         {
            // Precondition: CreateAlarmCounterIDs has run; otherwise the dictionary is null and
            // this lookup throws. The key has the same shape as in CreateAlarmCounterIDs, so "mem"
            // becomes "mem.usage.average".
            string counterSearchKey = groupname + ".usage." + global::Vmomi.PerformanceManager.CounterInfo.RollupType.average.ToString();
            global::Vmomi.PerformanceManager.CounterInfo counterInfo =
               mAlarmCounterInfoDictionary[counterSearchKey] as global::Vmomi.PerformanceManager.CounterInfo;
            if (counterInfo != null)
            {
               return counterInfo.Key;
            }

            // 0 signals that no matching counter was found.
            return 0;
         }

         /// <summary>
         /// Public and writable, and read only inside Initialize, so changing it later does not
         /// update IsPlutoVcServer.
         /// </summary>
         public static string PLUTO_API_VERSION = "2.5u2";

         private static bool mIsPlutoVcServer = false;
      }
   }
}
