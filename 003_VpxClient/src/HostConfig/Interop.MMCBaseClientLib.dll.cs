/*
 * Shows a host's hardware health as a two-level tree in a list. A root row holds the vendor and
 * model. Category rows (CPU, memory, storage and each numeric sensor type) sit under the root, and
 * individual sensor rows sit under their category. RefreshManagedObjectRelatedData clears the list
 * and registers a property-collector filter for the host's health info, hardware status info and
 * hardware summary. Updates stores each changed value and calls UpdatePage, which reuses existing
 * rows through mListViewItemsCache, marks every name it touches in mNewerListItemsCache, then lets
 * RemoveAllDeletedItems drop unmarked rows and roll each category's status up to its worst child.
 * The refresh and reset links call the host's health status system; reset keeps both links
 * disabled until its asynchronous completion arrives.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.HostConfig
{
	/// <summary>
	/// Host Health Statuses Page
	/// </summary>
	public class SystemHealthStatus : HostConfigPage
	{
		/// <summary>
		/// Latest values received from the property filter; UpdatePage reads only these fields,
		/// never the server directly.
		/// </summary>
		private Vmomi.Host.SystemHealthInfo mSystemHealthInfo = null;
		private Vmomi.Host.HardwareStatusInfo mHardwareStatusInfo = null;
		private Vmomi.Host.HealthStatusSystem mHealthStatusSystem = null;
		private Vmomi.Host.HardwareSummary mHardwareSummary = null;
		/// <summary>
		/// Maps a row's display text (root text, category name or sensor name) to its row, so
		/// category and sensor names share one key space and a name seen twice reuses one row.
		/// </summary>
		private Dictionary<string,System.Windows.Forms.ListViewItem> mListViewItemsCache = null;
		/// <summary>
		/// Used as a set: values are always null, only the keys matter. Each UpdatePage pass fills
		/// it with the names still present so RemoveAllDeletedItems can tell which cached rows went
		/// away.
		/// </summary>
		private Dictionary<string,object> mNewerListItemsCache = new Dictionary<string,object>();
		/// <summary>
		/// The vendor/model row; category rows are attached as its children and a sensor of type
		/// "system" writes its status here.
		/// </summary>
		private ListViewItem mHealthStatusRootItem = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel mDockPanel;
		private LinkButton mRefreshLink;
		private LinkButton mResetLink;
		private System.Windows.Forms.Splitter splitter1;
		private EvteTo.CustomControls.ListViewEx mHealthStatusList;
		private EvteTo.CustomControls.ColumnHeaderEx mSensorColumn;
		private EvteTo.CustomControls.ColumnHeaderEx mStatusColumn;
		private EvteTo.CustomControls.ColumnHeaderEx mReadingColumn;

		/// <summary>
		/// The order of AddColumnImage calls fixes the image indexes: sensor images must follow
		/// SensorImages, and status images must follow GetHealthImageIndex (green 0, unknown 1,
		/// yellow 2, red 3).
		/// </summary>
		public SystemHealthStatus()
		{            
			InitializeComponent();
			// New rows start collapsed while UseInitialExpandState is true; UpdatePage turns it
			// off after its first pass so later rows keep the user's expand state.
			this.mHealthStatusList.InitialExpandState = false; 
			this.mHealthStatusList.UseInitialExpandState = true;
 
			// add column images next to text in sensor column
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/host") );
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/CPU") );
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/Memory") );
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/datastore") );
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/fan") );
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/power") );
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/temp") );
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/pwr_supply") );
			mSensorColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/slidepanel/open") );

			// add status images in status column
			mStatusColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/healthGreen") );
			mStatusColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/healthUnknown") );
			mStatusColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/healthYellow") );
			mStatusColumn.AddColumnImage( VpxClient.Common.Localization.Resource.GetImage("icons/healthRed") );
		}

		/// <summary>
		/// Values are indexes into the sensor column images added in the constructor, in the same
		/// order.
		/// </summary>
		private enum SensorImages
		{
			Host = 0,
			CPU = 1,
			Memory = 2,
			Storage = 3,
			Fan = 4,
			Voltage = 5,
			Temperature = 6,
			Power = 7,
			Other = 8
		}

		#region private utility functions
		/// <summary>
		/// Case-insensitive; any label other than green, yellow or red counts as unknown. The
		/// indexes rise with severity (green 0 &lt; unknown 1 &lt; yellow 2 &lt; red 3), so the
		/// roll-up code finds the worst status by taking the largest index. A null label throws in
		/// ToLower.
		/// </summary>
		private int GetHealthImageIndex( string health)
		{
			int val = 0;
			switch(health.ToLower())
			{
				case "green" :
					val = 0;
					break;
				case "yellow" :
					val = 2;
					break;
				case "red" :
					val = 3;
					break;
				default: //unknown
					val = 1;
					break;
			}
			return val; 
		}

		/// <summary>
		/// Localized text for a status label; any unrecognized label gives the Unknown text.
		/// </summary>
		private string GetHealthImageText( string health)
		{
			switch(health.ToLower())
			{
				case "green" :
					return Common.Localization.Resource.GetString("SystemHealthStatus.Green");
				case "yellow" :
					return Common.Localization.Resource.GetString("SystemHealthStatus.Yellow");
				case "red" :
					return Common.Localization.Resource.GetString("SystemHealthStatus.Red");
			}
			return Common.Localization.Resource.GetString("SystemHealthStatus.Unknown");
		}

		/// <summary>
		/// Inverse of GetHealthImageIndex for the roll-up code: 0, 2 and 3 give green, yellow and
		/// red, and 1 or any other index gives Unknown.
		/// </summary>
		private string GetHealthImageText( int imageIndex)
		{
			switch(imageIndex)
			{
				case 0 :
					return Common.Localization.Resource.GetString("SystemHealthStatus.Green");
				case 2 :
					return Common.Localization.Resource.GetString("SystemHealthStatus.Yellow");
				case 3 :
					return Common.Localization.Resource.GetString("SystemHealthStatus.Red");
			}
			return Common.Localization.Resource.GetString("SystemHealthStatus.Unknown"); 
		}

		/// <summary>
		/// Runs only when a managed object is set; any exception while reading the config manager
		/// is shown in a dialog, and the base class is still called.
		/// </summary>
		protected override void RefreshManagedObjectRelatedData()
		{
			if( null != mManagedObject)
			{
				mListViewItemsCache = new Dictionary<string,System.Windows.Forms.ListViewItem>();
				try
				{
					Vmomi.Host.ConfigManager systemMgr = ( mManagedObject as Vmomi.HostSystem).GetConfigManager();
					if( null != systemMgr)
					{
						this.mListViewItemsCache.Clear();
						// Clears the rows left over from a previous host before the new filter
						// starts delivering updates.
						this.mHealthStatusList.RemoveItems( true);
						// Lets the rows built from the first update appear collapsed.
						this.mHealthStatusList.UseInitialExpandState = true;
						this.mHealthStatusSystem = systemMgr.HealthStatusSystem;
						CreateHealthStatusPoller();
					}
				}
				catch( System.Exception exc)
				{
					VpxClientCommon.Util.Dialogs.ShowException( exc);
				}
			}
			base.RefreshManagedObjectRelatedData();
		}
		
		/// <summary>
		/// Resets the cached data and the link and cursor state, in case a reset was still pending
		/// when the host changed. It then unregisters the filter using a handler for the same
		/// Updates method.
		/// </summary>
		protected override void CleanupManagedObjectRelatedData()
		{
			this.mHealthStatusList.RemoveItems( false);
			mListViewItemsCache = null;
			mSystemHealthInfo = null;
			mHardwareStatusInfo = null;
			this.mHealthStatusSystem = null;
			this.mHardwareSummary = null;
			this.mRefreshLink.Enabled = true;
			this.mResetLink.Enabled = true;
			this.mHealthStatusList.Cursor = Cursors.Default;
			VpxClient.Common.Globals.Vmomi.Service.UpdatesManager.RemoveAssociatedFilters( new VirtualInfrastructure.UpdatesHandler( Updates));
			base.CleanupManagedObjectRelatedData();
		}

		#region Poller
		/// <summary>
		/// Watches a single object, the current managed object, for three property paths; every
		/// change to any of them is delivered to Updates.
		/// </summary>
		private void CreateHealthStatusPoller()
		{
			VmomiSupport.UpdatesManager um = VpxClient.Common.Globals.Vmomi.Service.UpdatesManager;
			Vmomi.Core.PropertyCollector.FilterSpec filterSpec = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();

			Vmomi.Core.PropertyCollector.ObjectSpec ois = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
			ois.Obj = this.mManagedObject;
			filterSpec.ObjectSet.Append( ois);

			Vmomi.Core.PropertyCollector.PropertySpec pls = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
			pls.Type = typeof ( Vmomi.HostSystem);
			pls.PathSet.Append( VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Runtime.HealthSystemRuntime.SystemHealthInfo);
			pls.PathSet.Append( VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Runtime.HealthSystemRuntime.HardwareStatusInfo);
			pls.PathSet.Append( VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware);
			filterSpec.PropSet.Append( pls);		

			um.CreateFilter( null, filterSpec, false, new VirtualInfrastructure.UpdatesHandler( this.Updates));
		}

		/// <summary>
		/// Applies each property change to its field, then calls UpdatePage once for each object
		/// update, after all of that update's changes are in place.
		/// </summary>
		private void Updates( Vmomi.Core.PropertyCollector.FilterUpdateArray fUpdates)
		{
			foreach ( Vmomi.Core.PropertyCollector.FilterUpdate fUpdate in fUpdates)
			{
				Vmomi.Core.PropertyCollector.ObjectUpdateArray updates = fUpdate.ObjectSet;
				foreach ( Vmomi.Core.PropertyCollector.ObjectUpdate objectUpdate in updates)
				{
					foreach ( Vmomi.Core.PropertyCollector.Change propertyChange in objectUpdate.ChangeSet)
					{
						if( propertyChange.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Runtime.HealthSystemRuntime.SystemHealthInfo)
						{
							mSystemHealthInfo = propertyChange.Val as Vmomi.Host.SystemHealthInfo;
						}
						else if( propertyChange.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Runtime.HealthSystemRuntime.HardwareStatusInfo)
						{
							mHardwareStatusInfo = propertyChange.Val as Vmomi.Host.HardwareStatusInfo;
						}
						else if( propertyChange.Name == VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary.Hardware)
						{
							// A null hardware summary is ignored, so the previous vendor/model row
							// stays. The other two properties can be cleared to null, and their
							// sections are then skipped.
							if( propertyChange.Val != null)
							{
								mHardwareSummary = propertyChange.Val as Vmomi.Host.HardwareSummary;
							}
						}
					}
					UpdatePage();
				}
			}
		}
		#endregion Poller

		/// <summary>
		/// Order matters: the vendor/model row is added first because every category row is
		/// attached to mHealthStatusRootItem. Deletions and the status roll-up run only after every
		/// section has marked its names.
		/// </summary>
		private void UpdatePage()
		{
			mNewerListItemsCache.Clear();

			if( null != this.mHardwareSummary)
			{
				string name = String.Format(Common.Localization.Resource.GetString("SystemHealthStatus.ManifacturerModel"), this.mHardwareSummary.Vendor, this.mHardwareSummary.Model);
				int imageIndex = (int)SensorImages.Host;
				this.AddManifacturerModelToList( name, imageIndex);
			}
			
			if( null != this.mHardwareStatusInfo)
			{
				// A hardware category is shown only when its array is non-empty; an absent or
				// empty array leaves its names unmarked, so RemoveAllDeletedItems removes the old
				// rows.
				if(  null != this.mHardwareStatusInfo.CpuStatusInfo && 0 < this.mHardwareStatusInfo.CpuStatusInfo.Count)
				{
					string name = Common.Localization.Resource.GetString("SystemHealthStatus.CPU");
					int imageIndex = (int)SensorImages.CPU;            

					this.AddHardwareSensorinfoToList( name, imageIndex, this.mHardwareStatusInfo.CpuStatusInfo );
				}

				if(  null != this.mHardwareStatusInfo.MemoryStatusInfo && 0 < this.mHardwareStatusInfo.MemoryStatusInfo.Count)
				{
					string name = Common.Localization.Resource.GetString("SystemHealthStatus.Memory");
					int imageIndex = (int)SensorImages.Memory;
				
					this.AddHardwareSensorinfoToList( name, imageIndex, this.mHardwareStatusInfo.MemoryStatusInfo);
				}

				if(  null != this.mHardwareStatusInfo.StorageStatusInfo_ && 0 < this.mHardwareStatusInfo.StorageStatusInfo_.Count)
				{
					string name = Common.Localization.Resource.GetString("SystemHealthStatus.Storage");
					int imageIndex = (int)SensorImages.Storage;

					this.AddStorageSensorinfoToList(name, imageIndex, this.mHardwareStatusInfo.StorageStatusInfo_);
				}
			}

			if( null != this.mSystemHealthInfo && null != mSystemHealthInfo.NumericSensorInfo && 0 < mSystemHealthInfo.NumericSensorInfo.Count)
			{
				for( int index = 0; index < mSystemHealthInfo.NumericSensorInfo.Count; index++)
				{
					Vmomi.Host.NumericSensorInfo tempSensorInfo = mSystemHealthInfo.NumericSensorInfo[index];
					string name = "";
					int imageIndex = (int)SensorImages.Other;

					// Sensor types are compared to the enum member names without regard to case; a
					// type that matches none becomes its own category, named by the raw type
					// string.
					if( tempSensorInfo.SensorType_.Equals(Vmomi.Host.NumericSensorInfo.SensorType.temperature.ToString(), System.StringComparison.CurrentCultureIgnoreCase)) 
					{
						name = Common.Localization.Resource.GetString("SystemHealthStatus.Temperature");
						imageIndex = (int)SensorImages.Temperature;
					}
					else if( tempSensorInfo.SensorType_.Equals(Vmomi.Host.NumericSensorInfo.SensorType.fan.ToString(), System.StringComparison.CurrentCultureIgnoreCase))
					{
						name = Common.Localization.Resource.GetString("SystemHealthStatus.Fan");
						imageIndex = (int)SensorImages.Fan;
					}
					else if( tempSensorInfo.SensorType_.Equals(Vmomi.Host.NumericSensorInfo.SensorType.voltage.ToString(), System.StringComparison.CurrentCultureIgnoreCase))
					{
						name = Common.Localization.Resource.GetString("SystemHealthStatus.Voltage");
						imageIndex = (int)SensorImages.Voltage;
					}
					else if( tempSensorInfo.SensorType_.Equals(Vmomi.Host.NumericSensorInfo.SensorType.power.ToString(), System.StringComparison.CurrentCultureIgnoreCase))
					{
						name = Common.Localization.Resource.GetString("SystemHealthStatus.Power");
						imageIndex = (int)SensorImages.Power;
					}
					else if( tempSensorInfo.SensorType_.Equals(Vmomi.Host.NumericSensorInfo.SensorType.other.ToString(), System.StringComparison.CurrentCultureIgnoreCase))
					{
						name = Common.Localization.Resource.GetString("SystemHealthStatus.Other");
						imageIndex = (int)SensorImages.Other;
					}
					else
					{
						name = tempSensorInfo.SensorType_;
						// Because the raw type string is compared with localized category names,
						// it gets a specific image only if it matches one exactly; otherwise it
						// gets Other.
						imageIndex = GetImageIndex(name);
					}
					this.AddNumericSensorinfoToList( name, imageIndex, this.mSystemHealthInfo.NumericSensorInfo[index] );
				}
			}		

			RemoveAllDeletedItems();
			this.mHealthStatusList.UseInitialExpandState = false;  
		}

		/// <summary>
		/// Deletion is done in two passes because a Dictionary cannot be changed while its keys are
		/// being enumerated.
		/// </summary>
		private void RemoveAllDeletedItems()
		{
			List<string> removeItems = new List<string>();
			foreach (string itemName in this.mListViewItemsCache.Keys)
			{
				if (!mNewerListItemsCache.ContainsKey(itemName))
				{
					removeItems.Add(itemName);
				}
			}

			foreach (string itemName in removeItems)
			{
				this.mHealthStatusList.RemoveItem(this.mListViewItemsCache[itemName], true);
				this.mListViewItemsCache.Remove(itemName);
			}
			// Clearing here leaves the set empty for the next UpdatePage pass.
			mNewerListItemsCache.Clear();

			// Each non-root row with children takes the largest child status index, which is the
			// worst status. Example: children green (0), unknown (1) and yellow (2) give the
			// category 2 and the Yellow text. Sensor rows have no children and are skipped; the
			// root's status comes only from a "system" sensor.
			foreach (ListViewItem li in this.mHealthStatusList.Items)
			{
				if (mHealthStatusRootItem != li)
				{
					EvteTo.CustomControls.ItemInfo itemInfo = li.Tag as EvteTo.CustomControls.ItemInfo;
					if (itemInfo != null && itemInfo.ChildItemCount > 0)
					{
						EvteTo.CustomControls.TextObject t1 = this.mHealthStatusList.GetObject(li.SubItems[1]) as EvteTo.CustomControls.TextObject;
						int maxImageIndex = 0;
						foreach (ListViewItem li1 in itemInfo.ChildItems)
						{
							EvteTo.CustomControls.TextObject t2 = this.mHealthStatusList.GetObject(li1.SubItems[1]) as EvteTo.CustomControls.TextObject;
							if (t2.ImageIndex > maxImageIndex)
								maxImageIndex = t2.ImageIndex;
						}
						if (t1.ImageIndex != maxImageIndex)
						{
							t1.ImageIndex = maxImageIndex;
							t1.TextList[0] = GetHealthImageText(maxImageIndex);
							t1.Invalidate();
						}
					}
				}
			}
		}

		/// <summary>
		/// The key is the formatted vendor/model text, so a changed vendor or model creates a new
		/// root row and the old one is removed at the end of that pass. The status subitem gets
		/// image -1 and starts empty until a "system" sensor fills it.
		/// </summary>
		private void AddManifacturerModelToList( string name, int imageIndex)
		{
			if( !this.mListViewItemsCache.ContainsKey( name))
			{
				System.Windows.Forms.ListViewItem li = this.mHealthStatusList.AddItem( name, imageIndex);
				this.mHealthStatusList.SetItemTag( li, new object());
				this.mHealthStatusList.AddSubItem( li, "", -1);
				this.mHealthStatusList.AddTextSubItem( li, "", 2, "");

				mHealthStatusList.Items.Add( li);
				this.mListViewItemsCache[ name] = li;
				this.mHealthStatusRootItem = li;
			}
			mNewerListItemsCache[name] = null;
		}

		/// <summary>
		/// Compares against the localized category names, so it only matches a type string equal to
		/// one of those texts; anything else falls back to Other.
		/// </summary>
		private int GetImageIndex( string sensorType)
		{
			if( sensorType == Common.Localization.Resource.GetString("SystemHealthStatus.CPU"))
			{
				return (int)SensorImages.CPU;
			}
			else if( sensorType == Common.Localization.Resource.GetString("SystemHealthStatus.Memory"))
			{
				return (int)SensorImages.Memory;
			}
			else if( sensorType == Common.Localization.Resource.GetString("SystemHealthStatus.Storage"))
			{
				return (int)SensorImages.Storage;
			}
			else if( sensorType == Common.Localization.Resource.GetString("SystemHealthStatus.Temperature"))
			{
				return (int)SensorImages.Temperature;
			}
			else if( sensorType == Common.Localization.Resource.GetString("SystemHealthStatus.Fan"))
			{
				return (int)SensorImages.Fan;
			}
			else if( sensorType == Common.Localization.Resource.GetString("SystemHealthStatus.Voltage"))
			{
				return (int)SensorImages.Voltage;
			}
			else if( sensorType == Common.Localization.Resource.GetString("SystemHealthStatus.Power"))
			{
				return (int)SensorImages.Power;
			}
			else if( sensorType == Common.Localization.Resource.GetString("SystemHealthStatus.Other"))
			{
				return (int)SensorImages.Other;
			}
			return (int)SensorImages.Other;
		}

		/// <summary>
		/// Adds or updates one numeric sensor under its category row, creating the category under
		/// the root on first use. A "system" sensor only sets the root row's status and returns, so
		/// it gets no row and marks no name. If no root row exists yet, it is handled like any
		/// other sensor.
		/// </summary>
		private void AddNumericSensorinfoToList( string name, int imageIndex,  Vmomi.Host.NumericSensorInfo ni)
		{
			//root state
			if( ni.SensorType_ == "system" && null != this.mHealthStatusRootItem)
			{
				int healthImageIndex = GetHealthImageIndex( ni.HealthState_.Label);

				EvteTo.CustomControls.TextObject t1 = this.mHealthStatusList.UpdateTextSubitem(this.mHealthStatusRootItem, 1, GetHealthImageText( ni.HealthState_.Label));
				if (t1.ImageIndex != healthImageIndex)
				{
					t1.ImageIndex = healthImageIndex;
				}
				return;
			}

			if( !mListViewItemsCache.ContainsKey( name))
			{
				ListViewItem li = this.mHealthStatusList.AddItem( name, imageIndex);
				this.mHealthStatusList.SetItemTag( li, new object());
				this.mHealthStatusList.AddSubItem( li, "", 0);
				this.mHealthStatusList.AddTextSubItem( li, "", 2, "");

				mHealthStatusList.Items.Add( li);
				this.mHealthStatusList.AddChildItem( li, mHealthStatusRootItem, -1);
				this.mListViewItemsCache[ name] = li;
			}
			mNewerListItemsCache[name] = null;

			ListViewItem parentItem = this.mListViewItemsCache[ name];
			EvteTo.CustomControls.TextObject tc = this.mHealthStatusList.GetObject( parentItem.SubItems[1]) as EvteTo.CustomControls.TextObject;

			// calculate sensor type status
			int stateImageIndex = 0;
			string stateText = ni.HealthState_.Label;
			if( mListViewItemsCache.ContainsKey( ni.Name))
			{
				// sensor already exist
				int tmpImageIndex = UpdateNumericSensorItemIfNeeded( this.mListViewItemsCache[ ni.Name], ni);
				if( tmpImageIndex > stateImageIndex)
				{
					stateImageIndex = tmpImageIndex;
				}
			}
			else
			{
				// new sensor
				ListViewItem sensor_li = this.mHealthStatusList.AddItem( ni.Name, imageIndex);
				this.mListViewItemsCache[ ni.Name] = sensor_li;
				// The tag keeps a clone of the sensor data, so the next update can compare
				// readings against it in UpdateNumericSensorItemIfNeeded.
				this.mHealthStatusList.SetItemTag( sensor_li, ni.ValueClone());

				int healthImageIndex = GetHealthImageIndex( ni.HealthState_.Label);
				if( healthImageIndex > stateImageIndex)
				{
					stateImageIndex = healthImageIndex;
				}
				this.mHealthStatusList.AddSubItem( sensor_li, GetHealthImageText( ni.HealthState_.Label), healthImageIndex);
				AddTextSubItemForList(sensor_li, 2, ni);

				this.mHealthStatusList.AddChildItem(sensor_li, parentItem, -1);
			}
			mNewerListItemsCache[ni.Name] = null;

			if( stateImageIndex != tc.ImageIndex)
			{
				tc.ImageIndex = stateImageIndex;
				tc.TextList[0] = this.GetHealthImageText(stateText); 
			}
			else
			{
				// A new category row starts at index 0 with empty text, so a first sensor with
				// index 0 would otherwise leave its status text blank.
				if (tc.TextList[0] == "")
				{
					tc.TextList[0] = this.GetHealthImageText(stateText); 
				}
			}
			tc.Invalidate();
		}

		/// <summary>
		/// Builds or updates one hardware category and sets its status to the worst element status.
		/// stateText starts as the first element's label and is replaced only when a higher index
		/// appears. Example: labels green, red, yellow give index 3 and the Red text. New element
		/// rows get an empty reading column.
		/// </summary>
		private void AddHardwareSensorinfoToList( string name, int imageIndex, Vmomi.Host.HardwareStatusInfo.HardwareElementInfoArray infoArr)
		{
			if( !mListViewItemsCache.ContainsKey( name))
			{
				ListViewItem li = this.mHealthStatusList.AddItem( name, imageIndex);
				this.mHealthStatusList.SetItemTag( li, new object());
				this.mHealthStatusList.AddSubItem( li, "", 0);
				this.mHealthStatusList.AddTextSubItem( li, "", 2, "");

				mHealthStatusList.Items.Add( li);
				this.mHealthStatusList.AddChildItem( li, mHealthStatusRootItem, -1);
				this.mListViewItemsCache[ name] = li;
			}
			mNewerListItemsCache[name] = null;

			int stateImageIndex = 0;
			string stateText = "";
			ListViewItem parentItem = this.mListViewItemsCache[ name];
			foreach( Vmomi.Host.HardwareStatusInfo.HardwareElementInfo hi in infoArr)
			{
				if( mListViewItemsCache.ContainsKey( hi.Name))
				{
					// sensor already exist
					int tmpImageIndex = UpdateHardwareItemIfNeeded( this.mListViewItemsCache[ hi.Name], hi);
					// Taking the first label means an all-green category still gets the Green text
					// rather than the Unknown text that an empty string would give.
					if( stateText == "")
						stateText = hi.Status.Label;
					if( tmpImageIndex > stateImageIndex)
					{
						stateImageIndex = tmpImageIndex;
						stateText = hi.Status.Label;
					}
				}
				else
				{
					// new sensor
					ListViewItem sensor_li = this.mHealthStatusList.AddItem( hi.Name, imageIndex);
					this.mListViewItemsCache[ hi.Name] = sensor_li;
					this.mHealthStatusList.SetItemTag( sensor_li, hi.ValueClone());

					int healthImageIndex = GetHealthImageIndex( hi.Status.Label);
					if( stateText == "")
						stateText = hi.Status.Label;
					if( healthImageIndex > stateImageIndex)
					{
						stateImageIndex = healthImageIndex;
						stateText = hi.Status.Label;
					}
					this.mHealthStatusList.AddSubItem( sensor_li, GetHealthImageText( hi.Status.Label), healthImageIndex);
					this.mHealthStatusList.AddTextSubItem( sensor_li, "", 2, "");
					this.mHealthStatusList.AddChildItem( sensor_li, parentItem, -1);
				}
				mNewerListItemsCache[ hi.Name] = null;
			}

			{
				EvteTo.CustomControls.TextObject tc = this.mHealthStatusList.GetObject( parentItem.SubItems[1]) as EvteTo.CustomControls.TextObject;
				// Set unconditionally, unlike the numeric path, because the loop above has already
				// seen every element of the category.
				tc.ImageIndex = stateImageIndex;
				tc.TextList[0] = this.GetHealthImageText(stateText); 
				tc.Invalidate();
			}
		}

		/// <summary>
		/// Same flow as AddHardwareSensorinfoToList, but a new storage row's reading column shows
		/// the first operational info entry as "Property : Value". That text is set only when the
		/// row is created and is not refreshed on later updates.
		/// </summary>
		private void AddStorageSensorinfoToList( string name, int imageIndex, Vmomi.Host.HardwareStatusInfo.StorageStatusInfoArray infoArr)
		{
			if( !mListViewItemsCache.ContainsKey( name))
			{
				ListViewItem li = this.mHealthStatusList.AddItem( name, imageIndex);
				this.mHealthStatusList.SetItemTag( li, new object());
				this.mHealthStatusList.AddSubItem( li, "", 0);
				this.mHealthStatusList.AddTextSubItem( li, "", 2, "");

				mHealthStatusList.Items.Add( li);
				this.mHealthStatusList.AddChildItem( li, mHealthStatusRootItem, -1);
				this.mListViewItemsCache[ name] = li;
			}
			mNewerListItemsCache[name] = null;

			int stateImageIndex = 0;
			string stateText = "";
			ListViewItem parentItem = this.mListViewItemsCache[ name];
			foreach( Vmomi.Host.HardwareStatusInfo.StorageStatusInfo hi in infoArr)
			{
				if( mListViewItemsCache.ContainsKey( hi.Name))
				{
					// sensor already exist
					int tmpImageIndex = UpdateHardwareItemIfNeeded( this.mListViewItemsCache[ hi.Name], hi);
					if( stateText == "")
						stateText = hi.Status.Label;
					if( tmpImageIndex > stateImageIndex)
					{
						stateImageIndex = tmpImageIndex;
						stateText = hi.Status.Label;
					}
				}
				else
				{
					// new sensor
					ListViewItem sensor_li = this.mHealthStatusList.AddItem( hi.Name, imageIndex);
					this.mListViewItemsCache[ hi.Name] = sensor_li;
					this.mHealthStatusList.SetItemTag( sensor_li, hi.ValueClone());

					int healthImageIndex = GetHealthImageIndex( hi.Status.Label);
					if( stateText == "")
						stateText = hi.Status.Label;
					if( healthImageIndex > stateImageIndex)
					{
						stateImageIndex = healthImageIndex;
						stateText = hi.Status.Label;
					}
					this.mHealthStatusList.AddSubItem( sensor_li, GetHealthImageText( hi.Status.Label), healthImageIndex);
					Vmomi.Host.HardwareStatusInfo.StorageStatusInfo.OperationalInfoArray opInfoArray = hi.OperationalInfo_;
					string opText = "";
					if( null != opInfoArray && 0 < opInfoArray.Count)
					{
						Vmomi.Host.HardwareStatusInfo.StorageStatusInfo.OperationalInfo opInfo = opInfoArray[0];
						opText = opInfo.Property + " : " + opInfo.Value;
					}
					this.mHealthStatusList.AddTextSubItem( sensor_li, "", 2, opText);
					this.mHealthStatusList.AddChildItem( sensor_li, parentItem, -1);
				}
				mNewerListItemsCache[ hi.Name] = null;
			}

			{
				EvteTo.CustomControls.TextObject tc = this.mHealthStatusList.GetObject( parentItem.SubItems[1]) as EvteTo.CustomControls.TextObject;
				tc.ImageIndex = stateImageIndex;
				tc.TextList[0] = this.GetHealthImageText(stateText); 
				tc.Invalidate();
			}
		}

		/// <summary>
		/// Refreshes an existing element row's status image and text only when the index changes.
		/// It stores a fresh clone as the tag and returns the row's current index for the category
		/// roll-up.
		/// </summary>
		private int UpdateHardwareItemIfNeeded( ListViewItem li, Vmomi.Host.HardwareStatusInfo.HardwareElementInfo hi)
		{
			object info = this.mHealthStatusList.GetItemTag( li);

			EvteTo.CustomControls.TextObject t1 = this.mHealthStatusList.GetObject( li.SubItems[1]) as EvteTo.CustomControls.TextObject;

			int imageIndex = GetHealthImageIndex( hi.Status.Label);
			if( t1.ImageIndex != imageIndex)
			{
				t1.ImageIndex = imageIndex;
				t1.TextList[0] = this.GetHealthImageText( hi.Status.Label);
				t1.Invalidate();
			}

			this.mHealthStatusList.SetItemTag( li, hi.ValueClone());

			return t1.ImageIndex;
		}

		/// <summary>
		/// The tag holds the previous clone, so the reading text is rewritten only when
		/// CurrentReading changes. A zero reading with empty base units is not written. Example:
		/// reading 4500 with UnitModifier -2 gives 4500 × 10^-2 = 45, shown as "45 " followed by
		/// the base and rate units.
		/// </summary>
		private int UpdateNumericSensorItemIfNeeded( ListViewItem li, Vmomi.Host.NumericSensorInfo ni)
		{
			Vmomi.Host.NumericSensorInfo oldInfo = this.mHealthStatusList.GetItemTag( li) as Vmomi.Host.NumericSensorInfo;

			if( oldInfo.CurrentReading != ni.CurrentReading)
			{
				if( ni.CurrentReading != 0 || ni.BaseUnits != String.Empty)
				{
					this.mHealthStatusList.UpdateTextSubitem( li, 2, ((double)ni.CurrentReading * Math.Pow( 10, ni.UnitModifier)).ToString() + " " + ni.BaseUnits + " " + ni.RateUnits);
				}
			}
			EvteTo.CustomControls.TextObject t1 = this.mHealthStatusList.GetObject( li.SubItems[1]) as EvteTo.CustomControls.TextObject;

			int imageIndex = GetHealthImageIndex( ni.HealthState_.Label);
			if( t1.ImageIndex != imageIndex)
			{
				t1.ImageIndex = imageIndex;
				t1.TextList[0] = this.GetHealthImageText( ni.HealthState_.Label);
				t1.Invalidate();
			}

			// Replacing the tag makes the next comparison use this reading.
			this.mHealthStatusList.SetItemTag( li, ni.ValueClone());

			return t1.ImageIndex;
		}

		/// <summary>
		/// Builds the reading column for a new numeric sensor: blank when the reading is zero and
		/// the base units are empty. Null base units still pass the check and yield the number
		/// followed by a space, with no units.
		/// </summary>
		private void AddTextSubItemForList(ListViewItem li, int index, Vmomi.Host.NumericSensorInfo ni)
		{
			string reading = "";
			string MeasurementUnit = "";
			string itemValueText = String.Empty;
			if( ni.CurrentReading != 0 || ni.BaseUnits != String.Empty)
			{
				reading = ((double)ni.CurrentReading * Math.Pow( 10, ni.UnitModifier)).ToString();
				if (ni.BaseUnits != null)
				{
						MeasurementUnit =  ni.BaseUnits + " " + ni.RateUnits;
				}
				itemValueText = reading + " " + MeasurementUnit;
			}

			this.mHealthStatusList.AddTextSubItem( li, "", index, itemValueText);
		}

		/// <summary>
		/// Only asks the server to refresh; the list changes only when Updates later receives new
		/// property values, and a failure is shown in a dialog.
		/// </summary>
		private void mRefreshLink_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				this.mHealthStatusSystem.Refresh();
			}
			catch( System.Exception exc)
			{
				VpxClientCommon.Util.Dialogs.ShowException( exc);
			}
		}

		/// <summary>
		/// Both links stay disabled and the wait cursor shows until OnResetCompleted runs for this
		/// call.
		/// </summary>
		private void mResetLink_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.mRefreshLink.Enabled = false;
			this.mResetLink.Enabled = false;
			this.mHealthStatusList.Cursor = Cursors.WaitCursor;
			this.mHealthStatusSystem.ResetSystemHealthInfo( new VirtualInfrastructure.MethodInvocationReturnHandler( OnResetCompleted));
		}

		/// <summary>
		/// Completion callback for reset. It does nothing once the page is disposed.
		/// </summary>
		private void OnResetCompleted( VirtualInfrastructure.MethodInvocation mi)
		{
			Vmomi.Host.HealthStatusSystem source = mi.Target as Vmomi.Host.HealthStatusSystem;

			if( this.IsDisposed)
			{
				//nothing to do
				return;
			}
			// Re-enables the controls only if the page still shows the health system that was
			// reset; after a host change, CleanupManagedObjectRelatedData has already restored
			// them. Errors are shown in either case.
			if( this.mHealthStatusSystem == source)
			{
				this.mRefreshLink.Enabled = true;
				this.mResetLink.Enabled = true;
				this.mHealthStatusList.Cursor = Cursors.Default;
			}
			if( mi.Error != null)
			{
				VpxClientCommon.Util.Dialogs.ShowException( mi.Error);
			}
		}
		#endregion

		/// <summary>
		/// Disposes the component container only on an explicit dispose, then lets the base class
		/// release the control.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Creates the dock panel holding the refresh and reset links, the splitter and the
		/// three-column list (sensor, status, reading). It wires the link handlers and applies
		/// localized layout and text from resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemHealthStatus));
			this.mDockPanel = new System.Windows.Forms.Panel();
			this.mRefreshLink = new LinkButton();
			this.mResetLink = new LinkButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.mHealthStatusList = new EvteTo.CustomControls.ListViewEx();
			this.mSensorColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mStatusColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mReadingColumn = new EvteTo.CustomControls.ColumnHeaderEx();
			this.mDockPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mDockPanel
			// 
			this.mDockPanel.Controls.Add(this.mRefreshLink);
			this.mDockPanel.Controls.Add(this.mResetLink);
			resources.ApplyResources(this.mDockPanel, "mDockPanel");
			this.mDockPanel.Name = "mDockPanel";
			// 
			// mRefreshLink
			// 
			resources.ApplyResources(this.mRefreshLink, "mRefreshLink");
			this.mRefreshLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.mRefreshLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.mRefreshLink.Name = "mRefreshLink";
			this.mRefreshLink.TabStop = true;
			this.mRefreshLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.mRefreshLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mRefreshLink_LinkClicked);
			// 
			// mResetLink
			// 
			resources.ApplyResources(this.mResetLink, "mResetLink");
			this.mResetLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.mResetLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.mResetLink.Name = "mResetLink";
			this.mResetLink.TabStop = true;
			this.mResetLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.mResetLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mResetLink_LinkClicked);
			// 
			// splitter1
			// 
			this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// mHealthStatusList
			// 
			this.mHealthStatusList.AntiAliasedText = false;
			this.mHealthStatusList.ApplyMultiSelectionChanges = false;
			this.mHealthStatusList.AutoResizeVertical = false;
			this.mHealthStatusList.AutoSizeLastCol = false;
			this.mHealthStatusList.CacheFilteredItems = false;
			this.mHealthStatusList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mHealthStatusList.CenterDraw = true;
			this.mHealthStatusList.ChangeSelectionOnRightClick = true;
			this.mHealthStatusList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.mSensorColumn,
				this.mStatusColumn,
				this.mReadingColumn});
			this.mHealthStatusList.ColumnsEx.Add(this.mSensorColumn);
			this.mHealthStatusList.ColumnsEx.Add(this.mStatusColumn);
			this.mHealthStatusList.ColumnsEx.Add(this.mReadingColumn);
			this.mHealthStatusList.DefaultFilterColumns = null;
			this.mHealthStatusList.DefaultImageColumn = 0;
			this.mHealthStatusList.DefaultImageColumnIndex = -1;
			this.mHealthStatusList.DefaultInlineEditColumnIndex = -1;
			this.mHealthStatusList.DefaultShowFiltering = false;
			this.mHealthStatusList.DesignProp = true;
			this.mHealthStatusList.DisplayMessage = "";
			resources.ApplyResources(this.mHealthStatusList, "mHealthStatusList");
			this.mHealthStatusList.DoubleBuffer = true;
			this.mHealthStatusList.DrawGrid = false;
			this.mHealthStatusList.EnableContextMenu = true;
			this.mHealthStatusList.EnableDelete = false;
			this.mHealthStatusList.EnableDrag = true;
			this.mHealthStatusList.EnableRename = true;
			this.mHealthStatusList.EnableSetRedraw = true;
			this.mHealthStatusList.EnableShowInView = false;
			this.mHealthStatusList.EnableShowInViewColor = false;
			this.mHealthStatusList.EnableSubitemSelection = false;
			this.mHealthStatusList.EndDrag = false;
			this.mHealthStatusList.EndTrack = false;
			this.mHealthStatusList.EscapeEdit = false;
			this.mHealthStatusList.FullRowSelect = true;
			this.mHealthStatusList.HasEmbeddedControls = false;
			this.mHealthStatusList.HeaderColumnsWidthProp = "";
			this.mHealthStatusList.HeaderControlHeight = 17;
			this.mHealthStatusList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Normal;
			this.mHealthStatusList.InitialExpandState = true;
			this.mHealthStatusList.InsertItems = false;
			this.mHealthStatusList.IntegralHeight = false;
			this.mHealthStatusList.ItemHeight = 17;
			this.mHealthStatusList.Loading = false;
			this.mHealthStatusList.MaxLengthInlineEditing = 80;
			this.mHealthStatusList.Name = "mHealthStatusList";
			this.mHealthStatusList.RemovingItems = false;
			this.mHealthStatusList.SavePropWhenDestroyed = false;
			this.mHealthStatusList.SavePropWhenModified = true;
			this.mHealthStatusList.ShowLines = false;
			this.mHealthStatusList.SortedColumnProp = "";
			this.mHealthStatusList.SubitemSelectionIndex = -1;
			this.mHealthStatusList.UseCompatibleStateImageBehavior = false;
			this.mHealthStatusList.UseHeaderFont = true;
			this.mHealthStatusList.UseInitialExpandState = true;
			this.mHealthStatusList.View = System.Windows.Forms.View.Details;
			// 
			// mSensorColumn
			// 
			this.mSensorColumn.AllowDuplicateText = true;
			this.mSensorColumn.AntiAliasedText = false;
			this.mSensorColumn.CanCollapseExpand = true;
			this.mSensorColumn.CanDrag = false;
			this.mSensorColumn.CanEdit = false;
			this.mSensorColumn.CanResize = true;
			this.mSensorColumn.CanSort = false;
			this.mSensorColumn.CheckBoxImage = null;
			this.mSensorColumn.CheckBoxImageCount = 5;
			this.mSensorColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
			this.mSensorColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mSensorColumn.CollapseExpandImage = ((System.Drawing.Bitmap)(resources.GetObject("mSensorColumn.CollapseExpandImage")));
			this.mSensorColumn.CollapseExpandImageCount = 2;
			this.mSensorColumn.CollapseExpandTransparentColor = System.Drawing.Color.White;
			this.mSensorColumn.ColumnImage = null;
			this.mSensorColumn.ColumnImageCount = 1;
			this.mSensorColumn.ColumnImageCountEx = 1;
			this.mSensorColumn.ColumnImageEx = null;
			this.mSensorColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ImageAndText;
			this.mSensorColumn.Custom = false;
			this.mSensorColumn.Disabled = false;
			this.mSensorColumn.HasCheckBox = false;
			this.mSensorColumn.HasMultiLineText = false;
			this.mSensorColumn.HasRadioButton = false;
			this.mSensorColumn.HdrColumnImageCount = 1;
			this.mSensorColumn.HdrImageIndex = 0;
			this.mSensorColumn.HeaderImage = null;
			this.mSensorColumn.Hidden = false;
			this.mSensorColumn.ImageOffset = 4;
			this.mSensorColumn.IntegralHeight = false;
			this.mSensorColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.mSensorColumn.LinkColor = System.Drawing.Color.Blue;
			this.mSensorColumn.LinkLabel = false;
			this.mSensorColumn.RadioButtonImage = null;
			this.mSensorColumn.RadioButtonImageCount = 4;
			this.mSensorColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mSensorColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mSensorColumn, "mSensorColumn");
			this.mSensorColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.mSensorColumn.TransparentColor = System.Drawing.Color.Empty;
			this.mSensorColumn.ValidateValue = false;
			this.mSensorColumn.WidthEx = 207;
			// 
			// mStatusColumn
			// 
			this.mStatusColumn.AllowDuplicateText = true;
			this.mStatusColumn.AntiAliasedText = false;
			this.mStatusColumn.CanCollapseExpand = false;
			this.mStatusColumn.CanDrag = true;
			this.mStatusColumn.CanEdit = false;
			this.mStatusColumn.CanResize = true;
			this.mStatusColumn.CanSort = false;
			this.mStatusColumn.CheckBoxImage = null;
			this.mStatusColumn.CheckBoxImageCount = 5;
			this.mStatusColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
			this.mStatusColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mStatusColumn.CollapseExpandImage = null;
			this.mStatusColumn.CollapseExpandImageCount = 1;
			this.mStatusColumn.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
			this.mStatusColumn.ColumnImage = null;
			this.mStatusColumn.ColumnImageCount = 1;
			this.mStatusColumn.ColumnImageCountEx = 1;
			this.mStatusColumn.ColumnImageEx = null;
			this.mStatusColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ImageAndText;
			this.mStatusColumn.Custom = false;
			this.mStatusColumn.Disabled = false;
			this.mStatusColumn.HasCheckBox = false;
			this.mStatusColumn.HasMultiLineText = false;
			this.mStatusColumn.HasRadioButton = false;
			this.mStatusColumn.HdrColumnImageCount = 1;
			this.mStatusColumn.HdrImageIndex = 0;
			this.mStatusColumn.HeaderImage = null;
			this.mStatusColumn.Hidden = false;
			this.mStatusColumn.ImageOffset = 4;
			this.mStatusColumn.IntegralHeight = false;
			this.mStatusColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.mStatusColumn.LinkColor = System.Drawing.Color.Blue;
			this.mStatusColumn.LinkLabel = false;
			this.mStatusColumn.RadioButtonImage = null;
			this.mStatusColumn.RadioButtonImageCount = 4;
			this.mStatusColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mStatusColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mStatusColumn, "mStatusColumn");
			this.mStatusColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.mStatusColumn.TransparentColor = System.Drawing.Color.White;
			this.mStatusColumn.ValidateValue = false;
			this.mStatusColumn.WidthEx = 181;
			// 
			// mReadingColumn
			// 
			this.mReadingColumn.AllowDuplicateText = true;
			this.mReadingColumn.AntiAliasedText = false;
			this.mReadingColumn.CanCollapseExpand = false;
			this.mReadingColumn.CanDrag = true;
			this.mReadingColumn.CanEdit = false;
			this.mReadingColumn.CanResize = true;
			this.mReadingColumn.CanSort = false;
			this.mReadingColumn.CheckBoxImage = null;
			this.mReadingColumn.CheckBoxImageCount = 5;
			this.mReadingColumn.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
			this.mReadingColumn.CheckBoxTransparentColor = System.Drawing.Color.Empty;
			this.mReadingColumn.CollapseExpandImage = null;
			this.mReadingColumn.CollapseExpandImageCount = 1;
			this.mReadingColumn.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
			this.mReadingColumn.ColumnImage = null;
			this.mReadingColumn.ColumnImageCount = 1;
			this.mReadingColumn.ColumnImageCountEx = 1;
			this.mReadingColumn.ColumnImageEx = null;
			this.mReadingColumn.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ImageAndText;
			this.mReadingColumn.Custom = false;
			this.mReadingColumn.Disabled = false;
			this.mReadingColumn.HasCheckBox = false;
			this.mReadingColumn.HasMultiLineText = false;
			this.mReadingColumn.HasRadioButton = false;
			this.mReadingColumn.HdrColumnImageCount = 1;
			this.mReadingColumn.HdrImageIndex = 0;
			this.mReadingColumn.HeaderImage = null;
			this.mReadingColumn.Hidden = false;
			this.mReadingColumn.ImageOffset = 4;
			this.mReadingColumn.IntegralHeight = false;
			this.mReadingColumn.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.mReadingColumn.LinkColor = System.Drawing.Color.Blue;
			this.mReadingColumn.LinkLabel = false;
			this.mReadingColumn.RadioButtonImage = null;
			this.mReadingColumn.RadioButtonImageCount = 4;
			this.mReadingColumn.RadioButtonTransparentColor = System.Drawing.Color.Empty;
			this.mReadingColumn.SortOrder = System.Windows.Forms.SortOrder.None;
			resources.ApplyResources(this.mReadingColumn, "mReadingColumn");
			this.mReadingColumn.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.mReadingColumn.TransparentColor = System.Drawing.Color.Empty;
			this.mReadingColumn.ValidateValue = false;
			this.mReadingColumn.WidthEx = 60;
			// 
			// SystemHealthStatus
			// 
			this.Controls.Add(this.mHealthStatusList);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.mDockPanel);
			resources.ApplyResources(this, "$this");
			this.Name = "SystemHealthStatus";
			this.mDockPanel.ResumeLayout(false);
			this.mDockPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
