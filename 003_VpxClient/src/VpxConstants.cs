/*
 * Shared enums, structs, interfaces and delegates, spread over several namespaces. Most are plain
 * value sets. The index enums take implicit values from 0 in declaration order. HelpIDs carries
 * explicit topic numbers that callers cast to int. AlarmMonitorFlags holds powers of two that can
 * be combined bitwise. The structs are bags of fields with no behaviour, and the interfaces and
 * delegates only fix contracts between editors, views and download handling. Nothing here holds
 * state or runs code.
 */
using System;
using System.Collections;

using VpxClient.Common;

namespace VpxClient
{
	#region VmiLibraryAppConstants - top-level view control names and data
	// ===============================================================

   public enum ImageIDs
   {
      /// <summary>
      /// No member has an explicit value, so RedAlarm is 0, YellowAlarm 1 and RunningTask 2.
      /// Inserting a member shifts every later value.
      /// </summary>
      RedAlarm,
      YellowAlarm,
      RunningTask
   }

   /// <summary>
   /// Every topic number is explicit. They run from 1000 to 1235 with no gaps or repeats and are
   /// passed to Help.OpenHelp as plain ints; the snapshot dialog, for example, casts
   /// IDH_SNAPSHOT_NEW to 1133. Reordering members keeps the numbers, but changing a number changes
   /// which topic opens.
   /// </summary>
   internal enum HelpIDs
   {
      ///////////////////////////////////////////
      // New VM dialog box Help topic ID's
      ///////////////////////////////////////////
      IDH_NEW_VM_WIZARDBASE   = 1000,
      /// <summary>
      /// The remaining new-VM ids go up by one from the base and end at 1018, just before the host
      /// id.
      /// </summary>
      IDH_NEW_VM_TYPE         = 1001,
      IDH_NEW_VM_NAME         = 1002,
      IDH_NEW_VM_RP           = 1003,
      IDH_NEW_VM_DS           = 1004,
      IDH_NEW_VM_GUESTOS      = 1005,
      IDH_NEW_VM_CPUS         = 1006,
      IDH_NEW_VM_MEMORY       = 1007,
      IDH_NEW_VM_NETWORK      = 1008,
      IDH_NEW_VM_DISKCAPACITYA= 1009,
      IDH_NEW_VM_IO            = 1010,
      IDH_NEW_VM_DISKTYPE     = 1011,
      IDH_NEW_VM_DISKCAPACITYB= 1012,
      IDH_NEW_VM_DISKADV      = 1013,
      IDH_NEW_VM_DISKPATH     = 1014,
      IDH_NEW_VM_DISKLUN      = 1015,
      IDH_NEW_VM_DISKDSLUN    = 1016,
      IDH_NEW_VM_DISKCOMPAT    = 1017,
      IDH_NEW_VM_COMPLETE     = 1018,

      ///////////////////////////////////////////
      // New host dialog box Help topic ID's
      ///////////////////////////////////////////
      IDH_NEW_HOST            = 1019,


      ///////////////////////////////////////////
      // New cluster dialog box Help topic ID's
      ///////////////////////////////////////////
      IDH_NEW_CLUSTER         = 1020,


      ///////////////////////////////////////////
      // Edit cluster dialog box Help topic ID's
      ///////////////////////////////////////////
      IDH_CLUSTER_EDIT        = 1021,


      ///////////////////////////////////////////
      // New resource pool dialog box Help topic ID's
      ///////////////////////////////////////////
      IDH_NEW_RP              = 1022,


      ///////////////////////////////////////////
      // Preferences dialog box Help topic ID's
      ///////////////////////////////////////////
      IDH_PREF_CLIENT         = 1023,
      IDH_PREF_CA             = 1024,
      IDH_PREF_VC_LICENSE     = 1025,
      IDH_PREF_VC_STATISTICS  = 1026,
      IDH_PREF_VC_RUNTIME     = 1027,
      IDH_PREF_VC_AD          = 1028,
      IDH_PREF_VC_MAIL        = 1029,
      IDH_PREF_VC_SNMP        = 1030,
      IDH_PREF_VC_WEB         = 1031,
      IDH_PREF_VC_TIMEOUT     = 1032,
      IDH_PREF_VC_LOGGING     = 1033,
      IDH_PREF_VC_FINISH      = 1034,

