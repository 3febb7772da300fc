namespace VpxClient.VirtualizationManagement.Analysis
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using VpxClient.Common;
	using VirtualInfrastructure;
	using EvteTo.CustomControls;
	using VpxClient.Common.Localization;
	using VpxClientCommon;
	using Vmomi.Core;
	using VpxClient.Common.Util;
	using VpxClient.VirtualizationManagement.Controls;
	using Vmomi;

	/// <summary>
	/// List View for populating physical entities under analysis.
	/// </summary>
	public class AnalysisList : ListViewData
	{
		public delegate void KeyedItemEventHandler(ListView sender, string entityKey);

		private const int NAME_COL_INDEX = 0;
		private const int CPU_INFO_COL_INDEX = 1;
		private const int MEM_INFO_COL_INDEX = 2;
		private const int STATE_COL_INDEX = 3;
		private const int CONFIDENCE_COL_INDEX = 4;
		private const int CPU_COL_INDEX = 5;
		private const int MEM_COL_INDEX = 6;
		private const int NUM_PERF_DATA_POINTS = 30;
		private const int PERF_DATA_PER_CONFIDENCE_LEVEL = 5;

		private const string SYSTEM = "System";
		private const string MESSAGE = "Message";
		private const string ID = "Id";
		private const string DISABLED_COLLECTION =
			"com.vmware.capacityplanner.collector.disabledCollection";

		// Maps a sub item to a list of performance data samples.  Sub items should
		// be unique to an entity in the list view.
		private
			Dictionary<ListViewItem.ListViewSubItem, List<KeyValuePair<DateTime, float>>>
			mSubItemDictionary = new Dictionary<ListViewItem.ListViewSubItem,
				List<KeyValuePair<DateTime, float>>>();

		private Vmomi.VirtualizationManager.FaultArray mFaults;
		private FilterTicket mFilter;
		private FilterTicket mFaultFilter;
		private HybridDictionary mSystemFaultDictionary;

		// Tracks whether CPU bounds have changed so data can be plotted linearly.
		private float mMinForMemory = -1;
		private float mMaxForMemory = -1;
		private float mMinForCPU = -1;
		private float mMaxForCPU = -1;
		private bool mCPUUsageBoundsChanged;
		private bool mMemoryUsageBoundsChanged;

		/// <summary>
		/// Constructor.
		/// </summary>
		public AnalysisList()
		{
			base.RequestsPartialUpdates = true;
			mSystemFaultDictionary = new HybridDictionary();
		}

		/// <summary>
		/// Called when a physical entity has been added to the collector for analysis.
		/// </summary>
		public event KeyedItemEventHandler OnItemAdded;

		/// <summary>
		/// Called when a physical entity has been removed from the collector for analysis.
		/// </summary>
		public event KeyedItemEventHandler OnItemRemoved;

		/// <summary>
		/// Reports whether the item has both CPU and memory sample histories and a known memory
		/// size. A capacity of -1 marks "no hardware info", so a reported size of 0 still passes.
		/// </summary>
		public bool CanConsolidate(ListViewItem item)
		{
			Vmomi.VirtualizationManager.PhysicalEntity physicalEntity =
				item.Tag as Vmomi.VirtualizationManager.PhysicalEntity;

			long capacityBytes = -1;

			if (physicalEntity != null &&
				physicalEntity.Hardware != null)
			{
				capacityBytes = physicalEntity.Hardware.MemorySize;
			}

			// Only allow convert to VM with recommendations if CPU analysis, Memory
			// analysis and capacity info is available.
			return 
				mSubItemDictionary.ContainsKey(item.SubItems[CPU_COL_INDEX]) &&
				mSubItemDictionary.ContainsKey(item.SubItems[MEM_COL_INDEX]) &&
				capacityBytes > -1;
		}

		/// <summary>
		/// Sets up the item context menu from the current selection before showing it, at the
		/// cursor position rather than at pt.
		/// </summary>
		public override void DoContextMenu(ListViewItem item, Point pt)
		{
			// Enable/disable Force Resume Analysis menu depending on 
			// whether or not collection has stopped.
			bool hasStopped = false;
			ListView.SelectedListViewItemCollection items = SelectedItems;
			
			if(items!=null && items.Count>0)
			{
				// Resume is enabled only when every selected entity carries a disabled-collection
				// fault. Any selected entity with no fault or a different fault turns it off and
				// stops the scan. Items whose Tag is not a PhysicalEntity are skipped and do not
				// affect the result.
				foreach (ListViewItem selItem in items) 
				{
					Vmomi.VirtualizationManager.PhysicalEntity pe = 
						selItem.Tag as Vmomi.VirtualizationManager.PhysicalEntity;
					
					if(pe != null)
					{
						if(mSystemFaultDictionary.Contains(pe.Key))
						{
							SystemFault sysFault = (SystemFault)mSystemFaultDictionary[pe.Key];
							
							if(sysFault.FaultID == DISABLED_COLLECTION)
							{
								hasStopped = true;
							}
							else
							{
								hasStopped = false;
								break;
							}
						}
						else
						{
							hasStopped = false;
							break;
						}
					}
				}
			}

			((AnalysisView)Parent).mItemContextMenu.MenuItems["miResumeAnalysis"].Enabled =
				hasStopped;

			// Enable the converter if it's available and the hard disks for all the 
			// items can be converted.
			MenuItem miUseConv =
				((AnalysisView)Parent).mItemContextMenu.MenuItems["miConvertToVM"]
				.MenuItems["miUseConverter"];

			// The plain converter is offered only for a single selection.
			if(((AnalysisView)Parent).ConverterWizardAvailable && items!=null && items.Count==1)
			{
				miUseConv.Enabled = true;
			}
			else
			{
				miUseConv.Enabled = false;
			}

			// Only allow convert to VM with recommendations if CPU analysis, Memory
			// analysis and capacity info is available.
			MenuItem miConvertWithRecommendations =
				((AnalysisView)Parent).mItemContextMenu.MenuItems["miConvertToVM"]
				.MenuItems["miWithRecommendations"];

			bool selectedValidItem = false;
			// Convert with recommendations is enabled if at least one selected item qualifies, not
			// all of them.
			foreach (ListViewItem selItem in SelectedItems)
			{
				if(CanConsolidate(selItem))
				{
					selectedValidItem = true;
					break;
				}
			}

			miConvertWithRecommendations.Enabled = selectedValidItem;

			// Show the context menu.
			((AnalysisView)Parent).mItemContextMenu.Show(
				this,
				PointToClient(System.Windows.Forms.Cursor.Position));
		}

		/// <summary>
		/// Both lookups are keyed by rows or subitems that the base call removes, so they are
		/// cleared with it.
		/// </summary>
		public override void RemoveItems(bool updateCache)
		{
			base.RemoveItems(updateCache);
			m_dictionary.Clear();
			mSubItemDictionary.Clear();
		}

		private void DestroyFilter()
		{
			if (mFilter != null)
			{
				mFilter.Dispose();
				mFilter = null;
			}
		}

		private void DestroyFaultFilter()
		{
			if (mFaultFilter != null)
			{
				mFaultFilter.Dispose();
				mFaultFilter = null;
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the ListViewData and optionally releases
		/// the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false
		/// to releases only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The filters are torn down after the base dispose so no further update callbacks
			// arrive for this list.
			base.Dispose(disposing);
			DestroyFilter();
			DestroyFaultFilter();
		}

		// Adds items to be analyzed.
		public override void AddItems()
		{
			// Create a filter to monitor faults in performance collection.
			CreateFaultFilter();

			DestroyFilter();

			Vmomi.VirtualizationCollector collector = Helpers.VirtualizationManager.QueryPerformance("default_analysis");
			PropertyCollector.FilterSpec fSpec = Helpers.GetInventoryFilterSpec(collector, true);

			mFilter = Globals.Vmomi.Service.UpdatesManager.CreateFilter(fSpec,
				true, new UpdatesHandler(OnUpdates));
		}

		/// <summary>
		/// Refreshes the data.
		/// </summary>
		public override void DoRefresh()
		{
			// Replaces the sample history before the base refresh so redrawn rows start with no
			// sparkline data and no confidence.
			mSubItemDictionary =
				new Dictionary<ListViewItem.ListViewSubItem, List<KeyValuePair<DateTime, float>>>();
			base.DoRefresh();
		}

		private void CreateFaultFilter()
		{
			DestroyFaultFilter();

			// Property spec for performance queries.
			PropertyCollector.PropertySpec propertySpec = PropertyCollector.PropertySpec.NewInstance();
			propertySpec.Type = typeof(Vmomi.VirtualizationManager);
			propertySpec.PathSet.Append(Vmomi.VirtualizationManager.PropertyPath.Fault_);

			// Create the object spec.
			PropertyCollector.ObjectSpec objectSpec = PropertyCollector.ObjectSpec.NewInstance();
			objectSpec.Obj = Helpers.VirtualizationManager;

			// Create the filter spec.
			PropertyCollector.FilterSpec filterSpec = PropertyCollector.FilterSpec.NewInstance();
			filterSpec.ObjectSet.Append(objectSpec);
			filterSpec.PropSet.Append(propertySpec);

			mFaultFilter = Globals.Vmomi.Service.UpdatesManager.CreateFilter(filterSpec,
				false, new UpdatesHandler(OnFaultUpdates));
		}

		/// <summary>
		/// Each callback carries the full fault array, so the fault table is rebuilt from scratch
		/// and only the first change of the first object is read. A null value clears every fault.
		/// </summary>
		private void OnFaultUpdates(PropertyCollector.FilterUpdateArray fUpdates)
		{
			mFaults = fUpdates[0].ObjectSet[0].ChangeSet[0].Val as Vmomi.VirtualizationManager.FaultArray;
            // The table is cleared, refilled and then applied to the rows under one lock, so a
            // reader never sees it half built.
            lock (mSystemFaultDictionary.SyncRoot)
            {
                mSystemFaultDictionary.Clear();
                if (mFaults != null)
                {
                    foreach (Vmomi.VirtualizationManager.Fault fault in mFaults)
                    {
                        if (fault.FaultTypeId == SYSTEM)
                        {
                            ProcessSystemFault(fault);
                        }
                    }
                }
                // Only rows whose key has a fault entry are refreshed here.
                UpdateItemsStates();
            }
        }

		/// <summary>
		/// Stores one system fault under its key, which is matched against PhysicalEntity.Key
		/// elsewhere. The "Id" data entry becomes the fault subtype and "Message" becomes the text.
		/// A fault with an empty key is dropped. A repeated key overwrites the earlier subtype and
		/// message.
		/// </summary>
		private void ProcessSystemFault(Vmomi.VirtualizationManager.Fault fault)
		{
			string faultId = string.Empty;
			string faultSubType = string.Empty;
			string faultMessage = string.Empty;
			faultId = Convert.ToString(fault.Key);
			
			foreach (Vmomi.KeyValue fData in fault.Data)
			{
				if (fData.Key == MESSAGE)
				{
					faultMessage = fData.Value;
				}
				else if (fData.Key == ID)
				{
					faultSubType = fData.Value;
				}
			}
			
			// The disabled-collection subtype always shows the localized text, whatever message
			// came with it.
			if(faultSubType == DISABLED_COLLECTION)
			{
				faultMessage = Resource.GetString("Trident.Analysis.Collection.DisabledCollection");
			}
			
			if(faultId.Length > 0)
			{
				if(!mSystemFaultDictionary.Contains(faultId))
				{
					SystemFault sysFault = new SystemFault(faultSubType, faultMessage);
					mSystemFaultDictionary.Add(faultId, sysFault);
				}
				else
				{
					SystemFault sysFault = (SystemFault)mSystemFaultDictionary[faultId];
					sysFault.FaultID = faultSubType;
					sysFault.FaultMessage = faultMessage;
				}
			}
		}

		private void UpdateItemsStates()
		{           
			foreach(DictionaryEntry entry in mSystemFaultDictionary)
			{
				if(m_dictionary.Contains(entry.Key))
				{
					ListViewItem item = (ListViewItem)m_dictionary[entry.Key];
					UpdateItemState(item);
				}
			}
		}

		/// <summary>
		/// Performance and inventory update of physicalEntities.
		/// </summary>
		/// <param name="fUpdates">The updates (property collector call back).</param>
		private void OnUpdates(PropertyCollector.FilterUpdateArray fUpdates)
		{
			// There is only one filter set per run.
			foreach (PropertyCollector.FilterUpdate fUpdate in fUpdates)
			{
				PropertyCollector.ObjectUpdateArray ouSet = fUpdate.ObjectSet;
				foreach (PropertyCollector.ObjectUpdate ou in ouSet)
				{
					HandleUpdates(ou.ChangeSet);
				}
			}
			InvalidateSparklinesForBoundsChanged();
		}

		/// <summary>
		/// Applies one object's changes in two passes. Inventory changes are applied first so that
		/// rows exist before performance samples for the same entities look them up.
		/// </summary>
		private void HandleUpdates(PropertyCollector.ChangeArray changeSet)
		{
			// Used for performance samples. Appoximately 30 samples will be available
			// for us to append to  the list view at a time.
			PropertyCollector.ChangeArray accumulatedPerfUpdates = 
				new PropertyCollector.ChangeArray();

			foreach (PropertyCollector.Change change in changeSet)
			{
				// A null value is handled as an inventory change, which covers removals that carry
				// no value.
				if (change.Name == VirtualizationCollector.PropertyPath.Configuration 
					|| change.Val is Vmomi.VirtualizationManager.PhysicalEntity
					|| change.Val == null)
				{
					Vmomi.VirtualizationManager.PhysicalEntityArray physicalEntities = null;
					
					if (change.Val is Vmomi.VirtualizationManager.PhysicalEntityArray)
					{
						physicalEntities = 
							change.Val as Vmomi.VirtualizationManager.PhysicalEntityArray;
					}
					else if (change.Val is 
						Vmomi.VirtualizationManager.PhysicalEntity)
					{
						physicalEntities = 
							new Vmomi.VirtualizationManager.PhysicalEntityArray();
						physicalEntities.Append(change.Val as 
							Vmomi.VirtualizationManager.PhysicalEntity);
					}
					
					// A removal is identified by the array key in the property path, not by the
					// value.
					if (change.Op_ == PropertyCollector.Change.Op.REMOVE)
					{
						RemoveItem(change.Name.ArrayKey);
						m_dictionary.Remove(change.Name.ArrayKey);
						if (OnItemRemoved != null)
						{
							OnItemRemoved(this, change.Name.ArrayKey);
						}
					}
					else if (physicalEntities != null)
					{
						AddItems(physicalEntities);
					}
				}
				else if (change.Name == VirtualizationCollector.PropertyPath.Performance ||
					change.Val is Vmomi.VirtualizationCollector.PerformanceSample)
				{
					accumulatedPerfUpdates.Append(change);
				}
			}

			Vmomi.VirtualizationCollector.PerformanceSampleArray
				performanceSamples;

			// A change may hold either a single sample or an array, so both are normalized to an
			// array.
			foreach(PropertyCollector.Change change in
				accumulatedPerfUpdates)
			{
				performanceSamples = null;
				
				if(change.Val is 
					Vmomi.VirtualizationCollector.PerformanceSampleArray)
				{
					performanceSamples = change.Val as
						Vmomi.VirtualizationCollector.PerformanceSampleArray;
				}
				else if(change.Val is 
					Vmomi.VirtualizationCollector.PerformanceSample)
				{
					performanceSamples = new Vmomi.VirtualizationCollector.
						PerformanceSampleArray();
					performanceSamples.Append(change.Val as 
						Vmomi.VirtualizationCollector.PerformanceSample);
				}
				
				if(performanceSamples.Count > 0)
				{
					UpdatePerf(performanceSamples);
				}
			}		 
		}

		/// <summary>
		/// Add all physical entities.
		/// </summary>
		/// <param name="physicalEntities">All the physical entities.</param>
		private void AddItems(Vmomi.VirtualizationManager.PhysicalEntityArray physicalEntities)
		{
			foreach (Vmomi.VirtualizationManager.PhysicalEntity physicalEntity in physicalEntities)
			{
				// An entity already on the list keeps its row, and its tag is refreshed with the
				// newer data.
				if (!m_dictionary.Contains(physicalEntity.Key))
				{
					AddItem(physicalEntity);
				}
				else
				{
					ListViewItem item = (ListViewItem)m_dictionary[physicalEntity.Key];
					item.Tag = physicalEntity;
					UpdateItem(item);
				}
			}
		}

        /// <summary>
        /// Appends each sample's CPU and memory values to its row. Samples for entities without a
        /// row are ignored.
        /// </summary>
        private void UpdatePerf(Vmomi.VirtualizationCollector.PerformanceSampleArray samples)
        {
            try
            {
                // The flags are reset on each call, so they reflect only the bounds seen in this
                // batch.
                mCPUUsageBoundsChanged = false;
                mMemoryUsageBoundsChanged = false;

                ArrayList list = new ArrayList();

                // Iterate over each physical entity, updating data points.
                foreach (Vmomi.VirtualizationCollector.PerformanceSample sample in samples)
                {
                    ListViewItem item = m_dictionary[sample.PhysicalEntity] as
                        ListViewItem;

                    if (item != null)
                    {
                        list.Add(item);

                        // For CPU
                        AppendDataPoint(item.SubItems[CPU_COL_INDEX],
                            sample.CpuUsage, sample.Timestamp, USAGE.CPU_USAGE);

                        // For memory.
                        AppendDataPoint(item.SubItems[MEM_COL_INDEX],
                            sample.MemoryUsage, sample.Timestamp, USAGE.MEMORY_USAGE);

                        UpdateItem(item);
                    }
                }

                // Repainting waits until the whole batch is appended so each sparkline is drawn
                // once per batch.
                foreach (ListViewItem item in list)
                {
                    InvalidateListViewSubItem(item.SubItems[CPU_COL_INDEX]);
                    InvalidateListViewSubItem(item.SubItems[MEM_COL_INDEX]);
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// The bounds are shared by every row, so a change in the shared min or max changes the
		/// scale of every sparkline of that kind.
		/// </summary>
		private void InvalidateSparklinesForBoundsChanged()
		{
			if(mCPUUsageBoundsChanged || mMemoryUsageBoundsChanged)
			{
				// Some bounds have changed.  Invalidate all memory and CPU sparklines
				// in this entire list so they get re-drawn.
				foreach(ListViewItem thisListItem in Items)
				{
					if(thisListItem != null 
						&& thisListItem.SubItems != null
						&& thisListItem.SubItems.Count > 0)
					{
						if(mCPUUsageBoundsChanged && thisListItem.SubItems[CPU_COL_INDEX] != null)
						{
							InvalidateListViewSubItem(thisListItem.SubItems[CPU_COL_INDEX]);
						}

						if(mMemoryUsageBoundsChanged && thisListItem.SubItems[MEM_COL_INDEX] != null)
						{
							InvalidateListViewSubItem(thisListItem.SubItems[MEM_COL_INDEX]);
						}
					}
				}
			}
		}

		private void InvalidateListViewSubItem(ListViewItem.ListViewSubItem subItem)
		{
			ObjectEx obj = GetObject(subItem);
			if (obj != null)
			{
				obj.Invalidate();
			}
		}

        /// <summary>
        /// appends the incoming data-point to our list.
        /// </summary>
        /// <param name="subItem">the agent's info</param>
        /// <param name="dataPoint">usage in MB/Hz</param>
        /// <param name="timestamp">time of the incoming data point</param>
        /// <param name="usage">are CPU or Mem</param>
        private void AppendDataPoint(ListViewItem.ListViewSubItem subItem, int dataPoint,
                    DateTime timestamp, USAGE usage)
        {
            try
            {
                if (!mSubItemDictionary.ContainsKey(subItem))
                {
                    mSubItemDictionary.Add(subItem, new List<KeyValuePair<DateTime, float>>());
                    mSubItemDictionary[subItem].Add(new KeyValuePair<DateTime, float>(timestamp, dataPoint));
                    subItem.Text = dataPoint.ToString();
                }
                else
                {
                    List<KeyValuePair<DateTime, float>> valuePair = mSubItemDictionary[subItem];

                    // Some agents worked on datastore may return performance data
                    // unordered by timestamps. Skip if the timestamp is older than 
                    // the last available entry.
                    if (valuePair[valuePair.Count - 1].Key < timestamp)
                    {
                        valuePair.Add(new KeyValuePair<DateTime, float>(timestamp, dataPoint));

                        // Once 30 points are held, the 31st push removes the first, so the window
                        // slides.
                        if (valuePair.Count > NUM_PERF_DATA_POINTS)
                        {
                            valuePair.RemoveAt(0);
                        }
                    }
                    subItem.Text = dataPoint.ToString();
                }

                float oldUpperBound = -1;
                float oldLowerBound = -1;

                // Whether the bounds have changed: these are the bounds we use for sparkline lines.
                if (usage == USAGE.CPU_USAGE)
                {
                    oldUpperBound = mMaxForCPU;
                    oldLowerBound = mMinForCPU;

                    // The first sample sets both bounds to its value. With only one value seen,
                    // min equals max.
                    if (mMaxForCPU == -1)
                    {
                        mMaxForCPU = dataPoint;
                        mMinForCPU = dataPoint;
                    }

                    mMaxForCPU = Math.Max(dataPoint, mMaxForCPU);
                    mMinForCPU = Math.Min(dataPoint, mMinForCPU);

                    if (mMinForCPU != oldLowerBound || mMaxForCPU != oldUpperBound)
                    {
                        mCPUUsageBoundsChanged = true;
                    }
                }
                else if (usage == USAGE.MEMORY_USAGE)
                {
                    oldUpperBound = mMaxForMemory;
                    oldLowerBound = mMinForMemory;

                    if (mMaxForMemory == -1)
                    {
                        mMaxForMemory = dataPoint;
                        mMinForMemory = dataPoint;
                    }

                    mMaxForMemory = Math.Max(dataPoint, mMaxForMemory);
                    mMinForMemory = Math.Min(dataPoint, mMinForMemory);

                    if (mMinForMemory != oldLowerBound || mMaxForMemory != oldUpperBound)
                    {
                        mMemoryUsageBoundsChanged = true;
                    }
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// The cell objects are created and filled before the row joins Items, so it is never shown
		/// blank. The column order here must match the *_COL_INDEX constants.
		/// </summary>
		public override ListViewItem AddItem(object tag)
		{
			ListViewItem lvi = new ListViewItem();
			lvi.Tag = tag;

			// Name sub item.
            TextObject obj = (TextObject)AddTextSubItem(lvi, "Name", NAME_COL_INDEX, "");
			obj.ImageIndex = 0; // Computer icon.
			
			// CPU info sub item.
			AddTextSubItem(lvi, "CpuInfo", CPU_INFO_COL_INDEX, "");

			// Memory info sub item.
			AddTextSubItem(lvi, "MemInfo", MEM_INFO_COL_INDEX, "");

			// State sub item.
			AddTextSubItem(lvi, "State", STATE_COL_INDEX, "");

			// Confidence sub item.
			AddTextSubItem(lvi, "Confidence", CONFIDENCE_COL_INDEX, "");

			// CPU usage sub item.
			AddMeterSubItem(lvi, "CPU", CPU_COL_INDEX, 0);

			// Memory usage sub item.
			AddMeterSubItem(lvi, "Memory", MEM_COL_INDEX, 0);

			UpdateItem(lvi);

			// Add the item to our view.
			lvi = Items.Add(lvi);
			
			// Add to the dictionary.
			// tag must be a physical entity even though its declared type is object
			// because we're overriding from it's super class.
            m_dictionary[((Vmomi.VirtualizationManager.PhysicalEntity)tag).Key] = lvi;

			// Sent OnItemAdded event.
			if (OnItemAdded != null)
			{
				OnItemAdded(this, ((Vmomi.VirtualizationManager.PhysicalEntity)tag).Key);
			}
			return lvi;
		}

		/// <summary>
		/// determines if a given entity, to be added, is currently being analyzed, etc.
		/// </summary>
		/// <param name="key">the computer's key</param>
		/// <returns>true if contained in analysis</returns>
		public bool IsMachineBeingAnalyzed(string key)
		{
			return m_dictionary.Contains(key);
		}

		/// <summary>
		/// Updates list view subitems for the given physical entity.
		/// </summary>
		/// <param name="item">The subitems to update.</param>
		private void UpdateItem(ListViewItem item)
		{
			Vmomi.VirtualizationManager.PhysicalEntity physicalEntity =
				item.Tag as Vmomi.VirtualizationManager.PhysicalEntity;

			// DNS (I think what we care about here is fullName/default gateway).
			UpdateTextSubItem(item.SubItems[NAME_COL_INDEX], physicalEntity.FullDNSName);

			// Update CPU info.
			String cpuDesc = "";
			if (physicalEntity.Hardware != null
				&& physicalEntity.Hardware.CpuInfo.Hz != 0
				&& physicalEntity.Hardware.CpuInfo.NumCpuCores != 0)
			{
				// The frequency is shown in GHz with one decimal, for example 2,400,000,000 Hz
				// shows as "2.4".
				float cpuFrequencyHz = physicalEntity.Hardware.CpuInfo.Hz/1000000000f;
				cpuDesc = string.Format(Resource.GetString(
					"Trident.Analysis.ComputerCpu"), 
					physicalEntity.Hardware.CpuInfo.NumCpuCores.ToString(), 
					cpuFrequencyHz.ToString("f1"));
			}
			UpdateTextSubItem(item.SubItems[CPU_INFO_COL_INDEX], cpuDesc);

			// Update memory info.
			String memDesc = "";
			// A memory size of 0 shows an empty cell rather than "0 B".
			if (physicalEntity.Hardware != null
				&& physicalEntity.Hardware.MemorySize != 0)
			{
				memDesc = Format.Storage(physicalEntity.Hardware.MemorySize,
					0, "", null, "B", 1024L);
			}
			UpdateTextSubItem(item.SubItems[MEM_INFO_COL_INDEX], memDesc);

			// State is computed before confidence, and confidence recomputes the state when its
			// image changes, because the state text depends on the confidence image.
			UpdateItemState(item);
			UpdateItemConfidence(item);
		}

		private void UpdateItemState(ListViewItem item)
		{
			object tag = item.Tag;
			Vmomi.VirtualizationManager.PhysicalEntity physicalEntity = 
				tag as Vmomi.VirtualizationManager.PhysicalEntity;

			// Update the state to be successful by default.
			TextObject textObj = GetObject(item.SubItems[STATE_COL_INDEX]) as TextObject;

			// A fault for the entity overrides every collection status and shows image 4 with the
			// fault text.
			if(mSystemFaultDictionary != null
				&& mSystemFaultDictionary.Contains(physicalEntity.Key))
			{
				// Error state.
				string faultMessage = string.Empty;

				// Since it's a HybridDictionary, we can look it up "by hand"
				// and retrieve the correct fault value.
				SystemFault sysFault = (SystemFault)mSystemFaultDictionary[physicalEntity.Key];
				faultMessage = sysFault.FaultMessage;

				int formerIndex = textObj.ImageIndex;
				textObj.ImageIndex = 4; // Show an error.
				UpdateTextSubItem(item.SubItems[STATE_COL_INDEX], faultMessage);

				// Only invalidate the display if the image has changed.
				if (textObj.ImageIndex != formerIndex)
				{
					textObj.Invalidate();
				}
			}
			else
			{
				int formerIndex = textObj.ImageIndex;

				// The images here are intentionally the same to avoid
				// flicker when states are changing.
				textObj.ImageIndex = 0; // Show a working state.

				// No hardware information. Use a generic status message.
				if (physicalEntity.Hardware == null || physicalEntity.Hardware.SystemInfo == null)
				{
					textObj.ImageIndex = 1; // Show a working state.
					textObj.TextList[0] = Resource.GetString("Trident.Analysis.Collection.Status0");
				}

				// No analysis data.
				else if (!mSubItemDictionary.ContainsKey(item.SubItems[CPU_COL_INDEX])
					&& !mSubItemDictionary.ContainsKey(item.SubItems[MEM_COL_INDEX]))
				{
					textObj.ImageIndex = 2; // Show a working state.
					textObj.TextList[0] = Resource.GetString("Trident.Analysis.Collection.Status1");
				}

				// Now we can check if there is enough data for us to have confidence
				// in word that's displayed.
				else
				{
					TextObject textObj2 = GetObject(item.SubItems[CONFIDENCE_COL_INDEX]) as TextObject;

					// Confidence image 0 is checked here to choose between the two status strings.
					if (textObj2.ImageIndex == 0)
					{
						// No Confidence.
						textObj.TextList[0] = Resource.GetString("Trident.Analysis.Collection.Status3");
					}
					else
					{
						// We have confidence (or some, at least).
						textObj.TextList[0] = Resource.GetString("Trident.Analysis.Collection.Status2");
					}
					textObj.ImageIndex = 3; // Show a checkmark state.
				}

				item.SubItems[STATE_COL_INDEX].Text = textObj.TextList[0];

				// Invalidate the display if the item image has changed.
				if (textObj.ImageIndex != formerIndex)
				{
					textObj.Invalidate();
				}
			}
		}

		/// <summary>
		/// The level is samples held for CPU divided by 5, capped at 4. For example, 12 samples
		/// give 2, and 30 samples give 6, which is capped to 4. It is set only once both CPU and
		/// memory histories exist. Otherwise the image resets to 0 and the text is left as it was.
		/// </summary>
		private void UpdateItemConfidence(ListViewItem item)
		{
			object tag = item.Tag;

			// Update the state to be successful by default.
			TextObject textObj = GetObject(item.SubItems[CONFIDENCE_COL_INDEX]) as TextObject;
			int formerIndex = textObj.ImageIndex;
			textObj.ImageIndex = 0;

			if (mSubItemDictionary.ContainsKey(item.SubItems[CPU_COL_INDEX])
				&& mSubItemDictionary.ContainsKey(item.SubItems[MEM_COL_INDEX]))
			{
				int confidence = mSubItemDictionary[item.SubItems[CPU_COL_INDEX]].Count/
					PERF_DATA_PER_CONFIDENCE_LEVEL;
				confidence = Math.Min(confidence, 4);
				textObj.ImageIndex = confidence;
				String confidenceText = String.Empty;

				switch (confidence)
				{
				case 0:
					break;

				case 1:
					confidenceText = Resource.GetString(
						"Trident.Analysis.Collection.Confidence0");
					break;

				case 2:
					confidenceText = Resource.GetString(
						"Trident.Analysis.Collection.Confidence1");
					break;

				case 3:
					confidenceText = Resource.GetString(
						"Trident.Analysis.Collection.Confidence2");
					break;

				case 4:
					confidenceText = Resource.GetString(
						"Trident.Analysis.Collection.Confidence3");
					break;
				}
				UpdateTextSubItem(item.SubItems[CONFIDENCE_COL_INDEX], confidenceText);
			}

			// Invalidate the display if the item image has changed.
			if (textObj.ImageIndex != formerIndex)
			{
				textObj.Invalidate();
				// The state text depends on the confidence image, so it is refreshed whenever that
				// image changes.
				UpdateItemState(item);
			}
		}

		/// <summary>
		/// Updates subitems with new text.
		/// </summary>
		/// <param name="subitem">The subitem to update.</param>
		/// <param name="newText">The new text.</param>
		private void UpdateTextSubItem(ListViewItem.ListViewSubItem subitem, String newText)
		{
			// Invalidate the display if the list item text has changed.
			TextObject textObj = GetObject(subitem) as TextObject;
			// Writes only on change, so unchanged cells are not updated.
			if (textObj.TextList[0] != newText)
			{
				textObj.TextList[0] = newText;
				subitem.Text = newText;
			}
		}

        private enum USAGE
        {
            CPU_USAGE,
            MEMORY_USAGE
        };

		/// <summary>
		/// The CPU and memory columns are drawn as sparklines using the shared list-wide bounds.
		/// Other columns fall back to the base drawing.
		/// </summary>
		public override void DoDrawObject(Graphics g, ObjectEx obj,
			ObjectEx.ItemInfo itemInfo, ObjectEx.SubitemInfo subitemInfo,
			ListViewItem item)
		{
			try
			{
				ColumnHeaderEx ch = (ColumnHeaderEx)obj.Tag;
				if(ch != null && ch.Index == CPU_COL_INDEX)
				{
					// Correct alignment.
					Rectangle bounds = item.SubItems[ch.Index].Bounds;

					PlotSparkline(g, bounds, item.SubItems[ch.Index], "MHz",
						mMinForCPU, mMaxForCPU);
				}
				else if(ch != null && ch.Index == MEM_COL_INDEX)
				{
					// Correct alignment.
					Rectangle bounds = item.SubItems[ch.Index].Bounds;

					PlotSparkline(g, bounds, item.SubItems[ch.Index], "MB",
						mMinForMemory, mMaxForMemory);
				}
				else
				{
					base.DoDrawObject(g, obj, itemInfo, subitemInfo, item);
				}
			}
			catch
			{
			}
		}

		// Plot the sparkline for the given subitem.
		private void PlotSparkline(Graphics g, Rectangle rect,
			ListViewItem.ListViewSubItem subitem, string units, float min, float max)
		{
			try
			{
				// A row with no samples yet draws nothing in the sparkline cell.
				if (!mSubItemDictionary.ContainsKey(subitem))
				{
					return;
				}

				SparklinePlotter plotter = new SparklinePlotter();
				plotter.MaxMarker = false;
				plotter.MinMarker = false;
				plotter.DataLowerBound = min;
				plotter.DataUpperBound = max;
				plotter.Step = 2;
				plotter.BackgroundColor = Color.Transparent;
				plotter.LastMarkerColor = Color.Red;
				plotter.LastPointAnnotation = new SparklinePlotter.PointAnnotation(
					Parent.Font,
					Color.Black,
					"%d " + units);

				List<KeyValuePair<DateTime, float>> valuePair = 
					mSubItemDictionary[subitem];
				float[] dataPoints = new float[valuePair.Count];
				for (int i = 0; i < dataPoints.Length; ++i)
				{
					dataPoints[i] = valuePair[i].Value;
				}

				// The plot is inset 8 pixels from the left and made 4 pixels shorter than the
				// cell.
				plotter.PlotSparkline(g,
					new Point(rect.X+8, rect.Y),
					new Size(rect.Width-8, rect.Height-4),
					dataPoints);

			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// This class handles a SystemFault.
	/// </summary>
 	public class SystemFault
	{
		// The IDs stored in the database are URIs.
		
		private string id;
		private string message;

		public SystemFault(string faultId, string faultMessage)
		{
			id = faultId;
			message = faultMessage;
		}
		
		public string FaultID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		
		public string FaultMessage
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}
	}
}