      ///////////////////////////////////////////
      // Inventory view Help topic ID's
      ///////////////////////////////////////////
      IDH_INV_SUMMARY         = 1035,
      IDH_INV_DATACENTERS     = 1036,
      IDH_INV_VM              = 1037,
      IDH_INV_HOSTS           = 1038,
      IDH_INV_MIGRATION       = 1039,
      IDH_INV_RESOURCE        = 1040,
      IDH_INV_PERFORMANCE     = 1041,
      IDH_INV_TASKS           = 1042,
      IDH_INV_ALARMS          = 1043,
      IDH_INV_PERMISSIONS     = 1044,
      IDH_INV_MAPS            = 1045,


      ///////////////////////////////////////////
      // Administration view Help topic ID's
      ///////////////////////////////////////////
      IDH_ADMIN_ROLES         = 1046,
      IDH_ADMIN_ROLES_ADD     = 1047,
      IDH_ADMIN_ROLES_EDIT    = 1048,
      IDH_ADMIN_SESSIONS      = 1049,
      IDH_ADMIN_LICENSES      = 1050,
      IDH_ADMIN_DIAGNOSTICS   = 1051,
      IDH_ADMIN_LOGS          = 1052,


      ///////////////////////////////////////////
      // ESX Server Configuration View tab Help topic ID's
      ///////////////////////////////////////////
      // Storage Tab
      IDH_HOST_STORAGE        = 1053,
      IDH_HOST_STORAGE_ADD    = 1054,
      IDH_HOST_STORAGE_EDIT   = 1055,

      // Networking Tab
      IDH_HOST_NETWORKING     = 1056,
      IDH_HOST_NETWORKING_ADD = 1057,
      IDH_HOST_NETWORKING_PORTS = 1058,
      IDH_HOST_NETWORKING_SCWARNING = 1059,
      IDH_HOST_NETWORKING_NA        = 1060,
      IDH_HOST_NETWORKING_SPD       = 1061,

      //resource tab
      IDH_HOST_PROCESSORS     = 1062,
      IDH_HOST_PROCESSORS_PROP= 1063,
      IDH_HOST_MEMORY         = 1064,
      IDH_HOST_MEMORY_PROP    = 1065,
      IDH_HOST_STORAGEADAP    = 1066,
      IDH_HOST_NETWORKADAP    = 1067,

      // Licensing Tab
      IDH_HOST_LICENSE                 = 1068,
      IDH_HOST_LICENSE_PROP            = 1069,
      IDH_HOST_LICENSE_EDITION         = 1070,
      IDH_HOST_LICENSE_ADDONS          = 1071,

      // DNS and Routing Tab
      IDH_HOST_DNS                  = 1072,
      IDH_HOST_DNSPROP              = 1073,
      IDH_HOST_ROUTING              = 1074,

      // Virtul Machine Startup Tab
      IDH_HOST_VM                   = 1075,
      IDH_HOST_VM_PROP              = 1076,

      // Security Profile Tab
      IDH_HOST_SECURITY             = 1077,
      IDH_HOST_SECURITY_NET         = 1078,
      IDH_HOST_SECURITY_DELEGATE    = 1079,

      // Service Console Tab
      IDH_HOST_SC                   = 1080,
      IDH_HOST_SC_EDIT              = 1081,
      IDH_HOST_SCADV                = 1082,

      // Advanced Tab
      IDH_HOST_ADV                  = 1083,

      ////////////////////////////////////////
      // Add Virtual Hardware Wizard
      ////////////////////////////////////////
      IDH_ADD_HW_WIZARD             = 1084,

      ////////////////////////////////////////
      // Edit Virtual Machine General Settings
      ////////////////////////////////////////
      IDH_CFG_EDITGENERAL           = 1085,
      IDH_CFG_MEMORY                = 1086,
      IDH_CFG_CPU                   = 1087,
      IDH_CFG_VIRTUAL_DISK          = 1088,
      IDH_CFG_CDROM                 = 1089,
      IDH_CFG_FLOPPY                = 1090,
      IDH_CFG_NETWORK               = 1091,
      IDH_CFG_USB                   = 1092,
      IDH_CFG_PARALLEL              = 1093,
      IDH_CFG_SERIAL                = 1094,
      IDH_CFG_SCSI                  = 1095,
      ////////////////////////////////////////
      // Edit Virtual Machine Options Settings
      ////////////////////////////////////////
      IDH_OPT_EDITGENERAL           = 1096,
      IDH_OPT_GENERAL               = 1097,
      IDH_OPT_POWER                 = 1098,
      IDH_OPT_MANAGE                = 1099,
      IDH_OPT_ADVANCED              = 1100,
      IDH_OPT_CPUIDMASK             = 1101,
      IDH_OPT_CFGPARAM              = 1102,       

      ////////////////////////////////////////
      // Edit Virtual Machine Resources Settings
      ////////////////////////////////////////
      IDH_RSRC_EDITGENERAL           = 1103,
      IDH_RSRC_CPU                   = 1104,
      IDH_RSRC_MEMORY                = 1105,
      IDH_RSRC_DISK                  = 1106,
      IDH_RSRC_ADVANCED_CPU          = 1107,
      IDH_RSRC_ADVANCED_MEMORY       = 1108,
      ////////////////////////////////////////
      // Guest Identification Wizard dialogs
      ////////////////////////////////////////
      IDH_GUEST_WIZARDBASE          = 1109,
      IDH_GUEST_PROP                = 1110,
      IDH_GUEST_REGISTRATION        = 1111,
      IDH_GUEST_NAME                = 1112,
      IDH_GUEST_LICENSE             = 1113,
      IDH_GUEST_PASSWORD            = 1114,
      IDH_GUEST_TIME                = 1115,
      IDH_GUEST_RUN                 = 1116,
      IDH_GUEST_NETWORK             = 1117,
      IDH_GUEST_CUSTOMNET           = 1118,
      IDH_GUEST_WORKGROUP           = 1119,
      IDH_GUEST_OPT                 = 1120,
      IDH_GUEST_COMPLETE            = 1121,

      /// <summary>
      /// This id sits alone between the guest block ending at 1121 and the migration block starting
      /// at 1123.
      /// </summary>
      IDH_LEGACY_TEMPLATE           = 1122,

      /////////////////////////////////////
      // Migrate Virtual Machine Dialog
      /////////////////////////////////////
      IDH_MIGR_WIZARDBASE           = 1123,
      IDH_MIGR_DESTINATION          = 1124,
      IDH_MIGR_HOST                 = 1125,
      IDH_MIGR_RP                   = 1126,
      IDH_MIGR_DS                   = 1127,
      IDH_MIGR_COMPLETE             = 1128,
      
      /////////////////////////////////////
      // Export Event log
      /////////////////////////////////////
      IDH_EVENTS_EXPORT             = 1129,
      
      /////////////////////////////////////
      // Export Performance chart
      /////////////////////////////////////
      IDH_PERF_EXPORT               = 1130,
      
      /// <summary>
      /// The numbers follow declaration order, not the headings. This storage id takes 1131 between
      /// the export ids and the snapshot ids, far from the other storage ids.
      /// </summary>
      IDH_HOST_STORAGE_EDITPATH     = 1131,
      
      /////////////////////////////////////
      // Snapshots
      /////////////////////////////////////
      IDH_SNAPSHOT_MANAGE           = 1132,
      IDH_SNAPSHOT_NEW              = 1133, 
     
      /////////////////////////////////////
      // Scheduled Tasks
      /////////////////////////////////////
      IDH_SCHEDTASK_SELECTVM           = 1134,
      IDH_SCHEDTASK_HOST_ON            = 1135,
      IDH_SCHEDTASK_POWEROPT           = 1136,
      IDH_SCHEDTASK_SCHEDTASK          = 1137,
      IDH_SCHEDTASK_COMPLETE           = 1138,
      IDH_SCHEDTASK_SNAPSHOT           = 1139,
      IDH_SCHEDTASK_MIGRPRI            = 1140,

      /////////////////////////////////////
      // Clone VM Dialog
      /////////////////////////////////////
      IDH_CLONE_VM_HOST                = 1141,
      IDH_CLONE_VM_HOSTSP              = 1142,
      IDH_CLONE_VM_GUESTCSTM           = 1143,
      IDH_CLONE_VM_USERSET             = 1144,

      /////////////////////////////////////
      // Clone Template Dialog
      /////////////////////////////////////
      IDH_CLONE_VMT_NAME               = 1145,
      IDH_CLONE_VMT_HOST               = 1146,
      IDH_CLONE_VMT_HOSTSP             = 1147,
      IDH_CLONE_VMT_DS                 = 1148,
      IDH_CLONE_VMT_DISK               = 1149,
      IDH_CLONE_VMT_COMPLETE           = 1150,

      /////////////////////////////////////
      // Login dialog
      /////////////////////////////////////
      IDH_LOGIN_INFO                   = 1151,

      //////////////////////////////
      // Alarms
      /////////////////////////////
      IDH_ALARMS_GENERAL               = 1152,
      IDH_ALARMS_TRIGGERS              = 1153,
      IDH_ALARMS_REPORTING             = 1154,
      IDH_ALARMS_ACTION                = 1155,

      /////////////////////////////////////
      // Add Hardware
      /////////////////////////////////////
      IDH_ADDHW_SERIAL                 = 1156,
      IDH_ADDHW_PARALLEL               = 1157,
      IDH_ADDHW_FLOPPY                 = 1158,
      IDH_ADDHW_DVDCD                  = 1159,
      IDH_ADDHW_ETHERNET               = 1160,
      IDH_ADDHW_HARDDISK               = 1161,
      IDH_ADDHW_SCSIDEV                = 1162,
      
      IDH_DIAGNOSTIC_SAVE              = 1163,
      IDH_LOGBUNDLE_DNLD               = 1164,
      IDH_CERTIFICATE_PROB             = 1165,
      IDH_PERF_CHARTOPTIONS            = 1166,

      //iscsi initiator
      IDH_ISCSI_HWGEN                  = 1167,
      IDH_ISCSI_HWGENCFG               = 1168,
      IDH_ISCSI_SWGEN                  = 1169,
      IDH_ISCSI_SWGENCFG               = 1170,
      IDH_ISCSI_DYNAMIC                = 1171,
      IDH_ISCSI_DYNAMICAE              = 1172,
      IDH_ISCSI_STATIC                 = 1173,
      IDH_ISCSI_STATICAE               = 1174,
      IDH_ISCSI_CHAP                   = 1175,
      IDH_ISCSI_CHAPCFG                = 1176,
      IDH_HOST_STORAGEADAP_RESCAN      = 1177,

      /// <summary>
      /// From here many ids have no group heading, but the numbering still goes up by one per
      /// member.
      /// </summary>
      IDH_PREF_VC_DATABASE             = 1178,
      IDH_HOST_SECURITY_OPTS           = 1179,
      IDH_HOST_VM_AUTOSTART            = 1180,
      IDH_GUEST_CUST_SYSPREP           = 1181,
      IDH_GUEST_DNS_DOMAIN             = 1182,
      IDH_RSRC_NETWORK                 = 1183,
      IDH_PERMISSIONS_ASSIGN           = 1184,
      IDH_HOST_VMOTION                 = 1185,
      IDH_DATASTORE_NAME               = 1186,
      IDH_ADD_EXTENT                   = 1187,
      IDH_MANAGE_PATHS_POLICY          = 1188,
      IDH_PREF_VC_SSL_SETTINGS         = 1189,
      IDH_PREF_VC_ADVANCED_SETTINGS    = 1190,
      IDH_STARTUP_OPT                  = 1191,
      IDH_NTP_OPT                      = 1192,

      IDH_TRIDENT_ADD_ANALYSIS         = 1193,
      IDH_TRIDENT_AUTHENTICATION       = 1194,
      IDH_TRIDENT_DESTINATIONS         = 1195,
      IDH_TRIDENT_VIRTUALIZATION       = 1196,
      IDH_TRIDENT_DATASTORES           = 1197,
      IDH_TRIDENT_NETWORKS             = 1198,
      IDH_TRIDENT_SCHEDULE             = 1199,

      ////////////////////////////////
      //HA / DRS
      ////////////////////////////////
      IDH_CLUSTER_HA                   = 1200,
      IDH_CLUSTER_HAVMOPT              = 1201,
      IDH_CLUSTER_DRS                  = 1202,
      IDH_CLUSTER_AFFINITY             = 1203,
      IDH_CLUSTER_DRSVMOPT             = 1204,
      IDH_CLUSTER_POWER                = 1205,

      IDH_CLUSTER_VMSWAP               = 1206,
      IDH_HOST_VMSWAP                  = 1207,
      IDH_OPT_VMSWAP                   = 1208,

      IDH_VM_UPGRADE_EVTETO_TOOLS      = 1209,
      IDH_HOST_LOCKDOWN                = 1210,
      IDH_DRS_POWER_SINGLE             = 1211,
      IDH_DRS_POWER_MULTIPLE           = 1212,
      IDH_RECONNECT                    = 1213,
      IDH_MOVETO                       = 1214,
      IDH_TIME                         = 1215,
      IDH_IMPORTVM_SOURCE              = 1216,
      IDH_IMPORTVM_VMTN                = 1217,
      IDH_IMPORTVM_DETAILS             = 1218,
      IDH_IMPORTVM_LICENSE             = 1219,
      IDH_IMPORTVM_NETWORKMAPPING      = 1220,
      IDH_EXPORTVM                     = 1221,
      IDH_EDITINTERVAL                 = 1222,
      IDH_TRIDENT_MSTATUS              = 1223,
      IDH_HOST_ADDADAPTER              = 1224,

      IDH_OPT_BOOTOPT                  = 1225,
      IDH_OPT_MMU                      = 1226,

      IDH_HOST_NETWORK_PROP            = 1227,
      IDH_VM_ATTR                      = 1228,

      IDH_TRIDENT_INITIAL              = 1229,

      IDH_VMSERVER_MEMORY              = 1230,
      IDH_TRIDENT_CREDENTIALS          = 1231,

      IDH_HOST_BOOTOPT                 = 1232,

      IDH_HW_UPGR_WARNING              = 1233,
      IDH_CLUSTER_EVC                  = 1234,
      /// <summary>
      /// This is the highest value, 1235. A member added after it without a value would take 1236
      /// implicitly, which keeps the run unbroken.
      /// </summary>
      IDH_NEW_VM_SPHOST                = 1235,
   };

   /// <summary>
   /// Top Level view indices
   /// </summary>
   public enum Showing
   {
      /// <summary>
      /// The values are VMs 0, Templates 1 and VMsAndTemplates 2.
      /// </summary>
      VMs,
      Templates,
      VMsAndTemplates
   }

   public enum InventoryMenuIndex
   {
      IMI_HOSTS,
      IMI_VMS,
      IMI_NETWORKS,
      IMI_DATASTORES,
      /// <summary>
      /// The separator takes value 4, so IMI_SHOWVMS is 5 and IMI_SHOWTEMPLATES is 6. Removing it
      /// would move both down by one.
      /// </summary>
      IMI_SEPARATOR,
      IMI_SHOWVMS,
      IMI_SHOWTEMPLATES
   }

   /// <summary>
   /// The values are 0, 1 and 2 in declaration order. Reordering the members changes which index
   /// each name gives.
   /// </summary>
   public enum StatusBarIndex
   {
       SBI_APPSTATUS,     // main program status
       SBI_VIEWINFO,      // currently selected view name
       SBI_USERNAME,      // currently logged in to ESX host user name
   }
   /// <summary>
   /// resource pool runtime view constant indicies
   /// </summary>
   public enum ResourcePoolMenuIndex
   {
      RPMI_NEWRESOURCEPOOL,
      /// <summary>
      /// Both separators take values, 1 and 3. That puts RPMI_EDITSETTINGS at 2, RPMI_REMOVE at 4
      /// and RPMI_RENAME at 5.
      /// </summary>
      RPMI_SEPARATOR,
      RPMI_EDITSETTINGS,
      RPMI_SEPARATOR2,
      RPMI_REMOVE,
      RPMI_RENAME,
   }

   public enum VMMenuIndex
   {
      VMI_NEWVM,
      /// <summary>
      /// VMI_SEPARATOR is 1, so the three show entries are 2, 3 and 4.
      /// </summary>
      VMI_SEPARATOR,
      VMI_SHOWVMS,
      VMI_SHOWTEMPLATES,
      VMI_SHOWVMSANDTEMPLATES
   }

   public enum VirtualMachineMenuIndex
   {
      VMMI_EDITSETTINGS,
   }

   public enum TastMenuIndex
   {
      /// <summary>
      /// This single member is 0, as in the other one-member enums. TMI_NEWSCHEDULEDTASK and
      /// TMI_CANCEL share that value and a prefix, but they belong to different enum types and
      /// never clash.
      /// </summary>
      TMI_NEWSCHEDULEDTASK,
   }

   public enum TaskMenuIndex
   {
      TMI_CANCEL,
   }

   public enum DefaultAlarmMenuIndex
   {
      DAMI_NEWALARM,
   }

   public enum DefaultResourcePoolMenuIndex
   {
      DRPMI_NEWRESOURCEPOOL,
   }

   /// <summary>
   /// CPU is 0 and Memory is 1; an unset field of this type reads as CPU.
   /// </summary>
   public enum ResourceType { CPU, Memory }

   /// <summary>
   /// This is a value type. Assignment copies every field, but the string and the three Vmomi
   /// fields still refer to the same objects. A default instance has false flags, zero ranges and
   /// multipliers, and null references.
   /// </summary>
   public struct ResPoolEditInfo
   {
      public bool mCPUMinExpandable;
      public bool mMemoryMinExpandable;
      /// <summary>
      /// The range bounds come in min/max pairs for the CPU minimum, CPU maximum, memory minimum
      /// and memory maximum. Nothing here checks that a lower bound stays at or below its upper
      /// bound.
      /// </summary>
      public long mMinCPURangeMin;
      public long mMinCPURangeMax;
      public long mMaxCPURangeMin;
      public long mMaxCPURangeMax;
      public long mMinMemoryRangeMin;
      public long mMinMemoryRangeMax;
      public long mMaxMemoryRangeMin;
      public long mMaxMemoryRangeMax;
      public int mShareCpuMultiplier;
      public int mShareMemoryMultiplier;
      public string mName;
      public Vmomi.ResourceAllocationInfo mCpuResAlloc;
      public Vmomi.ResourceAllocationInfo mMemoryResAlloc;
      public Vmomi.ResourcePool.RuntimeInfo mRuntimeInfo;
      public bool mCanEditName;
   }

   public enum RPVMImageIndex
   {
      /// <summary>
      /// There are ten members valued 0 to 9. VirtualMachine is 3 and VirtualMachineStuck is 7
      /// here, unlike the same names in VMImageIndex and HostVMImageIndex.
      /// </summary>
      ResourcePool,
      ResourcePoolYellow,
      ResourcePoolRed,
      VirtualMachine,
      VirtualMachineOn,
      VirtualMachineYellow,
      VirtualMachineRed,
      VirtualMachineStuck,
      VirtualMachineTemplate,
      VirtualMachineSuspended,
   }

   /// <summary>
   /// PoweredOn is 0, Suspended 1, PoweredOff 2 and Migrating 3.
   /// </summary>
   public enum VMPowerStateImageIndex
   {
      PoweredOn,
      Suspended,
      PoweredOff,
      Migrating
   }

   /// <summary>
   /// VirtualMachine is 0, VirtualMachineOn 1, VirtualMachineStuck 2 and VirtualMachineTemplate 3;
   /// this enum has no suspended or coloured states.
   /// </summary>
   public enum VMImageIndex
   {
      VirtualMachine,
      VirtualMachineOn,
      VirtualMachineStuck,
      VirtualMachineTemplate,
   }

   /// <summary>
   /// HostStandby is 3 here. HostVMImageIndex has no standby member and uses 3 for VirtualMachine,
   /// so a value cast from one of these enums to the other changes meaning.
   /// </summary>
   public enum HostImageIndex
   {
      Host,
      HostDisconnected,
      HostMaintanenceMode,
      HostStandby,
   }

   /// <summary>
   /// The three host members match HostImageIndex at 0 to 2. VirtualMachineStuck is 5 here, but 2
   /// in VMImageIndex and 7 in RPVMImageIndex.
   /// </summary>
   public enum HostVMImageIndex
   {
      Host,
      HostDisconnected,
      HostMaintanenceMode,
      VirtualMachine,
      VirtualMachineOn,
      VirtualMachineStuck,
      VirtualMachineTemplate,
   }

   /// <summary>
   /// Cluster is 0 and the values rise to Folder at 5. virtualMachine keeps its lowercase spelling,
   /// which Enum.Parse without ignoreCase must match exactly.
   /// </summary>
   public enum TasksImageIndex
   {
      Cluster,
      Host,
      virtualMachine,
      ResourcePool,
      Datacenter,
      Folder,
   }

   /// <summary>
   /// This and the next two enums each have one member valued 0, the same as default(T).
   /// </summary>
   public enum AclMenuIndex
   {
      AMI_ADDPERMISSION,
   }
   public enum DCMenuIndex
   {
      DCI_NEWDC,
   }
   public enum HostMenuIndex
   {
      HMI_ADDHOST,
   }
   #endregion VmiLibraryAppConstants

   #region Application-wide Constants
} // namespace

namespace VpxClient
{
   /// <summary>
   /// Any is 0, which is also what an unset TaskType field holds.
   /// </summary>
   public enum TaskType
   {
      Any,
      Recent,
   }

   /// <summary>
   /// A default instance has null Principal and Entity, Group false and RoleId 0. Copying the
   /// struct copies the fields, but Entity still refers to the same object.
   /// </summary>
   internal struct PermissionId
   {
      public string Principal;
      public bool Group;
      public int RoleId;
      public Vmomi.ManagedEntity Entity;

   }

	#region Delegates used int the client
	/// <summary>
	/// Delegay used in the TaskInfoDlg script handlers
	/// for passing string based events
	/// </summary>
	public delegate void StringEventHandler( object sender, StringEventArgs e );
	/// <summary>
	/// Delegate used by the UI for Cluster DAZ and DRS Allocation
	/// Dialog for notifying the Host Tree GUI when the user wants to
	/// exit the Dialog. The host tree GUI needs to know that when it
	/// tell the DAZ and DRS Allocation dialog to GetAndValidate and it
	/// can't validate and user has decided to hit escape and exit. Because
	/// host GUI must reset controls that are in a un-allowable state
	/// </summary>
	public delegate void ResAllocCanExit( bool canExit );
	/// <summary>
	/// The handler takes no arguments, so it tells a listener only that the event fired.
	/// </summary>
	public delegate void HeaderLabelClosedEventHandler();
	#endregion

   #endregion
};

namespace VpxClient.Admin
{
   /// <summary>
   /// Missing is 0, so an unset status reads as Missing. The values rise to Timeout at 6.
   /// </summary>
   internal enum EnumDownloadStatus
   {
      Missing,
      Pending,
      Started,
      Progress,
      Complete,
      Failed,
      Timeout,
   }

   internal interface IDownloadItem
   {
      EnumDownloadStatus DownloadStatus { get; set; }
      string TargetFolder { get; set; }
      string TargetFile { get; set; }
      string TargetPath { get; set; }
      /// <summary>
      /// SourceName is the only read-only member. Every other property, including the stored
      /// Exception, can be set by whatever drives the download.
      /// </summary>
      string SourceName { get; }
      string SourceUrl { get; set; }
      string Status { get; set; }
      System.Exception Exception { get; set; }
   }

   internal interface IForegroundDownloadManager
   {
      void OnDownloadBegin( IDownloadItem item );
      void OnDownloadEnd( IDownloadItem item );
      void OnDownloadException( IDownloadItem item, System.Exception exception );
      /// <summary>
      /// The parameters and return type match
      /// System.Net.Security.RemoteCertificateValidationCallback, so an implementation's method can
      /// be assigned to that delegate. There, returning true accepts the server certificate.
      /// </summary>
      bool RemoteCertificateValidationCallback( object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors );
      /// <summary>
      /// This receives the item as well as the service point, certificate, request and problem code
      /// that ICertificatePolicy.CheckValidationResult takes.
      /// </summary>
      bool OnCheckValidationResult( IDownloadItem item, System.Net.ServicePoint servicePoint, System.Security.Cryptography.X509Certificates.X509Certificate x509Certificate, System.Net.WebRequest webRequest, int problem );
   }

   /// <summary>
   /// Three separate counters. Nothing here keeps Total equal to Active plus Idle.
   /// </summary>
   public struct SessionCount
   {
      public int Total;
      public int Active;
      public int Idle;
   }
}

namespace VpxClient.Alarm
{
   /// <summary>
   /// Each member after None is a distinct power of two, from 1 up to 131072 (1 &lt;&lt; 17).
   /// Values can be combined with | and tested with &amp;; for example, Host | CPU is 17. Without a
   /// Flags attribute, ToString on such a combination prints the number rather than member names.
   /// </summary>
   public enum AlarmMonitorFlags
   {
      None           = 0,
      Host           = 1,
      VM             = 2,
      Event          = 4,
      Metric         = 8,
      CPU            = 16,
      Memory         = 32,
      Network        = 64,
      Disk           = 128,
      State          = 256,
      Email          = 512,
      SNMPTrap       = 1024,
      RunScript      = 2048,
      PowerOn        = 4096,
      PowerOff       = 8192,
      Suspend        = 16384,
      Reset          = 32768,
      Heartbeat      = 65536,
      HardwareHealth = 131072,
   }

   /// <summary>
   /// Four separate flags, all false in a default instance.
   /// </summary>
   public struct TransitionAction
   {
      public bool Y2G;
      public bool R2Y;
      public bool Y2R;
      public bool G2Y;
   }
}

namespace VpxClient.Cluster.AddHostToClusterWizard
{
   /// <summary>
   /// The selection comes as object, so handlers have to cast it to the type the raiser supplies.
   /// </summary>
   public delegate void HostSelectedDelegate( object selection );
}

namespace VpxClient.Cluster.ClusterProperties.DAS
{
   public interface IAssignable<T>
   {
      void Assign( T obj );
   }

   internal interface IClusterDasEditor
   {
      /// <summary>
      /// Settings are exposed as get-only binding objects, so values change through the bindings
      /// rather than by swapping them out. Only AdvancedOptions can be replaced as a whole.
      /// </summary>
      VpxClient.Common.ControlBinding.IBoolean EnableService { get; }
      bool IsLicensed();
      VpxClient.Common.ControlBinding.INumericalField FailoverLevel { get; }
      VpxClient.Common.ControlBinding.ISingleSelection RestartPriority { get; }
      VpxClient.Common.ControlBinding.ISingleSelection IsolationResponse { get; }
      VpxClient.Common.ControlBinding.IBoolean AdmissionControlEnabled { get; }
      Vmomi.Option.OptionValueArray AdvancedOptions { get; set; }
   }

   internal interface IVmAutomationEditor
   {
      VpxClient.Cluster.ClusterProperties.DRS.DrsAutomation.Level ClusterVmDefaultLevel { get; }
      /// <summary>
      /// Plain EventArgs carry no level, so the new value has to be read from
      /// ClusterVmDefaultLevel.
      /// </summary>
      event System.EventHandler ClusterLevelChanged;
      /// <summary>
      /// The collection is untyped, so each element needs a cast when read.
      /// </summary>
      System.Collections.ICollection GetAutomationOptions();
   }

   internal interface IVmAutomationOption
   {
      string VmName { get; }
      VpxClient.Cluster.ClusterProperties.DRS.DrsAutomation.Level DrsLevel { get; set; }
   }

   internal interface IVmAvailabilityEditor
   {
      /// <summary>
      /// Rows are addressed by an index that goes with Count. Restart priority and isolation
      /// response are read and written as strings, not enum values.
      /// </summary>
      int Count { get; }
      string GetMachineName( int index );
      string GetHostName( int index );
      string GetRestartPriority( int index );
      void SetRestartPriority( int index, string priority );
      string GetIsolationResponse( int index );
      void SetIsolationResponse( int index, string shutdown );
   }

   /// <summary>
   /// Low is 0, Medium 1, High 2 and Custom 3.
   /// </summary>
   public enum VMHmSettingsType
   {
      Low,
      Medium,
      High,
      Custom,
   }
}

namespace VpxClient.Cluster.ClusterProperties.DAS.Views
{
   /// <summary>
   /// Extending IWin32Window lets a view be passed wherever a window owner is expected, such as the
   /// owner argument of a dialog.
   /// </summary>
   public interface IHaSettingsView : System.Windows.Forms.IWin32Window
   {
      /// <summary>
      /// Settings go in through this call and come back out through the read-only properties below.
      /// </summary>
      void DisplayHmSettings( AdvancedVMHmSettings advancedDasSettings );
      int FailoverLevel { get; }
      Vmomi.Cluster.DasVmSettings.RestartPriority RestartPriority { get; }
      Vmomi.Cluster.DasVmSettings.IsolationResponse IsolationResponse { get; }
      bool AdmissionControlEnabled { get; }
      bool EnableService { get; }
   }
}

namespace VpxClient.Cluster.ClusterProperties.DRS
{
   internal interface IClusterDrsEditor
   {
      /// <summary>
      /// This follows the binding pattern of the HA editor. Licensing is checked through a method,
      /// and AdvancedOptions is again the only replaceable member.
      /// </summary>
      VpxClient.Common.ControlBinding.IBoolean EnableService { get; }
      bool IsServiceLicensed();
      VpxClient.Common.ControlBinding.IEnum Automation { get; }
      VpxClient.Common.ControlBinding.IEnum MigrationRate { get; }
      Vmomi.Option.OptionValueArray AdvancedOptions { get; set; }
   }
}

namespace VpxClient.Cluster.ClusterProperties.DRS.Rules
{
   internal interface IClusterRulesEditor
   {
      /// <summary>
      /// Machines are passed as an untyped collection, together with the enable flag, name and
      /// affinity choice, and the new DrsRule is returned.
      /// </summary>
      DrsRule AddRule( System.Collections.ICollection drsMachines, bool enable, string name, bool affinity );
      Vmomi.ClusterComputeResource ParentCluster { get; }
      System.Collections.ICollection DrsRulesCollection { get; }
      DrsMachine GetDrsMachine( Vmomi.VirtualMachine virtualMachine );
      System.Collections.ICollection GetDrsMachinesCollection();
   }
}
